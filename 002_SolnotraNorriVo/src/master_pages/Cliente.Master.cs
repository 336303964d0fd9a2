/*
 * Fills the client area's shared header from the session and routes sign-in, sign-out and
 * registration. Page_Load first uses the optional "Tema" session object to brand the top header.
 * When a "Cliente" session object exists, it picks which of the two headers shows, fills the user,
 * branch, logo and points fields, and stores the gym code as "?id=N" in hdEmpresa. With no client
 * session it redirects to the sign-in page. The click handlers clear the session or redirect,
 * reusing the query "id" or that hidden value to keep the same gym in the URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Wraps the top header's visibility; every branch of Page_Load sets this and Cabecera to
        /// opposite values.
        /// </summary>
        public bool CabeceraSupVisible
        {
            get { return head_CabeceraSup.Visible; }
            set { head_CabeceraSup.Visible = value; }
        }

        public bool CabeceraVisible
        {
            get { return Cabecera.Visible; }
            set { Cabecera.Visible = value; }
        }

        /// <summary>
        /// Shows or hides the points panel; Page_Load assigns it from the available count whenever
        /// a client is signed in.
        /// </summary>
        public bool OpcionPuntos
        {
            get { return div_Puntos.Visible; }
            set { div_Puntos.Visible = value; }
        }

        /// <summary>
        /// Instance field, so this value is kept per page request and not shared between users.
        /// </summary>
        private bool Mi_Cuenta;

        public bool Mostrar_Menu_Mi_Cuenta
        {
            get { return Mi_Cuenta; }
            set { Mi_Cuenta = value; }
        }

        private bool Reservas;

        public bool Mostrar_Menu_Reservas
        {
            get { return Reservas; }
            set { Reservas = value; }
        }

        private bool Citas;

        public bool Mostrar_Menu_Citas
        {
            get { return Citas; }
            set { Citas = value; }
        }

        private bool Referir;

        public bool Mostrar_Menu_Referir
        {
            get { return Referir; }
            set { Referir = value; }
        }

        /// <summary>
        /// Page_Load hides the register link whenever a client is signed in.
        /// </summary>
        public bool MostrarLinkRegistrar
        {
            get { return lnkbtn_Registro.Visible; }
            set { lnkbtn_Registro.Visible = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Personalizacion_Tema

            // The theme object only supplies the top header's logo and gym link; the logo URL is
            // absolute, built as "<authority><app path>/images/Gimnasios/<URLImagen>".
            if (Session["Tema"] != null)
            {
                ObjSession objSessionTemp = new ObjSession();
                objSessionTemp = (ObjSession)Session["Tema"];

                img_Logo_CabeceraSup.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + objSessionTemp.URLImagen;
                hlnk_URLGimnasioSup.NavigateUrl = objSessionTemp.URLGimnasio;
            }
           
            #endregion

            if (Session["Cliente"] != null)
            {
                #region Variables_Session

                ObjSession objSessionTemp = new ObjSession();
                objSessionTemp = (ObjSession)Session["Cliente"];

                // Keeps the gym code as a ready-made query string, e.g. gym 7 gives "?id=7", so
                // later postbacks whose URL has no id can still rebuild the gym's sign-in URL.
                hdEmpresa.Value = "?id=" + objSessionTemp.cdgimnasio.ToString();
                hdEmpresa.Value = "?id=" + objSessionTemp.cdgimnasio.ToString();
                #endregion

                // Header choice: while registration is unfinished, gym code 20 gets the top header
                // and every other gym the main header; a finished registration gets the main
                // header at this point. The pre-opening check below runs afterwards and can still
                // switch to the top header.
                if (!objSessionTemp.terminoRegistro(objSessionTemp.Usuario, objSessionTemp.cdgimnasio))
                {
                    if (objSessionTemp.cdgimnasio != 20)
                    {
                        Cabecera.Visible = true;
                        CabeceraSupVisible = false;
                    }
                    else
                    {
                        Cabecera.Visible = false;
                        CabeceraSupVisible = true;
                    }
                }
                else
                {
                    Cabecera.Visible = true;
                    CabeceraSupVisible = false;
                }

                lbl_NombreUsuario.Text = objSessionTemp.NombreUsuario;
                lbl_Sucursal.Text = objSessionTemp.NombreSucursal;

                img_Gimnasio.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + objSessionTemp.URLImagen;
                hlnk_URLGimnasio.NavigateUrl = objSessionTemp.URLGimnasio;

                lnkbtn_Login.Text = "SALIR";
                lnkbtn_Registro.Visible = false;

                #region div_Puntos

                global::NorriVo.Core.BLL.PlanesUsuarioBll objPlanUsuBll = new global::NorriVo.Core.BLL.PlanesUsuarioBll(objSessionTemp.cdgimnasio);
                // A zero count hides the points panel; any other value is shown as-is, e.g. 15
                // shows "15".
                int MegasDisp = objPlanUsuBll.GetMegasDisponibles(objSessionTemp.cdgimnasio, objSessionTemp.IdentificacionUsuario);

                if (MegasDisp == 0)
                    OpcionPuntos = false;
                else
                {
                    OpcionPuntos = true;
                    lbl_PuntosDisp.Text = MegasDisp.ToString();
                }

                #endregion

                Funciones objFunciones = new Funciones();
                // Runs after the header choice above, so a branch in pre-opening ends with the top
                // header whatever the registration state.
                if (objFunciones.sucursalEnPreapertura(objSessionTemp.IdSucursal, objSessionTemp.cdgimnasio))
                {
                    Cabecera.Visible = false;
                    head_CabeceraSup.Visible = true;
                }

                // Sessions flagged as post get no navigation menu at all.
                if (objSessionTemp.post)
                {
                    cssmenu.Visible = false;
                }
            }
            else
            {
                // Without a client session, only the top header shows and the visitor is sent to
                // sign-in with the gym id from the query string or, failing that, the value in
                // hdEmpresa. Passing false to Redirect lets the page lifecycle continue instead of
                // ending the response.
                CabeceraVisible = false;
                CabeceraSupVisible = true;

                string parametro_Id = "";
                if (Request.QueryString["id"] != null)
                    parametro_Id = "?id=" + Request.QueryString["id"].ToString();
                else
                {
                    parametro_Id = hdEmpresa.Value;
                }

                Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + parametro_Id), false);
            }
        }
        /// <summary>
        /// Takes the session object before wiping the session so its gym code can still build the
        /// return URL, e.g. gym 7 goes to Principal.aspx?id=7; with no client session it goes to
        /// the plain sign-in page.
        /// </summary>
        protected void lnk_Cerrar_Sesion_Click(object sender, EventArgs e)
        {
            ObjSession objSessionTemp = new ObjSession();
            objSessionTemp = (ObjSession)Session["Cliente"];

            Session["Cliente"] = null;
            Session ["Empleado"] = null; 
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            // Abandon ends the session at the end of the request and Clear empties its items at
            // once, so nothing later in this request reads old values.
            this.Session.Abandon();
            this.Session.Clear();

            if (objSessionTemp == null)
            {
                Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), false);
            }
            else
            {
                Response.Redirect(ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + objSessionTemp.cdgimnasio), false);
            }
        }
        protected void lnkbtn_Registro_Click(object sender, EventArgs e)
        {
            string vRetorna = "";
            // QueryString lookups ignore case, so "Id" and "id" read the same value. Id "20" goes
            // to the self-registration page, any other id to Registro.aspx with the id kept, and
            // no id to Default.aspx.
            if (Request.QueryString["Id"] != null)
            { 

                if (Request.QueryString["Id"].ToString() == "20")
                    vRetorna = "~/Autoregistro/Registro.aspx?Id=" + Request.QueryString["Id"];
                else
                    vRetorna = "~/Registro.aspx?Id=" + Request.QueryString["Id"];


            }
            else
                vRetorna = "~/Default.aspx";

            Response.Redirect(ResolveUrl(vRetorna), false);
        }
        protected void lnkbtn_Login_Click(object sender, EventArgs e)
        {
            // A signed-in client is signed out first; that call issues its own redirect, and this
            // handler then redirects to the sign-in page with the gym id from the query string or
            // hdEmpresa.
            if (Session["Cliente"] != null)
                lnk_Cerrar_Sesion_Click(sender, e);

            string parametro_Id = "" ;
            if (Request.QueryString["id"] != null)
                parametro_Id = "?id=" + Request.QueryString["id"].ToString();
            else
            {
                parametro_Id = hdEmpresa.Value; 
            }

                  Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + parametro_Id), false);
        }
       
    }
}
