/*
 * Shows the enrollment media configured for the gym and moves a logged-in client on to the next
 * registration step. The page also works without a session. In that case cdgimnasio comes from the
 * Id query value, and the Next button and the steps panel are made visible only when a client is
 * in session. On Next, session flags for membership, courtesy or cash payment, or a current plan,
 * decide between the client home and the payment page. Those flags are cleared once the step is
 * stored.
 */
#region Namespaces

using System;

#endregion

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Enrolamiento : System.Web.UI.Page
    {
        #region Property

        /// <summary>
        /// The session client's gym is used when there is one. Otherwise the Id query value is
        /// used, or 0 when it is absent; a non-numeric Id makes Convert.ToInt32 throw.
        /// </summary>
        public int cdgimnasio
        {
            get
            {
                if (Session["Cliente"] != null)
                {
                    global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();

                    _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                    return _objSession.cdgimnasio;
                }
                else
                {
                    if (Request.QueryString["Id"] != null) return Convert.ToInt32(Request.QueryString["Id"]);
                    else return 0;
                }
            }
        }

        #endregion //Property

        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
            // Cleared on every request and refilled by Informacion only on the first load.
            lRegistro.Text = "";
            try
            {
                global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();

                if (Session["Cliente"] != null)
                {
                    _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                    // Same registration guard as the other registration pages: an unfinished
                    // client may be sent to their pending step.
                    if (!_objSession.terminoRegistro(_objSession.Usuario, _objSession.cdgimnasio))
                        if (_objSession.redireccionarAlPasoRegistro(_objSession.Usuario, _objSession.cdgimnasio, System.Web.HttpContext.Current.Request.Url.AbsolutePath))
                            return;

                    btn_Siguiente.Visible = true;
                    divPasos.Visible = true;
                }

                lblMensaje.Text = "";
                if (!IsPostBack)
                {
                    Informacion(cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones f = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
                // After the message is written the exception is rethrown, so the request still
                // fails through ASP.NET's normal error handling.
                throw;
            }

        }

        protected void btn_Siguiente_Click(object sender, EventArgs e)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();
                _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                Solnotra.NorriVo.AppCode.Funciones f = new Solnotra.NorriVo.AppCode.Funciones();
                // Company beneficiaries stop here: they get the message, and no step is stored and
                // no flags are cleared.
                if (_objSession.EsBeneficiarioEmpresa)
                {
                    lblMensaje.Text = f.Mostrar_Mensaje("Debido a que te has registrado a nombre de una empresa, tu proceso de registro llega hasta aquí. Por favor aguarda a que tu empresa realice el pago por ti y logueate posteriormente para continuar.", 1);
                    return;
                }
                string link = "";
                int IdPaso = 0;
                global::NorriVo.Core.BLL.PasosRegistroBll pr = new global::NorriVo.Core.BLL.PasosRegistroBll();
                // Any of the three session flags being set, or consultarEstadoActual returning
                // "PLAN VIGENTE", means no payment is needed now. Example: with only
                // Session["Cortesia"] set the client goes to Default.aspx as step 6. With no flags
                // set and any other state, the client goes to Pago.aspx as step 5.
                if (!(Session["Membresia"] == null && Session["Cortesia"] == null && Session["Pago_En_Efectivo"] == null)
                    || f.consultarEstadoActual(_objSession.IdentificacionUsuario, _objSession.cdgimnasio) == "PLAN VIGENTE")
                {
                    // For an unfinished registration whose branch is in preapertura, step 8 is
                    // stored too, keyed by CorreoUsuario instead of Usuario, before step 6 below.
                    if (!_objSession.terminoRegistro(_objSession.Usuario, _objSession.cdgimnasio))
                    {
                        //Si la sucursal escogida por el cliente para su registro esta en estado de preapertura se ingresa el paso 8 (fin de la etapa 1)
                        if (f.sucursalEnPreapertura(_objSession.IdSucursal, cdgimnasio))
                            pr.InsertarPaso(_objSession.CorreoUsuario, _objSession.cdgimnasio, 8, "~/Cliente/FinEtapa1.aspx");
                    }
                    IdPaso = 6;
                    link = "~/Cliente/Default.aspx";
                }
                else
                {
                    IdPaso = 5;
                    link = "~/Autoregistro/Pago.aspx?id=" + Request["id"];// Pago click
                }

                // The chosen step is stored before the flags are cleared and the redirect happens,
                // so the stored progress matches the destination.
                pr.InsertarPaso(_objSession.Usuario.Trim(), _objSession.cdgimnasio, IdPaso, link);
                Session["Membresia"] = null;
                Session["Cortesia"] = null;
                Session["Pago_En_Efectivo"] = null;

                // With endResponse false no ThreadAbortException is raised inside this try block.
                Response.Redirect(this.ResolveUrl(link), false);
            }
            catch (Exception ex)
            {
                Solnotra.NorriVo.AppCode.Funciones f = new Solnotra.NorriVo.AppCode.Funciones();
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #endregion //Events

        #region Metodos

        /// <summary>
        /// Chooses the markup from the extension after the last dot of drb_rutavideo. jpg, png, gif
        /// or jpeg, in any letter case, give a 520-pixel image; anything else, including a path
        /// with no dot, gives a looping autoplay video. Example: "intro.MP4" becomes "mp4" and a
        /// video tag, while "banner.Png" gives an img tag. Nothing is written when there is no
        /// record or no path.
        /// </summary>
        public void Informacion(int cdgimnasio)
        {
            global::NorriVo.Core.BLL.DatosRegistroBiometricoBll drb = new global::NorriVo.Core.BLL.DatosRegistroBiometricoBll();
            global::NorriVo.Core.DAL.gim_datos_regbiometrico regb = new global::NorriVo.Core.DAL.gim_datos_regbiometrico();
            regb = drb.GetDatosRegBio(cdgimnasio);
            if (regb != null)
            {
                if (regb.drb_rutavideo != null)
                {
                    string[] aux = regb.drb_rutavideo.Split('.');
                    if (aux.Length > 0)
                    {
                        if (aux[aux.Length - 1].ToLower().ToString() == "jpg" || aux[aux.Length - 1].ToLower().ToString() == "png" || aux[aux.Length - 1].ToLower().ToString() == "gif" || aux[aux.Length - 1].ToLower().ToString() == "jpeg")
                        {
                            lRegistro.Text = "<img width='520' src='" + regb.drb_rutavideo + "'>";
                        }
                        else
                        {
                            lRegistro.Text = "<video width='520'  controls autoplay loop > <source src='" + regb.drb_rutavideo + "'></video>";
                        }
                    }
                }
            }
        }

        #endregion //Metodos
    }
}
