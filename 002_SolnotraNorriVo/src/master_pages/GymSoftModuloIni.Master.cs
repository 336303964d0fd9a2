/*
 * Themes every page that uses this master with the colours of the gym named by the "id" query
 * string. On a first, non-postback load, Page_Load registers a company session for that gym
 * through RegistrarSesion. Later in the lifecycle, Page_PreRender loads the gym's design through
 * cargarDiseño and builds a style block of CSS classes and --base-* custom properties from it. It
 * appends that block to the head placeholder. Without an id, a fixed blue palette is injected
 * instead. cargarDiseño fills every design field from the gym record, or from a default when the
 * field is null, and redirects away when the gym does not exist.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
// using NorriVo.Core.Util;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.AppCode;



namespace Solnotra.NorriVo.master_pages
{
    public class Empleado_GymSoftmoduloIni : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm frmPrincipal;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder2;

        /// <summary>
        /// Holds one gym's theme. Colours are stored as hex digits without '#', and the CSS builder
        /// adds the prefix. Serializable permits binary serialization of instances.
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
            /// <summary>
            /// Written verbatim into font-family rules. It defaults to "0" when the gym has no
            /// value.
            /// </summary>
            public string ddlTipoLetra { get; set; }
            public string colorLetra { get; set; }
            public string colorIconosMenu { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
            public string urlLogo { get; set; }
        }

        /// <summary>
        /// Runs on every request, postbacks included, unlike the session registration in Page_Load,
        /// which only runs on first loads.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // "Channel" is cleared each time a page using this master renders.
            this.Session["Channel"] = null;
            // An empty id is treated like a missing one and gets the default palette.
            if (this.Request.QueryString["id"] != null && this.Request.QueryString["id"] != "")
            {
                DiseñoGimnasio diseñoGimnasioAux = new DiseñoGimnasio();
                // Split('?') keeps only the text before a stray '?' inside the value. For example,
                // "12?x=1" becomes 12. Non-numeric text makes Convert.ToInt32 throw
                // FormatException.
                diseñoGimnasioAux = cargarDiseño(Convert.ToInt32((this.Request.QueryString["id"].ToString()).Split('?')[0]));
                System.Text.StringBuilder Datos = new System.Text.StringBuilder();


                // Each class forces one design colour with !important so it overrides the site
                // stylesheets. For example, colorBotones "43A047" becomes "background: #43A047
                // !important". The :root block maps the same colours onto the --base-* variables
                // that the stylesheets read, such as colorBarraSup for the menu background and
                // colorIconosMenu for menu icons.
                string color = "<style type=\"text/css\" rel=\"stylesheet\">.colorLetra{ color:#" + diseñoGimnasioAux.colorLetra + " !important;}" +
                    ".backgroundColorBarraSuperior{ background-color:#" + diseñoGimnasioAux.colorBarraSup + " !important; }" +
                    ".colorBarraSuperior{color:#" + diseñoGimnasioAux.colorBarraSup + " !important;}" +
                    ".colorTextoBarraSuperior{color:#" + diseñoGimnasioAux.colorTextoBarraSup + " !important;}" +
                    ".backgroundColorBarraInferior{ background-color:#" + diseñoGimnasioAux.colorBarraInf + " !important; }" +
                    ".colorBarraInferior{color:#" + diseñoGimnasioAux.colorBarraInf + " !important;}" +
                    ".colorTextoBarraInferior{color:#" + diseñoGimnasioAux.colorTextoBarraInf + " !important;}" +
                    ".backgroundColorMenu{background-color: #" + diseñoGimnasioAux.colorMenu + " !important;}" +
                    ".colorTextoMenu{color:#" + diseñoGimnasioAux.colorTextoMenu + " !important;}" +
                    ".backgroundcolorColorBotones{background-color: #" + diseñoGimnasioAux.colorBotones + " !important;}" +
                    ".backgroundColorBotones{background: #" + diseñoGimnasioAux.colorBotones + " !important;}" +
                    ".colorColorBotones{color: #" + diseñoGimnasioAux.colorBotones + " !important;}" +


                    ".colorTextoBotones{ color:#" + diseñoGimnasioAux.colorTextoBotones + " !important; } " +
                    ".fontFamily{font-family:" + diseñoGimnasioAux.ddlTipoLetra + "!important;} " +

                    ".inputAux:-webkit-autofill:focus { " +
                    "-webkit-box-shadow: 0 0 0 30px white inset; " +

                    "-webkit-text-fill-color:#" + diseñoGimnasioAux.colorLetra + " !important; " +
                    "} " +

                    ".inputAux:-webkit-autofill { " +
                    "-webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color: #" + diseñoGimnasioAux.colorLetra + " !important; " +
                    "}" +


                    ".desingSwal .confirm{ " +
                    "background-color: #" + diseñoGimnasioAux.colorBotones + " !important; " +
                    "background: #" + diseñoGimnasioAux.colorBotones + " !important; font-family:" + diseñoGimnasioAux.ddlTipoLetra + "!important;" +

                    "}" +
                    ".desingSwal { font-size:20px !important; font-family:" + diseñoGimnasioAux.ddlTipoLetra + " !important;}" +
                    ".desingSwal h2 { font-size:20px !important;}" +

                    "div .dataTables_info{ color:#" + diseñoGimnasioAux.colorLetra + " !important;}" +

                    "a.paginate_button  { color:#" + diseñoGimnasioAux.colorLetra + " !important;}" +

                    "a.buttons-excel{background: #" + diseñoGimnasioAux.colorBotones + " !important; color:#" + diseñoGimnasioAux.colorTextoBotones + " !important; }" +

                   ".div-input-filter:before{color:#" + diseñoGimnasioAux.colorLetra + " !important;}"+

                   ":root {--base-color:#" + diseñoGimnasioAux.colorLetra + " !important;--base-blend-mode:multiply !important;--base-color-text-tittle:#" + diseñoGimnasioAux.colorLetra + " !important;--base-color-text-grid:#" + diseñoGimnasioAux.colorLetra + " !important;--base-color-text-input:#" + diseñoGimnasioAux.colorLetra + " !important;/*#001b4a*/--base-color-label:#" + diseñoGimnasioAux.colorLetra + " !important;--base-color-button:#" + diseñoGimnasioAux.colorBotones + " !important;--base-color-grid:#" + diseñoGimnasioAux.colorBarraSup + " !important;--base-color-tabs:#" + diseñoGimnasioAux.colorLetra + " !important;--base-color-modal:#" + diseñoGimnasioAux.colorLetra + " !important;--base-color-obligatory:#f35e5e !important;--base-color-error:red !important;--base-login:#" + diseñoGimnasioAux.colorBotones + "!important;--base-bgmenu:#" + diseñoGimnasioAux.colorBarraSup + "!important;--base-bgmenu-gyminfo:#" + diseñoGimnasioAux.colorBarraInf + "!important;--base-bgmenu-gyminfo-color:#" + diseñoGimnasioAux.colorMenu + " !important;--base-bgmenu-hamburg:#" + diseñoGimnasioAux.colorBarraSup + "!important;--base-bgmenu-items:#" + diseñoGimnasioAux.colorMenu + " !important;--base-bgmenu-items-icon:#" + diseñoGimnasioAux.colorIconosMenu + " !important;--base-bgmenu-items-text:#" + diseñoGimnasioAux.colorBarraInf + " !important;--base-bgmenu-items-selected:#" + diseñoGimnasioAux.colorBarraInf + " !important;--base-bgmenu-items-selected-color:#" + diseñoGimnasioAux.colorLetra + " !important;--base-bgmenu-subitems:#" + diseñoGimnasioAux.colorMenu + " !important;--base-bgmenu-subitems-text:#" + diseñoGimnasioAux.colorBarraInf + " !important;--base-bgmenu-subitems-selected:#" + diseñoGimnasioAux.colorBarraInf + " !important;--base-bgmenu-subitems-selected-text:#" + diseñoGimnasioAux.colorLetra + " !important;--font-family:'Roboto' !important;}" +
                    "</style>";


                System.Web.UI.LiteralControl myLiteralControl = new System.Web.UI.LiteralControl();
                myLiteralControl.Text = color;
                // Added as the last control of the head placeholder, so it renders after anything
                // a content page put there. At equal specificity, these rules come later and win.
                head.Controls.Add(myLiteralControl);

            }

            else
            {
                // Fallback palette built from fixed blues. It also defines --base-bgmenu-texto and
                // --base-bgmenu-superior, which the per-gym block does not set.
                string color = "<style type=\"text/css\" rel=\"stylesheet\">:root { --base-color:#105088 !important;--base-blend-mode:multiply;--base-color-text-tittle:#105088;--base-color-text-grid:#001b4a;--base-color-text-input:#001b4a;/*#001b4a*/--base-color-label:#105088;--base-color-button:#105088;--base-color-grid:#105088;--base-color-tabs:#105088;--base-color-modal:#105088;--base-color-obligatory:#f35e5e;--base-color-error:red;--base-login:#105088;--base-bgmenu-texto:#105088 !important;--base-bgmenu-texto-sup:#black!important;--base-bgmenu-superior:#105088 !important;--base-bgmenu:#105088;--base-bgmenu-gyminfo:#105088;--base-bgmenu-gyminfo-color:white;--base-bgmenu-hamburg:#105088;--base-bgmenu-items:#105088;--base-bgmenu-items-icon:white;--base-bgmenu-items-text:white;--base-bgmenu-items-selected:#083e6f;--base-bgmenu-subitems:#f7f7f7;--base-bgmenu-subitems-text:black;--base-bgmenu-subitems-selected:#dddddd;--base-bgmenu-subitems-selected-text:#083e6f;--font-family:'Roboto'!important;}</style>";
                System.Web.UI.LiteralControl myLiteralControl = new System.Web.UI.LiteralControl();
                myLiteralControl.Text = color;
                head.Controls.Add(myLiteralControl);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string urlImage = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg";

            try
            {
                if (!IsPostBack)
                {
                    if (Request.QueryString["id"] != null)
                    {
                        RegistrarSesion Session_Default = new RegistrarSesion();
                        // Parses the trimmed id. A non-numeric id throws, is caught below, and
                        // leaves no session registered.
                        Session_Default.registrarInicioSesion_Empresa(int.Parse(Request.QueryString["id"].ToString().Trim()));

                        global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                        // Reads back whatever now sits under "Empresa". When it is null, the
                        // no-photo URL is kept.
                        objSession = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empresa"];
                        if (objSession != null)
                        {
                            urlImage = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + objSession.URLImagen;
                        }

                    }
                }

            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Loads the gym by id and returns its design with defaults applied. An unknown gym ends
        /// the request with a redirect.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {

            // The business object is constructed with the same gym id it is then queried with.
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio txtGym = new gim_gimnasio();

            txtGym = gimnasioBll.GetGymById(cdgimnasio);


            List<DiseñoGimnasio> diseños = new List<DiseñoGimnasio>();
            DiseñoGimnasio diseño = new DiseñoGimnasio();

            // An unknown gym sends any page except the employee start page to the client login.
            // The employee start page is reloaded with err=1.
            if (txtGym == null)
            {
                String url = System.Web.HttpContext.Current.Request.Url.AbsolutePath; //get current page url
                if (url.ToLower().IndexOf("empleado/principal/default.aspx") < 0)
                {
                    // Redirect with true ends the response by throwing ThreadAbortException, so
                    // the return null below is not normally reached.
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                }
                else
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"), true);
                }
                return null;
            }
            else
            {
                diseño.cdgimnasio = cdgimnasio;

                // The background path is set only when a file name is stored. Otherwise url_fondo
                // stays null.
                if (txtGym.gim_imagen_fondo != null)
                {
                    diseño.url_fondo = "/images/Gimnasios/" + txtGym.gim_imagen_fondo;
                }
                if (txtGym.gim_posicion_imagen_fondo != null)
                {
                    diseño.posicion_url_fondo = txtGym.gim_posicion_imagen_fondo;
                }
                else
                {
                    // "mosaico" is the background placement used when the gym sets none.
                    diseño.posicion_url_fondo = "mosaico";
                }

                if (txtGym.gim_colorbarrasup != null)
                {
                    // Only the exact string "000000" is swapped for dark grey 191919, so a black
                    // top bar is never rendered. Null falls back to 2196F3.
                    if (txtGym.gim_colorbarrasup == "000000")
                    {
                        diseño.colorBarraSup = "191919";
                    }
                    else
                    {
                        diseño.colorBarraSup = txtGym.gim_colorbarrasup;
                    }

                }
                else
                {
                    diseño.colorBarraSup = "2196F3";
                }

                if (txtGym.gim_colortextobarrasup != null)
                {
                    // Only null picks a default. An empty string is copied as is and yields a bare
                    // '#' in the CSS.
                    diseño.colorTextoBarraSup = txtGym.gim_colortextobarrasup;
                }
                else
                {
                    diseño.colorTextoBarraSup = "fff";
                }

                if (txtGym.gim_colorbarrainf != null)
                {
                    diseño.colorBarraInf = txtGym.gim_colorbarrainf;
                }
                else
                {
                    diseño.colorBarraInf = "f5f5f5";
                }

                if (txtGym.gim_colortextobarrainf != null)
                {
                    diseño.colorTextoBarraInf = txtGym.gim_colortextobarrainf;
                }
                else
                {
                    diseño.colorTextoBarraInf = "000000";
                }
                if (txtGym.gim_colormenu != null)
                {
                    diseño.colorMenu = txtGym.gim_colormenu;
                }
                else
                {
                    diseño.colorMenu = "ddd";
                }
                if (txtGym.gim_colortextomenu != null)
                {
                    diseño.colorTextoMenu = txtGym.gim_colortextomenu;
                }
                else
                {
                    diseño.colorTextoMenu = "444";
                }

                if (txtGym.gim_colorboton != null)
                {
                    diseño.colorBotones = txtGym.gim_colorboton;
                }
                else
                {
                    diseño.colorBotones = "43A047";
                }

                if (txtGym.gim_colortextoboton != null)
                {
                    diseño.colorTextoBotones = txtGym.gim_colortextoboton;
                }
                else
                {
                    diseño.colorTextoBotones = "FFF";
                }

                if (txtGym.gim_tipoletra != null)
                {
                    diseño.ddlTipoLetra = txtGym.gim_tipoletra;
                }
                else
                {
                    // The font default is the string "0", not a font name.
                    diseño.ddlTipoLetra = "0";
                }

                if (txtGym.gim_colorletra != null)
                {
                    diseño.colorLetra = txtGym.gim_colorletra;
                }
                else
                {
                    // Text and menu-icon colours both default to black.
                    diseño.colorLetra = "000000";
                }
                if (txtGym.gim_coloriconomenu != null)
                {
                    diseño.colorIconosMenu = txtGym.gim_coloriconomenu;
                }
                else
                {
                    diseño.colorIconosMenu = "000000";
                }
                if (txtGym.url_imagen != null)
                {
                    // The logo file name is resolved under images/Gimnasios. A gym without a logo
                    // gets the shared noPhoto image.
                    diseño.urlLogo = "/images/Gimnasios/" + txtGym.url_imagen;
                }
                else
                {
                    diseño.urlLogo = "/images/Maquinas/noPhoto.jpg";
                }

                diseños.Add(diseño);

                // Returns the single design that was built.
                return diseño;
            }



        }

    }
}
