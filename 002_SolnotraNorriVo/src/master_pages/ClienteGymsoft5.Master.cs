/*
 * Builds the Gymsoft client layout. Page_Load handles the sign-out postback, fills the logo, user,
 * branch and version fields from the "Cliente" session object, stores the gym code as "?id=N" in
 * hdEmpresa, and on first load sends visitors without a session to sign-in. generarMenus turns a
 * menu table from the wsMelleTia SOAP service into nested collapsible list HTML in
 * menuDinamicoClientes, calling llenarMenusAdicionales recursively for each level of children.
 * Menu links append hdEmpresa.Value, so that field must be set before the menu is built. Errors in
 * Page_Load and CerrarSession are caught and written to hdMensajeError.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using System.Data.SqlClient;


namespace Solnotra.NorriVo.master_pages
{
    public partial class ClienteGymsoft5 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Serializable holder of one gym's look: logo, background image and its position, colour
        /// pairs for the top bar, bottom bar, menu and buttons, and font choice and colour.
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

        /// <summary>
        /// Menu HTML produced by generarMenus; reset to empty each time that method runs, and only
        /// top-level rows append to it.
        /// </summary>
        public string menuDinamicoClientes { get; set; }

        /// <summary>
        /// Base URL for menu icons, the "UrlMelleTiaAdministrativo" setting plus "imagenes/"; icon
        /// files are checked in the "pathLocalImagenes" folder, but the markup points at this URL.
        /// </summary>
        public string path { get; set; }

        /// <summary>
        /// Expects Session["Cliente"] to hold a session object, whose cdgimnasio_MSW selects the
        /// gym's menus, and Page_Load to have filled hdEmpresa already.
        /// </summary>
        private void generarMenus()
        {
            global::NorriVo.Core.Session.ObjSession objSessionTemp = new global::NorriVo.Core.Session.ObjSession();
            objSessionTemp = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

            path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
            menuDinamicoClientes = "";
            using (wsMelleTia.wsMelleTiaSoapClient objConstruir = new wsMelleTia.wsMelleTiaSoapClient())
            {
                DataTable dtMenus  =  objConstruir.ConsultarMenusClientes(objSessionTemp.cdgimnasio_MSW);

                // The parent-column sort does two jobs: rows are walked in parent order, and
                // DefaultView.Find below searches this column.
                dtMenus.DefaultView.Sort = "intfkIdPadre";

                foreach (DataRowView dr in dtMenus.DefaultView)
                {
                    string div1 = "";
                    string div2 = "";

                    string pathLocal = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();

                    // Icon lookup tries .jpg, .png, .jpeg and .gif in that order and uses the
                    // first file found; with none, div1 and div2 stay empty and the menu name
                    // shows alone.
                    if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".jpg"))
                    {
                        div1 = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + dr["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' /></div><div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        div2 = "</label></div>";
                    }
                    else
                        if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".png"))
                        {
                            div1 = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + dr["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' /></div><div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                            div2 = "</label></div>";
                        }
                        else
                            if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".jpeg"))
                            {
                                div1 = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + dr["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' /></div><div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                                div2 = "</label></div>";
                            }
                            else
                                if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".gif"))
                                {
                                    div1 = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + dr["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' /></div><div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                                    div2 = "</label></div>";
                                }

                    string li = "";
                    // Find looks up this row's module id in the sorted parent column, so index >=
                    // 0 means some row names this module as its parent. For example, module 5 with
                    // a child row whose intfkIdPadre is 5 becomes a collapsible header holding its
                    // children.
                    int index = dtMenus.DefaultView.Find(dr["intpkIdModulo"]);

                    if (index >= 0)
                    {
                        // Only top-level rows (parent 0) add markup here; deeper rows are rendered
                        // by llenarMenusAdicionales inside their parent's body.
                        if (int.Parse(dr["intfkIdPadre"].ToString()) == 0)
                        {
                            li = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + div1 + dr["NombreMenu"].ToString() + div2 + "</a><div class='collapsible-body backgroundcolorColorBotones'><ul>" + llenarMenusAdicionales(int.Parse(dr["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";
                        }
                    }
                    else
                    {
                        // A childless top-level module links to its form with hdEmpresa appended,
                        // e.g. form "/X.aspx" and "?id=7" give "<authority><app
                        // path>/X.aspx?id=7"; with no form it becomes an empty collapsible.
                        if (int.Parse(dr["intfkIdPadre"].ToString()) == 0)
                        {
                            if (dr["NombreFormulario"].ToString() != "")
                            {
                                li = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange colorTextoMenu' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + dr["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + div1 + dr["NombreMenu"].ToString() + div2 + "</a></li></ul></li>";
                            }
                            else
                            {
                                li = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + div1 + dr["NombreMenu"].ToString() + div2 + "</a><div class='collapsible-body backgroundcolorColorBotones'><ul></ul></div></li></ul></li>";
                            }
                        }         
                    }

                    menuDinamicoClientes += li;
                }



            }
        }

        /// <summary>
        /// Returns the list-item HTML for the direct children of idPadre, recursing into children
        /// that have their own children. Depth follows the parent chain, so the recursion ends only
        /// if that chain has no cycle.
        /// </summary>
        private string llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            string li = "";

            // Filtering a copy leaves dtMenus.DefaultView, which the caller is iterating and Find
            // relies on, sorted and unfiltered; each recursion level makes its own copy.
            DataTable dtCopia = dtMenus.Copy();

            dtCopia.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;

            foreach (DataRowView dr in dtCopia.DefaultView)
            {
                string div1 = "";

                path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                string pathLocal = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();

                if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".jpg"))
                {
                    div1 = "<img src='" + path + dr["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' />&nbsp ";
                }
                else
                    if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".png"))
                    {
                        div1 = "<img src='" + path + dr["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' />&nbsp ";
                    }
                    else
                        if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".jpeg"))
                        {
                            div1 = "<img src='" + path + dr["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' />&nbsp ";
                        }
                        else
                            if (File.Exists(pathLocal + dr["NombreMenu"].ToString() + ".gif"))
                            {
                                div1 = "<img src='" + path + dr["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' />&nbsp ";
                            }


                

                string subli = "";
                // Same child test as in generarMenus, run against the original sorted view.
                int index = dtMenus.DefaultView.Find(dr["intpkIdModulo"]);

                if (index >= 0)
                {
                    subli = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + div1 + dr["NombreMenu"].ToString() + "</a><div class='collapsible-body backgroundcolorColorBotones'><ul>" + llenarMenusAdicionales(int.Parse(dr["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";
                }
                else
                {
                    // Leaves with a form become plain links ending in hdEmpresa.Value.
                    if (dr["NombreFormulario"].ToString() != "")
                    {
                        subli = "<li><a class='colorTextoMenu' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + dr["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + div1 + dr["NombreMenu"].ToString() + "</a></li>";
                    }
                    else
                    {
                        // Every row here has intfkIdPadre equal to idPadre, so this branch only
                        // adds markup when called with idPadre 0; at deeper levels a leaf without
                        // a form adds nothing.
                        if (int.Parse(dr["intfkIdPadre"].ToString()) == 0)
                        {
                            subli = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange colorTextoMenu'>" + div1 + dr["NombreMenu"].ToString() + "</a><div class='collapsible-body backgroundcolorColorBotones'><ul></ul></div></li></ul></li>";
                        }
                    }
                }

                li += subli;
            }

            return li;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                path = ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                // Emits __doPostBack so client code can post back with "CerrarSession" as event
                // target. CerrarSession redirects without ending the response, so the rest of this
                // method still runs; the session is then empty, the labels are left alone and, as
                // a postback, no second redirect follows.
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    CerrarSession();
                }

                #region Variables_Session

                global::NorriVo.Core.Session.ObjSession objSessionTemp = new global::NorriVo.Core.Session.ObjSession();
                objSessionTemp = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];

                #endregion

                if (objSessionTemp != null)
                {
                    string urlComplementaria = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath;

                    string ImagenEmpresa = objSessionTemp.URLImagen;
                    // Relative path: one folder up from the current page into images/Gimnasios.
                    imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + ImagenEmpresa;

                    // Example: gym 7 and user id 123 give "<site
                    // root>\images\FotosUsuarios\7\123.jpg" on disk.
                    string urlImagenCliente = Server.MapPath("~") + @"\images\FotosUsuarios\" + objSessionTemp.cdgimnasio + @"\" + objSessionTemp.IdentificacionUsuario + ".jpg";

                    lblUsuario.Text = "USUARIO: " + objSessionTemp.NombreUsuario;
                    lnkNombreUsuario.Text = objSessionTemp.NombreUsuario;
                    lblSede.Text = objSessionTemp.NombreSucursal;

                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";

                    // Ready-made query string, e.g. "?id=7", appended to every menu link built
                    // afterwards.
                    hdEmpresa.Value = "?id=" + objSessionTemp.cdgimnasio.ToString();
                }

                // Only first loads redirect a visitor without a session, keeping the query "id"
                // when present.
                if (!IsPostBack)
                {
                    string parametro_Id = "";
                    if (Request.QueryString["id"] != null)
                        parametro_Id = "?id=" + Request.QueryString["id"].ToString();
                    if (objSessionTemp == null)
                        Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + parametro_Id), false);
                }


            }
            catch (Exception ex)
            {
                // Any failure above, including a missing configuration setting, is reported as
                // "Error," plus the message in the hidden field, and the page still renders.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Signs the client out and returns to sign-in, e.g. gym 7 goes to IniciaSession.aspx?id=7.
        /// Without a session the URL carries no id and the 0 placeholder is never sent; any error
        /// lands in hdMensajeError.
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSessionTemp = new global::NorriVo.Core.Session.ObjSession();
                objSessionTemp = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                int cdgimnasio = objSessionTemp != null ? objSessionTemp.cdgimnasio : 0;

                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;
                this.Session.Abandon();
                this.Session.Clear();

                string ruta = "~/Cliente/Principal/IniciaSession.aspx";
                if (objSessionTemp != null)
                    ruta = ruta + "?id=" + cdgimnasio;
                Response.Redirect(ResolveUrl(ruta), false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
    }
}
