/*
 * Sets the look and wording of client pages that use this master, per gym. On a first request it
 * requires a "Cliente" session object and redirects to the client login, with the gym id, when
 * there is none. Otherwise it reads the gym's replacement wording for three system terms into
 * public strings. A postback whose event target is "CerrarSession" clears the session and
 * redirects to the login. At PreRender, the query-string id selects the gym's stored colours
 * through cargarDiseño, which fills a default for each missing value, and they are written into a
 * CSS <style> block kept in StyleMenu. Without an id, a fixed blue palette is used instead.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using NorriVo.Core.DAL;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente_GymsoftModulo : System.Web.UI.MasterPage
    {
        #region Atributos
        public string menuDinamicoClientes { get; set; }

        #endregion

        public string path { get; set; }

        // variables de términos o leyendas del sistema
        public string StyleMenu = "";
        /// <summary>
        /// Gym-specific replacement wording for system term ID 1, filled in Page_Load. It stays
        /// empty when there is no session, the term table is null, or the table has no row for that
        /// ID.
        /// </summary>
        public string pbStrgnNit = "";
        /// <summary>
        /// Same as pbStrgnNit, for term ID 2.
        /// </summary>
        public string pbStrgnCortesia = "";
        /// <summary>
        /// Same as pbStrgnNit, for term ID 3.
        /// </summary>
        public string pbStrgnSexo = "";

        #region Eventos

        /// <summary>
        /// Runs after Page_Load and after any postback event handling, including the logout
        /// redirect. An id in the query string selects the gym's own palette; otherwise a fixed
        /// default palette is used.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                DiseñoGimnasio dd = new DiseñoGimnasio();
                // Only the text before the first '?' is parsed, so an id such as "12?x=1" still
                // gives 12. A non-numeric id makes Convert.ToInt32 throw a FormatException.
                int cdGimnasio = Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]);
                // cargarDiseño gives every colour and the font a non-null value, so the
                // concatenation below gets no null parts from it. An unknown gym leads to a
                // redirect instead.
                dd = cargarDiseño(cdGimnasio);

                StringBuilder str = new StringBuilder();

                // Colours are stored without the leading '#', and the '#' is added here. A stored
                // value that already has one comes out with "##", and the browser drops that
                // declaration.
                string style = "<style type=\"text/css\" rel=\"stylesheet\">.colorLetra{ color:#" + dd.colorLetra + " !important;}.backgroundColorBarraSuperior{ background-color:#" + dd.colorBarraSup + " !important; }.colorBarraSuperior{color:#" + dd.colorBarraSup + " !important;}.colorTextoBarraSuperior{color:#" + dd.colorTextoBarraSup + " !important;}.backgroundColorBarraInferior{ background-color:#" + dd.colorBarraInf + " !important; }.colorBarraInferior{color:#" + dd.colorBarraInf + " !important;}.colorTextoBarraInferior{color:#" + dd.colorTextoBarraInf + " !important;}.backgroundColorMenu{background-color: #" + dd.colorMenu + " !important;}.colorTextoMenu{color:#" + dd.colorTextoMenu + " !important;}.backgroundcolorColorBotones{background-color: #" + dd.colorBotones + " !important;}.backgroundColorBotones{background: #" + dd.colorBotones + " !important;}.colorColorBotones{color: #" + dd.colorBotones + " !important;}.colorTextoBotones{ color:#" + dd.colorTextoBotones + " !important; } .fontFamily{font-family:'Roboto' !important;} .inputAux:-webkit-autofill:focus { -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color:#" + dd.colorLetra + " !important; } .inputAux:-webkit-autofill { -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color: #" + dd.colorLetra + " !important; }"
                    + ".desingSwal .confirm{ background-color: #" + dd.colorBotones + " !important; background: #" + dd.colorBotones + " !important; font-family:" + dd.ddlTipoLetra + "!important;}.desingSwal { font-size:20px !important; font-family:" + dd.ddlTipoLetra + " !important;}.desingSwal h2 { font-size:20px !important;}div .dataTables_info{ color:#" + dd.colorLetra + " !important;}a.paginate_button  { color:#" + dd.colorLetra + " !important;}a.buttons-excel{background: #" + dd.colorBotones + " !important; color:#" + dd.colorTextoBotones + " !important; }.div-input-filter:before{color:#" + dd.colorLetra + " !important;}"
                    + ":root {--base-color:#" + dd.colorLetra + " !important;" +
                               "--base-blend-mode:multiply !important;" +
                               "--base-color-text-tittle:#" + dd.colorTextoBarraSup + " !important;" +
                               "--base-color-text-grid:#" + dd.colorLetra + " !important;" +
                               "--base-color-text-input:#" + dd.colorLetra + " !important;" +
                               "/*#001b4a*/" +
                               "--base-color-label:#" + dd.colorLetra + " !important;" +
                               "--base-color-button:#" + dd.colorBotones + " !important;" +
                               "--base-color-grid:#" + dd.colorBotones + " !important;" +
                               "--base-color-grid-texto:#" + dd.colorTextoBotones + " !important;" +
                               "--base-color-tabs:#" + dd.colorLetra + " !important;" +
                               "--base-color-modal:#" + dd.colorLetra + " !important;" +
                               "--base-color-obligatory:#f35e5e !important;" +
                               "--base-color-error:red !important;" +
                               "--base-login:#" + dd.colorBotones + "!important;" +
                               "--base-bgmenu-texto:#" + dd.colorTextoMenu + "!important;" +
                               "--base-bgmenu-texto-sup:#" + dd.colorTextoBarraSup + "!important;" +
                               "--base-bgmenu-superior:#" + dd.colorBarraSup + "!important;" +
                               "--base-bgmenu:#" + dd.colorMenu + "!important;" +
                               "--base-bgmenu-gyminfo:#" + dd.colorBarraInf + "!important;" +
                               "--base-bgmenu-gyminfo-color:#" + dd.colorTextoBarraInf + " !important;" +
                               "--base-bgmenu-hamburg:#" + dd.colorTextoBarraSup + "!important;" +
                               "--base-bgmenu-items:#" + dd.colorMenu + " !important;" +
                               "--base-bgmenu-items-icon:#" + dd.colorIconosMenu + " !important;" +
                               "--base-bgmenu-items-text:#" + dd.colorTextoMenu + " !important;" +
                               "--base-bgmenu-items-selected:#" + dd.colorBarraInf + " !important;" +
                               "--base-bgmenu-items-selected-color:#" + dd.colorLetra + " !important;" +
                               "--base-bgmenu-subitems:#F4F4F4 !important;" +
                               "--base-bgmenu-subitems-text:#" + dd.colorLetra + " !important;" +
                               "--base-bgmenu-subitems-selected:#" + dd.colorMenu + " !important;" +
                               "--base-bgmenu-subitems-selected-text:#FFFFFF !important;" +
                "--font-family:'Roboto' !important;}</style>";

                // In the block just built, --base-color-obligatory, --base-color-error and the
                // sub-item colours are fixed for every gym. ddlTipoLetra is inserted into
                // font-family with no '#', while the fontFamily class and --font-family stay
                // 'Roboto'.
                StyleMenu = style;
            }
            else
            {
                // string.Format is called with no arguments only to turn each doubled "{{" and
                // "}}" into a single brace, which gives a valid ":root { ... }" rule. Single
                // braces here would make Format throw.
                var style2 = string.Format("<style type=\"text/css\" rel=\"stylesheet\">" +
                    ":root {{ " +
                    "--base-color:#105088 !important;" +
                    "--base-blend-mode:multiply;" +
                    "--base-color-text-tittle:#105088;" +
                    "--base-color-text-grid:#001b4a;" +
                    "--base-color-text-input:#001b4a;" +
                    "/*#001b4a*/" +
                    "--base-color-label:#105088;" +
                    "--base-color-button:#105088;" +
                    "--base-color-grid:#105088;" +                 
                    "--base-color-tabs:#105088;" +
                    "--base-color-modal:#105088;" +
                    "--base-color-obligatory:#f35e5e;" +
                    "--base-color-error:red;" +
                    "--base-bgmenu:#105088;" +
                    "--base-bgmenu-gyminfo:#105088;" +
                    "--base-bgmenu-gyminfo-color:white;" +
                    "--base-bgmenu-hamburg:#105088;" +
                    "--base-bgmenu-items:#105088;" +
                    "--base-bgmenu-items-icon:white;" +
                    "--base-bgmenu-items-text:white;" +
                    "--base-bgmenu-items-selected:#083e6f;" +
                    "--base-bgmenu-subitems:#f7f7f7;" +
                    "--base-bgmenu-subitems-text:black;" +
                    "--base-bgmenu-subitems-selected:#dddddd;" +
                    "--base-bgmenu-subitems-selected-text:#083e6f;" +
                    "--font-family:'Roboto'!important;}}</style>");
                 
                // Unlike the gym palette, this fallback defines only :root variables and none of
                // the colour classes such as .colorLetra or .backgroundColorBotones.
                StyleMenu = style2;

            }
        }
        #endregion       

        #region Metodos

        /// <summary>
        /// Handles the logout postback first. Then, on a first (non-postback) request only, it
        /// checks the client session and loads the gym's replacement terms.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The returned string is discarded. The call makes the page emit the client-side
            // postback script, so page script can post back with the "CerrarSession" target that
            // is checked just below.
            this.Page.ClientScript.GetPostBackEventReference(this, string.Empty);

            // __EVENTTARGET is read from the raw request parameters, so any script-initiated
            // postback that names this target triggers the logout.
            if (this.Request.Params["__EVENTTARGET"] == "CerrarSession")
            {
                // CerrarSession redirects without ending the response, so the lifecycle continues.
                // Because this request is a postback, the block below is skipped.
                CerrarSession();
            }

            if (!IsPostBack)
            {
                // Convert.ToInt32 turns a missing id into 0 and throws on non-numeric text. Unlike
                // Page_PreRender, this call does not strip anything after a '?'.
                int cdGimnasio = Convert.ToInt32(Request.QueryString["id"]);
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Cliente"];

                if (session == null)
                {
                    // With endResponse false, execution continues past the redirect. The session
                    // != null check below is what keeps the term lookup from running without a
                    // session.
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + cdGimnasio), false);
                }

                if (session != null)
                {
                    //Se llena la variable con términos cambiados
                    TerminosSistemaBll objBll = new TerminosSistemaBll();
                    DataTable dtTerminos = new DataTable("XD");
                    // Terms are looked up by the gym stored in the session, not by the id in the
                    // query string.
                    dtTerminos = objBll.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", session.cdgimnasio, 0, "");
                    if (dtTerminos != null)
                    {
                        // Each RowFilter replaces the previous one on the same DefaultView. When
                        // several rows match an ID, only the first row's Descripcion is used.
                        dtTerminos.DefaultView.RowFilter = "IDTermino = 1";
                        if (dtTerminos.DefaultView.Count > 0)
                        {
                            pbStrgnNit = dtTerminos.DefaultView[0]["Descripcion"].ToString();
                        }
                        dtTerminos.DefaultView.RowFilter = "IDTermino = 2";
                        if (dtTerminos.DefaultView.Count > 0)
                        {
                            pbStrgnCortesia = dtTerminos.DefaultView[0]["Descripcion"].ToString();
                        }
                        dtTerminos.DefaultView.RowFilter = "IDTermino = 3";
                        if (dtTerminos.DefaultView.Count > 0)
                        {
                            pbStrgnSexo = dtTerminos.DefaultView[0]["Descripcion"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the client, employee, company and related session keys, ends the session, and
        /// redirects to the client login, keeping the current id. With no id, the URL ends in
        /// "?id=" with an empty value.
        /// </summary>
        public void CerrarSession()
        {
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Channel"] = null;
            Session["Plan_Seleccionado"] = null;
            Session.Abandon();
            // Clear removes every remaining item immediately. Abandon alone leaves the session
            // readable until the current request ends.
            Session.Clear();
            string destino = "~/Cliente/Principal/IniciaSession.aspx";
            string id = Request.QueryString["id"] ==  null ? "" : Request.QueryString["id"];
            // With endResponse false, this request still runs PreRender and rendering after the
            // redirect is set.
            Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id="+ id), false);
        }

        /// <summary>
        /// Maps the gym's stored design onto a DiseñoGimnasio, with a default for each null colour,
        /// font, background position and logo. Page_PreRender then pastes these values directly
        /// into CSS text.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            gim = gimbll.GetGymById(cdgimnasio);

            List<DiseñoGimnasio> lstDatos = new List<DiseñoGimnasio>();
            DiseñoGimnasio infoGimnasio = new DiseñoGimnasio();
            // A gym that cannot be found sends the user away. Requests for the employee start page
            // go back there with err=1; all others go to the client login without an id.
            if (gim==null)
            {
                var urlSession = HttpContext.Current.Request.Url.AbsolutePath;
                if (urlSession.ToLower().IndexOf("empleado/principal/default.aspx") >= 0)
                {
                    // Redirect with endResponse true ends the response by aborting the request
                    // thread, so the return below is normally not reached.
                    Response.Redirect(ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"),true);
                }
                else
                {
                    Response.Redirect(ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                }
                return null;
            }
            infoGimnasio.cdgimnasio = cdgimnasio;
            if (gim.gim_imagen_fondo != null)
            {
                // A stored file name becomes a site-root path under /images/Gimnasios/. With no
                // background image, url_fondo stays null.
                infoGimnasio.url_fondo = "/images/Gimnasios/" + gim.gim_imagen_fondo;
            }
            if (gim.gim_posicion_imagen_fondo != null)
            {
                infoGimnasio.posicion_url_fondo = gim.gim_posicion_imagen_fondo;
            }
            else
            {
                infoGimnasio.posicion_url_fondo = "mosaico";
            }
            if (gim.gim_colorbarrasup != null)
            {
                // Only the exact string "000000" is swapped for the dark grey "191919". Other
                // spellings of black, such as "000", pass through unchanged.
                if(gim.gim_colorbarrasup == "000000")
                {
                    infoGimnasio.colorBarraSup = "191919";
                }
                else
                {
                    infoGimnasio.colorBarraSup = gim.gim_colorbarrasup;
                }
                
            }
            else
            {
                infoGimnasio.colorBarraSup = "2196F3";
            }
            if (gim.gim_colortextobarrasup != null)
            {
                infoGimnasio.colorTextoBarraSup = gim.gim_colortextobarrasup;
            }
            else
            {
                infoGimnasio.colorTextoBarraSup = "fff";
            }
            if (gim.gim_colorbarrainf != null)
            {
                infoGimnasio.colorBarraInf = gim.gim_colorbarrainf ;
            }
            else
            {
                infoGimnasio.colorBarraInf = "f5f5f5";
            }
            if (gim.gim_colortextobarrainf != null)
            {
                infoGimnasio.colorTextoBarraInf = gim.gim_colortextobarrainf;
            }
            else
            {
                infoGimnasio.colorTextoBarraInf = "000000";
            }
            if (gim.gim_colormenu != null)
            {
                infoGimnasio.colorMenu = gim.gim_colormenu ;
            }
            else
            {
                infoGimnasio.colorMenu = "ddd";
            }
            if (gim.gim_colortextomenu != null)
            {
                infoGimnasio.colorTextoMenu = gim.gim_colortextomenu;
            }
            else
            {
                infoGimnasio.colorTextoMenu = "444" ;
            }
            if (gim.gim_colorboton != null)
            {
                infoGimnasio.colorBotones = gim.gim_colorboton;
            }
            else
            {
                infoGimnasio.colorBotones = "43A047" ;
            }
            if (gim.gim_colortextoboton != null)
            {
                infoGimnasio.colorTextoBotones = gim.gim_colortextoboton;
            }
            else
            {
                infoGimnasio.colorTextoBotones = "FFF";
            }
            if (gim.gim_tipoletra != null)
            {
                infoGimnasio.ddlTipoLetra = gim.gim_tipoletra;
            }
            else
            {
                // The font default "0" is not a colour. Page_PreRender inserts ddlTipoLetra as
                // written into font-family declarations.
                infoGimnasio.ddlTipoLetra = "0" ;
            }
            if (gim.gim_colorletra != null)
            {
                infoGimnasio.colorLetra = gim.gim_colorletra;
            }
            else
            {
                // Like all the other defaults in this method, this is bare hex, because the
                // stylesheet adds '#' itself.
                infoGimnasio.colorLetra = "000000";
            }
            if(gim.gim_coloriconomenu!= null)
            {
                infoGimnasio.colorIconosMenu = gim.gim_coloriconomenu;
            }
            else
            {
                infoGimnasio.colorIconosMenu = "000000";
            }
            if (gim.url_imagen != null)
            {
                infoGimnasio.urlLogo = "/images/Gimnasios/" + gim.url_imagen;
            }
            else
            {
                // Without a stored logo, urlLogo points to a generic no-photo image instead of a
                // gym folder.
                infoGimnasio.urlLogo = "/images/Maquinas/noPhoto.jpg";
            }
            lstDatos.Add(infoGimnasio);

            return infoGimnasio;
        }

        #region Clases
        /// <summary>
        /// Holds one gym's design as cargarDiseño fills it. Colour properties carry hex digits
        /// without '#', which Page_PreRender adds when it writes the CSS.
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
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
            public string urlLogo { get; set; }
        }

        #endregion                
        #endregion
    }
}
