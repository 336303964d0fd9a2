/*
 * Builds the kiosk master's per-gym theme during PreRender. When the query string carries an id,
 * cargarDiseño loads that gym, fills defaults for missing settings and builds the logo path. Every
 * value then passes through Css into a style block of classes and :root custom properties. Without
 * an id, a fixed palette and a placeholder logo are used. The results are exposed in the public
 * StyleMenu and imageCompany fields. cargarDiseño redirects away, ending the request, when the gym
 * does not exist, and CerrarSession empties the session and returns to the client sign-in page
 * with the gym id.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Quiosco_GymSoftmodulo : System.Web.UI.MasterPage
    {
     
        /// <summary>
        /// StyleMenu holds a complete style element, tags included. imageCompany holds a
        /// site-rooted image path.
        /// </summary>
        public string StyleMenu = "";
        public string imageCompany = "";
        public string menuDinamicoClientes { get; set; }
        public string path { get; set; }
        /// <summary>
        /// PreRender runs after the content page's Load and event handlers. Both branches assign
        /// StyleMenu and imageCompany before rendering.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {


            DiseñoGimnasio disenio = new DiseñoGimnasio();
            // The id is cut at the first '?' before parsing, so "15?x=1" yields 15. A non-numeric
            // id makes Convert.ToInt32 throw, and this handler has no catch. For a gym id with no
            // record, cargarDiseño redirects and ends the response, so its null result does not
            // reach the lines below.
            disenio = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));

            StringBuilder Style = new StringBuilder();
            // Every stored value passes through Css before it is placed into the style block,
            // which escapes characters that could close a rule or the style element. Colours are
            // written after "#", so stored values and defaults are without it.
            string style = "<style type=\"text/css\" rel=\"stylesheet\">" +
                ".colorLetra{ color:#" + Css(disenio.colorLetra) + " !important;}" +
                ".backgroundColorBarraSuperior{ background-color:#" + Css(disenio.colorBarraSup) + " !important; }" +
                ".colorBarraSuperior{color:#" + Css(disenio.colorBarraSup) + " !important;}" +
                ".colorTextoBarraSuperior{color:#" + Css(disenio.colorTextoBarraSup) + " !important;}" +

                ".backgroundColorBarraInferior{ background-color:#" + Css(disenio.colorBarraInf) + " !important; }" +
                ".colorBarraInferior{color:#" + Css(disenio.colorBarraInf) + " !important;}" +
                ".colorTextoBarraInferior{color:#" + Css(disenio.colorTextoBarraInf) + " !important;}" +

                ".backgroundColorMenu{background-color: #" + Css(disenio.colorMenu) + " !important;}" +
                ".colorTextoMenu{color:#" + Css(disenio.colorTextoMenu) + " !important;}" +

                ".backgroundcolorColorBotones{background-color: #" + Css(disenio.colorBotones) + " !important;}" +
                ".backgroundColorBotones{background: #" + Css(disenio.colorBotones) + " !important;}" +
                ".colorColorBotones{color: #" + Css(disenio.colorBotones) + " !important;}" +
                ".colorTextoBotones{ color:#"+Css(disenio.colorTextoBotones)+" !important; } "+
                ".fontFamily{font-family:" + Css(disenio.ddlTipoLetra) + "!important;} " +

                //disenio input cuando se llena de datos automaticamente por el navegador web

                ".inputAux:-webkit-autofill:focus { -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color:#" + Css(disenio.colorLetra) + " !important; } " +
                ".inputAux:-webkit-autofill { -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color: #" + Css(disenio.colorLetra) + " !important; }"+
                //disenio swal2 solo boton ok
                ".desingSwal .confirm{ background-color: #" + Css(disenio.colorBotones) + " !important; background: #" + Css(disenio.colorBotones) + " !important; font-family:" + Css(disenio.ddlTipoLetra) + "!important;}" +
                //disenio del texto swal2
                ".desingSwal { font-size:20px !important; font-family:" + Css(disenio.ddlTipoLetra) + " !important;}" +
                //disenio del titulo swa2
                ".desingSwal h2 { font-size:20px !important;}" +

                //disenio datatable grid
                "div .dataTables_info{ color:#" + Css(disenio.colorLetra) + " !important;}" +
                //disenio boton paginador
                "a.paginate_button  { color:#" + Css(disenio.colorLetra) + " !important;}" +
                "a.buttons-excel{background: #" + Css(disenio.colorBotones) + " !important; color:#" + Css(disenio.colorTextoBotones) + " !important; }" +


                ".div-input-filter:before{color:#" + Css(disenio.colorLetra) + " !important;}"+

                ":root {" +
                 "--base-color:#" + Css(disenio.colorLetra) + " !important;" +
                 "--base-blend-mode:multiply !important;" +
                "--base-color-text-tittle:#" + Css(disenio.colorLetra) + " !important;" +
                "--base-color-text-grid:#" + Css(disenio.colorLetra) + " !important;" +
                "--base-color-text-input:#" + Css(disenio.colorLetra) + " !important;/*#001b4a*/" +
                "--base-color-label:#" + Css(disenio.colorLetra) + " !important;" +
                "--base-color-button:#" + Css(disenio.colorBotones) + " !important;" +
                "--base-color-grid:#" + Css(disenio.colorBarraSup) + " !important;" +
                "--base-color-tabs:#" + Css(disenio.colorLetra) + " !important;" +
                "--base-color-modal:#" + Css(disenio.colorLetra) + " !important;" +
                "--base-color-obligatory:#f35e5e !important;" +
                "--base-color-error:red !important;" +
                "--base-login:#" + Css(disenio.colorBotones) + "!important;" +
                "--base-bgmenu:#" + Css(disenio.colorBarraSup) + "!important;" +
                "--base-bgmenu-gyminfo:#" + Css(disenio.colorBarraInf) + "!important;" +
                "--base-bgmenu-gyminfo-color:#" + Css(disenio.colorMenu) + " !important;" +
                "--base-bgmenu-hamburg:#" + Css(disenio.colorBarraSup) + "!important;" +
                "--base-bgmenu-items:#" + Css(disenio.colorMenu) + " !important;" +
                "--base-bgmenu-items-icon:#" + Css(disenio.colorIconosMenu) + " !important;" +
                "--base-bgmenu-items-text:#" + Css(disenio.colorBarraInf) + " !important;" +
                "--base-bgmenu-items-selected:#" + Css(disenio.colorBarraInf) + " !important;" +
                "--base-bgmenu-items-selected-color:#" + Css(disenio.colorLetra) + " !important;" +
                "--base-bgmenu-subitems:#" + Css(disenio.colorMenu) + " !important;" +
                "--base-bgmenu-subitems-text:#" + Css(disenio.colorBarraInf) + " !important;" +
                "--base-bgmenu-subitems-selected:#" + Css(disenio.colorBarraInf) + " !important;" +
                "--base-bgmenu-subitems-selected-text:#" + Css(disenio.colorLetra) + " !important;" +
                "--font-family:'Roboto' !important;" +
                "}" +
                "</style>";
            // urlLogo comes from cargarDiseño and falls back to the placeholder image when the gym
            // has no logo, so imageCompany is never left empty on this branch.
            StyleMenu = style;
            imageCompany = disenio.urlLogo;

            }
            else
            {
                // Without an id no gym is read. Only :root custom properties are defined, with
                // fixed colours, and none of the per-gym classes of the other branch.
                string style = "<style type=\"text/css\" rel=\"stylesheet\">"+
                ":root { "+
                 "--base-color:#105088 !important;"+
                 "--base-blend-mode:multiply;" +
                "--base-color-text-tittle:#105088;" +
                "--base-color-text-grid:#001b4a;" +
                "--base-color-text-input:#001b4a;/*#001b4a*/" +
                "--base-color-label:#105088;"+
                "--base-color-button:#105088;"+
                "--base-color-grid:#105088;"+
                "--base-color-tabs:#105088;"+
                "--base-color-modal:#105088;"+
                "--base-color-obligatory:#f35e5e;"+
                "--base-color-error:red;"+
                "--base-login:#105088;"+
                "--base-bgmenu:#105088;"+
                "--base-bgmenu-gyminfo:#105088;"+
                "--base-bgmenu-gyminfo-color:white;"+
                "--base-bgmenu-hamburg:#105088;"+
                "--base-bgmenu-items:#105088;"+
                "--base-bgmenu-items-icon:white;"+
                "--base-bgmenu-items-text:white;"+
                "--base-bgmenu-items-selected:#083e6f;"+
                "--base-bgmenu-subitems:#f7f7f7;"+
                "--base-bgmenu-subitems-text:black;"+
                "--base-bgmenu-subitems-selected:#dddddd;"+
                "--base-bgmenu-subitems-selected-text:#083e6f;"+
                "--font-family:'Roboto'!important;"+
                "}</style>";
                StyleMenu = style;
                // Same placeholder that cargarDiseño uses for a gym without a logo.
                imageCompany = "/images/Maquinas/noPhoto.jpg";
            }

           
        }
         protected void Page_Load(object sender, EventArgs e)
        {

          
        }

        /// <summary>
        /// Escapes the characters that could end a declaration, a rule or the style element, using
        /// CSS hex escapes. The backslash is replaced first, so the backslashes added for the other
        /// characters are not escaped again. The trailing space ends each hex escape, so "a;b"
        /// becomes "a\3B b". A null stays null, and concatenation renders it as nothing.
        /// </summary>
        private static string Css(string value)
        {
            if (value == null)
                return null;
            return value.Replace("\\", "\\5C ").Replace("<", "\\3C ").Replace(">", "\\3E ")
                .Replace("{", "\\7B ").Replace("}", "\\7D ").Replace(";", "\\3B ");
        }


         /// <summary>
         /// Clears the client session and redirects to the client login page with the gym id. It
         /// reads the gym id only from the "Cliente" entry; without one the login page is opened
         /// without an id.
         /// </summary>
         public void CerrarSession()
         {
             ObjSession objCliente = new ObjSession();
             objCliente = (ObjSession)Session["Cliente"];
             // Without a client entry the id defaults to 0, but the check below leaves the id off
             // the url entirely in that case.
             int cdgimnasio = objCliente != null ? objCliente.cdgimnasio : 0;



             // The entries are nulled, then Abandon ends the session after this request and Clear
             // empties it immediately, so later code in this request sees no client.
             Session["Cliente"] = null;
             Session["Empleado"] = null;
             Session["Empresa"] = null;
             Session["Codigos"] = null;
             Session["Plan_Seleccionado"] = null;



             Session.Abandon();
             Session.Clear();


             string cadenaControlador = "~/Cliente/Principal/IniciaSession.aspx";
             // A client of gym 4 is sent to IniciaSession.aspx?id=4.
             if (objCliente != null)
                 cadenaControlador += "?id=" + cdgimnasio;

             // Passing false leaves the response open, so the page lifecycle continues after the
             // redirect is set.
             this.Response.Redirect(this.ResolveUrl(cadenaControlador), false);
         }

        /// <summary>
        /// Maps the gym record to a DiseñoGimnasio with a default for each null setting. Compared
        /// with the employee master's version, it also handles a missing record and prefixes the
        /// background and logo with the gym images folder. It also fills the menu icon colour and
        /// logo fields, and renders a stored top bar of 000000 as 191919.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll objGimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gimDisenio = new gim_gimnasio();

            gimDisenio = objGimnasioBll.GetGymById(cdgimnasio);

            List<DiseñoGimnasio> listaDisenio = new List<DiseñoGimnasio>();
            DiseñoGimnasio item = new DiseñoGimnasio();

            // When no gym matches, a request whose path contains empleado/principal/default.aspx,
            // compared case-insensitively, goes back to that page with err=1. Any other request
            // goes to the client sign-in page.
            if (gimDisenio == null)
            {

                string url = Request.Url.AbsolutePath;
                if (url.ToLower().IndexOf("empleado/principal/default.aspx") >= 0)
                {
                    // Passing true ends the response with a ThreadAbortException, so the return
                    // null below is not normally reached. It is there because C# requires every
                    // path to return a value.
                    Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx"+"?err=1"), true);

                }
                else
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                }
                return null;
            }


            item.cdgimnasio = cdgimnasio;

            if (gimDisenio.gim_imagen_fondo != null)
            {
                // The path is stored site-rooted, so "fondo.jpg" becomes
                // /images/Gimnasios/fondo.jpg. With no image, url_fondo stays null.
                item.url_fondo = "/images/Gimnasios/" + gimDisenio.gim_imagen_fondo;
            }

            if (gimDisenio.gim_posicion_imagen_fondo != null)
            {
                item.posicion_url_fondo = gimDisenio.gim_posicion_imagen_fondo;
            }
            else
            {
                item.posicion_url_fondo = "mosaico";
            }


            if (gimDisenio.gim_colorbarrasup != null)
            {
                // Only the exact string 000000 is replaced by 191919. Other spellings of black,
                // such as "000", pass through unchanged.
                if (gimDisenio.gim_colorbarrasup == "000000")
                {
                    item.colorBarraSup = "191919";
                   
                }
                else
                {
                    item.colorBarraSup = gimDisenio.gim_colorbarrasup;
                }

            }
            else
            {
                item.colorBarraSup = "2196F3";
            }

            if (gimDisenio.gim_colortextobarrasup != null)
            {
                item.colorTextoBarraSup = gimDisenio.gim_colortextobarrasup;
            }

            else
            {
                item.colorTextoBarraSup = "fff";
            }

            if (gimDisenio.gim_colorbarrainf != null)
            {
                item.colorBarraInf = gimDisenio.gim_colorbarrainf;
            }
            else
            {
                item.colorBarraInf = "f5f5f5";
            }
            if (gimDisenio.gim_colortextobarrainf != null)
            {
                item.colorTextoBarraInf = gimDisenio.gim_colortextobarrainf;
            }
            else
            {

                item.colorTextoBarraInf = "000000";
            }

            if (gimDisenio.gim_colormenu != null)
            {
                item.colorMenu = gimDisenio.gim_colormenu;
            }
            else
            {
                item.colorMenu = "ddd";
            }
            if (gimDisenio.gim_colortextomenu != null)
            {
                item.colorTextoMenu = gimDisenio.gim_colortextomenu;
            }
            else
            {
                item.colorTextoMenu = "444";
            }
            if (gimDisenio.gim_colorboton != null)
            {
                item.colorBotones = gimDisenio.gim_colorboton;
            }
            else
            {
                item.colorBotones = "43A047";
            }
            if (gimDisenio.gim_colortextoboton != null)
            {
                item.colorTextoBotones = gimDisenio.gim_colortextoboton;
            }
            else
            {
                item.colorTextoBotones = "FFF";

            }
            if (gimDisenio.gim_tipoletra != null)
            {
                item.ddlTipoLetra = gimDisenio.gim_tipoletra;
            }
            else
            {
                // The font default is the string "0", written into every font-family rule of the
                // style block as it is.
                item.ddlTipoLetra = "0";
            }
            if (gimDisenio.gim_colorletra != null)
            {
                item.colorLetra = gimDisenio.gim_colorletra;
            }
            else
            {
                item.colorLetra = "000000";
            }
            // colorIconosMenu feeds only the --base-bgmenu-items-icon custom property.
            if (gimDisenio.gim_coloriconomenu != null)
            {
                item.colorIconosMenu = gimDisenio.gim_coloriconomenu;
            }
            else
            {
                item.colorIconosMenu = "000000";
            }

            if (gimDisenio.url_imagen != null)
            {
                // The logo path is site-rooted, unlike the employee master's relative path, so it
                // resolves the same from any page folder.
                item.urlLogo = "/images/Gimnasios/"+gimDisenio.url_imagen;
            }
            else
            {
                item.urlLogo = "/images/Maquinas/noPhoto.jpg";
            }

            listaDisenio.Add(item);
           
            return item;
        }
        /// <summary>
        /// Marked Serializable, unlike the employee master's copy, and it adds colorIconosMenu and
        /// urlLogo. Colours hold hex digits without "#". urlLogo and url_fondo hold site-rooted
        /// paths.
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
    }
}
