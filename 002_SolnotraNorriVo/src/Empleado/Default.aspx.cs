/*
 * Validates an employee's entry to the gym application on the first request, then logs the
 * employee in to a branch. Page_PreInit picks the theme and master page, using the session or the
 * IdSb/Id query values. When no employee object is in session, Page_Load runs
 * validarInicioSesionEmpleados. It checks the user, the login parameter, permissions, plan state
 * and concurrency, then stores the gym code and identification in Session. iniciarSesionEmpleados
 * fills the branch list, then either registers the login at once or shows the picker, whose
 * Aceptar button registers with the branch kept in Session.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Default_Empleado : Page
    {
        /// <summary>
        /// Holds either an empty string or a "?id=..." suffix built in Page_PreInit from the id
        /// request value, ready to append to a URL.
        /// </summary>
        public string idQuery;

        /// <summary>
        /// Kept in Session rather than in a field so the value set during validation is still there
        /// on the Aceptar postback, since page instances are rebuilt per request; a missing entry
        /// reads as 0.
        /// </summary>
        private static int cdgimnasio
        {
            get { return int.Parse((HttpContext.Current.Session["cdgimnasioEmpleado"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["cdgimnasioEmpleado"] = value; }
        }

        /// <summary>
        /// Employee identification copied from the strCedula column during validation; reads null
        /// until validarInicioSesionEmpleados has stored it.
        /// </summary>
        private static string Identificacion
        {
            get { return (string)HttpContext.Current.Session["IdentificacionEmpleado"]; }
            set { HttpContext.Current.Session["IdentificacionEmpleado"] = value; }
        }

        /// <summary>
        /// Selected branch id, also kept in Session; written by iniciarSesionEmpleados and by the
        /// dropdown change handler, read by btnAceptar_Click, and 0 when absent.
        /// </summary>
        public static int iSucu
        {
            get { return int.Parse((HttpContext.Current.Session["iSucu"] ?? 0).ToString()); }
            set { HttpContext.Current.Session["iSucu"] = value; }
        }

        // Propiedad para indicar si se muestra el DIV de selección de sucursales
        public bool Mostrar_Div_Sucursales
        {
            get
            {
                return divSucursal.Visible;
            }
            set
            {
                divSucursal.Visible = value;
            }
        }


        /// <summary>
        /// Theme and MasterPageFile may only be set during PreInit, so the whole selection happens
        /// here before controls are built; any exception is rethrown unchanged with its stack
        /// trace.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {

                idQuery = Request["id"];
                if (String.IsNullOrEmpty(this.idQuery))
                {
                    this.idQuery = "";
                }
                else
                {
                    this.idQuery = "?id=" + this.idQuery;
                }
                // Asignar tema.
                ObjSession _objSession = new ObjSession();

                // With no theme object in session, the theme comes from the employee session
                // object, or from a fresh ObjSession when nobody is logged in. Any result other
                // than Tema_DralaTix is forced to Tema_General, and both branches use the same
                // Empleado master page.
                ObjSession tema = (ObjSession)new Page().Session["Tema"];
                ObjSession SesionEmpl = ((ObjSession)(Session["Empleado"]));

                if (tema == null)
                {
                    Theme = (SesionEmpl ?? _objSession).Seleccionar_Tema();
                    if (Theme != "Tema_DralaTix")
                    {
                        Theme = "Tema_General";
                        MasterPageFile = "~/master pages/Empleado.master";

                    }
                    else
                        MasterPageFile = "~/master pages/Empleado.master";
                }
                else
                {
                    // With a theme object present, the theme is reassigned from the query string.
                    // IdSb goes through GetGymByIdMelleTia, the same lookup that maps a company id
                    // to a gym during validation, and gives 0 when no gym matches. Otherwise Id is
                    // used directly, and Convert.ToInt32 turns a missing Id into 0.
                    if (Request.QueryString["IdSb"] != null)
                    {
                        var idgym = 0;
                        var gBll = new GimnasioBll();
                        var g = new gim_gimnasio();
                        g = gBll.GetGymByIdMelleTia(int.Parse(Request.QueryString["IdSb"].ToString()));

                        if (g != null)
                            idgym = g.cdgimnasio;
                        else
                            idgym = 0;

                        _objSession.Asignar_Tema(idgym);
                    }
                    else
                    {
                        _objSession.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    }

                    // Same two-way rule as above: only Tema_DralaTix survives, anything else
                    // becomes Tema_General.
                    if (_objSession.Seleccionar_Tema() != "Tema_DralaTix")
                        Theme = "Tema_General";
                    else
                        Theme = "Tema_DralaTix";

                    if (Theme == "Tema_DralaTix")
                        MasterPageFile = "~/master pages/Empleado.master";
                    else
                        MasterPageFile = "~/master pages/Empleado.master";
                }
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// Runs the login chain only on the first request, not on postbacks. A missing
        /// Session["Empleado"] triggers validation and keeps the menu hidden; an existing one shows
        /// the menu and hides the branch picker. Validation failures arrive as exception messages
        /// and are shown in lblMensaje with type 2, the error style used throughout.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                if (!IsPostBack)
                {
                    if (Session["Empleado"] == null)
                    {
                        validarInicioSesionEmpleados();
                        divMenu.Visible = false;
                    }
                    else
                    {
                        global::NorriVo.Core.Session.ObjSession SesionMiembro = new global::NorriVo.Core.Session.ObjSession();
                        SesionMiembro = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"]));

                        divMenu.Visible = true;
                        divSucursal.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Funciones oUtilidades = new Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Registers the login with the gym code, branch and identification kept in Session by the
        /// validation request; only a true result redirects to the employee home page, carrying the
        /// Id query value along.
        /// </summary>
        protected void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                RegistrarSesion OBJ_INICIO = new RegistrarSesion();
                if (OBJ_INICIO.registrarInicioSesion_Empleado(cdgimnasio, iSucu, Identificacion, ""))
                {
                    HttpContext.Current.Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx?Id=" + Request.QueryString["Id"].ToString()), true);
                    return;
                }
            }
            catch (Exception ex)
            {
                Funciones oUtilidades = new Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Cancel leaves the application for the URL in the UrlMelleTiaComercial app setting.
            string urlMelleTia = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaComercial"].ToString();
            Response.Redirect(urlMelleTia);
        }

        /// <summary>
        /// Checks run in a fixed order and each failure throws, which stops the chain before the
        /// gym code or identification is written to Session. Outside production the user id comes
        /// from the IdUsuarioEntornoProducion setting instead of the query string.
        /// </summary>
        private void validarInicioSesionEmpleados()
        {
            int concurrenciaPermitida;
            int cantConectados;
            bool EntornoProduccion = Convert.ToBoolean(ConfigurationManager.AppSettings["EntornoProduccion"]);
            int Idaplicacion = Convert.ToInt32(ConfigurationManager.AppSettings["IdAplicacionNorriVo"]);
            int Idusuario = Convert.ToInt32(ConfigurationManager.AppSettings["IdUsuarioEntornoProducion"]);
            string parametro = "";

            if (EntornoProduccion)
            {
                // In production the user id and strParametro are read from the query string; when
                // either is missing the whole session is cleared first.
                if (Request.QueryString["IdUsuario"] == null || Request.QueryString["strParametro"] == null)
                {
                    Session.RemoveAll();
                    Session.Clear();
                }

                Idusuario = Convert.ToInt32(Request.QueryString["IdUsuario"]);
                parametro = Request.QueryString["strParametro"].ToString();
            }


            global::NorriVo.Core.MelleTiaControler.dMelleTia objMelleTia = new global::NorriVo.Core.MelleTiaControler.dMelleTia();
            System.Data.DataTable dUsuario = new System.Data.DataTable();
            dUsuario = objMelleTia.listarUsuariosPorId(Idusuario);

            if (dUsuario.Rows.Count == 0)
                throw new Exception("El usuario no existe!");

            // A user whose intfkEstado is 18 is refused.
            if (dUsuario.Rows[0]["intfkEstado"].ToString() == "18")
                throw new Exception("El usuario no esta activo!");

            if (EntornoProduccion)
            {
                System.Data.DataTable dLogueo = new System.Data.DataTable();
                dLogueo = objMelleTia.ListarLogueoXIdUsuario(Idusuario);

                // The stored login row must exist and its second column must equal strParametro
                // exactly; both failures give the same message.
                if (dLogueo.Rows.Count == 0)
                    throw new Exception("No se puede procesar la información del usuario que intenta iniciar sesión");

                if (dLogueo.Rows[0][1].ToString() != parametro)
                    throw new Exception("No se puede procesar la información del usuario que intenta iniciar sesión");

                //Elimina los parametros de seguridad que se usan en las validaciones de logueo

                objMelleTia.EliminarLogueoXIdUsuario(Idusuario);
            }

            int IdEmpresa = Convert.ToInt32(dUsuario.Rows[0]["intfkIdEmpresa"].ToString());
            //parametrización del tema 
            asignartema(IdEmpresa);

            System.Data.DataTable dUsuarioPermisos = new System.Data.DataTable();
            dUsuarioPermisos = objMelleTia.listarPermisosPorUsuario(Idusuario, Idaplicacion);

            if (dUsuarioPermisos.Rows.Count == 0)
                throw new Exception("El Usuario no tiene permisos para ingresar a la aplicación!");

            System.Data.DataTable dPlan = new System.Data.DataTable();
            dPlan = objMelleTia.ListarPlanPorEmpresaAplicacion(IdEmpresa, Idaplicacion);

            if (dPlan.Rows.Count == 0)
                throw new Exception("La empresa del usuario conectado no tiene asignado ningún plan con NorriVo!");

            // A plan whose intfkEstado is 6 is refused; otherwise its intConcurrenciaPermitida
            // caps the number of simultaneous users.
            if (dPlan.Rows[0]["intfkEstado"].ToString() == "6")
                throw new Exception("El plan no está activo!");

            concurrenciaPermitida = Convert.ToInt32(dPlan.Rows[0]["intConcurrenciaPermitida"]);

            // Outside production, EliminarSession runs for this user before the connected users
            // are counted.
            if (!EntornoProduccion)
                objMelleTia.EliminarSession(Idusuario);

            DateTime datenow = DateTime.Now;
            System.Data.DataTable dCantidadConectados = new System.Data.DataTable();
            dCantidadConectados = objMelleTia.CantConectadosPorEmpresaAplicacion(IdEmpresa, Idaplicacion, datenow);

            cantConectados = int.Parse(dCantidadConectados.Rows[0]["Cant"].ToString());

            // Entry needs strictly fewer connected users than allowed: with
            // intConcurrenciaPermitida 5, a Cant of 4 passes and a Cant of 5 throws.
            if (!(cantConectados < concurrenciaPermitida))
                throw new Exception("Supera la concurrencia permitida del plan!");

            System.Data.DataTable dRegistroSession = new System.Data.DataTable();
            dRegistroSession = objMelleTia.ConsultarSessionPorIdUsuaio(Idusuario);

            // A session record is saved only when the user has none, stamped with the same datenow
            // used for the count.
            if (dRegistroSession.Rows.Count == 0)
                objMelleTia.GuardarSession(Idusuario, datenow);

            System.Data.DataTable dListaSessions = new System.Data.DataTable();
            dListaSessions = objMelleTia.ListarUsuariosMismoPlanActivos(IdEmpresa, Idaplicacion);

            GimnasioBll gimBLL = new GimnasioBll();
            gim_gimnasio gim = new gim_gimnasio();
            gim = gimBLL.GetGymByIdMelleTia(IdEmpresa);

            if (gim == null)
                throw new Exception("El gimnasio no se encuentra registrado en NorriVo! " + IdEmpresa);

            // The company id has been mapped to the local gym; its cdgimnasio and the user's
            // strCedula go to Session for the branch step and the Aceptar button.
            cdgimnasio = gim.cdgimnasio;

            Identificacion = dUsuario.Rows[0]["strCedula"].ToString();

            //Sesión de la aplicación
            global::NorriVo.Core.Session.ObjSession SesionMiembro = new global::NorriVo.Core.Session.ObjSession();
            // Reuses the session employee object when there is one, otherwise a new ObjSession,
            // and sets its theme from the gym code; the new object is not stored in Session here.
            SesionMiembro = ((global::NorriVo.Core.Session.ObjSession)(Session["Empleado"])) ?? SesionMiembro;

            //asignamos el tema
            SesionMiembro.Asignar_Tema(cdgimnasio);

            iniciarSesionEmpleados();
        }

        private void iniciarSesionEmpleados()
        {
            // Una vez se tiene la validación del plan, se muestra la opción de seleccionar la sucursal, si no continúa en login normal
            SucursalesBll suBll = new SucursalesBll(cdgimnasio);
            ddlListaSucursales = suBll.llenarDDL(ddlListaSucursales, cdgimnasio);
            // llenarDDL yields a list whose first entry is a placeholder, so more than one item
            // means at least one real branch. With the placeholder plus three branches, removal
            // leaves three, the first becomes iSucu and the picker is shown. With the placeholder
            // plus one branch, one item is left, the login is registered at once and the page
            // redirects to itself without ending the response.
            if (ddlListaSucursales.Items.Count > 1)
            {
                ddlListaSucursales.Items.RemoveAt(0); //LA PRIMERA OPCION NO ES VÁLIDA PORQUE ES DE TIPO SELECCIONA!!!
                ddlListaSucursales.SelectedIndex = 0;  // Asignar la primera opción del DDL
                iSucu = Convert.ToInt32(ddlListaSucursales.SelectedValue); //se pasa el id de la sucursal a la variable static

                //Si solo existe una sucursal cargamos directamente el login del profesional en vez de mostrar el panel de selección de sucursal
                if (ddlListaSucursales.Items.Count == 1)
                {
                    RegistrarSesion OBJ_INICIO = new RegistrarSesion();
                    if (OBJ_INICIO.registrarInicioSesion_Empleado(cdgimnasio, Convert.ToInt32(ddlListaSucursales.SelectedValue), Identificacion, ""))
                    {
                        HttpContext.Current.Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                    }
                }
                else
                {
                    Mostrar_Div_Sucursales = true;
                }
            }
            else
            {
                // A placeholder-only list means the gym has no branches, so only a message is
                // shown.
                Funciones oUtilidades = new Funciones();
                lblMensaje.Text = oUtilidades.Mostrar_Mensaje("No se encontraron sucursales para este gimnasio.", 2);
            }
        }

        private void asignartema(int id)
        {
           // dejamos vacio, no se desea que cambien el tema
        }

        protected void ddlListaSucursales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the chosen branch in Session so btnAceptar_Click registers with it.
            iSucu = Convert.ToInt32(ddlListaSucursales.SelectedValue);
            //elimino la session para que ingrese nuevamente y cargue
            Session["Empleado"] = null;
        }
    }
}
