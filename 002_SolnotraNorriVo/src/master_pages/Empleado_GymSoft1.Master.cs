/*
 * Builds the common frame of the employee pages. Page_Load first handles the CerrarSession and
 * CambiarSede postbacks. It then either fills the logo, user, branch, version and term fields from
 * the ObjSession stored under Session["Empleado"], or redirects to the Default.aspx entry page.
 * generarMenus turns the wsMelleTia menu table into nested HTML lists in menuDinamico, calling
 * llenarMenusAdicionales recursively for each parent module. Both menu methods share the path
 * field, which Page_Load sets on first load and llenarMenusAdicionales resets for each child row.
 * cargarDiseño separately maps one gym record to a DiseñoGimnasio theme with fixed defaults.
 */
#region

using System;
using System.IO;
using System.Configuration;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core;
using System.Data;
using NorriVo.Core.BLL;
using System.Collections.Generic;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;

#endregion

namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado_GymSoft1 : System.Web.UI.MasterPage
    {
        public DiseñoGimnasio disenoGym = new DiseñoGimnasio();
        public List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();
        /// <summary>
        /// Filled by Page_Load only while an employee is in session, from the
        /// NumeroCelularParaSoporte app setting; a missing or blank setting leaves it empty.
        /// </summary>
        public String numeroSoporte="";
        /// <summary>
        /// These three fields are filled by Page_Load from the Descripcion column of the term rows
        /// with IDTermino 1, 2 and 3, in that order. Each keeps its empty default when the term
        /// table is null or has no such row.
        /// </summary>
        public String pbStrgnNit = "";
        public String pbStrgnCortesia = "";
        public String pbStrgnSexo = "";
        /// <summary>
        /// Copied from sesion.bitVersionLite on each load with an employee in session, and false
        /// otherwise; the menu code reads the session flag directly, not this field.
        /// </summary>
        public bool vgbitVersionLite = false;

        #region Nested type: DiseñoGimnasio

        /// <summary>
        /// Theme values for one gym, built by cargarDiseño, which never fills url_imagen. The
        /// Serializable attribute lets instances pass through binary serialization, as ViewState
        /// and out-of-process session storage require.
        /// </summary>
        [Serializable]
        public class DiseñoGimnasio
        {
            public int cdgimnasio { get; set; }
            public String url_imagen { get; set; }
            public String colorBarraSup { get; set; }
            public String colorTextoBarraSup { get; set; }
            public String colorBarraInf { get; set; }
            public String colorTextoBarraInf { get; set; }
            public String colorMenu { get; set; }
            public String colorTextoMenu { get; set; }
            public String colorBotones { get; set; }
            public String colorTextoBotones { get; set; }
            public String ddlTipoLetra { get; set; }
            public String colorLetra { get; set; }
            public String url_fondo { get; set; }
            public String posicion_url_fondo { get; set; }
        }

        #endregion

        /// <summary>
        /// Accumulates the menu HTML built by generarMenus: a fixed home entry followed by one
        /// block per top-level module. It is a plain property on a page object created per request,
        /// so it has to be rebuilt on every request that renders it.
        /// </summary>
        public String menuDinamico { get; set; }

        /// <summary>
        /// Base URL of the menu icons: the UrlMelleTiaAdministrativo setting followed by
        /// "imagenes/". Page_Load sets it only on the first load, and llenarMenusAdicionales sets
        /// it again for each child row. On a postback it is therefore null until the first child
        /// row has been processed.
        /// </summary>
        public String path { get; set; }

        /// <summary>
        /// Reads the employee session and fetches that gym's menu rows from the wsMelleTia service.
        /// It then walks the rows once, turning each top-level module into markup and handing its
        /// children to llenarMenusAdicionales. The session entry must exist: a null session makes
        /// the cdgimnasio_MSW read throw, and nothing here catches it.
        /// </summary>
        private void generarMenus()
        {

            ObjSession sesion = new ObjSession();
            sesion = (ObjSession) Session["Empleado"];

            // The home entry always comes first. Its link is scheme and host, then the application
            // path, the fixed page, and hdEmpresa.Value, so the hidden field must carry its own
            // leading "?", as in "?id=5".
            menuDinamico = "<li class='no-padding'>" +
       "<ul class='collapsible'>" +
        "<li>" +
                 "<a class='collapsible.header waves-effect waves-orange' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx" + hdEmpresa.Value + "'>" +
                 "<div style='display:inline;height:40px;vertical-align:middle'>" +
                      "<img src='" + path + "icon-home.png' width='30px' style='vertical-align:middle' />" +
                 "</div>" +
                 "<div style='display:inline;height:40px;vertical-align:middle'>" +
                      "<label style='vertical-align:middle;font-size:16px'> &nbsp Inicio</label>" +
                 "</div>" +
                 "</a> " +
             "</li>" +
       "</ul>" +
       "</li>";
            using (var modulos = new wsMelleTiaSoapClient())
            {
                var dtMenus = modulos.ConsultarMenusEmpleados(sesion.cdgimnasio_MSW);
                // The sort is required, not cosmetic: DataView.Find below searches the sort
                // column, and llenarMenusAdicionales calls Find on this same view. Sorting by
                // parent id also makes the loop visit top-level rows, whose parent is 0, before
                // rows with positive parent ids.
                dtMenus.DefaultView.Sort = "intfkIdPadre";
                foreach (DataRowView rows in dtMenus.DefaultView)
                {
                    var nomImagen = "";
                    var nomImagenFin = "";
                    // Reading this setting throws when the pathLocalImagenes key is missing, which
                    // aborts the whole menu.
                    var mapCarpeta = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();
                    // The icon file is looked up in the local disk folder but served from path, so
                    // both places must hold the same file names. Extensions are tried as jpg, png,
                    // jpeg, then gif, and the first hit wins: with both "Caja.jpg" and "Caja.png"
                    // present, the jpg is shown. With none, nomImagen and nomImagenFin stay empty
                    // and only the bare menu name is written.
                    if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".jpg"))
                    {
                        nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<img src='" + path + rows["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' />" +
                        "</div>" +
                        "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        nomImagenFin = "</label>" +
                        "</div>";
                    }
                    else if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".png"))
                    {
                        nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<img src='" + path + rows["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' />" +
                        "</div>" +
                        "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        nomImagenFin = "</label>" +
                        "</div>";
                    }
                    else if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".jpeg"))
                    {
                        nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<img src='" + path + rows["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' />" +
                        "</div>" +
                        "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        nomImagenFin = "</label>" +
                        "</div>";
                    }
                    else if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".gif"))
                    {
                        nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<img src='" + path + rows["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' />" +
                        "</div>" +
                        "<div style='display:inline;height:40px;vertical-align:middle'>" +
                             "<label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        nomImagenFin = "</label>" +
                        "</div>";
                    }

                    // Only rows whose intfkIdPadre is 0 produce markup in this loop; deeper rows
                    // reach the output only through llenarMenusAdicionales.
                    var menuInterno = "";
                        // Because the view is sorted by intfkIdPadre, finding this row's
                        // intpkIdModulo there means some row names it as its parent, so the module
                        // has children. For example, module 12 with a row whose intfkIdPadre is 12
                        // gives index >= 0; a module that is nobody's parent gives -1.
                        var index = dtMenus.DefaultView.Find(rows["intpkIdModulo"]);
                    if (index >= 0)
                    {
                        // A top-level parent is written as a collapsible header whose body holds
                        // its children. When Seleccion is false, the whole branch is left out,
                        // children included.
                        if (int.Parse(rows["intfkIdPadre"].ToString()) == 0)
                        {
                            // Boolean.Parse accepts only "True" or "False", ignoring case and
                            // surrounding spaces. Any other value, including the empty string from
                            // DBNull, throws out of generarMenus.
                            if (Boolean.Parse(rows["Seleccion"].ToString()))
                            {
                                menuInterno = "<li class='no-padding'>" +
                                              "<ul class='collapsible'>" +
                                              "<li>" +
                                              "<a class='collapsible-header waves-effect waves-orange'>" +
                                              nomImagen + rows["NombreMenu"].ToString() + nomImagenFin + "</a><div class='collapsible-body collapsibleMenu'><ul>" +
                                              llenarMenusAdicionales(int.Parse(rows["intpkIdModulo"].ToString()), dtMenus) + "</ul>" +
                                              "</div>" +
                                              "</li>" +
                                              "</ul>" +
                                              "</li>";
                            }
                        }
                    }
                    else
                    {
                        // A top-level module without children is a leaf when NombreFormulario is
                        // set, and an empty collapsible group when it is not.
                        if (int.Parse(rows["intfkIdPadre"].ToString()) == 0)
                        {
                            // A selected leaf links to its form. An unselected one is still
                            // listed, but clicking it calls the client function
                            // abrirErroUsuarioSinPermiso instead of navigating.
                            if (rows["NombreFormulario"].ToString() != "")
                            {
                                if (Boolean.Parse(rows["Seleccion"].ToString()))
                                {
                                    menuInterno = "<li class='no-padding'>" +
                                  "<ul class='collapsible'>" +
                                    "<li>" +
                                     "<a class='collapsible.header waves-effect waves-orange' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + rows["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" +
                                     nomImagen + rows["NombreMenu"].ToString() + nomImagenFin +
                                     "</a>" +
                                     "</li>" +
                                   "</ul>" +
                                  "</li>";
                                }else
                                {
                                    menuInterno = "<li class='no-padding'>" +
                                  "<ul class='collapsible'>" +
                                    "<li>" +
                                     "<a class='collapsible.header waves-effect waves-orange' onclick='abrirErroUsuarioSinPermiso();'>" +
                                     nomImagen + rows["NombreMenu"].ToString() + nomImagenFin +
                                     "</a>" +
                                     "</li>" +
                                   "</ul>" +
                                  "</li>";
                                }
                            }
                            else
                            {
                                // No form and no children: a selected module becomes a header with
                                // an empty body, and an unselected one produces nothing.
                                if (Boolean.Parse(rows["Seleccion"].ToString()))
                                {
                                    menuInterno = "<li class='no-padding'>" +
                                  "<ul class='collapsible'>" +
                                    "<li>" +
                                      "<a class='collapsible-header waves-effect waves-orange'>" +
                                      nomImagen + rows["NombreMenu"].ToString() + nomImagenFin + "</a><div class='collapsible-body collapsibleMenu'><ul></ul>" +
                                     "</div>" +
                                     "</li>" +
                                   "</ul>" +
                                  "</li>";
                                }

                            }
                        }
                    }
                    // Rows that match no branch leave menuInterno empty, so appending them changes
                    // nothing.
                    menuDinamico += menuInterno;
                }
            }
            
        }

        /// <summary>
        /// Returns the &lt;li&gt; markup for every direct child of idPadre, recursing into children
        /// that have children of their own, so the nesting depth follows the data. dtMenus must be
        /// the table whose DefaultView generarMenus sorted by intfkIdPadre. Every parent chain in
        /// it must end at 0, because a module that is its own ancestor would make the recursion
        /// never stop. A parent with no children yields an empty string.
        /// </summary>
        private String llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            // The session is read only for dtFormPermisos and bitVersionLite; a null entry throws
            // at the first selected leaf that has a form.
            ObjSession sesion = new ObjSession();
            sesion = (ObjSession) Session["Empleado"];

            var menu = "";
            // The filter goes on a copy so that dtMenus.DefaultView keeps no RowFilter. The caller
            // is enumerating that view, and the Find calls below must see every row.
            var Menus = dtMenus.Copy();
            // idPadre is an int, so the filter is always a simple comparison such as "intfkIdPadre
            // = 12".
            Menus.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;
            foreach (DataRowView rows in Menus.DefaultView)
            {
                var nomImagen = "";
                // This also overwrites the shared path field, so top-level icons that generarMenus
                // writes after this call use the configured URL even on a postback.
                path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                var mapCarpeta = ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();
                // Same lookup order as in generarMenus, but here the image is followed only by a
                // non-breaking space, with no label wrapped around the name.
                if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".jpg"))
                {
                    nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                         "<img src='" + path + rows["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' />" +
                         "</div> &nbsp ";
                }
                else if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".png"))
                {
                    nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                         "<img src='" + path + rows["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' />" +
                         "</div> &nbsp ";
                }
                else if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".jpeg"))
                {
                    nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                        "<img src='" + path + rows["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' />" +
                        "</div> &nbsp ";
                }
                else if (File.Exists(mapCarpeta + rows["NombreMenu"].ToString() + ".gif"))
                {
                    nomImagen = "<div style='display:inline;height:40px;vertical-align:middle'>" +
                         "<img src='" + path + rows["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' />" +
                        "</div> &nbsp ";
                }
                var menuInterno = "";
                // Find runs on the full, sorted dtMenus view, not on the filtered copy, to learn
                // whether this child is itself a parent. DataView.Find throws when that view has
                // no sort, so this method must not run before generarMenus has set it.
                var index = dtMenus.DefaultView.Find(rows["intpkIdModulo"]);
                if (index >= 0)
                {
                    // A selected child that has children becomes a nested collapsible; an
                    // unselected one drops its whole subtree.
                    if (Boolean.Parse(rows["Seleccion"].ToString()))
                    {
                        menuInterno = "<li class='no-padding'>" +
                                      "<ul class='collapsible'>" +
                                      "<li>" +
                                      "<a class='collapsible-header waves-effect waves-orange'>" +
                                      nomImagen + rows["NombreMenu"].ToString() + "</a><div class='collapsible-body collapsibleMenu'><ul>" +
                                      llenarMenusAdicionales(int.Parse(rows["intpkIdModulo"].ToString()), dtMenus) + "</ul>" +
                                      "</div>" +
                                      "</li>" +
                                      "</ul>" +
                                      "</li>";
                    }
                }
                else
                {
                    if (rows["NombreFormulario"].ToString() != "")
                    {
                        if (Boolean.Parse(rows["Seleccion"].ToString()))
                        {
                            var Nombre = rows["NombreFormulario"].ToString().Split(char.Parse("/"));
                            if (Nombre.Length != 0)
                            {
                                // The filter is set on the session object's own view, so it stays
                                // applied after this method returns, and each later leaf replaces
                                // it.
                                sesion.dtFormPermisos.Tables[0].DefaultView.RowFilter =
                                    "strNombreFormulario like '*/" + Nombre[Nombre.Length - 1] + "*'";
                                // Access is denied when no permission row matches, or when the
                                // first matching row has bitIngresar false. A denied leaf is still
                                // listed, but its click shows the no-permission message.
                                if (sesion.dtFormPermisos.Tables[0].DefaultView.Count == 0 ||
                                    !bool.Parse(sesion.dtFormPermisos.Tables[0].DefaultView[0]["bitIngresar"].ToString())
                                )
                                {
                                    menuInterno = "<li>" +
                                                  "<a onclick='abrirErroUsuarioSinPermiso();''>" + nomImagen + rows["NombreMenu"].ToString() +
                                                  "</a>" +
                                                  "</li>";
                                }
                                else
                                {
                                    // In the lite version, the module ids in the case list are
                                    // still listed, but their click calls AbrirMensajeLite instead
                                    // of navigating. Every other module links as in the full
                                    // version.
                                    if (sesion.bitVersionLite)
                                    {
                                        switch (int.Parse(rows["intpkIdModulo"].ToString()))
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
                                                menuInterno = "<li>" +
                                                      "<a href='#' onclick='AbrirMensajeLite();'>" + nomImagen + rows["NombreMenu"].ToString() +
                                                      "</a>" +
                                                      "</li>";
                                                break;
                                            default:
                                                // Same link layout as the home entry: scheme and
                                                // host, application path, the form path from the
                                                // row, then hdEmpresa.Value as the query string.
                                                menuInterno = "<li>" +
                                                      "<a href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + rows["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + nomImagen + rows["NombreMenu"].ToString() +
                                                      "</a>" +
                                                      "</li>";
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        menuInterno = "<li>" +
                                                      "<a href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + rows["NombreFormulario"].ToString() + hdEmpresa.Value + "'>" + nomImagen + rows["NombreMenu"].ToString() +
                                                      "</a>" +
                                                      "</li>";
                                    }
                                }
                            }
                            else
                            {
                                menuInterno = "<li>" +
                                              "<a onclick='abrirErroUsuarioSinPermiso();''>" + nomImagen + rows["NombreMenu"].ToString() +
                                              "</a>" +
                                              "</li>";
                            }

                        }
                        else
                        {
                            // An unselected leaf that has a form is still listed, with the
                            // no-permission click.
                            menuInterno = "<li>" +
                                          "<a onclick='abrirErroUsuarioSinPermiso();''>" + nomImagen + rows["NombreMenu"].ToString() + "</a>" +
                                          "</li>";
                        }
                    }
                    else
                    {
                        // Children arrive already filtered to intfkIdPadre equal to idPadre, so
                        // this check holds only when idPadre is 0. Otherwise a child with no form
                        // and no children produces nothing.
                        if (int.Parse(rows["intfkIdPadre"].ToString()) == 0)
                        {
                            if (Boolean.Parse(rows["Seleccion"].ToString()))
                            {
                                menuInterno = "<li class='no-padding'>" +
                                              "<ul class='collapsible'>" +
                                              "<li>" +
                                              "<a class='collapsible-header waves-effect waves-orange'>" +
                                              nomImagen + rows["NombreMenu"].ToString() + "</a><div class='collapsible-body collapsibleMenu'><ul></ul>" +
                                              "</div>" +
                                              "</li>" +
                                              "</ul>" +
                                              "</li>";
                            }

                        }
                    }
                }



                menu += menuInterno;
            }
            // An empty result still leaves the caller's <ul></ul> in place, so a parent whose
            // children were all left out renders an empty body.
            return menu;
        }

        /// <summary>
        /// Runs for every request through this master page. It handles the two custom postbacks
        /// first, then fills the header from the session or redirects to the entry page, and on the
        /// first load sets path and the user link. All errors are caught and reported through
        /// hdMensajeError rather than thrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Requested only for its side effect: it registers the client __doPostBack
                // function that posts the event targets checked next.
                var pageToken = Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                // Logout runs before the session is read, so the same request then finds no
                // employee and also takes the redirect branch below.
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    CerrarSession();
                }
                if (Request.Params["__EVENTTARGET"] == "CambiarSede")
                {
                    CambiarSede();
                }


                var sesion = new ObjSession();
                sesion = (ObjSession) Session["Empleado"];

                if (sesion != null)
                {

                    TerminosSistemaBll b = new TerminosSistemaBll();

                    DataTable Terminos = new DataTable("XD");
                    // A null table skips all three terms and leaves their fields empty.
                    Terminos = b.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", sesion.cdgimnasio, 0, "");

                    if (Terminos != null)
                    {
                        // Each RowFilter replaces the previous one on the same view, and only the
                        // first row matching each id is used.
                        Terminos.DefaultView.RowFilter = "IDTermino = 1";
                        if (Terminos.DefaultView.Count > 0)
                        {
                            pbStrgnNit = Terminos.DefaultView[0]["Descripcion"].ToString();
                        }
                        
                        Terminos.DefaultView.RowFilter = "IDTermino = 2";
                        if (Terminos.DefaultView.Count > 0)
                        {
                            pbStrgnCortesia = Terminos.DefaultView[0]["Descripcion"].ToString();
                        }

                        Terminos.DefaultView.RowFilter = "IDTermino = 3";
                        if (Terminos.DefaultView.Count > 0)
                        {
                            pbStrgnSexo = Terminos.DefaultView[0]["Descripcion"].ToString();
                        }
                    }

                    var urlImagen = sesion.URLImagen;
                    // The logo URL is scheme and host, then the application path,
                    // "/images/Gimnasios/", and the file name stored in the session.
                    imgLogoEmpresa.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + sesion.URLImagen;
                    lblUsuario.Text = "USUARIO: " + sesion.NombreUsuario;
                    lblSede.Text = sesion.NombreSucursal;
                    lblVersion.Text = "GYMSOFT Ver. " + "1.0.0.0" + " ";
                    vgbitVersionLite = sesion.bitVersionLite;
                    // A missing key and a blank value both give an empty string.
                    numeroSoporte = ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"] == null ? "" : ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"].ToString() == "" ? "" : ConfigurationSettings.AppSettings["NumeroCelularParaSoporte"].ToString();
                    
                }
                else
                {
                    // With no session, the company id is carried to the entry page: either from
                    // the id query value, cut at any second "?", or else from hdEmpresa.Value as
                    // it is. For example, "id=7?x=1" redirects with "?id=7".
                    var queryStringEmpresa = "";
                    if (Request.QueryString["id"] != null)
                    {
                        var cadena = Request.QueryString["id"].ToString();
                        cadena = cadena.Split(char.Parse("?"))[0];
                        queryStringEmpresa = "?id=" + cadena;
                    }
                    else
                    {
                        queryStringEmpresa = hdEmpresa.Value;
                    }
                    // Passing false lets the rest of Page_Load run for this request; the
                    // first-load block then does nothing because the session is null.
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx" + queryStringEmpresa), false);
                }



                // On postbacks path is not set here, and the link text comes back from view state.
                if (!IsPostBack)
                {
                    if (sesion == null)
                    {
                       
                    }
                    else
                    {
                        path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";

                        lnkNombreUsuario.Text = sesion.NombreUsuario;
                    }
                }
            }
            catch (Exception ex)
            {
                // The page receives "Error," followed by the exception text; nothing is rethrown.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Logs the employee out. It clears the local session keys, then asks the wsMelleTia
        /// service to delete the stored session, using the user id and code from the session or,
        /// failing that, from the RecordarUsr cookie. Finally it abandons the session and redirects
        /// to the entry page with hdEmpresa.Value as the query string. A failed remote call only
        /// clears the session early; the logout still completes.
        /// </summary>
        public void CerrarSession()
        {
            try
            {
                ObjSession sesion = new ObjSession();
                try
                {
                    // The cast sits inside its own try so that a value of another type under this
                    // key does not stop the logout.
                    sesion = (ObjSession) Session["Empleado"];
                }
                catch
                {
                }

                int cdgimnasio = 0;
                if (sesion != null)
                    cdgimnasio = sesion.cdgimnasio;

                

                // These keys are cleared first. IdUsuario and Codigo are kept because the remote
                // delete below still needs them.
                Session["Cliente"] = null;
                Session["Empleado"] = null;
                Session["Empresa"] = null;
                Session["Codigos"] = null;
                Session["Plan_Seleccionado"] = null;

                // The remote delete needs both the id and the code from the session; if either is
                // missing, the cookie is tried instead.
                if ((Session["IdUsuario"] != null) & (Session["Codigo"] != null))
                {
                    var ws = new wsMelleTiaSoapClient();
                    // A non-numeric IdUsuario throws here, and the outer catch then skips the
                    // abandon and the redirect below.
                    var idUsuario = int.Parse(Session["IdUsuario"].ToString());
                    var codigo = Session["Codigo"].ToString();
                    try
                    {
                        ws.MetodosSession("EliminarPorIdUsuarioconCodigo", idUsuario, 8, 0, DateTime.Now, codigo, "");
                    }
                    catch (Exception ex)
                    {
                        Session.Clear();
                        Session.Abandon();
                    }
                }
                else
                {
                    try
                    {
                        // The cookie must hold idusuario and codigo values. A missing or
                        // non-numeric value throws, and the surrounding catch clears and abandons
                        // the session.
                        if (Request.Cookies["RecordarUsr"] != null)
                        {
                            var ws = new wsMelleTiaSoapClient();
                            var idUsuario = int.Parse(Request.Cookies["RecordarUsr"]["idusuario"].Trim());
                            var codigo = Request.Cookies["RecordarUsr"]["codigo"].Trim();
                            try
                            {
                                ws.MetodosSession("EliminarPorIdUsuarioconCodigo", idUsuario, 8, 0, DateTime.Now, codigo, "");
                            }
                            catch (Exception ex)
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
                    catch (Exception ex)
                    {
                        Session.Clear();
                        Session.Abandon();
                    }
                }

                // Clear empties the collection at once, so the rest of this request, including
                // Page_Load after CerrarSession returns, sees no employee. Abandon ends the
                // session when the request completes, so the next request starts a new one.
                Session.Abandon();
                Session.Clear();

                // hdEmpresa.Value is appended as it is, so it must already hold the whole query
                // string, such as "?id=5".
                String linkEmpresa = ResolveUrl("~/Empleado/Principal/Default.aspx");
                linkEmpresa += hdEmpresa.Value;
                Response.Redirect(linkEmpresa,false);
            }
            catch (Exception e)
            {
                hdMensajeError.Value = "Error," + e.Message;
            }
        }

        /// <summary>
        /// Redirects to the entry page with the current gym id as the query string; for gym 5 that
        /// is "Default.aspx?id=5". Without an employee in session, the cdgimnasio read throws and
        /// the catch only records the message.
        /// </summary>
        public void CambiarSede()
        {
            try
            {
                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)Session["Empleado"];

                String linkSede = "?id=" + sesion.cdgimnasio;

                String linkEmpresa = ResolveUrl("~/Empleado/Principal/Default.aspx");
                linkEmpresa += linkSede;
                Response.Redirect(linkEmpresa, false);
            }
            catch (Exception e)
            {
                hdMensajeError.Value = "Error," + e.Message;
            }
        }

        /// <summary>
        /// Reads the gym record through GimnasioBll and maps it to a DiseñoGimnasio, filling each
        /// null column with a fixed default. If GetGymById returns null this throws, and since
        /// nothing here catches it, the caller receives the exception.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll ogimnasio = new GimnasioBll(cdgimnasio);
            var gimnasio = new gim_gimnasio();
            gimnasio = ogimnasio.GetGymById(cdgimnasio);

            List<DiseñoGimnasio> lstDisenoVisual = new List<DiseñoGimnasio>();

            DiseñoGimnasio diseno = new DiseñoGimnasio();

            diseno.cdgimnasio = cdgimnasio;
            // The background image has no default: without a stored value url_fondo stays null, so
            // code that reads it must handle null.
            if (gimnasio.gim_imagen_fondo != null)
            {
                diseno.url_fondo = gimnasio.gim_imagen_fondo;
            }

            if (gimnasio.gim_posicion_imagen_fondo != null)
            {
                diseno.posicion_url_fondo = gimnasio.gim_posicion_imagen_fondo;
            }
            else
            {
                diseno.posicion_url_fondo = "mosaico";
            }

            // Each color falls back to a fixed hex value only when the column is null; an empty
            // string is not null and passes through unchanged.
            if (gimnasio.gim_colorbarrasup != null)
            {
                diseno.colorBarraSup = gimnasio.gim_colorbarrasup;
            }
            else
            {
                diseno.colorBarraSup = "#2196F3";
            }
            if (gimnasio.gim_colortextobarrasup != null)
            {
                diseno.colorTextoBarraSup = gimnasio.gim_colortextobarrasup;
            }
            else
            {
                diseno.colorTextoBarraSup = "#fff";
            }
            if (gimnasio.gim_colorbarrainf != null)
            {
                diseno.colorBarraInf = gimnasio.gim_colorbarrainf;
            }
            else
            {
                diseno.colorBarraInf = "#f5f5f5";
            }

            if (gimnasio.gim_colortextobarrainf != null)
            {
                diseno.colorTextoBarraInf = gimnasio.gim_colortextobarrainf;
            }
            else
            {
                diseno.colorTextoBarraInf = "#000000";
            }

            if (gimnasio.gim_colormenu != null)
            {
                diseno.colorMenu = gimnasio.gim_colormenu;
            }
            else
            {
                diseno.colorMenu = "#ddd";
            }

            if (gimnasio.gim_colortextomenu != null)
            {
                diseno.colorTextoMenu = gimnasio.gim_colortextomenu;
            }
            else
            {
                diseno.colorTextoMenu = "#444";
            }
            if (gimnasio.gim_colorboton != null)
            {
                diseno.colorBotones = gimnasio.gim_colorboton;
            }
            else
            {
                diseno.colorBotones = "#43A047";
            }
            if (gimnasio.gim_colortextoboton != null)
            {
                diseno.colorTextoBotones = gimnasio.gim_colortextoboton;
            }
            else
            {
                diseno.colorTextoBotones = "#FFF";
            }

            if (gimnasio.gim_tipoletra != null)
            {
                diseno.ddlTipoLetra = gimnasio.gim_tipoletra;
            }
            else
            {
                // The font choice is kept as a string, and "0" is the value used when the gym has
                // none.
                diseno.ddlTipoLetra = "0";
            }

            if (gimnasio.gim_colorletra != null)
            {
                diseno.colorLetra = gimnasio.gim_colorletra;
            }
            else
            {
                diseno.colorLetra = "#000000";
            }

            // The list is local and dropped on return; only diseno reaches the caller.
            lstDisenoVisual.Add(diseno);


            return diseno;


        }
    }
}
