/*
 * Serves as a master page for the client area, driven by the "Cliente" session object. Page_Load
 * handles the logout postback, fills the header controls and the "?id=" suffix in hdEmpresa from
 * the session, and on a first request with no session redirects to the login page. generarMenus
 * and the recursive llenarMenusAdicionales turn rows from the SOAP menu service into nested
 * collapsible list HTML in menuDinamicoClientes, ending each link with hdEmpresa.Value, so
 * hdEmpresa must be filled before the menu is built. CerrarSession empties the session and
 * redirects while letting the request continue.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;


namespace Solnotra.NorriVo.master_pages
{
    /// <summary>
    /// Its methods share the session entry "Cliente", the hdEmpresa field and the public path and
    /// menuDinamicoClientes properties.
    /// </summary>
    public class Cliente_Gymsoft4 : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm frmPrincipal;
        protected HiddenField hdContadorModales;
        /// <summary>
        /// Set by Page_Load to "?id=" plus the gym code, e.g. "?id=12", only when a session exists.
        /// The menu builders append it to each link href.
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
        /// Side menu HTML as a run of li elements; generarMenus empties and rebuilds it on each
        /// call.
        /// </summary>
        public String menuDinamicoClientes { get; set; }

        /// <summary>
        /// Image base URL: the UrlMelleTiaAdministrativo setting with "imagenes/" joined on
        /// directly. Both Page_Load and the menu builders set it.
        /// </summary>
        public String path { get; set; }

        /// <summary>
        /// Reads the session without a null check, so it needs Session["Cliente"] to hold an
        /// ObjSession. It also needs hdEmpresa already set for the links to carry the gym id.
        /// </summary>
        private void generarMenus()
        {
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
            objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
            path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
            menuDinamicoClientes = "";
            using (wsMelleTia.wsMelleTiaSoapClient mConsultarMenus = new wsMelleTia.wsMelleTiaSoapClient())
            {
                // Menu rows come from the SOAP service keyed by cdgimnasio_MSW, and errors from
                // the call are not caught here.
                DataTable dtDatosMenu = mConsultarMenus.ConsultarMenusClientes(objSesion.cdgimnasio_MSW);
                // Find searches the sort column, so sorting on the parent column lets Find(module
                // id) tell whether any row names that module as its parent. For example, with rows
                // {id 5, parent 0} and {id 9, parent 5}, Find(5) finds row 9.
                dtDatosMenu.DefaultView.Sort = "intfkIdPadre";
                foreach (DataRowView consulta in dtDatosMenu.DefaultView)
                {
                    String iconoInicio = "";
                    String iconoFin = "";

                    string igualar = consulta["ClaseCss"].ToString();
                    // The ClaseCss value is the icon's class, and colorIconosMenu and
                    // colorTextoMenu are added as hooks for colour styling.
                    iconoInicio = "<div style='display:inline;height:40px;vertical-align:middle;font-size:24px'><span class='" + igualar + " colorIconosMenu'></span>    </div>" +
                               "<div style='display:inline;height:40px'><label style='font-size:16px' class='colorTextoMenu chkCursor'> &nbsp ";
                    iconoFin = "</label></div>";
                    String menuHijo = "";
                    int ifIndex = dtDatosMenu.DefaultView.Find(consulta["intpkIdModulo"]);
                    if (ifIndex >= 0)
                    {
                        // Only rows with parent 0 produce output in this loop; child rows leave
                        // menuHijo empty and appear under their parent through
                        // llenarMenusAdicionales. A null parent id prints as an empty string,
                        // which int.Parse rejects.
                        if (int.Parse(consulta["intfkIdPadre"].ToString()) == 0)
                        {
                            menuHijo = "<li class='no-padding'>" +
                                       "<ul class='collapsible'>" +
                                       "<li>" +
                                       "<a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + iconoInicio + consulta["NombreMenu"].ToString() + iconoFin + "</a>" +
                                       "<div class='collapsible-body backgroundcolorColorBotones'>" +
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
                            // A top-level leaf with a form becomes a direct link to host,
                            // application path, form name and hdEmpresa.Value. One without a form
                            // becomes a collapsible with an empty body.
                            if (consulta["NombreFormulario"].ToString() != "")
                            {
                                menuHijo = "<li class='no-padding'>" +
                                     "<ul class='collapsible'>" +
                                     "<li>" +
                                     "<a class='collapsible.header waves-effect waves-orange colorTextoMenu' " +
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
                                          "<a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + iconoInicio + consulta["NombreMenu"].ToString() + iconoFin + "</a>" +
                                          "<div class='collapsible-body backgroundcolorColorBotones'>" +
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
        /// Returns li items for each row whose parent is idPadre, recursing into children that have
        /// their own children. Parent links must form a tree or the recursion never ends.
        /// dtMenus.DefaultView must already be sorted on intfkIdPadre, as generarMenus leaves it,
        /// since DataView.Find throws without a sort.
        /// </summary>
        private String llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            String menuPrincipal = "";
            // Filtering a copy leaves dtMenus.DefaultView unchanged, which matters because the
            // caller enumerates that view and Find searches it.
            DataTable dtMenutemp = dtMenus.Copy();

            dtMenutemp.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;

            foreach (DataRowView consulta in dtMenutemp.DefaultView)
            {

                String iconoInicio = "";

                path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                var pathLocalImagenes = System.Configuration.ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();
                // Looks for the icon on local disk as jpg, png, jpeg then gif and links the first
                // hit under path, so the same file must be served there. With none found the item
                // has no icon.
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
                // Find runs on dtMenus rather than the filtered copy, so it searches all rows for
                // children of this item.
                if (ifIndex >= 0)
                {
                    menuHijo = "<li class='no-padding'>" +
                               "<ul class='collapsible'>" +
                               "<li>" +
                               "<a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + iconoInicio + consulta["NombreMenu"].ToString() + "</a>" +
                               "<div class='collapsible-body backgroundcolorColorBotones'>" +
                               "<ul>" + llenarMenusAdicionales(int.Parse(consulta["intpkIdModulo"].ToString()), dtMenus) + "</ul>" +
                               "</div>" +
                               "</li>" +
                               "</ul>" +
                               "</li>";
                }
                else
                {
                    // A leaf with a form becomes a plain link with the image icon.
                    if (consulta["NombreFormulario"].ToString() != "")
                    {
                        menuHijo = "<li><a class='colorTextoMenu' href='" + Request.Url.GetLeftPart(UriPartial.Authority)+Request.ApplicationPath + consulta["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + iconoInicio + consulta["NombreMenu"].ToString() + "</a></li>";
                    }
                    else
                    {

                        // Rows here all have intfkIdPadre equal to idPadre, so this is reached
                        // only when idPadre is 0. Otherwise a leaf with no children and no form
                        // adds nothing.
                        if (int.Parse(consulta["intfkIdPadre"].ToString()) == 0)
                        {
                            menuHijo = "<li class='no-padding'>" +
                               "<ul class='collapsible'>" +
                               "<li>" +
                               "<a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + iconoInicio + consulta["NombreMenu"].ToString() + "</a>" +
                               "<div class='collapsible-body backgroundcolorColorBotones'>" +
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
        /// Any exception inside is caught and its message stored in hdMensajeError, so the page
        /// still renders.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                // A missing "UrlMelleTiaAdministrativo" setting throws here. The catch block
                // below turns that into an error message.
                path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                // Requesting a postback reference makes ASP.NET emit its __doPostBack script.
                // Client code can use it to post back with the target "CerrarSession" checked
                // next.
                Page.ClientScript.GetPostBackEventReference(this, String.Empty);
                // CerrarSession redirects without ending the response, so the code below still
                // runs and finds objSesion null. On a postback the login redirect is then skipped.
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
                    imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + foto;

                    var sFoto = Server.MapPath("~") + "\\images\\FotosUsuarios\\" + objSesion.cdgimnasio + "\\" + objSesion.IdentificacionUsuario + ".jpg";

                    lblUsuario.Text = "USUARIO: " + objSesion.NombreUsuario;
                    lnkNombreUsuario.Text = objSesion.NombreUsuario;
                    lblSede.Text = objSesion.NombreSucursal;
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";
                    // Example: cdgimnasio 12 gives "?id=12".
                    hdEmpresa.Value = "?id=" + objSesion.cdgimnasio.ToString();
                }


                // On a first request with no session, redirects to login and passes on any id
                // query value. The false argument lets the rest of the request run.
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
        /// Saves the gym code before clearing so the login URL can carry "?id=" with it; with no
        /// session the URL has none. Keys are nulled, then the session is abandoned and cleared,
        /// and errors land in hdMensajeError.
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
        /// Holds one gym's look: colour strings, font family, background file name and its position
        /// keyword.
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
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
        }
    }
}
