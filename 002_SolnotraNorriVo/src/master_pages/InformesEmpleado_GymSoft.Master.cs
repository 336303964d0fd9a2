/*
 * Serves as the master page for employee report screens: it requires an employee session, themes
 * the page from the gym's stored design, builds the side menu HTML and sends users to the home
 * charts page when the current form is not in their permission list. Page_Load runs first, filling
 * the header labels or handling a logout postback through CerrarSession. Page_PreRender then
 * writes "?id=<gym>" into the hdEmpresa hidden field before generarMenus and the redirects read
 * it. The design comes from cargarDiseño and the menu from a SOAP service table walked recursively
 * by llenarMenusAdicionales. Permissions come from the DataSet in the session object, and the
 * filter on its first table's DefaultView is shared by these methods. Without a session every path
 * redirects to Default.aspx, carrying the gym id from the query string or the hidden field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.master_pages
{
    public partial class InformesEmpleado_GymSoft : System.Web.UI.MasterPage
    {
        /// <summary>
        /// HTML of the side menu as one string of nested &lt;li&gt; items, rebuilt by generarMenus
        /// on each PreRender and starting with the Inicio link; it is null until that runs.
        /// </summary>
        public string menuDinamico { get; set; }
        /// <summary>
        /// Runs after all events, so it sees the session as Page_Load left it, including after a
        /// logout. The gym id goes into hdEmpresa before generarMenus because every menu link
        /// appends that value. The theme script is registered before the permission check, and
        /// Redirect with endResponse true stops the request at that point.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // validar sesion
            global::NorriVo.Core.Session.ObjSession objc = new global::NorriVo.Core.Session.ObjSession();
            // The cast replaces the object created above; a missing session key gives null, which
            // leads to the login redirect in the final branch.
            objc = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            if (objc != null)
            {
                // Example: gym 7 stores "?id=7", a ready query string appended to menu links and
                // redirect URLs; it is also posted back, so CerrarSession and the no-session
                // branch can reuse it on the next request.
                hdEmpresa.Value = "?id=" + objc.cdgimnasio.ToString();
                //Carga el diseño del gimnasio asignado
                DiseñoGimnasio objDisenoGym = new DiseñoGimnasio();
                // Colour fields come back without '#', which each statement below prepends; null
                // database fields have already been replaced by defaults.
                objDisenoGym = cargarDiseño(objc.cdgimnasio);
                generarMenus();
                StringBuilder strBuild = new StringBuilder();
                // Each statement is a jQuery call run in the browser once the page loads; the
                // builder joins them into a single script separated only by their trailing
                // semicolons.
                strBuild.Append("$('body').css('font-family', '" + objDisenoGym.ddlTipoLetra + "');");
                strBuild.Append("$('Label').css('color', '#" + objDisenoGym.colorLetra + "');");
                strBuild.Append("$('li a').css('color', '#" + objDisenoGym.colorLetra + "');");

                switch (objDisenoGym.posicion_url_fondo)
                {
                    case "mosaico":
                        strBuild.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + objDisenoGym.url_fondo +
                                    ")', " +
                                    "'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        strBuild.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + objDisenoGym.url_fondo +
                                    ")', " +
                                    "'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;
                    case "expandida":
                        strBuild.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + objDisenoGym.url_fondo +
                                    ")', " +
                                    "'background-repeat': 'no-repeat', 'background-size': 'cover '});");
                        break;
                }

                // jQuery's css() cannot set an !important declaration, so the whole style
                // attribute is written with attr(); this also replaces any inline style the
                // element already had.
                strBuild.Append("$('#nav-superior').attr('style', 'background-color: #" + objDisenoGym.colorBarraSup +
                                " !important');");
                strBuild.Append("$('#nav-superior').css('font-family', '" + objDisenoGym.ddlTipoLetra + "');");

                strBuild.Append("$('#Breadcrumbs').attr('style', 'background-color: #" + objDisenoGym.colorBarraInf +
                           " !important');");
                strBuild.Append("$('#Breadcrumbs').css('font-family', '" + objDisenoGym.ddlTipoLetra + "');");
                strBuild.Append("$('h5').css('color', '#" + objDisenoGym.colorTextoBarraInf + "');");
                strBuild.Append("$('ol li a').css('color', '#" + objDisenoGym.colorTextoBarraInf + "');");

                strBuild.Append("$('#nav-mobile').attr('style', 'background-color: #" + objDisenoGym.colorMenu +
                                " !important');");
                strBuild.Append("$('#nav-mobile').css('font-family', '" + objDisenoGym.ddlTipoLetra + "');");
                strBuild.Append("$('#nav-mobile li ul li a').css('color', '#" + objDisenoGym.colorTextoMenu + "');");

                strBuild.Append("$('.collapsible-body').attr('style', 'background-color: #" + objDisenoGym.colorMenu +
                                " !important;color:#" + objDisenoGym.colorTextoMenu + "');");

                strBuild.Append("$('#btnSalir').attr('style', 'background-color: #" + objDisenoGym.colorMenu +
                                " !important;color:#" + objDisenoGym.colorTextoMenu + "');");
                strBuild.Append("$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + objDisenoGym.colorMenu +
                                " !important;color:#" + objDisenoGym.colorTextoMenu + "');");

                // Matches every anchor whose id contains the substring btn. The css() call after
                // it adds the text colour to the inline style just written.
                strBuild.Append("$('a[id*=btn]').attr('style', 'background-color: #" + objDisenoGym.colorBotones +
                                " !important');");
                strBuild.Append("$('a[id*=btn]').css('color', '#" + objDisenoGym.colorTextoBotones + "');");

                strBuild.Append("$('.btn').attr('style', 'background-color: #" + objDisenoGym.colorBotones +
                                " !important');");
                strBuild.Append("$('.btn').css('color', '#" + objDisenoGym.colorTextoBotones + "');");

                //Elimina la clase que enmascara el background-color mediante CSS
                strBuild.Append("$('.accionEditar').parent().attr('style','');");


                // Colour class names stripped from buttons so that class-based colours do not
                // compete with the gym's inline colours.
                string strClases = "grey blue orange green purple lime amber";

                // These attr calls replace the whole inline style that the earlier .btn statements
                // set, so the final style carries both button colours in one declaration.
                strBuild.Append("$('.btn').removeClass('" + strClases + "');");
                strBuild.Append("$('.btn').attr('style', 'background-color: #" + objDisenoGym.colorBotones +
                                " !important;color:#" + objDisenoGym.colorTextoBotones + "');");

                strBuild.Append("$('.btn-large').removeClass('" + strClases + "');");
                strBuild.Append("$('.btn-large').attr('style', 'background-color: #" + objDisenoGym.colorBotones +
                                " !important;color:#" + objDisenoGym.colorTextoBotones + "');");

                // The script is identified by this master's type and the key "msgbox", so a second
                // registration under the same pair is ignored; true makes ASP.NET wrap it in
                // script tags.
                Page.ClientScript.RegisterStartupScript(GetType(), "msgbox", strBuild.ToString(), true);

                //Redirecciona al llamar cualquier formulario al cual no tiene permiso
                string strFormulario = System.IO.Path.GetFileName(Page.AppRelativeVirtualPath);

                // Only the file name is compared, ignoring case, and the two chart pages are
                // always allowed. They are the redirect targets, so checking them could redirect a
                // user without permission to the same page again and again. Example:
                // ~/Empleado/Reportes/Ventas.aspx gives Ventas.aspx.
                if (strFormulario.ToLower() == "GraficasGerente.aspx".ToLower() || strFormulario.ToLower() == "GraficasEmpleado.aspx".ToLower())
                {
                    //no redirecciona dado que es la página principal

                }
                else
                {
                    // A missing permission table counts as no permission for every form except the
                    // chart pages.
                    if (objc.dtFormPermisos == null)
                    {
                        string idMenu = "";
                        // Prefer the id in this request's query string; otherwise use hdEmpresa,
                        // which this branch has just set to the session's gym.
                        if (Request.QueryString["id"] != null)
                            idMenu = "?id=" + Request.QueryString["id"].ToString();
                        else

                            idMenu = hdEmpresa.Value;

                        // endResponse true aborts the rest of the request, so no statement after
                        // this runs.
                        Response.Redirect(ResolveUrl("~/Empleado/Principal/GraficasGerente.aspx"+idMenu), true);
                    }
                    else
                    {
                        // A substring match with LIKE wildcards. For Ventas.aspx, the filter keeps
                        // any row whose strNombreFormulario contains Ventas.aspx anywhere, such as
                        // a full path ending in it.
                        objc.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*" + strFormulario + "*'";

                        // No matching row means the current form is not in the user's permission
                        // list.
                        if (objc.dtFormPermisos.Tables[0].DefaultView.Count == 0)
                        {
                            string idMenu = "";
                            if (Request.QueryString["id"] != null)
                                idMenu = "?id=" + Request.QueryString["id"].ToString();

                            else
                                idMenu = hdEmpresa.Value;

                            // The filter is cleared before redirecting because the view belongs to
                            // the DataSet held in session, and any later code reading that view
                            // would otherwise still see it filtered.
                            objc.dtFormPermisos.Tables[0].DefaultView.RowFilter = "";
                            Response.Redirect(ResolveUrl("~/Empleado/Principal/GraficasGerente.aspx"+idMenu), true);
                        }
                        else
                        {
                            objc.dtFormPermisos.Tables[0].DefaultView.RowFilter = "";
                        }
                    }


                }

            }
            else
            {
                // No employee session, so the user is sent to the login page with the gym id kept.
                // hdEmpresa here holds only what the posted form carried, since it is set only in
                // the branch above.
                string idMenu = "";
                if (Request.QueryString["id"] != null)
                    idMenu = "?id=" + Request.QueryString["id"].ToString();

                else
                    idMenu = hdEmpresa.Value;
                Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx"+idMenu), true);
            }
        }

        /// <summary>
        /// Builds menuDinamico from the employee menu table that the web service returns for
        /// cdgimnasio_MSW. The view sorted by intfkIdPadre doubles as an index: Find(id) looks for
        /// a row whose parent is that id, so a non-negative result means the module has children.
        /// Only rows with parent 0 produce output here; deeper rows are rendered through
        /// llenarMenusAdicionales.
        /// </summary>
        private void generarMenus()
        {
            string UrlHref = "";
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            // The Inicio link is absolute: scheme, host and port from the request, then the
            // application path, the chart page and the gym query string from hdEmpresa.
            menuDinamico = "<li class='no-padding'><ul class='collapsible'>" +
            "<li><a class='collapsible.header waves-effect waves-orange' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx" + hdEmpresa.Value + "'>Inicio</a> " +
            "</li></ul></li>";


            // The using block disposes the SOAP client when the loop ends or throws.
            using (wsMelleTia.wsMelleTiaSoapClient cliente = new wsMelleTia.wsMelleTiaSoapClient())
            {
                var menusEmpleado = cliente.ConsultarMenusEmpleados(objSession.cdgimnasio_MSW);
                // The sort must come before Find, which searches the sort column; it also fixes
                // the order in which top-level items are appended.
                menusEmpleado.DefaultView.Sort = "intfkIdPadre";

                foreach (System.Data.DataRowView row in menusEmpleado.DefaultView)
                {
                    string strHTML = "";
                    // Example: module 1 has parent 0 and module 2 has parent 1. For module 1,
                    // Find(1) hits module 2's row, so module 1 becomes a collapsible group. For
                    // module 2, Find(2) returns -1 and, since its parent is not 0, it adds nothing
                    // here.
                    int rowIndex = menusEmpleado.DefaultView.Find(row["intpkIdModulo"]);
                    if (rowIndex >= 0)
                    {
                        // int.Parse and bool.Parse throw on DBNull or unexpected text, and
                        // PreRender catches nothing, so one bad row fails the whole render.
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            // An unselected top-level group is left out entirely, children
                            // included.
                            if (bool.Parse(row["Seleccion"].ToString()))
                            {
                                strHTML = "<li class='no-padding'><ul class='collapsible'>" +
                                                "<li><a class='collapsible-header waves-effect waves-orange'>" + row["NombreMenu"].ToString() + "</a>" +
                                                "<div class='collapsible-body'><ul>" +
                                                    llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), menusEmpleado) +
                                                "</ul></div></li>" +
                                            "</ul></li>";
                            }
                        }

                    }
                    else
                    {
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            // A leaf with a form becomes a direct link when selected. When not
                            // selected, it becomes an item whose click calls
                            // abrirErroUsuarioSinPermiso instead of navigating.
                            if (row["NombreFormulario"].ToString() != "")
                            {
                                if (bool.Parse(row["Seleccion"].ToString()))
                                {
                                    // The form path is appended straight after the application
                                    // path, so it must begin with '/'; the gym query string
                                    // follows it.
                                    UrlHref = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + row["NombreFormulario"].ToString() + hdEmpresa.Value;

                                    strHTML = "<li class='no-padding'><ul class='collapsible'>" +
                                "<li><a class='collapsible.header waves-effect waves-orange' href='" + UrlHref + "'>" + row["NombreMenu"].ToString() + "</a>" +
                                "</li></ul></li>";
                                }
                                else
                                {
                                    strHTML = "<li class='no-padding'><ul class='collapsible'>" +
                                "<li><a class='collapsible.header waves-effect waves-orange' onclick='abrirErroUsuarioSinPermiso();'>" + row["NombreMenu"].ToString() + "</a>" +
                                "</li></ul></li>";
                                    
                                }
                            }
                            else
                            {
                                // A selected top-level entry with neither a form nor children
                                // renders as an empty collapsible group.
                                if (bool.Parse(row["Seleccion"].ToString()))
                                {
                                    strHTML = "<li class='no-padding'><ul class='collapsible'>" +
                                                    "<li><a class='collapsible-header waves-effect waves-orange'>" + row["NombreMenu"].ToString() + "</a>" +
                                                    "<div class='collapsible-body'><ul>" + "</ul></div></li>" +
                                                "</ul></li>";
                                }
                            }
                        }
                    }

                    // A row that matched none of the cases leaves strHTML empty and adds nothing.
                    menuDinamico += strHTML;
                }
            }
        }

        /// <summary>
        /// Returns the &lt;li&gt; items for the children of idPadre and recurses into any child
        /// that has children of its own. Filtering a copy keeps dtMenus.DefaultView sorted and
        /// unfiltered, which both the caller's loop and the Find calls below rely on.
        /// </summary>
        private string llenarMenusAdicionales(int idPadre, System.Data.DataTable dtMenus)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            string strHTMLAdicional = "";

            var DtrFind = dtMenus.Copy();
            DtrFind.DefaultView.RowFilter = "intfkIdPadre = " + idPadre.ToString();

            foreach (System.Data.DataRowView row in DtrFind.DefaultView)
            {
                string strHTML = "";
                // Find runs on the original sorted view: a hit means this child is itself a parent
                // and gets a nested group.
                int rowIndex = dtMenus.DefaultView.Find(row["intpkIdModulo"]);
                if (rowIndex >= 0)
                {
                    // An unselected sub-group is skipped along with all its descendants.
                    if (bool.Parse(row["Seleccion"].ToString()))
                    {

                        strHTML = "<li class='no-padding'><ul class='collapsible'>" +
                                        "<li><a class='collapsible-header waves-effect waves-orange'>" + row["NombreMenu"].ToString() + "</a>" +
                                        "<div class='collapsible-body'><ul>" +
                                            llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), dtMenus) +
                                        "</ul></div></li>" +
                                    "</ul></li>";
                    }



                }
                else
                {
                    if (row["NombreFormulario"].ToString() != "")
                    {
                        if (bool.Parse(row["Seleccion"].ToString()))
                        {
                            // Keeps only the file name for the permission lookup. Example:
                            // /Empleado/Reportes/Ventas.aspx yields Ventas.aspx, the same kind of
                            // name PreRender checks for the current page.
                            string[] ArrTemp = row["NombreFormulario"].ToString().Split('/');
                            if (ArrTemp.Length != 0 && objSession.dtFormPermisos != null)
                            {
                                // The same LIKE substring test as the page check, so a working
                                // link appears only for forms the user's table lists.
                                objSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*" + ArrTemp[ArrTemp.Length - 1] + "*'";

                                if (objSession.dtFormPermisos.Tables[0].DefaultView.Count == 0)
                                {
                                    // Leaves are plain <li> items inside the parent's collapsible
                                    // body; this one shows the name, but a click calls
                                    // abrirErroUsuarioSinPermiso.
                                    strHTML = "<li><a onclick='abrirErroUsuarioSinPermiso();''>" + row["NombreMenu"].ToString() + "</a></li>";
                                }
                                else
                                {
                                    strHTML = "<li><a href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + row["NombreFormulario"].ToString()
                                  + hdEmpresa.Value +"'>" + row["NombreMenu"].ToString() + "</a></li>";
                                }
                            }
                            else {
                                // Without a permission table, every selected form is shown as a
                                // no-permission item.
                                strHTML = "<li><a onclick='abrirErroUsuarioSinPermiso();''>" + row["NombreMenu"].ToString() + "</a></li>";
                            }
                        }
                        else
                        {
                            strHTML = "<li><a onclick='abrirErroUsuarioSinPermiso();''>" + row["NombreMenu"].ToString() + "</a></li>";
                        }

                    }
                    else
                    {
                        // A row here always has parent idPadre, so this fires only when idPadre is
                        // 0; otherwise a child with no form and no children adds nothing.
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            if (bool.Parse(row["Seleccion"].ToString()))
                            {
                                strHTML = "<li class='no-padding'><ul class='collapsible'>" +
                                                "<li><a class='collapsible-header waves-effect waves-orange'>" + row["NombreMenu"].ToString() + "</a>" +
                                                "<div class='collapsible-body'><ul>" + "</ul></div></li>" +
                                            "</ul></li>";
                            }
                        }
                    }
                }

                strHTMLAdicional += strHTML;
            }

            return strHTMLAdicional;
        }


        /// <summary>
        /// Runs before PreRender, so hdEmpresa still holds the value posted back from the previous
        /// render.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // This call makes ASP.NET emit the __doPostBack script, which lets client code
                // post back with the event target CerrarSession checked just below.
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    // After logout the session is cleared, so objc below is null and the page
                    // takes the redirect branch.
                    this.CerrarSession();
                }

                global::NorriVo.Core.Session.ObjSession objc = new global::NorriVo.Core.Session.ObjSession();
                objc = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (objc != null)
                {
                    string strImg = objc.URLImagen;
                    // A relative URL, resolved by the browser against the content page's address,
                    // so the folder it reaches depends on that page's depth.
                    imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + strImg;

                    lblUsuario.Text = "USUARIO: " + objc.NombreUsuario;
                    lblSede.Text = "SEDE: " + objc.NombreSucursal;

                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";
                }
                else
                {
                    string idMenu = "";
                    if (Request.QueryString["id"] != null)
                        idMenu = "?id=" + Request.QueryString["id"].ToString();

                    else
                        idMenu = hdEmpresa.Value;

                    // endResponse false lets the page lifecycle continue. PreRender then finds no
                    // session and redirects again with endResponse true, which ends the request.
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx" + idMenu), false);
                }
                if (!IsPostBack)
                {
                    if (objc == null)
                    {
                    }
                    else
                    {
                        
                        // Set only on the first load; the HyperLink's view state carries the text
                        // through postbacks.
                        lnkNombreUsuario.Text = objc.NombreUsuario;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including one inside CerrarSession, only appears as this
                // prefixed message in the hidden field rendered to the client.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Ends the employee session and returns to the login page of the same gym. The redirect
        /// appends hdEmpresa's posted value, so the gym id survives even though the session that
        /// held it is gone.
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession sessionEmpleado = new global::NorriVo.Core.Session.ObjSession();
                try
                {
                    // If the session holds a value of another type, the cast throws and the empty
                    // catch leaves the freshly created object in place.
                    sessionEmpleado = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                }
                catch { }

                int codiEmpresa = 0;
                if (sessionEmpleado != null)
                {
                    codiEmpresa = sessionEmpleado.cdgimnasio;
                }
                string urlMaster = "";
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;
                // Abandon ends the session once this request finishes, while Clear empties it now,
                // so later code in this request sees no keys.
                Session.Abandon();
                Session.Clear();
                urlMaster = ResolveUrl("~/Empleado/Principal/Default.aspx");
                urlMaster += hdEmpresa.Value;
                // endResponse false: the rest of the lifecycle still runs, now with an empty
                // session.
                Response.Redirect(urlMaster, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }


        }

        public List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();

        /// <summary>
        /// Theme values for one gym. Colours are hex digits without a leading '#', which the
        /// generated scripts add. ddlTipoLetra goes straight into a CSS font-family value, and
        /// posicion_url_fondo selects among mosaico, unica and expandida.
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
        /// Loads the gym record through GimnasioBll and copies each design field, putting a
        /// built-in default in place of every null except url_fondo. That field stays null and
        /// later concatenates as an empty string. Example: a gym with only gim_colorboton set gets
        /// that button colour, mosaico placement and defaults for everything else.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            //Carga el diseño del gimnasio
            global::NorriVo.Core.BLL.GimnasioBll gimnasioBll = new global::NorriVo.Core.BLL.GimnasioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio gimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();
            gimnasio = gimnasioBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> DisenoGym = new List<DiseñoGimnasio>();
            DiseñoGimnasio DiseñoGimnasio1 = new DiseñoGimnasio();
            DiseñoGimnasio1.cdgimnasio = cdgimnasio;
            if (gimnasio.gim_imagen_fondo != null)
            {
                DiseñoGimnasio1.url_fondo = gimnasio.gim_imagen_fondo;
            }
            if (gimnasio.gim_posicion_imagen_fondo != null)
            {
                DiseñoGimnasio1.posicion_url_fondo = gimnasio.gim_posicion_imagen_fondo;
            }
            else
            {
                // With no stored placement, the background is tiled by the mosaico case of the
                // PreRender switch.
                DiseñoGimnasio1.posicion_url_fondo = "mosaico";
            }
            if (gimnasio.gim_colorbarrasup != null)
            {
                DiseñoGimnasio1.colorBarraSup = gimnasio.gim_colorbarrasup;
            }
            else
            {
                DiseñoGimnasio1.colorBarraSup = "2196F3";
            }
            if (gimnasio.gim_colortextobarrasup != null)
            {
                DiseñoGimnasio1.colorTextoBarraSup = gimnasio.gim_colortextobarrasup;
            }
            else
            {
                DiseñoGimnasio1.colorTextoBarraSup = "fff";
            }
            if (gimnasio.gim_colorbarrainf != null)
            {
                DiseñoGimnasio1.colorBarraInf = gimnasio.gim_colorbarrainf;
            }
            else
            {
                DiseñoGimnasio1.colorBarraInf = "f5f5f5";
            }
            if (gimnasio.gim_colortextobarrainf != null)
            {
                DiseñoGimnasio1.colorTextoBarraInf = gimnasio.gim_colortextobarrainf;
            }
            else
            {
                DiseñoGimnasio1.colorTextoBarraInf = "000000";
            }
            if (gimnasio.gim_colormenu != null)
            {
                DiseñoGimnasio1.colorMenu = gimnasio.gim_colormenu;
            }
            else
            {
                DiseñoGimnasio1.colorMenu = "ddd";
            }
            if (gimnasio.gim_colortextomenu != null)
            {
                DiseñoGimnasio1.colorTextoMenu = gimnasio.gim_colortextomenu;
            }
            else
            {
                DiseñoGimnasio1.colorTextoMenu = "444";
            }
            if (gimnasio.gim_colorboton != null)
            {
                DiseñoGimnasio1.colorBotones = gimnasio.gim_colorboton;
            }
            else
            {
                DiseñoGimnasio1.colorBotones = "43A047";
            }
            if (gimnasio.gim_colortextoboton != null)
            {
                DiseñoGimnasio1.colorTextoBotones = gimnasio.gim_colortextoboton;
            }
            else
            {
                DiseñoGimnasio1.colorTextoBotones = "FFF";
            }
            if (gimnasio.gim_tipoletra != null)
            {
                DiseñoGimnasio1.ddlTipoLetra = gimnasio.gim_tipoletra;
            }
            else
            {
                // This default is passed unchanged into the font-family script.
                DiseñoGimnasio1.ddlTipoLetra = "0";
            }
            if (gimnasio.gim_colorletra != null)
            {
                DiseñoGimnasio1.colorLetra = gimnasio.gim_colorletra;
            }
            else
            {
                DiseñoGimnasio1.colorLetra = "000000";
            }
            DisenoGym.Add(DiseñoGimnasio1);
            return DiseñoGimnasio1;
        }
    }
}
