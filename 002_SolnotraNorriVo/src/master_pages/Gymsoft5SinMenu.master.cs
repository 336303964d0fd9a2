/*
 * Master page for client pages without a fixed menu; it builds the client menu tree and restyles
 * the page with the gym's own design. Page_Load handles a "CerrarSession" postback, fills the user
 * labels and stores "?id=<gym>" in hdEmpresa. On a first load without a "Cliente" session, it
 * sends the user to the client login page. Page_PreRender runs later and uses that session to load
 * the design through cargarDiseño. It builds menuDinamicoClientes through generarMenus and
 * llenarMenusAdicionales, then registers a jQuery script that applies the colours, font and
 * background.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System.Text;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using System.Web.Script.Serialization;
using System.Web;

namespace Solnotra.NorriVo.master_pages
{
    public partial class master_pages_Cliente_Gymsoft5SinMenu : System.Web.UI.MasterPage
    {

        /// <summary>
        /// Design values for one gym as filled by cargarDiseño. Colour fields hold hex digits
        /// without the leading "#", which the PreRender script adds.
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

        /// <summary>
        /// HTML list items for the client menu, reset to empty and rebuilt by each generarMenus
        /// call.
        /// </summary>
        public string menuDinamicoClientes { get; set; }
        /// <summary>
        /// Base URL for menu images: the UrlMelleTiaAdministrativo setting followed by "imagenes/".
        /// It is set again in generarMenus and for each row in llenarMenusAdicionales.
        /// </summary>
        public string path { get; set; }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Cliente"];

            // With no "Cliente" session, no menu or style script is produced. This includes the
            // request in which Page_Load has just cleared the session through a logout.
            if (objSession != null)
            {
                DiseñoGimnasio diseño = new DiseñoGimnasio();
                // The design is looked up by cdgimnasio, while generarMenus queries the menu
                // service with cdgimnasio_MSW.
                diseño = cargarDiseño(objSession.cdgimnasio);
                generarMenus();

                // Each value is JavaScript-string encoded because it is placed inside
                // single-quoted literals of the script below. posicion_url_fondo is only compared
                // in the switch and is not encoded.
                diseño.ddlTipoLetra = HttpUtility.JavaScriptStringEncode(diseño.ddlTipoLetra);
                diseño.colorLetra = HttpUtility.JavaScriptStringEncode(diseño.colorLetra);
                diseño.url_fondo = HttpUtility.JavaScriptStringEncode(diseño.url_fondo);
                diseño.colorBarraSup = HttpUtility.JavaScriptStringEncode(diseño.colorBarraSup);
                diseño.colorTextoBarraSup = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBarraSup);
                diseño.colorBarraInf = HttpUtility.JavaScriptStringEncode(diseño.colorBarraInf);
                diseño.colorTextoBarraInf = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBarraInf);
                diseño.colorMenu = HttpUtility.JavaScriptStringEncode(diseño.colorMenu);
                diseño.colorTextoMenu = HttpUtility.JavaScriptStringEncode(diseño.colorTextoMenu);
                diseño.colorBotones = HttpUtility.JavaScriptStringEncode(diseño.colorBotones);
                diseño.colorTextoBotones = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBotones);
                diseño.colorIconosMenu = HttpUtility.JavaScriptStringEncode(diseño.colorIconosMenu);

                StringBuilder strscript = new StringBuilder();

                // Colour values are prefixed with "#" here, so the defaults in cargarDiseño omit it.
                strscript.Append("$('body').css('font-family', '" + diseño.ddlTipoLetra + "');");

                // Labels, spans and h6 headings take the general text colour; for example,
                // colorLetra "000000" gives color '#000000'.
                strscript.Append("$('Label').css('color', '#" + diseño.colorLetra + "');");
                strscript.Append("$('span').css('color', '#" + diseño.colorLetra + "');");
                strscript.Append("$('h6').css('color', '#" + diseño.colorLetra + "');");

                switch (diseño.posicion_url_fondo)
                {
                    case "mosaico":
                        strscript.Append("$('body').css({'background-image': 'url(" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        strscript.Append("$('body').css({'background-image': 'url(" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;
                    case "expandida":
                        strscript.Append("$('body').css({'background-image': 'url(" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-size': 'cover '});");
                        break;

                }


                // attr('style', ...) replaces an element's whole inline style. When a selector
                // gets several attr('style') calls, only the last survives, and a later attr call
                // also drops colours set earlier with css().
                strscript.Append("$('.gymInfoContainer').attr('style', 'background-color: #" + diseño.colorBarraInf + " !important');");

                strscript.Append("$('#nav-superior').attr('style', 'background-color: #FFF !important');");
                strscript.Append("$('.mdi-navigation-menu').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                strscript.Append("$('.mdi-action-help').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                strscript.Append("$('.helpContainer').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                strscript.Append("$('#lblVersionSYLATO').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");

                /*Tipo letra barra inferior*/
                strscript.Append("$('#nav-superior').css('font-family', '" + diseño.ddlTipoLetra + "');");
                strscript.Append("$('#lblSede').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");

                /*Colores barra superior*/
                strscript.Append("$('#lnkNombreUsuario').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                // The title text uses the upper-bar text colour, while the other bar items here
                // use the lower-bar text colour.
                strscript.Append("$('.headerBarTittle').attr('style', 'color: #" + diseño.colorTextoBarraSup + " !important');");
                strscript.Append("$('h5').css('color', '#" + diseño.colorTextoBarraInf + "');");
                strscript.Append("$('ol li a').css('color', '#" + diseño.colorTextoBarraInf + "');");

                /*Colores menu*/
                strscript.Append("$('#nav-mobile').attr('style', 'background-color: #" + diseño.colorMenu + " !important');");
                strscript.Append("$('#nav-mobile').css('font-family', '" + diseño.ddlTipoLetra + "');");
                strscript.Append("$('#nav-mobile li ul li a').css('color', '#" + diseño.colorTextoMenu + "');");
                strscript.Append("$('.colorTextoMenu').css('color', '#" + diseño.colorTextoMenu + "');");

                // Expanded submenu panels share the menu background and text colour, while tables
                // inside them use the general text colour.
                strscript.Append("$('.collapsible-body').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                strscript.Append("$('.collapsible-body table').attr('style', 'color:#" + diseño.colorLetra + " !important');");

                strscript.Append("$('#btnSalir').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                strscript.Append("$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");

                /*Colores Botones*/
                strscript.Append("$('a[id*=btn]').attr('style', 'background-color: #" + diseño.colorBotones + " !important');");
                strscript.Append("$('a[id*=btn]').css('color', '#" + diseño.colorTextoBotones + "');");

                strscript.Append("$('.btn').attr('style', 'background-color: #" + diseño.colorBotones + " !important');");
                strscript.Append("$('.btn').css('color', '#" + diseño.colorTextoBotones + "');");

                /*Valor por defecto para las imagenes pequeñas*/
                strscript.Append("$('.accionEditar').parent().attr('style','');");

                // Space-separated class names removed from .btn and .btn-large, so that only the
                // gym colours set inline right after them remain.
                String clases = "grey blue orange green purple lime amber";

                strscript.Append("$('.btn').removeClass('" + clases + "');");
                // This replaces the .btn inline style set just above, now with background and text
                // colour together.
                strscript.Append("$('.btn').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");

                strscript.Append("$('.btn-large').removeClass('" + clases + "');");
                strscript.Append("$('.btn-large').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");

                /*Colores de las celdas*/
                strscript.Append("$('.theadnormal').attr('style', 'background: #" + diseño.colorBotones + ";color:#" + diseño.colorTextoBotones + " !important');");

                /*Colores iconos menu*/
                strscript.Append("$('.colorIconosMenu').attr('style', 'color:#" + diseño.colorIconosMenu + " !important');");


                // Registered under the key "msgbox" with script tags added. As a startup script it
                // runs after the form's elements exist, so the selectors find them.
                Page.ClientScript.RegisterStartupScript(GetType(), "msgbox", strscript.ToString(), true);
            }

        }



        /// <summary>
        /// Builds the menu HTML from the flat module table returned by the web service. The view is
        /// sorted by parent id, so DefaultView.Find(id) reports whether any row has that module as
        /// its parent, i.e. whether it has children. Example: with rows {id 1, parent 0} and {id 2,
        /// parent 1}, Find(1) hits the second row, so module 1 becomes a collapsible header filled
        /// by llenarMenusAdicionales(1). Find(2) returns -1, and because its parent is not 0,
        /// module 2 is emitted only inside that recursion.
        /// </summary>
        private void generarMenus()
        {

            ObjSession objSession = new ObjSession();
            // Called only from Page_PreRender, after it has checked that the "Cliente" session is
            // not null.
            objSession = (ObjSession)Session["Cliente"];

            path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
            menuDinamicoClientes = "";

            // The SOAP client is disposed when the block ends.
            using (Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient ws = new Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient())
            {
                DataTable dt = ws.ConsultarMenusClientes(objSession.cdgimnasio_MSW);
                // Find below depends on this sort, because DataView.Find searches the sort key
                // column.
                dt.DefaultView.Sort = "intfkIdPadre";

                foreach (DataRowView fila in dt.DefaultView)
                {
                    string inicioSpan = "";
                    string finSpan = "";

                    // Database text is HTML-encoded before being placed into attributes and
                    // element text.
                    string clase = HttpUtility.HtmlEncode(fila["ClaseCss"].ToString());
                    string nombreMenu = HttpUtility.HtmlEncode(fila["NombreMenu"].ToString());
                    // The icon and label carry the colorIconosMenu and colorTextoMenu classes that
                    // the PreRender script colours.
                    inicioSpan = "<div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='" + clase + " colorIconosMenu'></span>    </div><div style='display:inline;height:40px;padding-left:8px;'><label style='font-size:16px' class='colorTextoMenu chkCursor notranslate menu-translatable'>";
                    finSpan = "</label></div>";

                    string menu_Aux = "";

                    //Verificar si tiene submenus
                    int indice = dt.DefaultView.Find(fila["intpkIdModulo"]);

                    // Only rows whose parent is 0 are written at this level; deeper rows come out
                    // of llenarMenusAdicionales.
                    if (indice >= 0)
                    {
                        if (int.Parse(fila["intfkIdPadre"].ToString()) == 0)
                        {
                            menu_Aux = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>"
+ inicioSpan + nombreMenu + finSpan + "</a><div class='collapsible-body'><ul>" + llenarMenusAdicionales(int.Parse(fila["intpkIdModulo"].ToString()), dt) + "</ul></div></li></ul></li>";
                        }
                    }
                    else
                    {
                        if (int.Parse(fila["intfkIdPadre"].ToString()) == 0)
                        {
                            if (fila["NombreFormulario"].ToString() != "")
                            {
                                menu_Aux = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange notranslate menu-translatable' href='" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + HttpUtility.HtmlEncode(fila["NombreFormulario"].ToString()) + hdEmpresa.Value + "'>"
+ inicioSpan + nombreMenu + finSpan + "</a></li></ul></li>";
                            }
                            else
                            {
                                // A root with neither children nor a form becomes a header with an
                                // empty panel.
                                menu_Aux = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + inicioSpan + nombreMenu + finSpan + "</a><div class='collapsible-body'><ul></ul></div></li></ul></li>";
                            }
                        }
                    }

                    this.menuDinamicoClientes += menu_Aux;
                }
            }

        }



        /// <summary>
        /// Returns the list-item HTML for all children of idPadre, recursing for children that have
        /// children of their own; the result is empty when there are none. The intfkIdPadre links
        /// must form a tree, since each level recurses on the child ids without a depth limit.
        /// </summary>
        string llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {

            string menu1 = "";

            // The filter is applied to a copy so that dtMenus.DefaultView stays unchanged. The
            // caller enumerates that view, and Find below uses it with its parent-id sort.
            DataTable dt = dtMenus.Copy();
            dt.DefaultView.RowFilter = "intfkIdPadre = " + idPadre.ToString();

            foreach (DataRowView fila in dt.DefaultView)
            {
                string img = "";
                string nombreMenu = HttpUtility.HtmlEncode(fila["NombreMenu"].ToString());

                path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                // The image is looked for on local disk by the raw menu name but linked through
                // path with the encoded name.
                string localpath = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();

                // Extensions are tried in the order jpg, png, jpeg, gif, and the first existing
                // file wins; with none, the item has no image. Example: localpath C:\img\ and name
                // Reportes checks C:\img\Reportes.jpg first.
                if (File.Exists(localpath + fila["NombreMenu"].ToString() + ".jpg"))
                {
                    img = "<img src='" + path + nombreMenu + ".jpg' width='30px' style='vertical-align:middle' />&nbsp ";
                }
                else
                {
                    if (File.Exists(localpath + fila["NombreMenu"].ToString() + ".png"))
                    {
                        img = "<img src='" + path + nombreMenu + ".png' width='30px' style='vertical-align:middle' />&nbsp ";
                    }
                    else
                    {
                        if (File.Exists(localpath + fila["NombreMenu"].ToString() + ".jpeg"))
                        {
                            img = "<img src='" + path + nombreMenu + ".jpeg' width='30px' style='vertical-align:middle' />&nbsp ";
                        }
                        else
                        {
                            if (File.Exists(localpath + fila["NombreMenu"].ToString() + ".gif"))
                            {
                                img = "<img src='" + path + nombreMenu + ".gif' width='30px' style='vertical-align:middle' />&nbsp ";
                            }
                        }
                    }
                }

                string menu_Aux = "";

                //Verificar si tiene submenus
                int indice = dtMenus.DefaultView.Find(fila["intpkIdModulo"]);

                // A child that appears as a parent in the sorted original view becomes a nested
                // collapsible, built recursively.
                if (indice >= 0)
                {
                    menu_Aux = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>" + img + nombreMenu
                         + "</a><div class='collapsible-body'><ul>" + llenarMenusAdicionales(int.Parse(fila["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";

                }
                else
                {
                    // A leaf with a form becomes a plain link with the same URL shape as root
                    // links, including the hdEmpresa suffix.
                    if (fila["NombreFormulario"].ToString() != "")
                    {
                        menu_Aux = "<li><a class='notranslate menu-translatable' href='" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + HttpUtility.HtmlEncode(fila["NombreFormulario"].ToString()) + hdEmpresa.Value + "'>" + img + nombreMenu + "</a></li>";
                    }
                    else
                    {
                        // A leaf without a form is written only when its parent id is 0; otherwise
                        // it adds nothing.
                        if (int.Parse(fila["intfkIdPadre"].ToString()) == 0)
                        {
                            menu_Aux = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange notranslate menu-translatable'>"
                            + img + nombreMenu
                            + "</a><div class='collapsible-body'><ul></ul></div></li></ul></li>";
                        }
                    }
                }

                menu1 += menu_Aux;
            }

            return menu1;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Asking for a postback reference makes the page render __doPostBack, which client
                // script uses to send "CerrarSession" as __EVENTTARGET.
                this.Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                if (this.Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    // CerrarSession clears "Cliente", so the read below gets null and no labels
                    // are filled.
                    CerrarSession();
                }

                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Cliente"];

                if (objSession != null)
                {
                    string _url = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath;

                    string Imagen = objSession.URLImagen;

                    // Path shape: application root, images\FotosUsuarios\, the gym id, then the
                    // user's identification with .jpg.
                    string pathImagenUsuario = this.Server.MapPath("~") + "\\images\\FotosUsuarios\\"
                    + objSession.cdgimnasio + "\\" + objSession.IdentificacionUsuario + ".jpg";

                    lblUsuario.Text = "USUARIO: " + objSession.NombreUsuario;
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";

                    // Set before PreRender builds the menus, which append it to every link; for
                    // example, gym 12 gives "?id=12".
                    hdEmpresa.Value = "?id=" + objSession.cdgimnasio.ToString();
                }

                // Only first loads are redirected when there is no session. The incoming id is
                // passed on so the login page opens for the same gym, e.g. ?id=12. Redirect with
                // false lets the page lifecycle continue.
                if (!IsPostBack)
                {

                    string sParametros = "";
                    if (Request.QueryString["id"] != null)
                        sParametros = "?id=" + Request.QueryString["id"].ToString();

                    if (objSession == null)
                        Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + sParametros), false);
                }


            }
            catch (Exception ex)
            {
                // Any exception here is shown through the hidden field, and the page still
                // renders.
                hdMensajeError.Value = "Error," + ex.Message;
            }


        }



        /// <summary>
        /// Cerrar Session
        /// </summary>
        public void CerrarSession()
        {

            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Cliente"];
                // Read before clearing so the login page can be reopened for the same gym; without a
                // "Cliente" session it is opened without an id.
                int cdgimnasio = objSession != null ? objSession.cdgimnasio : 0;
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;
                // Clear empties the items at once, so later reads in this request see null;
                // Abandon ends the session after the request.
                Session.Abandon();
                Session.Clear();
                string url_IniciaSesion = "~/Cliente/Principal/IniciaSession.aspx";
                if (objSession != null)
                    url_IniciaSesion = url_IniciaSesion + "?id=" + cdgimnasio;
                // With false the response continues, so PreRender still runs but finds no
                // "Cliente" session and emits nothing.
                Response.Redirect(this.ResolveUrl(url_IniciaSesion), false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        /// <summary>
        /// Reads the gym row through GimnasioBll and copies each design field, substituting a
        /// default when the column is null. Colour defaults are hex without "#", the font default
        /// is "0" and the background mode default is "mosaico". url_fondo stays null when the gym
        /// has no background image.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {

            GimnasioBll objGymBll = new GimnasioBll(cdgimnasio);

            gim_gimnasio sedeDatos = new gim_gimnasio();
            sedeDatos = objGymBll.GetGymById(cdgimnasio);

            var lstDiseños = new List<DiseñoGimnasio>();

            DiseñoGimnasio diseñoSede = new DiseñoGimnasio();

            diseñoSede.cdgimnasio = cdgimnasio;

            if (sedeDatos.gim_imagen_fondo != null)
            {
                diseñoSede.url_fondo = sedeDatos.gim_imagen_fondo;
            }

            if (sedeDatos.gim_posicion_imagen_fondo != null)
            {
                diseñoSede.posicion_url_fondo = sedeDatos.gim_posicion_imagen_fondo;
            }
            else
            {
                // This default sends a null mode to the tiled branch of the PreRender switch.
                diseñoSede.posicion_url_fondo = "mosaico";
            }

            if (sedeDatos.gim_colorbarrasup != null)
            {
                diseñoSede.colorBarraSup = sedeDatos.gim_colorbarrasup;
            }
            else
            {
                diseñoSede.colorBarraSup = "2196F3";
            }

            if (sedeDatos.gim_colortextobarrasup != null)
            {
                diseñoSede.colorTextoBarraSup = sedeDatos.gim_colortextobarrasup;
            }
            else
            {
                diseñoSede.colorTextoBarraSup = "fff";
            }

            if (sedeDatos.gim_colorbarrainf != null)
            {
                diseñoSede.colorBarraInf = sedeDatos.gim_colorbarrainf;
            }
            else
            {
                diseñoSede.colorBarraInf = "f5f5f5";
            }

            if (sedeDatos.gim_colortextobarrainf != null)
            {
                diseñoSede.colorTextoBarraInf = sedeDatos.gim_colortextobarrainf;
            }
            else
            {
                diseñoSede.colorTextoBarraInf = "000000";
            }

            if (sedeDatos.gim_colormenu != null)
            {
                diseñoSede.colorMenu = sedeDatos.gim_colormenu;
            }
            else
            {
                diseñoSede.colorMenu = "ddd";
            }

            if (sedeDatos.gim_colortextomenu != null)
            {
                diseñoSede.colorTextoMenu = sedeDatos.gim_colortextomenu;
            }
            else
            {
                diseñoSede.colorTextoMenu = "444";
            }

            if (sedeDatos.gim_colorboton != null)
            {
                diseñoSede.colorBotones = sedeDatos.gim_colorboton;
            }
            else
            {
                diseñoSede.colorBotones = "43A047";
            }

            if (sedeDatos.gim_colortextoboton != null)
            {
                diseñoSede.colorTextoBotones = sedeDatos.gim_colortextoboton;
            }
            else
            {
                diseñoSede.colorTextoBotones = "FFF";
            }

            if (sedeDatos.gim_tipoletra != null)
            {
                diseñoSede.ddlTipoLetra = sedeDatos.gim_tipoletra;
            }
            else
            {
                diseñoSede.ddlTipoLetra = "0";
            }

            if (sedeDatos.gim_colorletra != null)
            {
                diseñoSede.colorLetra = sedeDatos.gim_colorletra;
            }
            else
            {
                diseñoSede.colorLetra = "000000";
            }

            if (sedeDatos.gim_coloriconomenu != null)
            {
                diseñoSede.colorIconosMenu = sedeDatos.gim_coloriconomenu;
            }
            else
            {
                diseñoSede.colorIconosMenu = "000000";
            }

            lstDiseños.Add(diseñoSede);
            return diseñoSede;
        }
    }
}
