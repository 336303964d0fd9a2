/*
 * Builds the shared frame of the employee pages: the header labels, a side menu made from a web
 * service table, a jQuery script that applies each gym's stored colors, and a check of whether the
 * employee may open the current form. Page_Load runs first; it handles the CerrarSession and
 * CambiarSede postback targets and fills the header from Session["Empleado"], or redirects to
 * Default.aspx when that entry is null. Page_PreRender then loads the system terms and design,
 * sets hdEmpresa to "?id=<gym code>", builds menuDinamico and registers the style script. That
 * hdEmpresa value must be set before generarMenus, because every menu link and redirect appends
 * it. llenarMenusAdicionales recurses over the menu table to build nested groups, and CargarDiseno
 * returns the same design data to a client call.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
// using Solnotra.NorriVo.Helper;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Web.UI;

namespace Solnotra.NorriVo.master_pages
{
    /// <summary>
    /// Master page for the employee area. Its public fields are filled during Page_Load and
    /// Page_PreRender and are public so that pages and markup can reach them.
    /// </summary>
    public class Empleado_GymSoft : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Controls declared in the master markup. ASP.NET wires each one to its element by ID.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm frmPrincipal;
        protected System.Web.UI.WebControls.HiddenField hdContadorModales;
        /// <summary>
        /// Holds a query-string suffix of the form "?id=&lt;gym code&gt;", which is appended to
        /// menu links and redirect targets. On a postback it holds the posted value until PreRender
        /// overwrites it.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdEmpresa;
        protected System.Web.UI.WebControls.Image imgLogoEmpresa;
        protected System.Web.UI.WebControls.Label lblSede;
        protected System.Web.UI.WebControls.HyperLink lnkNombreUsuario;
        protected System.Web.UI.WebControls.ContentPlaceHolder Breadcrumbs;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        /// <summary>
        /// Catch blocks store "Error," followed by the exception message here instead of letting
        /// the exception stop the request.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected System.Web.UI.WebControls.Label lblUsuario;
        protected System.Web.UI.WebControls.Label lblVersion;

        /// <summary>
        /// Replaced in Page_PreRender by the result of cargarDiseño. Until then every property of
        /// this default instance is null or zero.
        /// </summary>
        public DiseñoGimnasio disenoGym = new DiseñoGimnasio();
        public List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();
        /// <summary>
        /// Design settings of one gym. Color properties hold hex digits without a leading '#',
        /// because the style script adds the '#' itself. ddlTipoLetra is written as a CSS
        /// font-family value exactly as stored.
        /// </summary>
        [Serializable]
        public class DiseñoGimnasio
        {
            public int cdgimnasio { get; set; }
            public string url_imagen { get; set; }
            public string colorBarraSup { get; set; }
            public string colorTextoBarraSup { get; set; }
            public string colorBarraInf { get; set; }
            public string colorTextoBarraInf { get; set; }
            public string colorMenu { get; set; }
            public string colorTextoMenu { get; set; }
            public string colorBotones { get; set; }
            public string colorTextoBotones { get; set; }
            public string ddlTipoLetra { get; set; }
            public string colorLetra { get; set; }
            public string colorIconosMenu { get; set; }

            /// <summary>
            /// The background image. cargarDiseño stores only the file name here, while cargaDiseno
            /// prefixes "/images/Gimnasios/". It stays null when the gym has no image.
            /// </summary>
            public string url_fondo { get; set; }
            /// <summary>
            /// Page_PreRender reads "mosaico", "unica" or "expandida" from this value. Any other
            /// value adds no background rule.
            /// </summary>
            public string posicion_url_fondo { get; set; }
        }

        /// <summary>
        /// The three pbStrgn strings take the Descripcion of the system terms with IDTermino 1, 2
        /// and 3. Each one stays empty when its row is missing or there is no session.
        /// </summary>
        public string pbStrgnNit = "";
        public string pbStrgnCortesia = "";
        public string pbStrgnSexo = "";

        /// <summary>
        /// HTML list items for the side menu, built by generarMenus in each PreRender.
        /// </summary>
        public string menuDinamico { get; set; }
        /// <summary>
        /// Base URL for menu icon images: the UrlMelleTiaAdministrativo app setting followed by
        /// "imagenes/".
        /// </summary>
        public string path { get; set; }
        /// <summary>
        /// Copied from the session on each Page_Load. While it is true, llenarMenusAdicionales
        /// diverts the listed modules to AbrirMensajeLite.
        /// </summary>
        public bool vgbitVersionLite = false;

        /// <summary>
        /// The NumeroCelularParaSoporte app setting, or an empty string when that setting is
        /// missing.
        /// </summary>
        public string  numeroSoporte ="";
        # region EVENTOS

        /// <summary>
        /// Runs after Page_Load and after postback events are handled. Every Response.Redirect here
        /// passes false, so the request is not aborted: the code after the call still runs and the
        /// page still renders, with the redirect sent as the response status.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();

            // The new instance created above is discarded at once. Whether the session entry is
            // null decides the whole method: null means no employee is logged in, and the else
            // branch sends the user to the login page.
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            if (objSession != null)
            {
                var objBLL = new TerminosSistemaBll(objSession.cdgimnasio);
                System.Data.DataTable dt = new System.Data.DataTable("XD");

                // Fetches the gym's replacement terms. The calls below filter the rows by
                // IDTermino, and a null table leaves all three strings empty.
                dt = objBLL.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", objSession.cdgimnasio, 0, "");

                if (dt != null)
                {
                    // Each new RowFilter replaces the previous one on the same DefaultView. Only
                    // the first matching row is read, so duplicate IDTermino rows are ignored.
                    dt.DefaultView.RowFilter = "IDTermino = 1";
                    if (dt.DefaultView.Count > 0)
                    {
                        pbStrgnNit = dt.DefaultView[0]["Descripcion"].ToString();
                    }

                    dt.DefaultView.RowFilter = "IDTermino = 2";
                    if (dt.DefaultView.Count > 0)
                    {
                        pbStrgnCortesia = dt.DefaultView[0]["Descripcion"].ToString();
                    }

                    dt.DefaultView.RowFilter = "IDTermino = 3";
                    if (dt.DefaultView.Count > 0)
                    {
                        pbStrgnSexo = dt.DefaultView[0]["Descripcion"].ToString();
                    }
                }

                // Must run before generarMenus and before the permission redirects, because both
                // append this suffix. For example, cdgimnasio 15 gives "?id=15".
                hdEmpresa.Value = "?id=" + objSession.cdgimnasio;
                // cargarDiseño puts defaults in place of null columns, so every value used below
                // is non-null except url_fondo.
                disenoGym = cargarDiseño(objSession.cdgimnasio);
                
                generarMenus();
                //ESTABLECER DISEÑO
                var diseñoGym = "";
                // Builds one jQuery script string. Every stored value passes through CodificarJs,
                // so a quote or backslash in a value stays inside its JavaScript string literal.
                diseñoGym = diseñoGym + "$('body').css('font-family', '" + CodificarJs(disenoGym.ddlTipoLetra) + "');";
                diseñoGym = diseñoGym + "$('Label').css('color', '#" + CodificarJs(disenoGym.colorLetra) + "');";
                diseñoGym = diseñoGym + "$('li a').css('color', '#" + CodificarJs(disenoGym.colorLetra) + "');";
                diseñoGym = diseñoGym + "$('span').css('color', '#" + CodificarJs(disenoGym.colorLetra) + "');";

                // The image URL is built from the request authority, the application path,
                // "/images/Gimnasios/" and the file name. "mosaico" tiles the image, "unica" shows
                // it once centered, and "expandida" stretches it with background-size cover.
                switch (disenoGym.posicion_url_fondo)
                {
                    case "mosaico":
                        diseñoGym = diseñoGym + "$('body').css({'background-image': 'url(" + CodificarJs(Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + disenoGym.url_fondo) + ")', 'background-repeat': 'repeat', 'background-position': 'center'});";
                        break;
                    case "unica":
                        diseñoGym = diseñoGym + "$('body').css({'background-image': 'url(" + CodificarJs(Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + disenoGym.url_fondo) + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});";
                        break;
                    case "expandida":
                        diseñoGym = diseñoGym + "$('body').css({'background-image': 'url(" + CodificarJs(Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + disenoGym.url_fondo) + ")', 'background-repeat': 'no-repeat', 'background-size': 'cover '});";
                        break;
                }

                diseñoGym = diseñoGym + "$('.gymInfoContainer').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorBarraInf) + " !important');";
                diseñoGym = diseñoGym + "$('#lblSede').attr('style', 'color: #" + CodificarJs(disenoGym.colorTextoBarraInf) + " !important');";
                diseñoGym = diseñoGym + "$('#lnkNombreUsuario').attr('style', 'color: #" + CodificarJs(disenoGym.colorTextoBarraInf) + " !important');";
                // The top bar background is always white; colorBarraSup is not used by this
                // script.
                diseñoGym = diseñoGym + "$('#nav-superior').attr('style', 'background-color: #FFF !important');";
                diseñoGym = diseñoGym + "$('#nav-superior').css('font-family', '" + CodificarJs(disenoGym.ddlTipoLetra) + "');";
                diseñoGym = diseñoGym + "$('.headerBarTittle').attr('style', 'color: #" + CodificarJs(disenoGym.colorTextoBarraSup) + " !important');";
                diseñoGym = diseñoGym + "$('h5').css('color', '#" + CodificarJs(disenoGym.colorLetra) + "');";
                diseñoGym = diseñoGym + "$('ol li a').css('color', '#" + CodificarJs(disenoGym.colorTextoBarraInf) + "');";
                diseñoGym = diseñoGym + "$('#nav-mobile').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorMenu) + " !important');";
                diseñoGym = diseñoGym + "$('#nav-mobile').css('font-family', '" + CodificarJs(disenoGym.ddlTipoLetra) + "');";
                diseñoGym = diseñoGym + "$('#nav-mobile li ul li a').css('color', '#" + CodificarJs(disenoGym.colorTextoMenu) + "');";
                diseñoGym = diseñoGym + "$('.collapsibleMenu').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorMenu) + " !important;color:#" + CodificarJs(disenoGym.colorTextoMenu) + "');";
                diseñoGym = diseñoGym + "$('#btnSalir').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorMenu) + " !important;color:#" + CodificarJs(disenoGym.colorTextoMenu) + "');";
                diseñoGym = diseñoGym + "$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorMenu) + " !important;color:#" + CodificarJs(disenoGym.colorTextoMenu) + "');";
                // jQuery attr('style', …) replaces the element's whole inline style, while css()
                // adds one property to it. Each attr call therefore erases what earlier lines set
                // on the same elements, so the order of these lines decides the final look. For
                // .btn, the rule at the later removeClass step wins over the two lines just below.
                diseñoGym = diseñoGym + "$('a[id*=btn]').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorBotones) + " !important');";
                diseñoGym = diseñoGym + "$('a[id*=btn]').css('color', '#" + CodificarJs(disenoGym.colorTextoBotones) + "');";
                diseñoGym = diseñoGym + "$('.btn').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorBotones) + " !important');";
                diseñoGym = diseñoGym + "$('.btn').css('color', '#" + CodificarJs(disenoGym.colorTextoBotones) + "');";
                // Clears the inline style on the parent of each .accionEditar element, undoing any
                // earlier rule that matched that parent.
                diseñoGym = diseñoGym + "$('.accionEditar').parent().attr('style','');";

                // These color class names are removed from .btn and .btn-large elements, so only
                // the gym's inline colors stay on them.
                string[] colorName = { "grey", "blue", "orange", "green", "purple", "lime", "amber" };
                diseñoGym = diseñoGym + "$('.btn').removeClass('" + string.Join(" ", colorName) + "');";
                diseñoGym = diseñoGym + "$('.btn').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorBotones) + " !important;color:#" + CodificarJs(disenoGym.colorTextoBotones) + " !important');";

                diseñoGym = diseñoGym + "$('.btn-large').removeClass('" + string.Join(" ", colorName) + "');";
                diseñoGym = diseñoGym + "$('.btn-large').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorBotones) + " !important;color:#" + CodificarJs(disenoGym.colorTextoBotones) + "');";
                diseñoGym = diseñoGym + "$('a[aria-controls]').attr('style', 'background: #" + CodificarJs(disenoGym.colorBotones) + " !important; color:#" + CodificarJs(disenoGym.colorTextoBotones) + " !important' );";
                diseñoGym = diseñoGym + "$('.theadnormal').attr('style', 'background: #" + CodificarJs(disenoGym.colorBotones) + " !important;color:#" + CodificarJs(disenoGym.colorTextoBotones) + " !important');";
                diseñoGym = diseñoGym + "$('.divColorTema').attr('style', 'background-color: #" + CodificarJs(disenoGym.colorBotones) + " !important');";
                // The final true wraps the script in script tags. A second registration with the
                // same type and the "msgbox" key in one request is not added, so pages must use
                // other keys for their own startup scripts.
                Page.ClientScript.RegisterStartupScript(this.GetType(), "msgbox", diseñoGym, true);

                //VALIDAR PERMISO DEL FORMULARIO ACTUAL
                if (Request.QueryString["paciente"] == null)
                {
                    // The page's file name, as the form's name on the central platform ends.
                    string formularioActual = System.IO.Path.GetFileName(Page.AppRelativeVirtualPath);

                    // The two chart pages skip the check, compared without regard to case.
                    // GraficasGerente.aspx is also where a denied user is sent, so exempting it
                    // keeps that redirect from pointing back at itself.
                    if (formularioActual.ToLower() != "GraficasGerente.aspx".ToLower() && formularioActual.ToLower() != "GraficasEmpleado.aspx".ToLower())
                    {
                        // With no permission table in the session, every other page is denied.
                        if (objSession.dtFormPermisos == null)
                        {
                            string parametroEmpresa = "";
                            if (Request.QueryString["id"] != null)
                            {
                                // Keeps the id from the incoming query string. Otherwise it uses
                                // hdEmpresa, which this method has just set from the session.
                                parametroEmpresa = "?id=" + Request.QueryString["id"].ToString();
                            }
                            else
                            {
                                parametroEmpresa = hdEmpresa.Value;
                            }
                            Response.Redirect(ResolveUrl("~/Empleado/Principal/GraficasGerente.aspx" + parametroEmpresa), false);
                        }
                        else
                        {
                            // A LIKE filter with wildcards on both sides. For example,
                            // "Socios.aspx" matches a stored form name that contains
                            // "/Socios.aspx", but not one that contains "/OtrosSocios.aspx",
                            // because a slash must come directly before the file name. Only the
                            // first matching row is checked.
                            objSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*/" + formularioActual + "*'";

                            // Count == 0 short-circuits, so row 0 is read only when one exists.
                            // bitIngresar must be "True" or "False" text, because bool.Parse
                            // accepts nothing else.
                            if (objSession.dtFormPermisos.Tables[0].DefaultView.Count == 0 || bool.Parse(objSession.dtFormPermisos.Tables[0].DefaultView[0]["bitIngresar"].ToString()) == false)
                            {
                                string parametroEmpresa = "";
                                if (Request.QueryString["id"] != null)
                                {
                                    parametroEmpresa = "?id=" + Request.QueryString["id"].ToString();
                                }
                                else
                                {
                                    parametroEmpresa = hdEmpresa.Value;
                                }
                                // The table lives in the session, so its filter would stay in
                                // place for later requests. It is reset on both outcomes so other
                                // readers of dtFormPermisos see all rows.
                                objSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "";
                                Response.Redirect(ResolveUrl("~/Empleado/Principal/GraficasGerente.aspx" + parametroEmpresa), false);
                            }
                            else
                            {
                                objSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "";
                            }
                        }
                    }
                }
            }
            else
            {
                //Si la sesión está muerta redirecciona a la página default.aspx
                string parametroEmpresa = "";
                if (Request.QueryString["id"] != null)
                {
                    string idempresa = Request.QueryString["id"].ToString();
                    // Keeps only the text before the first '?'. For example, "15?x=1" becomes
                    // "15".
                    idempresa = idempresa.Split('?')[0];
                    parametroEmpresa = "?id=" + idempresa;
                }
                else
                {
                    // No session means this method did not set hdEmpresa in this request. The
                    // field holds whatever value was posted or set in the markup.
                    parametroEmpresa = hdEmpresa.Value;
                }
                Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx" + parametroEmpresa), false);
            }
        }
        /// <summary>
        /// Escapes a value for use inside a JavaScript string literal. Quotes, backslashes and
        /// control characters are escaped, no surrounding quotes are added, and null returns an
        /// empty string.
        /// </summary>
        private static string CodificarJs(string valor)
        {
            return HttpUtility.JavaScriptStringEncode(valor);
        }

        /// <summary>
        /// Starts menuDinamico with a fixed "Inicio" link to GraficasGerente.aspx, then adds
        /// top-level entries from the web service table. It reads the session again and needs the
        /// entry to be non-null; PreRender calls it only in that case.
        /// </summary>
        private void generarMenus()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

            menuDinamico = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx" + hdEmpresa.Value + "'><div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='ion-ios-home-outline colorIconosMenu'></span></div><div style='display:inline;height:40px; padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu notranslate menu-translatable chkCursor' >Inicio</label></div></a> </li></ul></li>";

            // The client is disposed when the using block ends. The table is requested with
            // cdgimnasio_MSW, not cdgimnasio.
            using (wsMelleTiaSoapClient obj = new wsMelleTiaSoapClient())
            {
                DataTable dtMenus = obj.ConsultarMenusEmpleados(objSession.cdgimnasio_MSW);
                // The sort is needed for two reasons. DefaultView.Find searches the sort column,
                // so Find(intpkIdModulo) below returns the index of a row whose parent is this
                // module, and is 0 or more only when the module has children. Enumeration also
                // follows this order, so rows with parent 0 come first.
                dtMenus.DefaultView.Sort = "intfkIdPadre";

                foreach (DataRowView row in dtMenus.DefaultView)
                {
                    string imgIcono = "";
                    string abrirDiv = "";
                    string cerrarDiv = "";
                    // ClaseCss becomes the CSS class of the icon span for top-level entries. Child
                    // entries use image files instead.
                    string claseCSS = row["ClaseCss"].ToString();

                    imgIcono = "<div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='" + claseCSS + " colorIconosMenu'></span>    </div><div style='display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu notranslate menu-translatable chkCursor'>";

                    cerrarDiv = "</label></div>";
                    string dtContenidoMenu = "";
                    // Example: module 12 has a child row whose intfkIdPadre is 12, so Find returns
                    // that row's index and module 12 renders as a collapsible group.
                    int indexformularioPadre = dtMenus.DefaultView.Find(row["intpkIdModulo"]);
                    if (indexformularioPadre >= 0)
                    {
                        // Only rows with parent 0 are rendered in this loop. Deeper rows produce
                        // an empty string here and appear through llenarMenusAdicionales.
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            if (bool.Parse(row["Seleccion"].ToString()))
                            {
                                // Only a selected top-level module with children becomes a group.
                                // An unselected one adds nothing.
                                dtContenidoMenu = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + imgIcono + row["NombreMenu"].ToString() + cerrarDiv + "</a><div class='collapsible-body collapsibleMenu'><ul>" + llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";
                            }
                        }
                    }
                    else
                    {
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            if (row["NombreFormulario"].ToString() != "")
                            {
                                // A top-level leaf with a form links to it when Seleccion is true.
                                // Otherwise it calls abrirErroUsuarioSinPermiso on click.
                                if (bool.Parse(row["Seleccion"].ToString()))
                                {
                                    dtContenidoMenu = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange notranslate menu-translatable' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + row["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + imgIcono + row["NombreMenu"].ToString() + cerrarDiv + "</a></li></ul></li>";
                                }
                                else
                                {
                                    dtContenidoMenu = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange notranslate menu-translatable' onclick='abrirErroUsuarioSinPermiso();'>" + imgIcono + row["NombreMenu"].ToString() + cerrarDiv + "</a></li></ul></li>";
                                }
                            }
                            else
                            {
                                if (bool.Parse(row["Seleccion"].ToString()))
                                {
                                    // A selected top-level entry with no children and no form is
                                    // shown as an empty collapsible group.
                                    dtContenidoMenu = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + imgIcono + row["NombreMenu"].ToString() + cerrarDiv + "</a><div class='collapsible-body collapsibleMenu'><ul></ul></div></li></ul></li>";
                                }
                            }
                        }
                    }

                    // dtContenidoMenu is empty for skipped rows, so those rows add nothing.
                    menuDinamico += dtContenidoMenu;
                }
            }
        }

        /// <summary>
        /// Returns the HTML for the children of idPadre and calls itself for each child that has
        /// children of its own. The recursion ends only at rows without children, so the parent
        /// links in the table are expected to form a tree.
        /// </summary>
        private string llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            string contenidoMenu = "";
            // Filtering a copy leaves dtMenus.DefaultView untouched. The caller is still
            // enumerating that view, and Find relies on its sort by intfkIdPadre.
            DataTable dtMenusHijos = dtMenus.Copy();
            dtMenusHijos.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;
            foreach (DataRowView row in dtMenusHijos.DefaultView)
            {
                string imgIcono = "";

                path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

                // Looks on the local disk for an icon named after NombreMenu, trying .jpg, .png,
                // .jpeg and .gif in that order. The first file found is linked from the remote
                // path with the same name and extension. With none, the entry has no icon. For
                // example, "Ventas" with only Ventas.png on disk links path + "Ventas.png".
                string pathImgMenu = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();

                if (File.Exists(pathImgMenu + row["NombreMenu"].ToString() + ".jpg"))
                {
                    imgIcono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + row["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                }
                else
                {
                    if (File.Exists(pathImgMenu + row["NombreMenu"].ToString() + ".png"))
                    {
                        imgIcono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + row["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                    }
                    else
                    {
                        if (File.Exists(pathImgMenu + row["NombreMenu"].ToString() + ".jpeg"))
                        {
                            imgIcono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + row["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                        }
                        else
                        {
                            if (File.Exists(pathImgMenu + row["NombreMenu"].ToString() + ".gif"))
                            {
                                imgIcono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + row["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                            }
                        }
                    }
                }

                string dtContenidoMenu = "";
                // Looks up the original, sorted view, so the result is the same child test used in
                // generarMenus. Here there is no parent-0 condition, so any selected module with
                // children becomes a nested group.
                int indexformularioPadre = dtMenus.DefaultView.Find(row["intpkIdModulo"]);
                if (indexformularioPadre >= 0)
                {
                    if (bool.Parse(row["Seleccion"].ToString()))
                    {
                        dtContenidoMenu = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + imgIcono + row["NombreMenu"].ToString() + "</a><div class='collapsible-body collapsibleMenu'><ul>" + llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";
                    }
                }
                else
                {
                    if (row["NombreFormulario"].ToString() != "")
                    {
                        if (bool.Parse(row["Seleccion"].ToString()))
                        {
                            // The text after the last '/' of the form path is the file name,
                            // matched against the permission table with the same LIKE rule as the
                            // page check.
                            string[] url = row["NombreFormulario"].ToString().Split('/');

                            if (url.Length != 0 && objSession.dtFormPermisos != null)
                            {
                                objSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*/" + url[url.Length - 1] + "*'";


                                // A missing row, or a bitIngresar of False, renders the entry as a
                                // no-permission link with no href.
                                if (objSession.dtFormPermisos.Tables[0].DefaultView.Count == 0 || bool.Parse(objSession.dtFormPermisos.Tables[0].DefaultView[0]["bitIngresar"].ToString()) == false)
                                {
                                    dtContenidoMenu = "<li><a class='notranslate menu-translatable' onclick='abrirErroUsuarioSinPermiso();''>" + imgIcono + row["NombreMenu"].ToString() + "</a></li>";
                                }
                                else
                                {
                                    // In the lite version, the module ids listed below open
                                    // AbrirMensajeLite instead of navigating. All other ids link
                                    // normally.
                                    if (objSession.bitVersionLite)
                                    {
                                        switch (Convert.ToInt32(row["intpkIdModulo"].ToString()))
                                        {
                                            case 329:
                                            case 158:
                                            case 343:
                                            case 344:
                                            case 326:
                                            case 83:
                                            case 325:
                                            case 337:
                                            case 36:
                                            case 37:
                                            case 39:
                                            case 45:
                                            case 321:
                                            case 131:
                                            case 322:
                                            case 49:
                                            case 103:
                                            case 180:
                                            case 331:
                                            case 51:
                                            case 123:
                                            case 52:
                                            case 89:
                                            case 130:
                                            case 330:
                                            case 138:
                                            case 135:
                                            case 117:
                                            case 133:
                                            case 181:
                                            case 108:
                                            case 90:
                                            case 119:
                                            case 104:
                                            case 124:
                                            case 105:
                                            case 118:
                                            case 48:
                                            case 185:
                                            case 353:
                                            case 332:
                                                dtContenidoMenu = "<li><a href='#' onclick='AbrirMensajeLite();'>" + imgIcono + row["NombreMenu"].ToString() + "</a></li>";
                                                break;
                                            default:
                                                dtContenidoMenu = "<li><a class='notranslate menu-translatable' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + row["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + imgIcono + row["NombreMenu"].ToString() + "</a></li>";
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        dtContenidoMenu = "<li><a class='notranslate menu-translatable' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + row["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + imgIcono + row["NombreMenu"].ToString() + "</a></li>";
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the session holds no permission table. Every leaf
                                // is then shown as not permitted.
                                dtContenidoMenu = "<li><a class='notranslate menu-translatable' onclick='abrirErroUsuarioSinPermiso();''>" + imgIcono + row["NombreMenu"].ToString() + "</a></li>";
                            }
                        }
                        else
                        {
                            // An unselected leaf with a form is also shown as a no-permission link
                            // rather than hidden.
                            dtContenidoMenu = "<li><a class='notranslate menu-translatable' onclick='abrirErroUsuarioSinPermiso();''>" + imgIcono + row["NombreMenu"].ToString() + "</a></li>";
                        }
                    }
                    else
                    {
                        // A child row with neither children nor a form renders only when its
                        // parent is 0, which adds an empty group.
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            if (bool.Parse(row["Seleccion"].ToString()))
                            {
                                dtContenidoMenu = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + imgIcono + row["NombreMenu"].ToString() + "</a><div class='collapsible-body collapsibleMenu'><ul></ul></div></li></ul></li>";
                            }
                        }
                    }
                }

                contenidoMenu = contenidoMenu + dtContenidoMenu;
            }

            return contenidoMenu;
        }

        /// <summary>
        /// Handles the header postbacks, then fills the header from the session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                // Makes ASP.NET emit the __doPostBack script and the __EVENTTARGET field. Client
                // code uses them to post back with the target names checked below.
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);

                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    // The handlers redirect without aborting, so Page_Load goes on. After
                    // CerrarSession the session entry is null, so the else branch below also
                    // redirects to Default.aspx.
                    this.CerrarSession();
                }
                if (Request.Params["__EVENTTARGET"] == "CambiarSede")
                {
                    this.CambiarSede();
                }
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

                if (objSession != null)
                {
                    string url = objSession.URLImagen;

                    // The logo comes from the same gym images folder as the background, using the
                    // file name stored in the session.
                    imgLogoEmpresa.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + objSession.URLImagen;
                    lblUsuario.Text = "USUARIO: " + objSession.NombreUsuario;
                    lblSede.Text = objSession.NombreSucursal;
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";
                    vgbitVersionLite = objSession.bitVersionLite;
                    // Yields the setting's text, or an empty string when it is missing or empty.
                    numeroSoporte = ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"] == null ? "" : ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"].ToString() == "" ? "" : ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"].ToString();
                }
                else
                {
                    string parametroEmpresa = "";
                    if (Request.QueryString["id"] != null)
                    {
                        string idempresa = Request.QueryString["id"].ToString();
                        idempresa = idempresa.Split('?')[0];
                        parametroEmpresa = "?id=" + idempresa;
                    }
                    else
                    {
                        parametroEmpresa = hdEmpresa.Value;
                    }
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx" + parametroEmpresa), false);

                }
                // Set only on the first request. On postbacks the link keeps its text through view
                // state, when view state is on.
                if (!IsPostBack)
                {
                    if (objSession != null)
                    {
                        lnkNombreUsuario.Text = objSession.NombreUsuario;
                    }
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #endregion

        #region METODOS
        /// <summary>
        /// Logs the employee out: clears the app's session keys, asks the web service to delete the
        /// session record for the user, then ends the ASP.NET session and redirects to
        /// Default.aspx.
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                int cdgimnasio = 0;
                try
                {
                    objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                }
                catch
                {

                }
                if (objSession != null)
                {
                    cdgimnasio = objSession.cdgimnasio;
                }

                // The keys are nulled one by one before the service call. Session.Clear only runs
                // later, and on some paths twice.
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;


                string PUri;
                // The user id and code come from the session when both are present, and otherwise
                // from the RecordarUsr cookie.
                if (Session["IdUsuario"] != null &
                    Session["Codigo"] != null)
                {
                    var client = new wsMelleTiaSoapClient();
                    var idUsuario = int.Parse(Session["IdUsuario"].ToString());
                    var code = Session["Codigo"].ToString();
                    try
                    {
                        // Asks the service to delete the record matched by this user id and code.
                        // If the call fails, the session is cleared and abandoned, and logout goes
                        // on.
                        client.MetodosSession("EliminarPorIdUsuarioconCodigo",
                            idUsuario, 8, 0, DateTime.Now, code, "");
                    }
                    catch (Exception)
                    {
                        Session.Clear();
                        Session.Abandon(); ;
                    }
                }
                else
                {
                    try
                    {
                        if (Request.Cookies["RecordarUsr"] !=
                            null)
                        {
                            var client = new wsMelleTiaSoapClient();
                            // A non-numeric idusuario makes int.Parse throw. The outer catch below
                            // then clears the session.
                            var idUsuario = int.Parse(Request.Cookies["RecordarUsr"]["idusuario"].Trim());
                            var code = Request.Cookies["RecordarUsr"]["codigo"].Trim();
                            try
                            {
                                client.MetodosSession("EliminarPorIdUsuarioconCodigo",
                                    idUsuario, 8, 0, DateTime.Now, code, "");
                            }
                            catch (Exception)
                            {
                                Session.Clear();
                                Session.Abandon();
                            }
                        }
                        else
                        {
                            Session.Clear();
                            Session.Abandon();
                        }
                    }
                    catch (Exception)
                    {
                        Session.Clear();
                        Session.Abandon();
                    }
                }
                // Runs on every path, so the session ends whatever the service did. Abandon takes
                // effect at the end of the request, while Clear removes the items at once.
                Session.Abandon();
                Session.Clear();
                PUri = ResolveUrl("~/Empleado/Principal/Default.aspx");
                // PreRender has not run yet in this request, so hdEmpresa holds the posted value
                // from the previous render.
                PUri += hdEmpresa.Value;

                Response.Redirect(PUri, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Returns to Default.aspx with the gym suffix and leaves the session in place.
        /// </summary>
        public void CambiarSede()
        {
            try
            {
                string PUri;
                PUri = ResolveUrl("~/Empleado/Principal/Default.aspx");
                PUri += hdEmpresa.Value;
                Response.Redirect(PUri, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Copies the gym's design columns into a DiseñoGimnasio and puts a fixed default in place
        /// of any null column. Only null is replaced; an empty string is kept as is. url_fondo has
        /// no default and stays null when the gym has no image. cargaDiseno repeats these defaults,
        /// so a change here needs the same change there.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll objBll_gim = new GimnasioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio objGym = new global::NorriVo.Core.DAL.gim_gimnasio();
            objGym = objBll_gim.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();
            DiseñoGimnasio objDisenoGym = new DiseñoGimnasio();
            objDisenoGym.cdgimnasio = cdgimnasio;
            if (objGym.gim_imagen_fondo != null)
            {
                objDisenoGym.url_fondo = objGym.gim_imagen_fondo;
            }
            if (objGym.gim_posicion_imagen_fondo != null)
            {
                objDisenoGym.posicion_url_fondo = objGym.gim_posicion_imagen_fondo;
            }
            else
            {
                objDisenoGym.posicion_url_fondo = "mosaico";
            }
            if (objGym.gim_colorbarrasup != null)
            {
                objDisenoGym.colorBarraSup = objGym.gim_colorbarrasup;
            }
            else
            {
                // Default colors are hex digits with no '#'. Both three-digit and six-digit forms
                // are used.
                objDisenoGym.colorBarraSup = "2196F3";
            }
            if (objGym.gim_colortextobarrasup != null)
            {
                objDisenoGym.colorTextoBarraSup = objGym.gim_colortextobarrasup;
            }
            else
            {
                objDisenoGym.colorTextoBarraSup = "fff";
            }
            if (objGym.gim_colorbarrainf != null)
            {
                objDisenoGym.colorBarraInf = objGym.gim_colorbarrainf;
            }
            else
            {
                objDisenoGym.colorBarraInf = "f5f5f5";
            }
            if (objGym.gim_colortextobarrainf != null)
            {
                objDisenoGym.colorTextoBarraInf = objGym.gim_colortextobarrainf;
            }
            else
            {
                objDisenoGym.colorTextoBarraInf = "000000";
            }
            if (objGym.gim_colormenu != null)
            {
                objDisenoGym.colorMenu = objGym.gim_colormenu;
            }
            else
            {
                objDisenoGym.colorMenu = "ddd";
            }
            if (objGym.gim_colortextomenu != null)
            {
                objDisenoGym.colorTextoMenu = objGym.gim_colortextomenu;
            }
            else
            {
                objDisenoGym.colorTextoMenu = "444";
            }
            if (objGym.gim_colorboton != null)
            {
                objDisenoGym.colorBotones = objGym.gim_colorboton;
            }
            else
            {
                objDisenoGym.colorBotones = "43A047";
            }
            if (objGym.gim_colortextoboton != null)
            {
                objDisenoGym.colorTextoBotones = objGym.gim_colortextoboton;
            }
            else
            {
                objDisenoGym.colorTextoBotones = "FFF";
            }
            if (objGym.gim_tipoletra != null)
            {
                objDisenoGym.ddlTipoLetra = objGym.gim_tipoletra;
            }
            else
            {
                // The font default is the text "0", written as the font-family value as is.
                objDisenoGym.ddlTipoLetra = "0";
            }
            if (objGym.gim_colorletra != null)
            {
                objDisenoGym.colorLetra = objGym.gim_colorletra;
            }
            else
            {
                objDisenoGym.colorLetra = "000000";
            }
            if (objGym.gim_coloriconomenu != null)
            {
                objDisenoGym.colorIconosMenu = objGym.gim_coloriconomenu;
            }
            else
            {
                objDisenoGym.colorIconosMenu = "000000";
            }
            lstDisenoGym.Add(objDisenoGym);
            return objDisenoGym;

        }

        /// <summary>
        /// A static copy of cargarDiseño for CargarDiseno. The one difference is that url_fondo
        /// gets the "/images/Gimnasios/" prefix here; the defaults are the same.
        /// </summary>
        private static DiseñoGimnasio cargaDiseno(int cdgimnasio)
        {
            GimnasioBll objBll_gim = new GimnasioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio objGym = new global::NorriVo.Core.DAL.gim_gimnasio();
            objGym = objBll_gim.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();
            DiseñoGimnasio objDisenoGym = new DiseñoGimnasio();
            objDisenoGym.cdgimnasio = cdgimnasio;
            if (objGym.gim_imagen_fondo != null)
            {
                objDisenoGym.url_fondo = "/images/Gimnasios/" + objGym.gim_imagen_fondo;
            }
            if (objGym.gim_posicion_imagen_fondo != null)
            {
                objDisenoGym.posicion_url_fondo = objGym.gim_posicion_imagen_fondo;
            }
            else
            {
                objDisenoGym.posicion_url_fondo = "mosaico";
            }
            if (objGym.gim_colorbarrasup != null)
            {
                objDisenoGym.colorBarraSup = objGym.gim_colorbarrasup;
            }
            else
            {
                objDisenoGym.colorBarraSup = "2196F3";
            }
            if (objGym.gim_colortextobarrasup != null)
            {
                objDisenoGym.colorTextoBarraSup = objGym.gim_colortextobarrasup;
            }
            else
            {
                objDisenoGym.colorTextoBarraSup = "fff";
            }
            if (objGym.gim_colorbarrainf != null)
            {
                objDisenoGym.colorBarraInf = objGym.gim_colorbarrainf;
            }
            else
            {
                objDisenoGym.colorBarraInf = "f5f5f5";
            }
            if (objGym.gim_colortextobarrainf != null)
            {
                objDisenoGym.colorTextoBarraInf = objGym.gim_colortextobarrainf;
            }
            else
            {
                objDisenoGym.colorTextoBarraInf = "000000";
            }
            if (objGym.gim_colormenu != null)
            {
                objDisenoGym.colorMenu = objGym.gim_colormenu;
            }
            else
            {
                objDisenoGym.colorMenu = "ddd";
            }
            if (objGym.gim_colortextomenu != null)
            {
                objDisenoGym.colorTextoMenu = objGym.gim_colortextomenu;
            }
            else
            {
                objDisenoGym.colorTextoMenu = "444";
            }
            if (objGym.gim_colorboton != null)
            {
                objDisenoGym.colorBotones = objGym.gim_colorboton;
            }
            else
            {
                objDisenoGym.colorBotones = "43A047";
            }
            if (objGym.gim_colortextoboton != null)
            {
                objDisenoGym.colorTextoBotones = objGym.gim_colortextoboton;
            }
            else
            {
                objDisenoGym.colorTextoBotones = "FFF";
            }
            if (objGym.gim_tipoletra != null)
            {
                objDisenoGym.ddlTipoLetra = objGym.gim_tipoletra;
            }
            else
            {
                objDisenoGym.ddlTipoLetra = "0";
            }
            if (objGym.gim_colorletra != null)
            {
                objDisenoGym.colorLetra = objGym.gim_colorletra;
            }
            else
            {
                objDisenoGym.colorLetra = "000000";
            }
            if (objGym.gim_coloriconomenu != null)
            {
                objDisenoGym.colorIconosMenu = objGym.gim_coloriconomenu;
            }
            else
            {
                objDisenoGym.colorIconosMenu = "000000";
            }
            lstDisenoGym.Add(objDisenoGym);
            return objDisenoGym;
        }

        /// <summary>
        /// Marked as a web method and static, so it reads the session through HttpContext.Current
        /// rather than a page instance.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static DiseñoGimnasio CargarDiseno()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            // With no employee session, the caller receives an exception whose message is
            // "SesionMuerta".
            if (objSession == null)
                throw new Exception("SesionMuerta");

            return cargaDiseno(objSession.cdgimnasio);
        }

        #endregion METODOS
    }
}
