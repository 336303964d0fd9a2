/*
 * Picks the theme and master page for the class-administration page. For the non-DralaTix theme,
 * it also builds the form at run time from VWClases HTML fragments interleaved with server
 * controls. Page_PreInit decides the theme from the session or from the Id query value, and
 * Page_Load uses the Theme set there to choose which builder runs. Page_Load then looks up
 * controls by the IDs the builder assigned. Because the controls are created in code, they are
 * rebuilt on every request, postbacks included, so their posted values and the save button's event
 * can be restored.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using NorriVo.Core.Vistas.Empleado;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Drawing;
using Suprema;
using Solnotra.NorriVo.AppCode.Pagos;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_Clase : System.Web.UI.Page
    {
        private ObjSession session_Clie = new ObjSession();
        private DatosPago datos = new DatosPago();
        private Funciones fun = new Funciones();

        /// <summary>
        /// Theme and MasterPageFile can only be changed up to PreInit, which is why the choice is
        /// made here and not in Page_Load. Any exception, such as a missing "Tema" session object
        /// or a non-numeric Id, falls back to no theme with the Gymsoft master page.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            try
            {
                ObjSession include = new ObjSession();
                ObjSession oSession = new ObjSession();
                // When nothing is stored under "Tema" the cast gives null, and the TemaSession
                // read below throws into the catch fallback.
                oSession = (ObjSession)new Page().Session["Tema"];
                if (Request.QueryString["Id"] == null)
                {
                    // Without an Id, any session theme other than DralaTix is applied exactly as
                    // stored.
                    if (oSession.TemaSession != "Tema_DralaTix")
                    {
                        Theme = oSession.TemaSession;
                        MasterPageFile = "~/master pages/Empleado_Gymsoft.master";
                    }
                    else
                    {
                        // The DralaTix master page is given its own ScriptManager through
                        // Page.Items, under the ScriptManager type key.
                        Page.Items[typeof(ScriptManager)] = new ScriptManager();
                        Theme = "Tema_DralaTix";
                        MasterPageFile = "~/master pages/Empleado1.master";
                    }
                }
                else
                {
                    // With an Id, the number is handed to Asignar_Tema and the resulting theme is
                    // read back through Seleccionar_Tema.
                    include.Asignar_Tema(Convert.ToInt32(Request.QueryString["Id"]));
                    // Only "Tema_DralaTix" is kept as a theme name. Any other theme is mapped to the
                    // empty theme with the Gymsoft master page.
                    Theme = include.Seleccionar_Tema() != "Tema_DralaTix" ? "" : "Tema_DralaTix";
                    if (Theme == "Tema_DralaTix") MasterPageFile = "~/master pages/Empleado1.master";
                    else MasterPageFile = "~/master pages/Empleado_Gymsoft.master";
                }
            }
            catch (Exception)
            {
                Theme = "";
                MasterPageFile = "~/master pages/Empleado_Gymsoft.master";
            }
        }

        /// <summary>
        /// Returns with nothing built when ValidarSiHaySesion reports no session. The theme test
        /// reads the value set in Page_PreInit, so both methods must use the exact string
        /// "Tema_DralaTix".
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                if (Theme != "Tema_DralaTix")
                {
                    // Registered under the page type and the key "script", so a second
                    // registration with that pair in the same request is ignored. The last
                    // argument is false because the string already carries its own script tag.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "script", "<script src='../../js/materialize/dist/js/ScriptMedisoft.js?v=5'></script>", false);
                    CargarControlesGymsoft();
                }
                else
                {
                    CargarControlesDralatix();
                }

                // FindControl returns null when no control with that ID was added to the
                // container. In that case the label reset and the focus call are skipped instead
                // of failing.
                Control lblActual = divContenedorPrincipal.FindControl("lblMensaje");
                if (lblActual != null) ((Label)lblActual).Text = "";
                hdMensajeError.Value = "";
                Control txtActual = divContenedorPrincipal.FindControl("txt_Nombre");
                if (txtActual != null) txtActual.Focus();
                // The grid is filled only on the first request. Convert.ToInt32 turns a missing Id
                // into 0.
                if (!IsPostBack)
                {
                    llenarGridClases(Convert.ToInt32(Request.QueryString["Id"]));
                }
            }
            catch (Exception ex)
            {
                // The error text goes into the hidden field and, when the label exists, into the
                // label as text formatted by Mostrar_Mensaje.
                hdMensajeError.Value = ex.Message;
                Control lblError = this.divContenedorPrincipal.FindControl("lblMensaje");
                if (lblError != null) ((Label)lblError).Text = fun.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        private void llenarGridClases(int cdgimnasio)
        {
            try
            {
                
            }
            catch (Exception x)
            {
                throw x;
            }
        }

        private void CargarControlesDralatix()
        {
            try
            {
                
            }
            catch (Exception x)
            {
            }
        }

        /// <summary>
        /// Removes and then re-adds the class attribute, so the container ends up with exactly
        /// "divContenedorPrincipal" whatever the markup declared. An exception here is caught and
        /// dropped, leaving the controls added so far in place and letting Page_Load continue.
        /// </summary>
        private void CargarControlesGymsoft()
        {
            try
            {
                ClasesBll oClase = new ClasesBll();
                VWClases oVWClase = new VWClases();
                divContenedorPrincipal.Attributes.Remove("class");
                divContenedorPrincipal.Attributes.Add("class", "divContenedorPrincipal");

                contenedorBreadCrumbs.Controls.Add(new LiteralControl(oVWClase.vwBreadCrum));

                Label lblMensaje = new Label();
                TextBox txt_Nombre = new TextBox();
                TextBox txt_PuntosMin = new TextBox();
                TextBox txt_CupoMax = new TextBox();
                TextBox txt_Penalidad = new TextBox();
                TextBox txt_TiempoCancelar = new TextBox();
                TextBox txt_Anticipacion = new TextBox();
                TextBox txt_IntensidadAlta = new TextBox();
                TextBox txt_IntensidadMedia = new TextBox();
                TextBox txt_IntensidadBaja = new TextBox();
                DropDownList ddl_EstadoClase = new DropDownList();
                DropDownList ddl_TipoClase = new DropDownList();
                Button btnGuardar = new Button();
                CheckBox chk_RequierePosicion = new CheckBox();
                TextBox txtUbicacionesFilas = new TextBox();
                TextBox txtCoumnas = new TextBox();
                System.Web.UI.WebControls.Image img_Logo = new System.Web.UI.WebControls.Image();
                CheckBox chk_Filtros = new CheckBox();
                GridView grvFiltros = new GridView();
                Button btnFiltrar = new Button();
                GridView grvClases = new GridView();

                System.Web.UI.Control ucControl = Page.LoadControl("~/UserControls/ucGridView.ascx");

                // These IDs must stay unique in the container and the same on every request.
                // Page_Load finds "lblMensaje" and "txt_Nombre" by these names, and posted values
                // are matched back to controls by ID.
                lblMensaje.ID = "lblMensaje";
                txt_Nombre.ID = "txt_Nombre";
                txt_PuntosMin.ID = "txt_PuntosMin";
                txt_CupoMax.ID = "txt_CupoMax";
                txt_Penalidad.ID = "txt_Penalidad";
                txt_TiempoCancelar.ID = "txt_TiempoCancelar";
                txt_Anticipacion.ID = "txt_Anticipacion";
                txt_IntensidadAlta.ID = "txt_IntensidadAlta";
                txt_IntensidadMedia.ID = "txt_IntensidadMedia";
                txt_IntensidadBaja.ID = "txt_IntensidadBaja";
                ddl_EstadoClase.ID = "ddl_EstadoClase";
                ddl_TipoClase.ID = "ddl_TipoClase";
                btnGuardar.ID = "btnGuardar";
                chk_RequierePosicion.ID = "chk_RequierePosicion";
                txtUbicacionesFilas.ID = "txtUbicacionesFilas";
                txtCoumnas.ID = "txtCoumnas";
                img_Logo.ID = "img_Logo";
                chk_Filtros.ID = "chk_Filtros";
                grvFiltros.ID = "grvFiltros";
                btnFiltrar.ID = "btn_Filtrar";
                ucControl.ID = "grvClases";




                #region Propiedades
                txt_Nombre.TabIndex = 1;


                btnGuardar.CssClass = "left waves-effect waves-light btn-large grey darken-3";
                btnGuardar.Text = "GUARDAR";
                // Attached on every build, because the button is a new object each request and its
                // Click on postback is raised only through the handler attached at that point.
                btnGuardar.Click += btnGuardar_Click;
                #endregion


                #region controles para crear la pagina
                // Add order is render order, and each control lands between two consecutive
                // VWClases fragments. Moving an Add call moves that field out of the markup that
                // surrounds it. The user control sits between btnGuardar and the last fragment.
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte1));
                divContenedorPrincipal.Controls.Add(lblMensaje);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte2));
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte3));
                divContenedorPrincipal.Controls.Add(txt_Nombre);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte4));
                divContenedorPrincipal.Controls.Add(txt_IntensidadAlta);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte5));
                divContenedorPrincipal.Controls.Add(chk_RequierePosicion);
                divContenedorPrincipal.Controls.Add(txt_PuntosMin);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte6));
                divContenedorPrincipal.Controls.Add(txt_IntensidadMedia);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte7));
                divContenedorPrincipal.Controls.Add(img_Logo);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte8));
                divContenedorPrincipal.Controls.Add(txt_CupoMax);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte9));
                divContenedorPrincipal.Controls.Add(txt_IntensidadBaja);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte10));
                divContenedorPrincipal.Controls.Add(txt_Penalidad);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte11));
                divContenedorPrincipal.Controls.Add(ddl_EstadoClase);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte12));
                divContenedorPrincipal.Controls.Add(txt_TiempoCancelar);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte13));
                divContenedorPrincipal.Controls.Add(ddl_TipoClase);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte14));
                divContenedorPrincipal.Controls.Add(txt_Anticipacion);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte15));
                divContenedorPrincipal.Controls.Add(btnGuardar);
                divContenedorPrincipal.Controls.Add(ucControl);
                divContenedorPrincipal.Controls.Add(new LiteralControl(oVWClase.vwGSParte16));
                #endregion
            }
            catch (Exception eg)
            {

            }
        }



        protected void btnGuardar_Click(object sender, EventArgs e)
        {

        }
    }
}
