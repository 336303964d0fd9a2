/*
 * Frames the employee pages. On every request it shows or hides the header depending on whether an
 * ObjSession is stored under Session["Empleado"]. On the first load it fills in the user, branch
 * and logo. It also builds the menu HTML into menuDinamico from rows returned by the wsMelleTia
 * service: generarMenus writes the top-level rows and llenarMenusAdicionales recurses into child
 * rows. Both read hdEmpresa, which Page_Load fills with "?id=<cdgimnasio>" before either runs.
 * After the menu is built, Page_Load checks the current page against the session's dtFormPermisos
 * and sends pages without entry rights back to GraficasGerente.aspx.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Holds the menu as concatenated list items; generarMenus resets it to empty and refills
        /// it on every request with a session, postbacks included.
        /// </summary>
        public string menuDinamico { get; set; }

        /// <summary>
        /// Shows or hides the Cabecera container; Page_Load assigns it on every request from
        /// whether an employee session exists, so a value set earlier in the request is replaced.
        /// </summary>
        public bool MostrarCabecera
        {
            get
            {
                return Cabecera.Visible;
            }
            set
            {
                Cabecera.Visible = value;
            }
        }

        /// <summary>
        /// Shows or hides the cssmenu container; nothing in this class assigns it, so it keeps the
        /// markup's value unless a page changes it.
        /// </summary>
        public bool MostrarMenu
        {
            get
            {
                return cssmenu.Visible;
            }
            set
            {
                cssmenu.Visible = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Copies IdSb into the hidden field idsb so the value travels with postbacks.
            if (Request.QueryString["IdSb"] != null) idsb.Value = Request.QueryString["IdSb"].ToString();

            // Without an employee session only the header is hidden; no menu is built, no redirect
            // happens and no permission check runs.
            if (Session["Empleado"] == null)
            {
                MostrarCabecera = false;
            }
            else
            {
                MostrarCabecera = true;

                var oSession = new global::NorriVo.Core.Session.ObjSession();
                // The direct cast replaces the new ObjSession created on the line above.
                oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

                if (oSession != null)
                {
                    // hdEmpresa ends up as, for example, "?id=5"; generarMenus and the loop below
                    // append it to URLs, so it must be set before them.
                    hdEmpresa.Value = "?id=" + oSession.cdgimnasio.ToString();
                }

                // Labels, logo and home link are set only on the first GET; on postbacks they keep
                // their view-state values.
                if (!IsPostBack)
                {

                    lbl_NombreUsuario.Text = oSession.NombreUsuario;
                    lbl_Sucursal.Text = oSession.NombreSucursal;
                    img_Gimnasio.ImageUrl = "~/images/Gimnasios/" + oSession.URLImagen;
                    // A query-string IdSb takes precedence; otherwise the session's cdgimnasio_MSW
                    // goes into the home link.
                    if (Request.QueryString["IdSb"] != null) lnk_Inicio.PostBackUrl = "~/Empleado/Principal/GraficasGerente.aspx?IdSb=" + Request.QueryString["IdSb"].ToString();
                    else lnk_Inicio.PostBackUrl = "~/Empleado/Principal/GraficasGerente.aspx?IdSb=" + oSession.cdgimnasio_MSW;
                }

                List<LinkButton> botones;
                List<LinkButton> lista_botones = new List<LinkButton>
                {
                    lnk_Inicio
                };

                botones = lista_botones;

                generarMenus(botones);

                // Adds the company parameter to each button's PostBackUrl. Example with hdEmpresa
                // "?id=5": ".../GraficasGerente.aspx?IdSb=7" already has a '?', so parametros
                // becomes "&id=5", and because "id=5" is absent the URL becomes "...?IdSb=7&id=5".
                // A URL restored from view state on a postback already carries it and is left
                // alone.
                foreach (LinkButton boton in botones)
                {
                    string parametros = hdEmpresa.Value;

                    // A URL that already has a query string gets the parameter joined with '&'
                    // instead of '?'.
                    if (boton.PostBackUrl.IndexOf("?") > 0)
                    {
                        parametros = "&" + parametros.Substring(1);
                    }

                    // Substring(1) drops the leading '?' or '&', so the test looks for "id=5"
                    // itself.
                    if (boton.PostBackUrl.IndexOf(parametros.Substring(1)) < 0)
                    {
                        boton.PostBackUrl = boton.PostBackUrl + parametros;
                    }
                }

                // Only the content page's file name is compared, for example "Clientes.aspx" for
                // "~/Empleado/Clientes.aspx"; folders play no part.
                string paginaActual = System.IO.Path.GetFileName(Page.AppRelativeVirtualPath);

                // The two dashboard pages are exempt, compared case-insensitively; they are also
                // where denied pages are sent, so checking them could bounce a user back to the
                // same page again and again.
                if (paginaActual.ToLower() != "GraficasGerente.aspx".ToLower() && paginaActual.ToLower() != "GraficasEmpleado.aspx".ToLower())
                {
                    // Without a permissions table, every page other than the dashboards sends the
                    // user to GraficasGerente.aspx.
                    if (oSession.dtFormPermisos == null)
                    {
                        string parameter = "";
                        // The target keeps the query's id when present, else the "?id=" value held
                        // in hdEmpresa.
                        if (Request.QueryString["id"] != null) parameter = "?id=" + Request.QueryString["id"].ToString();
                        else
                        {
                            parameter = hdEmpresa.Value;
                        }

                        // endResponse false lets the page lifecycle continue instead of ending the
                        // response with an exception.
                        Response.Redirect(this.ResolveUrl("~/Empleado/Principal/GraficasGerente.aspx" + parameter), false);
                    }
                    else
                    {
                        // The pattern needs a '/' right before the file name, so "Clientes.aspx"
                        // matches "~/Empleado/Clientes.aspx" but not ".../MisClientes.aspx". The
                        // filter sits on the DefaultView of a table kept in session, which is why
                        // both branches below clear it again.
                        oSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*/" + paginaActual + "*'";
                        // Only the first matching row decides; no match, or a bitIngresar that
                        // parses to false, denies entry.
                        if (oSession.dtFormPermisos.Tables[0].DefaultView.Count == 0 || !bool.Parse(oSession.dtFormPermisos.Tables[0].DefaultView[0]["bitIngresar"].ToString()))
                        {

                            string parameter = "";
                            if (Request.QueryString["id"] != null) parameter = "?id=" + Request.QueryString["id"].ToString();
                            else
                            {
                                parameter = hdEmpresa.Value;
                            }

                            // Cleared before leaving so later requests reading this session table
                            // see all rows.
                            oSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "";
                            Response.Redirect(this.ResolveUrl("~/Empleado/Principal/GraficasGerente.aspx" + parameter), false);
                        }
                        else
                        {
                            oSession.dtFormPermisos.Tables[0].DefaultView.RowFilter = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example with rows A (id 1, parent 0), B (id 2, parent 1) and C (id 3, parent 0, form
        /// "/X.aspx", Seleccion true): the sorted view reads A, C, B. A has a child, so it becomes
        /// a submenu filled by llenarMenusAdicionales(1). C becomes an absolute link ending in
        /// "/X.aspx?id=5". B is skipped here and comes out through the recursion.
        /// </summary>
        private void generarMenus(List<LinkButton> botones)
        {
            menuDinamico = "";

            var oSession = new global::NorriVo.Core.Session.ObjSession();
            oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            using (var proxymenus = new wsMelleTia.wsMelleTiaSoapClient())
            {
                var menus = proxymenus.ConsultarMenusEmpleados(oSession.cdgimnasio_MSW);
                // Sorting by intfkIdPadre makes DefaultView.Find search the parent column, so Find
                // with a row's own id tells whether any row names it as parent; with no negative
                // ids, top-level rows (parent 0) come first.
                menus.DefaultView.Sort = "intfkIdPadre";
                foreach (DataRowView row in menus.DefaultView)
                {
                    string liOpen = "";
                    // A non-negative index means this module has children and becomes a submenu.
                    int index = menus.DefaultView.Find(row["intpkIdModulo"]);
                    if (index >= 0)
                    {
                        // Only top-level rows are written here; child rows come through
                        // llenarMenusAdicionales.
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            liOpen = "<li id='Menu_" + row["intpkIdModulo"].ToString() + "' runat='server'>" +
                                                "<a href='#'><span>" + row["NombreMenu"].ToString() + "</span></a>" +
                                                "<ul>" + llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), menus, botones) + "</ul></li>";
                        }
                    }
                    else
                    {
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            if (row["NombreFormulario"].ToString() != "")
                            {
                                if (bool.Parse(row["Seleccion"].ToString()))
                                {
                                    // With Seleccion true the link is absolute: scheme and host
                                    // from the request, then ApplicationPath, the form path and
                                    // hdEmpresa's "?id=...".
                                    liOpen = "<li><a id='lnk_" + row["intpkIdModulo"].ToString() + "' href='" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + row["NombreFormulario"].ToString() + hdEmpresa.Value + "' CausesValidation='False'>" + row["NombreMenu"].ToString() + "</a></li>";
                                }
                                else
                                {
                                    // With Seleccion false the anchor is written without an href.
                                    liOpen = "<li><a id='lnk_" + row["intpkIdModulo"].ToString() + "' CausesValidation='False'>" + row["NombreMenu"].ToString() + "</a></li>";
                                }
                            }
                            else
                            {
                                // A top-level row with no form name is written as asp:LinkButton
                                // markup inside the string.
                                liOpen = "<li><asp:LinkButton ID='lnk_" + row["intpkIdModulo"].ToString() + "' runat='server' CausesValidation='False'>" + row["NombreMenu"].ToString() + "</asp:LinkButton></li>";
                            }
                        }
                    }
                    menuDinamico += liOpen;

                }
            }
        }

        /// <summary>
        /// Returns the list items for idPadre's children, recursing into those that have children
        /// of their own.
        /// </summary>
        private string llenarMenusAdicionales(int idPadre, DataTable dtMenus, List<LinkButton> botones)
        {
            string menusAdicionales = "";
            // The filter goes on a copy because the caller iterates dtMenus.DefaultView and Find
            // relies on its sort; a RowFilter on that view would change both.
            DataTable dtMenusTemp = dtMenus.Copy();
            dtMenusTemp.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;

            foreach (DataRowView row in dtMenusTemp.DefaultView)
            {
                string liOpen = "";
                // Find runs on the original, sorted view; the copy's view is filtered but not
                // sorted.
                int index = dtMenus.DefaultView.Find(row["intpkIdModulo"]);
                if (index >= 0)
                {
                    liOpen = "<li id='Menu_" + row["intpkIdModulo"].ToString() + "' runat='server'>" +
                                        "<a href='#'><span>" + row["NombreMenu"].ToString() + "</span></a>" +
                                        "<ul>" + llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), dtMenus, botones) + "</ul></li>";
                }
                else
                {
                    if (row["NombreFormulario"].ToString() != "")
                    {
                        if (bool.Parse(row["Seleccion"].ToString()))
                        {
                            // Same absolute-link form as in generarMenus, with runat='server'
                            // carried along as text.
                            liOpen = "<li><a id='lnk_" + row["intpkIdModulo"].ToString() + "' runat='server' href='" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + row["NombreFormulario"].ToString() + hdEmpresa.Value + "' CausesValidation='False'>" + row["NombreMenu"].ToString() + "</a></li>";
                        }
                        else
                        {
                            liOpen = "<li><a id='lnk_" + row["intpkIdModulo"].ToString() + "' CausesValidation='False'>" + row["NombreMenu"].ToString() + "</a></li>";
                        }
                    }
                    else
                    {
                        // Every row here has intfkIdPadre equal to idPadre, so this branch writes
                        // something only when idPadre is 0; otherwise a row with no form name adds
                        // nothing.
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            liOpen = "<li><a id='lnk_" + row["intpkIdModulo"].ToString() + "' runat='server' CausesValidation='False'>" + row["NombreMenu"].ToString() + "</a></li>";
                        }
                    }
                }
                menusAdicionales += liOpen;
            }

            return menusAdicionales;
        }

        protected void lnk_Cerrar_Sesion_Click(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession oSession = new global::NorriVo.Core.Session.ObjSession();

            // If Session["Empleado"] holds another type, the cast throws and the catch keeps the
            // new, empty ObjSession.
            try
            {
                oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            }
            catch { }


            var gc = 0;
            if (oSession != null)
            {
                gc = oSession.cdgimnasio;
            }

            //borrar los datos que se tenian en sesion
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;
            // The keys are nulled first; Abandon ends the session when the request finishes, and
            // Clear empties it for the rest of this request.
            Session.Abandon();
            Session.Clear();

            string url = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
            // hdEmpresa still holds "?id=<cdgimnasio>" from Page_Load, which ran before this
            // handler while the session was intact.
            url += hdEmpresa.Value;

            Response.Redirect(url, false);
        }

        /// <summary>
        /// Goes to the same Default.aspx as logout but leaves the session untouched.
        /// </summary>
        protected void lnk_Cambiar_Sesion_Click(object sender, EventArgs e)
        {


            global::NorriVo.Core.Session.ObjSession oSession = new global::NorriVo.Core.Session.ObjSession();

            try
            {
                oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            }
            catch { }


            var gc = 0;
            if (oSession != null)
            {
                gc = oSession.cdgimnasio;
            }

            string url = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
            url += hdEmpresa.Value;

            Response.Redirect(url, false);
        }
    }
}
