/*
 * Serves as the shared frame for logged-in employee pages. It checks the employee session, fills
 * the header logo and labels, handles the logout and change-branch postbacks, and can render a
 * nested navigation menu and a per-gym colour scheme. The menu is built as one HTML string in
 * menuDinamico: generarMenus fetches the gym's menu rows from the wsMelleTia service, sorts them
 * by parent id, renders the top level, and passes each parent that has children to
 * llenarMenusAdicionales, which recurses down the tree. Both menu methods read the ObjSession
 * stored under Session["Empleado"] and share the path field for icon URLs, so a valid session must
 * exist before they run. cargarDiseño fills a DiseñoGimnasio from the gym record, using fixed
 * defaults for unset values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.master_pages
{
    public partial class EmpleadoGymsoft2 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Accumulated HTML for the side menu; generarMenus resets it to the home link and appends
        /// one list item per rendered top-level row.
        /// </summary>
        public string menuDinamico { get; set; }

        /// <summary>
        /// Base URL that icon file names are appended to; set by Page_Load on the first request and
        /// overwritten by llenarMenusAdicionales on every child row it renders.
        /// </summary>
        public string path { get; set; }

        #region VARIABLES

        public DiseñoGimnasio disenoGym = new DiseñoGimnasio();
        public List<DiseñoGimnasio> lstDisenoGym = new List<DiseñoGimnasio>();

        #endregion
         
        #region GENERAR MENU
        //MENU DYNAMICO ++
        private void generarMenus()
        {
            // Throws a NullReferenceException further down if no ObjSession is stored under
            // "Empleado", because cdgimnasio_MSW is read from it without a check.
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)Session["Empleado"];
            this.menuDinamico = "<li class='no-padding'><ul class='collapsible'><li>"+
                "<a class='collapsible.header waves-effect waves-orange' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/Empleado/Principal/GraficasGerente.aspx"+ HttpUtility.HtmlAttributeEncode(hdEmpresa.Value)+"'>" +
                "<div style='display:inline;height:40px;vertical-align:middle'><img src='"+path+ "icon-home.png' width='30px' style='vertical-align:middle' /></div>"+
                "<div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp Inicio" +
                "</label></div></a> </li></ul></li>";
            
            // The using block disposes the SOAP client once every row has been rendered, including
            // the recursive submenu calls made inside the loop.
            using (wsMelleTiaSoapClient melleTiaService = new wsMelleTiaSoapClient())
            {
                DataTable dtMenus = melleTiaService.ConsultarMenusEmpleados(objUsuario.cdgimnasio_MSW);
                // The sort on intfkIdPadre is what makes the DefaultView.Find calls below search
                // by parent id, so it must be set before the loop and must stay in place while the
                // recursion runs.
                dtMenus.DefaultView.Sort = "intfkIdPadre";
                foreach (DataRowView menu in dtMenus.DefaultView)
                {
                    string icono = "";
                    string cierreIcono = "";
                    // Read on every row; a missing "pathLocalImagenes" setting makes ToString
                    // throw.
                    string pathLocalImg = System.Configuration.ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();
                    // Icons are looked up on local disk by menu name in the fixed order jpg, png,
                    // jpeg, gif, and the first file found wins; its URL is built from path plus
                    // the same name. If none exists, icono and cierreIcono stay empty and only the
                    // plain name is shown.
                    if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".jpg"))
                    {
                        icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString() + ".jpg' width='30px' style='vertical-align:middle' /></div>" +
                                "<div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        cierreIcono = "</label></div>";
                    }
                    else if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".png"))
                    {
                        icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' /></div>" +
                                "<div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        cierreIcono = "</label></div>";
                    }
                    else if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".jpeg"))
                    {
                        icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString() + ".jpeg' width='30px' style='vertical-align:middle' /></div>" +
                                "<div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        cierreIcono = "</label></div>";
                    }
                    else if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".gif"))
                    {
                        icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString() + ".gif' width='30px' style='vertical-align:middle' /></div>" +
                                "<div style='display:inline;height:40px;vertical-align:middle'><label style='vertical-align:middle;font-size:16px'> &nbsp ";
                        cierreIcono = "</label></div>";
                    }
                    string opcionprincipal = "";
                    // Find matches this row's module id against the sorted intfkIdPadre column, so
                    // a result of 0 or more means some row names this module as its parent. For
                    // example, module 5 with a child row whose intfkIdPadre is 5 gives index >= 0
                    // and is rendered as a collapsible group.
                    int index = dtMenus.DefaultView.Find(menu["intpkIdModulo"]);
                    if (index >= 0)
                    {
                        // Only rows with parent 0 are rendered here; deeper rows produce an empty
                        // string in this loop and appear only through llenarMenusAdicionales.
                        if (Int32.Parse(menu["intfkIdPadre"].ToString()) == 0)
                        {
                            // Boolean.Parse accepts only "True"/"False" (case-insensitive), so a
                            // DBNull Seleccion, which becomes "", throws and aborts the whole
                            // menu.
                            if (Boolean.Parse(menu["Seleccion"].ToString()))
                            {
            opcionprincipal = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>" + icono + menu["NombreMenu"].ToString() + cierreIcono + "</a><div class='collapsible-body collapsibleMenu'><ul>" + llenarMenusAdicionales(Int32.Parse(menu["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";
                            }
                        }
                    }
                    else  {
                        // A top-level row without children becomes a direct link when it has a
                        // form path and Seleccion is true, or a link that calls
                        // abrirErroUsuarioSinPermiso when Seleccion is false.
                        if (Int32.Parse(menu["intfkIdPadre"].ToString()) == 0)
                        {
                            if (menu["NombreFormulario"].ToString() != "")
                            {
                                if (Boolean.Parse(menu["Seleccion"].ToString()))
                                    opcionprincipal = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange' href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + menu["NombreFormulario"].ToString()+ HttpUtility.HtmlAttributeEncode(hdEmpresa.Value) + "'>" + icono + menu["NombreMenu"].ToString() + cierreIcono+"</a></li></ul></li>";
                                else
                                    opcionprincipal = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible.header waves-effect waves-orange' onclick='abrirErroUsuarioSinPermiso();'>" + icono + menu["NombreMenu"].ToString() + cierreIcono+"</a></li></ul></li>";
                            }
                            else
                            {
                                // A top-level row with neither a form nor children is shown as an
                                // empty collapsible header when selected, and is omitted when not
                                // selected.
                                if (Boolean.Parse(menu["Seleccion"].ToString()))
                                    opcionprincipal = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>" + icono + menu["NombreMenu"].ToString() + cierreIcono+"</a><div class='collapsible-body collapsibleMenu'><ul></ul></div></li></ul></li>";
                            }
                        }
                    }
                    this.menuDinamico = this.menuDinamico + opcionprincipal;
                }
            }
        }


        /// <summary>
        /// Returns the concatenated list items for every row whose parent is idPadre, recursing
        /// into any child that is itself a parent. The full dtMenus table is passed down unchanged
        /// so that each level can run the same Find against its sorted view.
        /// </summary>
        private string llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            ObjSession objUsuario = new ObjSession();
            objUsuario = (ObjSession)Session["Empleado"];
            string menusDinamicos = "";
            // Filtering a copy leaves dtMenus.DefaultView with only its sort, since the caller is
            // iterating that view and Find below depends on it.
            DataTable dtLocal = dtMenus.Copy();
            dtLocal.DefaultView.RowFilter = "intfkIdPadre = " + idPadre;
            foreach (DataRowView menu in dtLocal.DefaultView)
            {
                string icono = "";
                // Assigns the shared path field, so after any submenu is rendered, later top-level
                // icons in generarMenus use this URL.
                path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                string pathLocalImg = System.Configuration.ConfigurationManager.AppSettings["pathLocalImagenes"].ToString();
                if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString()+ ".jpg"))
                    icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString()+ ".jpg' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                else if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".png"))
                    icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString() + ".png' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                else if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".jpeg"))
                    icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString()+ ".jpeg' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                else if (System.IO.File.Exists(pathLocalImg + menu["NombreMenu"].ToString() + ".gif"))
                    icono = "<div style='display:inline;height:40px;vertical-align:middle'><img src='" + path + menu["NombreMenu"].ToString()+ ".gif' width='30px' style='vertical-align:middle' /></div> &nbsp ";
                string opcionprincipal = "";
                // Same parent test as in generarMenus: a match means this child has children of
                // its own, so it is nested as a collapsible group built by a recursive call.
                int index = dtMenus.DefaultView.Find(menu["intpkIdModulo"]);
                if (index >= 0)
                {
                    if (Boolean.Parse(menu["Seleccion"].ToString()))
                        opcionprincipal = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>" + icono + menu["NombreMenu"].ToString() + "</a><div class='collapsible-body collapsibleMenu'><ul>" + llenarMenusAdicionales(Int32.Parse(menu["intpkIdModulo"].ToString()), dtMenus) + "</ul></div></li></ul></li>";
                }
                else
                {
                    if (menu["NombreFormulario"].ToString() != "")
                    {
                        if (Boolean.Parse(menu["Seleccion"].ToString()))
                        {
                            string[] aux = menu["NombreFormulario"].ToString().Split('/');

                            if (aux.Length > 0)
                            {
                                   // The filter is set on the session object's view and remains
                                   // after this method returns, so any later code reading that
                                   // DefaultView sees the filter from the last child rendered.
                                   objUsuario.dtFormPermisos.Tables[0].DefaultView.RowFilter = "strNombreFormulario like '*/" + aux[aux.Length - 1] + "*'";
                                    // A form with no matching permission row, or whose first
                                    // matching row has bitIngresar false, is rendered as a link
                                    // that calls abrirErroUsuarioSinPermiso; otherwise it becomes
                                    // a real href to the form.
                                    if (objUsuario.dtFormPermisos.Tables[0].DefaultView.Count == 0 || (!Boolean.Parse(objUsuario.dtFormPermisos.Tables[0].DefaultView[0]["bitIngresar"].ToString())))
                                        opcionprincipal = "<li><a onclick='abrirErroUsuarioSinPermiso();''>" + icono + menu["NombreMenu"].ToString() + "</a></li>";
                                    else
                                        opcionprincipal = "<li><a href='" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + menu["NombreFormulario"].ToString() + HttpUtility.HtmlAttributeEncode(hdEmpresa.Value) + "'>" + icono + menu["NombreMenu"].ToString() + "</a></li>"; 
                            }
                            else
                            {
                                opcionprincipal = "<li><a onclick='abrirErroUsuarioSinPermiso();''>" + icono + menu["NombreMenu"].ToString() + "</a></li>"; 
                            }
                        }
                        else
                            opcionprincipal = "<li><a onclick='abrirErroUsuarioSinPermiso();''>" + icono + menu["NombreMenu"].ToString() + "</a></li>"; 
                    }
                    else
                    {
                        // A child without a form path is rendered only when its own parent is 0,
                        // which cannot be true for rows reached through a nonzero idPadre.
                        if (Int32.Parse(menu["intfkIdPadre"].ToString()) == 0)
                        {
                            if (Boolean.Parse(menu["Seleccion"].ToString()))
                                opcionprincipal = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>" + icono + menu["NombreMenu"].ToString() + "</a><div class='collapsible-body collapsibleMenu'><ul></ul></div></li></ul></li>";
                        }
                            
                    }
                    
                }
                menusDinamicos = menusDinamicos + opcionprincipal;
            }
            return menusDinamicos;
        }
        #endregion


        #region EVENTOS
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Calling this registers the __doPostBack client script, so the page can post back
                // with __EVENTTARGET set to "CerrarSession" or "CambiarSede", which are checked
                // next.
                Page.ClientScript.GetPostBackEventReference(this, string.Empty);
                if (this.Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    // Both handlers redirect with endResponse false, so execution continues into
                    // the session check below in the same request.
                    CerrarSession();
                }
                if (this.Request.Params["__EVENTTARGET"] == "CambiarSede")
                {
                    CambiarSede();

                }
                ObjSession objUsuario = new ObjSession();
                objUsuario = (ObjSession)Session["Empleado"];

                // The header is filled only when an employee session exists; otherwise the user is
                // sent to the entry page.
                if ( objUsuario!=null)
                {
                    string idGym = objUsuario.URLImagen;
                    imgLogoEmpresa.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + objUsuario.URLImagen;
                    lblUsuario.Text = "USUARIO: " + objUsuario.NombreUsuario;
                    lblSede.Text = objUsuario.NombreSucursal;
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 " ;
                  
                }
                else
                {
                    string parametro = "";
                    // The gym id is kept, but anything after a stray '?' in it is cut off. For
                    // example, "12?x=1" becomes "?id=12". Without an id, the hdEmpresa value is
                    // appended as is in place of that parameter.
                    if( this.Request.QueryString["id"]!= null )
                    {
                        string idGimnasio = this.Request.QueryString["id"].ToString();
                        idGimnasio = idGimnasio.Split('?')[0];
                        parametro = "?id=" + idGimnasio;
                    }
                    else
                    parametro = hdEmpresa.Value;
                    // With endResponse false, the redirect sets the response but the rest of
                    // Page_Load, including the IsPostBack block, still runs.
                    this.Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx" + parametro), false);
                }
                if (!IsPostBack)
                {
                    if (objUsuario != null)
                    {
                        // path is set only on the first request, not on postbacks.
                        path = System.Configuration.ConfigurationManager.AppSettings["UrlMelleTiaAdministrativo"].ToString() + "imagenes/";
                        lnkNombreUsuario.Text = objUsuario.NombreUsuario;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in the method ends here and is reported only through the hidden
                // field, prefixed with "Error,".
                this.hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        public void CerrarSession()
        {
            try
            {
                ObjSession objUsuario = new ObjSession();

                // The inner try lets a failed cast of the "Empleado" entry fall through with
                // objUsuario still set to the new empty instance, so logout still proceeds.
                try
                {
                    objUsuario = (ObjSession)Session["Empleado"];
                }
                catch { }
                int cdgimnasio = 0;

                if (objUsuario != null)
                {
                    cdgimnasio = objUsuario.cdgimnasio;
                }

                string empresa = "";
                // Clear empties the session at once for the rest of this request, and Abandon ends
                // it once the request finishes.
                this.Session["Cliente"] = null;
                this.Session["Empleado"] = null;
                this.Session["Empresa"] = null;
                this.Session["Codigos"] = null;
                this.Session["Plan_Seleccionado"] = null;
                Session.Abandon();
                Session.Clear();
                var URL = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
                // hdEmpresa is read after the session is gone, so the company parameter survives
                // logout because it lives in the page's hidden field, not in the session.
                URL += hdEmpresa.Value;
                this.Response.Redirect(URL, false);
            }

            catch (Exception ex)
            {
                this.hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        public void CambiarSede()
        {
            try
            {
                
                // Leaves the session untouched and only sends the user back to the entry page with
                // the same company parameter, where the branch is chosen again.
                var URL = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
                URL += hdEmpresa.Value;
               
                this.Response.Redirect(URL, false);
            }

            catch (Exception ex)
            {
                this.hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        #endregion



        #region DISEÑO DEL GIMNASIO
        /// <summary>
        /// Builds a DiseñoGimnasio for one gym by copying each style column from the gym record and
        /// substituting a default whenever a column is null. For example, a null gim_colorbarrasup
        /// yields "#2196F3". If GetGymById returns null, the first property access throws.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll gymBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio Gym = new gim_gimnasio();
            Gym = gymBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> lstDiseno = new List<DiseñoGimnasio>();
            DiseñoGimnasio diseno = new DiseñoGimnasio();
            diseno.cdgimnasio = cdgimnasio;
            // The background image has no default, so url_fondo stays null when the gym has none.
            if (Gym.gim_imagen_fondo != null )
            {
                diseno.url_fondo = Gym.gim_imagen_fondo;
            }
            if (Gym.gim_posicion_imagen_fondo != null)
            {
                diseno.posicion_url_fondo = Gym.gim_posicion_imagen_fondo;
            }
            else
            {
                // The fallback "mosaico" is a stored value for the background position, kept as
                // the same kind of string the gym column holds.
                diseno.posicion_url_fondo = "mosaico";
            }
            if (Gym.gim_colorbarrasup != null)
            {
                diseno.colorBarraSup = Gym.gim_colorbarrasup;
            }
            else
                diseno.colorBarraSup ="#2196F3";
            if (Gym.gim_colortextobarrasup != null)
            {
                diseno.colorTextoBarraSup = Gym.gim_colortextobarrasup;
            }
            else
                diseno.colorTextoBarraSup = "#fff";
            if (Gym.gim_colorbarrainf != null)
            {
                diseno.colorBarraInf = Gym.gim_colorbarrainf;
            }
            else
                diseno.colorBarraInf = "#f5f5f5";
            if (Gym.gim_colortextobarrainf != null)
            {
                diseno.colorTextoBarraInf = Gym.gim_colortextobarrainf;
            }
            else
                diseno.colorTextoBarraInf = "#000000";
            if (Gym.gim_colormenu != null)
            {
                diseno.colorMenu = Gym.gim_colormenu;
            }
            else
                diseno.colorMenu = "#ddd";
            if (Gym.gim_colortextomenu != null)
            {
                diseno.colorTextoMenu = Gym.gim_colortextomenu;
            }
            else
                diseno.colorTextoMenu = "#444";
            if (Gym.gim_colorboton != null)
            {
                diseno.colorBotones = Gym.gim_colorboton;
            }
            else
                diseno.colorBotones = "#43A047";
            if (Gym.gim_colortextoboton != null)
            {
                diseno.colorTextoBotones = Gym.gim_colortextoboton;
            }
            else
                diseno.colorTextoBotones = "#FFF";
            if (Gym.gim_tipoletra != null)
            {
                diseno.ddlTipoLetra = Gym.gim_tipoletra;
            }
            else
                diseno.ddlTipoLetra = "0";
            if (Gym.gim_colorletra != null)
            {
                diseno.colorLetra = Gym.gim_colorletra;
            }
            else
                diseno.colorLetra = "#000000";
            lstDiseno.Add(diseno);
            return diseno;
        }

        /// <summary>
        /// A flat style record for one gym, with colours as CSS colour strings. Serializable lets
        /// it be stored by binary serialization, for example in ViewState; cargarDiseño leaves
        /// url_imagen unset.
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
        #endregion
    }
}
