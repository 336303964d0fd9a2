/*
 * Serves as the master page of the client area and is driven by the "Cliente" session object.
 * Page_Load handles the logout postback, fills the header controls and the "?id=" suffix in
 * hdEmpresa, loads three replacement terms, and sends visitors with no session to the login page
 * on a first request. Page_PreRender works only when a session exists: it loads the gym's look
 * through cargarDiseño, builds the side menu HTML into menuDinamicoClientes through generarMenus
 * and the recursive llenarMenusAdicionales, and registers a jQuery startup script that restyles
 * the page. Menu links end with hdEmpresa.Value, so the menu relies on Page_Load running first,
 * which the page event order gives.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Data;

using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.master_pages
{
    /// <summary>
    /// Its methods share state through the session entry "Cliente", which Page_Load,
    /// Page_PreRender, generarMenus and CerrarSession read. They also share the hdEmpresa field and
    /// the public path and menuDinamicoClientes properties that the menu builders write.
    /// </summary>
    public class Cliente_Gymsoft3 : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm frmPrincipal;
        protected HiddenField hdContadorModales;
        /// <summary>
        /// Holds "?id=" plus the gym code, e.g. "?id=12". Page_Load sets it only when a session
        /// exists, and both menu builders append it to every link href.
        /// </summary>
        protected HiddenField hdEmpresa;
        protected ScriptManager ScriptManager1;
        protected Image imgLogoEmpresa;
        protected Label lblSede;
        protected HyperLink lnkNombreUsuario;
        protected ContentPlaceHolder Breadcrumbs;
        protected ContentPlaceHolder ContentPlaceHolder1;
        /// <summary>
        /// Receives "Error," plus the exception message from the catch blocks of Page_Load and
        /// CerrarSession.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected Label lblUsuario;
        protected Label lblVersion;

        /// <summary>
        /// Side menu HTML as a run of li elements. generarMenus empties and rebuilds it on each
        /// call, so it is filled only after Page_PreRender has run with a session.
        /// </summary>
        public String menuDinamicoClientes { get; set; }

        /// <summary>
        /// Base URL for menu images: the UrlMelleTiaAdministrativo app setting with "imagenes/"
        /// joined on directly. No separator is added, so the setting has to end in one.
        /// </summary>
        public String path { get; set; }


        /// <summary>
        /// Without a session neither the menu nor the script is built. That includes a request on
        /// which CerrarSession has just cleared the session, because its redirect lets the page
        /// lifecycle carry on to this handler.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)//always re-register
        {

            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
            objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
            if (objSesion != null)
            {
                DiseñoGimnasio diseño = new DiseñoGimnasio();
                // cargarDiseño returns a fresh object whose colour, font and position fields are
                // defaulted when not stored, so of the values used below only url_fondo can be
                // null.
                diseño = cargarDiseño(objSesion.cdgimnasio);
                // JavaScriptStringEncode escapes quotes and backslashes so each value can sit
                // inside the single-quoted literals of the script below. It returns an empty
                // string for null, so a missing url_fondo does not throw here.
                diseño.ddlTipoLetra = HttpUtility.JavaScriptStringEncode(diseño.ddlTipoLetra);
                // Example: "#2196F3" becomes "2196F3", while a value stored as "2196F3" passes
                // through unchanged.
                diseño.colorLetra = HttpUtility.JavaScriptStringEncode(diseño.colorLetra).TrimStart('#');
                diseño.url_fondo = HttpUtility.JavaScriptStringEncode(diseño.url_fondo);
                diseño.colorBarraInf = HttpUtility.JavaScriptStringEncode(diseño.colorBarraInf).TrimStart('#');
                diseño.colorTextoBarraInf = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBarraInf).TrimStart('#');
                diseño.colorTextoBarraSup = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBarraSup).TrimStart('#');
                diseño.colorMenu = HttpUtility.JavaScriptStringEncode(diseño.colorMenu).TrimStart('#');
                diseño.colorTextoMenu = HttpUtility.JavaScriptStringEncode(diseño.colorTextoMenu).TrimStart('#');
                diseño.colorBotones = HttpUtility.JavaScriptStringEncode(diseño.colorBotones).TrimStart('#');
                diseño.colorTextoBotones = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBotones).TrimStart('#');
                diseño.colorIconosMenu = HttpUtility.JavaScriptStringEncode(diseño.colorIconosMenu).TrimStart('#');

                // Calls the menu web service on every request that reaches this point, postbacks
                // included.
                generarMenus();
                // All statements go into one script that runs once on the client, in order, so a
                // later rule on the same elements overrides an earlier one.
                StringBuilder script = new StringBuilder();

                script.Append("$('body').css('font-family', '" + diseño.ddlTipoLetra + "');");
                // Colour values are written after a literal "#", so they are expected without one.
                // The defaults in cargarDiseño begin with "#", so a leading "#" is removed above
                // to keep the result a valid colour.
                script.Append("$('Label').css('color', '#" + diseño.colorLetra + "');");
                script.Append("$('span').css('color', '#" + diseño.colorLetra + "');");
                script.Append("$('h6').css('color', '#" + diseño.colorLetra + "');");
                // Only the three known position keywords add a background; any other stored value
                // leaves the body background untouched, and cargarDiseño substitutes "mosaico"
                // (tiled) when none is stored. The image URL is absolute: scheme, host and port
                // from GetLeftPart(UriPartial.Authority), then the application's virtual path, the
                // Gimnasios folder and the file name.
                switch (diseño.posicion_url_fondo)
                {
                    case "mosaico":
                        script.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        script.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;
                    case "expandida":
                        // "expandida" scales the single image with background-size cover instead
                        // of centring it.
                        script.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-size': 'cover '});");
                        break;
                }

                script.Append("$('.gymInfoContainer').attr('style', 'background-color: #" + diseño.colorBarraInf + " !important');");
                script.Append("$('#nav-superior').attr('style', 'background-color: #FFF !important');"); // COLOR BARRA SUPERIOR
                script.Append("$('.mdi-navigation-menu').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');"); // COLOR ICONO DE MENÚ A LADO IZQUIERDO DIRECCIÓN
                script.Append("$('.mdi-action-help').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');"); // COLOR ICONO DE AYUDA IZQUIERDO DIRECCIÓN
                script.Append("$('.helpContainer').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');"); // COLOR ICONO DE AYUDA IZQUIERDO DIRECCIÓN

                script.Append("$('#lblVersionSYLATO').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                script.Append("$('#nav-superior').css('font-family', '" + diseño.ddlTipoLetra + "');");
                script.Append("$('#lblSede').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                script.Append("$('#lnkNombreUsuario').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                // colorTextoBarraSup is applied only here, to the header title.
                script.Append("$('.headerBarTittle').attr('style', 'color: #" + diseño.colorTextoBarraSup + " !important');");

                script.Append("$('h5').css('color', '#" + diseño.colorTextoBarraInf + "');");
                script.Append("$('ol li a').css('color', '#" + diseño.colorTextoBarraInf + "');");

                script.Append("$('#nav-mobile').attr('style', 'background-color: #" + diseño.colorMenu + " !important');");
                script.Append("$('#nav-mobile').css('font-family', '" + diseño.ddlTipoLetra + "');");
                script.Append("$('#nav-mobile li ul li a').css('color', '#" + diseño.colorTextoMenu + "');");
                script.Append("$('.colorTextoMenu').css('color', '#" + diseño.colorTextoMenu + "');");
                // Colours the collapsible-body divs that the menu builders emit for sub-menus. The
                // next rule then gives tables inside them the general text colour.
                script.Append("$('.collapsible-body').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                script.Append("$('.collapsible-body table').attr('style', 'color:#" + diseño.colorLetra + " !important');");

                script.Append("$('#btnSalir').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                script.Append("$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");


                // attr('style', ...) replaces an element's entire inline style, so on each
                // selector the css color call has to follow the attr call. Run the other way
                // round, the colour would be wiped.
                script.Append("$('a[id*=btn]').attr('style', 'background-color: #" + diseño.colorBotones + " !important');");
                script.Append("$('a[id*=btn]').css('color', '#" + diseño.colorTextoBotones + "');");

                // This .btn style is replaced in full a few statements down, after the Materialize
                // colour classes are removed.
                script.Append("$('.btn').attr('style', 'background-color: #" + diseño.colorBotones + " !important');");
                script.Append("$('.btn').css('color', '#" + diseño.colorTextoBotones + "');");
                // Clears the inline style of every .accionEditar parent, undoing whichever of the
                // rules above matched those parents.
                script.Append("$('.accionEditar').parent().attr('style','');");


                //QUITAR LOS COLORES, SE QUITA LA CLASE DEL MATERIALIZE
                string nombreClases = "grey blue orange green purple lime amber";


                // removeClass takes the space-separated list as seven separate class names and
                // removes each one that is present.
                script.Append("$('.btn').removeClass('" + nombreClases + "');");
                //cambiamos el color a los botones
                script.Append("$('.btn').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");

                script.Append("$('.btn-large').removeClass('" + nombreClases + "');");
                //cambiamos el color a los botones
                script.Append("$('.btn-large').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");

                //colores del thead
                script.Append("$('.theadnormal').attr('style', 'background: #" + diseño.colorBotones + ";color:#" + diseño.colorTextoBotones + " !important');");


                //iconos 
                script.Append("$('.colorIconosMenu').attr('style', 'color:#" + diseño.colorIconosMenu + " !important');");


                // The true argument wraps the script in script tags. The script is registered
                // under this master's type and the key "msgbox", and within one request only the
                // first registration for a given type and key is emitted.
                Page.ClientScript.RegisterStartupScript(GetType(), "msgbox", script.ToString(), true);
            }
        }

        /// <summary>
        /// Reads the session without a null check, so it must only run when Session["Cliente"]
        /// holds an ObjSession, as Page_PreRender ensures.
        /// </summary>
        private void generarMenus()
        {
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
            objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
            // A missing "UrlMelleTiaAdministrativo" app setting throws at ToString.
            path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
            menuDinamicoClientes = "";
            using (wsMelleTia.wsMelleTiaSoapClient mConsultarMenus = new wsMelleTia.wsMelleTiaSoapClient())
            {
                // Fetches the gym's menu rows, keyed by cdgimnasio_MSW, from the SOAP service.
                // Errors from the call are not caught here or in Page_PreRender.
                DataTable dtDatosMenu = mConsultarMenus.ConsultarMenusClientes(objSesion.cdgimnasio_MSW);
                // The view is sorted on the parent column because DataView.Find searches the sort
                // column, both here and in llenarMenusAdicionales; rows are also visited in
                // ascending parent id. Example: with rows {id 5, parent 0} and {id 9, parent 5},
                // Find(5) hits row 9, so module 5 has children, while Find(9) returns -1.
                dtDatosMenu.DefaultView.Sort = "intfkIdPadre";
                foreach (DataRowView consulta in dtDatosMenu.DefaultView)
                {
                    String iconoInicio = "";
                    String iconoFin = "";

                    // ClaseCss gives the icon its class. The added colorIconosMenu and
                    // colorTextoMenu classes are what the startup script's colour rules target.
                    string igualar = consulta["ClaseCss"].ToString();
                    iconoInicio = "<div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='" + igualar + " colorIconosMenu'></span>    </div>" +
                               "<div style='display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu chkCursor notranslate menu-translatable'>";
                    iconoFin = "</label></div>";
                    String menuHijo = "";
                    // Returns the index of some row whose intfkIdPadre equals this module's id, or
                    // -1, so a value of 0 or more means the module has at least one child.
                    int ifIndex = dtDatosMenu.DefaultView.Find(consulta["intpkIdModulo"]);
                    if (ifIndex >= 0)
                    {
                        // Only top-level rows (parent 0) produce output in this loop; a child row
                        // leaves menuHijo empty and is emitted under its parent by
                        // llenarMenusAdicionales. A null parent id prints as an empty string,
                        // which int.Parse rejects with a FormatException.
                        if (int.Parse(consulta["intfkIdPadre"].ToString()) == 0)
                        {
                            menuHijo = "<li class='no-padding'>" +
                                       "<ul class='collapsible'>" +
                                       "<li>" +
                                       "<a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + iconoInicio + consulta["NombreMenu"].ToString() + iconoFin + "</a>" +
                                       "<div class='collapsible-body'>" +
                                       "<ul>" + llenarMenusAdicionales(int.Parse(consulta["intpkIdModulo"].ToString()), dtDatosMenu) + "</ul>" +
                                       "</div>" +
                                       "</li>" +
                                       "</ul>" +
                                       "</li>";
                        }
                    }
                    else
                    {
                        if (int.Parse(consulta["intfkIdPadre"].ToString()) == 0)
                        {
                            // A top-level leaf with a form becomes a direct link made of host,
                            // application path, form name and hdEmpresa.Value, e.g. a form
                            // "Pagos.aspx" with "?id=12" ends in "Pagos.aspx?id=12". A leaf
                            // without a form becomes a collapsible with an empty body.
                            if (consulta["NombreFormulario"].ToString() != "")
                            {
                                menuHijo = "<li class='no-padding'>" +
                                     "<ul class='collapsible'>" +
                                     "<li>" +
                                     "<a class='collapsible.header waves-effect waves-orange notranslate menu-translatable' " +
                                     "href='" + Request.Url.GetLeftPart(UriPartial.Authority)+Request.ApplicationPath + consulta["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + iconoInicio + consulta["NombreMenu"].ToString() + iconoFin + "</a>" +
                                     "</li>" +
                                     "</ul>" +
                                     "</li>";
                            }
                            else
                            {
                                menuHijo = "<li class='no-padding'>" +
                                      "<ul class='collapsible'>" +
                                        "<li>" +
                                          "<a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + iconoInicio + consulta["NombreMenu"].ToString() + iconoFin + "</a>" +
                                          "<div class='collapsible-body'>" +
                                            "<ul>" +
                                            "</ul>" +
                                          "</div>" +
                                         "</li>" +
                                      "</ul>" +
                                   "</li>";
                            }
                        }
                    }
                    // Rows that matched no branch append an empty string.
                    menuDinamicoClientes += menuHijo;
                }
            }

        }
        /// <summary>
        /// Returns the li items for every row whose parent is idPadre, recursing into each child
        /// that has children of its own. Parent links must therefore form a tree, since a cycle
        /// would recurse until the stack overflows. dtMenus.DefaultView must already be sorted on
        /// intfkIdPadre, as generarMenus leaves it, because DataView.Find throws when no sort is
        /// set.
        /// </summary>
        private String llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            String menuPrincipal = "";
            // The filter goes on a copy's view because setting RowFilter on dtMenus.DefaultView
            // would change the very view that generarMenus is enumerating and that Find below
            // searches.
            DataTable dtMenutemp = dtMenus.Copy();

            dtMenutemp.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;

            foreach (DataRowView consulta in dtMenutemp.DefaultView)
            {

                String iconoInicio = "";

                // Both settings are read again for every row, and a missing pathLocalImagenes
                // setting throws at ToString.
                path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                var pathLocalImagenes = System.Configuration.ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();
                // The icon file is looked up on local disk but its src points under path, so an
                // icon shows only if the file is also served there. Extensions are tried as jpg,
                // png, jpeg, gif and the first hit wins: with only "Clases.png" on disk the src is
                // path + "Clases.png", and with none the item gets no icon.
                if (File.Exists(pathLocalImagenes + consulta["NombreMenu"].ToString() + ".jpg"))
                {
                    iconoInicio = "<img src='" + path + consulta["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' />&nbsp ";
                }
                else
                {
                    if (File.Exists(pathLocalImagenes + consulta["NombreMenu"].ToString() + ".png"))
                    {
                        iconoInicio = "<img src='" + path + consulta["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' />&nbsp ";
                    }
                    else
                    {
                        if (File.Exists(pathLocalImagenes + consulta["NombreMenu"].ToString() + ".jpeg"))
                        {
                            iconoInicio = "<img src='" + path + consulta["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' />&nbsp ";
                        }
                        else
                        {
                            if (File.Exists(pathLocalImagenes + consulta["NombreMenu"].ToString() + ".gif"))
                            {
                                iconoInicio = "<img src='" + path + consulta["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' />&nbsp ";
                            }
                        }
                    }
                }

                String menuHijo = "";
                //cuando el dropdown tiene subcategorias
                int ifIndex = dtMenus.DefaultView.Find(consulta["intpkIdModulo"]);
                // Find runs on dtMenus, not on the filtered copy, so it searches all rows for
                // children of this item.
                if (ifIndex >= 0)
                {
                    menuHijo = "<li class='no-padding'>" +
                               "<ul class='collapsible'>" +
                               "<li>" +
                               "<a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + iconoInicio + consulta["NombreMenu"].ToString() + "</a>" +
                               "<div class='collapsible-body'>" +
                               "<ul>" + llenarMenusAdicionales(int.Parse(consulta["intpkIdModulo"].ToString()), dtMenus) + "</ul>" +
                               "</div>" +
                               "</li>" +
                               "</ul>" +
                               "</li>";
                }
                else
                {
                    // A leaf with a form becomes a plain link built like the top-level ones, with
                    // the image icon but without the label wrapper.
                    if (consulta["NombreFormulario"].ToString() != "")
                    {
                        menuHijo = "<li><a class='notranslate menu-translatable' href='" + Request.Url.GetLeftPart(UriPartial.Authority)+Request.ApplicationPath + consulta["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + iconoInicio + consulta["NombreMenu"].ToString() + "</a></li>";
                    }
                    else
                    {

                        // Every row here has intfkIdPadre equal to idPadre, so this branch is
                        // reached only when idPadre is 0. Otherwise a leaf with neither children
                        // nor form adds nothing.
                        if (int.Parse(consulta["intfkIdPadre"].ToString()) == 0)
                        {
                            menuHijo = "<li class='no-padding'>" +
                               "<ul class='collapsible'>" +
                               "<li>" +
                               "<a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + iconoInicio + consulta["NombreMenu"].ToString() + "</a>" +
                               "<div class='collapsible-body'>" +
                               "<ul>" +
                               "</ul>" +
                               "</div>" +
                               "</li>" +
                               "</ul>" +
                               "</li>";
                        }
                    }


                }
                menuPrincipal += menuHijo;
            }
            return menuPrincipal;
        }


        /// <summary>
        /// Runs before Page_PreRender in the page lifecycle and sets hdEmpresa, which the menu
        /// links need. Any exception inside is caught and its message stored in hdMensajeError, and
        /// the page still goes on to render.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                // Requesting a postback reference to this master makes ASP.NET emit its
                // __doPostBack script. Client code can then post back with the event target
                // "CerrarSession" checked next.
                Page.ClientScript.GetPostBackEventReference(this, String.Empty);
                // CerrarSession redirects without ending the response, so execution continues
                // below with the session already cleared. objSesion comes back null and, on a
                // postback, the login redirect below is skipped.
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    CerrarSession();
                }
                global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
                objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                if (objSesion != null)
                {
                    string Host = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath;
                    string foto = objSesion.URLImagen;
                    // Relative URL, one folder up from the page, built from the image file name
                    // stored in the session.
                    imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + foto;

                    var sFoto = Server.MapPath("~") + "\\images\\FotosUsuarios\\" + objSesion.cdgimnasio + "\\" + objSesion.IdentificacionUsuario + ".jpg";

                    lblUsuario.Text = "USUARIO: " + objSesion.NombreUsuario;
                    lnkNombreUsuario.Text = objSesion.NombreUsuario;
                    lblSede.Text = objSesion.NombreSucursal;
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";
                    // Example: cdgimnasio 12 gives "?id=12", the suffix added to every menu link.
                    hdEmpresa.Value = "?id=" + objSesion.cdgimnasio.ToString();
                    TerminosSistemaBll oNegocioInstruccion = new TerminosSistemaBll(objSesion.cdgimnasio);

                    System.Data.DataTable dtBuscarTerminoReemplazo = new DataTable("XD");

                    // A null result leaves the three term fields at their empty initial values.
                    dtBuscarTerminoReemplazo = oNegocioInstruccion.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", objSesion.cdgimnasio, 0, "");

                    if (dtBuscarTerminoReemplazo != null)
                    {
                        // Each new RowFilter replaces the previous one on the same view. Only the
                        // first row with a given IDTermino is used, and an id with no row leaves
                        // its field unchanged.
                        dtBuscarTerminoReemplazo.DefaultView.RowFilter = "IDTermino = 1";
                        if (dtBuscarTerminoReemplazo.DefaultView.Count > 0)
                        {
                            pbStrgnNit = dtBuscarTerminoReemplazo.DefaultView[0]["Descripcion"].ToString();
                        }

                        dtBuscarTerminoReemplazo.DefaultView.RowFilter = "IDTermino = 2";
                        if (dtBuscarTerminoReemplazo.DefaultView.Count > 0)
                        {
                            pbStrgnCortesia = dtBuscarTerminoReemplazo.DefaultView[0]["Descripcion"].ToString();
                        }

                        dtBuscarTerminoReemplazo.DefaultView.RowFilter = "IDTermino = 3";
                        if (dtBuscarTerminoReemplazo.DefaultView.Count > 0)
                        {
                            pbStrgnSexo = dtBuscarTerminoReemplazo.DefaultView[0]["Descripcion"].ToString();
                        }
                    }



                }


                // On a first request with no session, redirects to the login page and passes on
                // the id query value, so "?id=12" is kept. Redirect with false does not end the
                // response, so the lifecycle continues and Page_PreRender then skips its work
                // because the session is null.
                if (!IsPostBack)
                {
                    string paramDicionario = "";
                    if (Request.QueryString["id"] != null)
                        paramDicionario = "?id=" + Request.QueryString["id"].ToString();

                    if (objSesion == null)
                        Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + paramDicionario), false);
                }


            }
            catch (Exception eLog)
            {
                hdMensajeError.Value = "Error," + eLog.Message;
            }


        }

        /// <summary>
        /// Replacement terms for IDTermino 1, 2 and 3, taken from the Descripcion column in
        /// Page_Load. Each stays empty when its term is missing or there is no session.
        /// </summary>
        public string pbStrgnNit = "";
        public string pbStrgnCortesia = "";
        public string pbStrgnSexo = "";

        /// <summary>
        /// Takes the gym code before clearing so the login URL can carry it, e.g.
        /// IniciaSession.aspx?id=12; with no session the URL has no id. The named keys are set to
        /// null and the session is then abandoned and cleared, so nothing later in this request
        /// finds them. Errors go to hdMensajeError.
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
                objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                int cdgimnasioP = objSesion != null ? objSesion.cdgimnasio : 0;
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;
                Session.Abandon();
                Session.Clear();
                string strUrlRedireccion = "~/Cliente/Principal/IniciaSession.aspx";
                if (objSesion != null)
                    strUrlRedireccion = strUrlRedireccion + "?id=" + cdgimnasioP;
                Response.Redirect(ResolveUrl(strUrlRedireccion), false);
            }
            catch (Exception eLog)
            {
                hdMensajeError.Value = "Error," + eLog.Message;

            }
        }

        /// <summary>
        /// Consulta la configuración de diseño para un gimnasio específico y la retorna en el resultado
        /// </summary>
        /// <param name="cdgimnasio">Identificador de gimnasio</param>
        /// <returns>Clase DiseñoGimnasio</returns>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {

            // GetGymById must return a gym, because a null result throws at the first field check.
            // Each null stored value is replaced by a fixed default, while empty strings are kept
            // as they are. url_fondo has no default and stays null when no image is stored.
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio gimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();
            gimnasio = gimnasioBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> diseño = new List<DiseñoGimnasio>();
            var g = new DiseñoGimnasio();
            g.cdgimnasio = cdgimnasio;

            /* Verificar si existe imagen para asignar valor */
            if (gimnasio.gim_imagen_fondo != null) { g.url_fondo = gimnasio.gim_imagen_fondo; }

            /* Verificar tipo de orientación de imagen */
            if (gimnasio.gim_posicion_imagen_fondo != null) { g.posicion_url_fondo = gimnasio.gim_posicion_imagen_fondo; } else { g.posicion_url_fondo = "mosaico"; }

            /* Verificar si color de fondo de barra superior esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colorbarrasup != null) { g.colorBarraSup = gimnasio.gim_colorbarrasup; } else { g.colorBarraSup = "#2196F3"; }

            /* Verificar si color de fondo de texto de barra superior esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colortextobarrasup != null) { g.colorTextoBarraSup = gimnasio.gim_colortextobarrasup; } else { g.colorTextoBarraSup = "#fff"; }

            /* Verificar si color de fondo de barra inferior esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colorbarrainf != null) { g.colorBarraInf = gimnasio.gim_colorbarrainf; } else { g.colorBarraInf = "#f5f5f5"; }

            /* Verificar si color de fondo de texto de barra inferior esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colortextobarrainf != null) { g.colorTextoBarraInf = gimnasio.gim_colortextobarrainf; } else { g.colorTextoBarraInf = "#000000"; }

            /* Verificar si color de fondo de menú lateral esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colormenu != null) { g.colorMenu = gimnasio.gim_colormenu; } else { g.colorMenu = "#ddd"; }

            /* Verificar si color de fondo de texto de menú lateral esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colortextomenu != null) { g.colorTextoMenu = gimnasio.gim_colortextomenu; } else { g.colorTextoMenu = "#444"; }

            /* Verificar si color de fondo de botones esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colorboton != null) { g.colorBotones = gimnasio.gim_colorboton; } else { g.colorBotones = "#43A047"; }

            /* Verificar si color de fondo de texto de botones esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colortextoboton != null) { g.colorTextoBotones = gimnasio.gim_colortextoboton; } else { g.colorTextoBotones = "#FFF"; }

            /* Verificar si tipo de letra esta configurado para asignar valor al resultado */
            if (gimnasio.gim_tipoletra != null) { g.ddlTipoLetra = gimnasio.gim_tipoletra; } else { g.ddlTipoLetra = "0"; }

            /* Verificar si color de letra esta configurado para asignar valor al resultado */
            if (gimnasio.gim_colorletra != null) { g.colorLetra = gimnasio.gim_colorletra; } else { g.colorLetra = "#000000"; }
            /* Verificar si color de iconos de menu esta configurado para asignar valor al resultado */
            if (gimnasio.gim_coloriconomenu != null) { g.colorIconosMenu = gimnasio.gim_coloriconomenu; } else { g.colorIconosMenu = "#000000"; }



            diseño.Add(g);
            return g;
        }

        /// <summary>
        /// Plain holder for one gym's look: colour strings as stored or as defaulted by
        /// cargarDiseño, with or without a leading "#", plus the font family, the background file
        /// name and its position keyword. Page_PreRender acts on the keywords "mosaico", "unica"
        /// and "expandida".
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
            public string colorIconosMenu { get; set; }

            public string colorLetra { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
        }
    }
}
