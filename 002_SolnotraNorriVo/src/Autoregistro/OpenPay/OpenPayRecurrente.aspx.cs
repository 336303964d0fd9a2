/*
 * Builds a per-gym CSS style block for an ASP.NET Web Forms page and keeps it in the public
 * inputStyle field. Page_Load reads the id query-string value and has cargarDiseño load that gym
 * through GimnasioBll. cargarDiseño turns the gym's stored colors, font and images into a
 * DiseñoGimnasio, with a fixed fallback for every missing value. Page_Load then interpolates those
 * values into utility class rules and :root custom properties. Without an id a fixed palette is
 * used instead, and when the gym cannot be found cargarDiseño redirects the request rather than
 * returning a design.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;

namespace Solnotra.NorriVo.Autoregistro.OpenPay
{
    public class OpenPayRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the complete style element text; every color in it is '#' followed by the bare hex
        /// digits kept in DiseñoGimnasio.
        /// </summary>
        public string inputStyle = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing id and an empty id both fall through to the fixed palette below.
            if (Request.QueryString["id"] != null && Request.QueryString["id"] != "")
            {
                // The id text after the first '?' is dropped before parsing, so "25?x=1" gives gym
                // 25; a non-numeric id makes Convert.ToInt32 throw FormatException.
                DiseñoGimnasio diseño = new DiseñoGimnasio();

                //Codigo para obtener los datos del gym por ID, 
                diseño = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));


                StringBuilder sb = new StringBuilder();
                // Doubled braces in these interpolated strings become literal CSS braces, while
                // single braces insert DiseñoGimnasio values. Each color gets its '#' here because
                // stored values are bare digits such as "2196F3". In :root, text, label, tab and
                // modal variables all take colorLetra, button and login ones take colorBotones,
                // and grid and main menu backgrounds take colorBarraSup. Every declaration is
                // marked !important, and the font name goes into font-family unquoted.
                inputStyle = $"<style type=\"text/css\" rel=\"stylesheet\">.colorLetra{{ color:#{diseño.colorLetra} !important;}}.backgroundColorBarraSuperior{{ background-color:#{diseño.colorBarraSup} !important; }}.colorBarraSuperior{{color:#{diseño.colorBarraSup} !important;}}.colorTextoBarraSuperior{{color:#{diseño.colorTextoBarraSup} !important;}}.backgroundColorBarraInferior{{ background-color:#{diseño.colorBarraInf} !important; }}.colorBarraInferior{{color:#{diseño.colorBarraInf} !important;}}.colorTextoBarraInferior{{color:#{diseño.colorTextoBarraInf} !important;}}.backgroundColorMenu{{background-color: #{diseño.colorMenu} !important;}}.colorTextoMenu{{color:#{diseño.colorTextoMenu} !important;}}.backgroundcolorColorBotones{{background-color: #{diseño.colorBotones} !important;}}.backgroundColorBotones{{background: #{diseño.colorBotones} !important;}}.colorColorBotones{{color: #{diseño.colorBotones} !important;}}.colorTextoBotones{{ color:#{diseño.colorTextoBotones} !important; }} .fontFamily{{font-family:{diseño.ddlTipoLetra}!important;}} " +
                    $".inputAux:-webkit-autofill:focus {{ -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color:#{diseño.colorLetra} !important; }} .inputAux:-webkit-autofill {{ -webkit-box-shadow: 0 0 0 30px white inset; -webkit-text-fill-color: #{diseño.colorLetra} !important; }}" +
                    $".desingSwal .confirm{{ background-color: #{diseño.colorBotones} !important; background: #{diseño.colorBotones} !important; font-family:{diseño.ddlTipoLetra}!important;}}" +
                    $".desingSwal {{ font-size:20px !important; font-family:{diseño.ddlTipoLetra} !important;}}" +
                    $".desingSwal h2 {{ font-size:20px !important;}}" +
                    $"div .dataTables_info{{ color:#{diseño.colorLetra} !important;}}" +
                    $"a.paginate_button  {{ color:#{diseño.colorLetra} !important;}}" +
                    $"a.buttons-excel{{background: #{diseño.colorBotones} !important; color:#{diseño.colorTextoBotones} !important; }}" +
                    $".div-input-filter:before{{color:#{diseño.colorLetra} !important;}}" +
                    $":root {{--base-color:#{diseño.colorLetra} !important;" +
                    $"--base-blend-mode:multiply !important;" +
                    $"--base-color-text-tittle:#{diseño.colorLetra} !important;" +
                    $"--base-color-text-grid:#{diseño.colorLetra} !important;" +
                    $"--base-color-text-input:#{diseño.colorLetra} !important;/*#001b4a*/" +
                    $"--base-color-label:#{diseño.colorLetra} !important;" +
                    $"--base-color-button:#{diseño.colorBotones} !important;" +
                    $"--base-color-grid:#{diseño.colorBarraSup} !important;" +
                    $"--base-color-tabs:#{diseño.colorLetra} !important;" +
                    $"--base-color-modal:#{diseño.colorLetra} !important;" +
                    $"--base-color-obligatory:#f35e5e !important;" +
                    $"--base-color-error:red !important;" +
                    $"--base-login:#{diseño.colorBotones}!important;" +
                    $"--base-bgmenu:#{diseño.colorBarraSup}!important;" +
                    $"--base-bgmenu-gyminfo:#{diseño.colorBarraInf}!important;" +
                    $"--base-bgmenu-gyminfo-color:#{diseño.colorMenu} !important;" +
                    $"--base-bgmenu-hamburg:#{diseño.colorBarraSup}!important;" +
                    $"--base-bgmenu-items:#{diseño.colorMenu} !important;" +
                    $"--base-bgmenu-items-icon:#{diseño.colorIconosMenu} !important;" +
                    $"--base-bgmenu-items-text:#{diseño.colorBarraInf} !important;" +
                    $"--base-bgmenu-items-selected:#{diseño.colorBarraInf} !important;" +
                    $"--base-bgmenu-items-selected-color:#{diseño.colorLetra} !important;" +
                    $"--base-bgmenu-subitems:#{diseño.colorMenu} !important;" +
                    $"--base-bgmenu-subitems-text:#{diseño.colorBarraInf} !important;" +
                    $"--base-bgmenu-subitems-selected:#{diseño.colorBarraInf} !important;" +
                    $"--base-bgmenu-subitems-selected-text:#{diseño.colorLetra} !important;" +
                    $"--font-family:'Roboto' !important;}}</style>";

                LiteralControl newStyle = new LiteralControl();
                newStyle.Text = inputStyle;
            }
            else
            {
                // Fixed palette used when no id is given. It defines only :root custom properties,
                // without the utility classes of the gym branch, and its variable set differs
                // slightly, adding bgmenu-texto, bgmenu-texto-sup and bgmenu-superior and lacking
                // bgmenu-items-selected-color.
                inputStyle = "<style type=\"text/css\" rel=\"stylesheet\">:root { --base-color:#105088 !important;" +
                    "--base-blend-mode:multiply;" +
                    "--base-color-text-tittle:#105088;" +
                    "--base-color-text-grid:#001b4a;" +
                    "--base-color-text-input:#001b4a;/*#001b4a*/" +
                    "--base-color-label:#105088;" +
                    "--base-color-button:#105088;" +
                    "--base-color-grid:#105088;" +
                    "--base-color-tabs:#105088;" +
                    "--base-color-modal:#105088;" +
                    "--base-color-obligatory:#f35e5e;" +
                    "--base-color-error:red;" +
                    "--base-login:#105088;" +
                    "--base-bgmenu-texto:#105088 !important;" +
                    "--base-bgmenu-texto-sup:#black!important;" +
                    "--base-bgmenu-superior:#105088 !important;" +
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
                    "--font-family:'Roboto'!important;}</style>";
                LiteralControl newStyle = new LiteralControl();
                newStyle.Text = inputStyle;
            }

        }
        /// <summary>
        /// Loads the gym by cdgimnasio and returns its design with every null field replaced by a
        /// fixed default. When no gym is found it redirects: a path containing
        /// empleado/principal/default.aspx, compared in lower case, goes back to that page with
        /// err=1, and every other path goes to ~/Cliente/Principal/IniciaSession.aspx. Redirect
        /// with true ends the response, so in normal flow Page_Load never receives the null.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            // The business object is created for the same cdgimnasio it is then queried with.
            global::NorriVo.Core.BLL.GimnasioBll gymBll = new global::NorriVo.Core.BLL.GimnasioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio GimnasioEnEdicion = new global::NorriVo.Core.DAL.gim_gimnasio();
            GimnasioEnEdicion = gymBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> Disennos = new List<DiseñoGimnasio>();
            DiseñoGimnasio disennoAuxiliar = new DiseñoGimnasio();

            if (GimnasioEnEdicion == null)
            {
                string URL = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                if (URL.ToLower().IndexOf("empleado/principal/default.aspx") >= 0)
                {
                    Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"), true);
                    return null;
                }
                else
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                    return null;
                }



            }
            else
            {

                disennoAuxiliar.cdgimnasio = cdgimnasio;
                if (GimnasioEnEdicion.gim_imagen_fondo != null)
                {
                    // Stored image names become site-relative paths under /images/Gimnasios/; with
                    // no background image url_fondo stays null.
                    disennoAuxiliar.url_fondo = "/images/Gimnasios/" + GimnasioEnEdicion.gim_imagen_fondo;
                }
                if (GimnasioEnEdicion.gim_posicion_imagen_fondo != null)
                {
                    disennoAuxiliar.posicion_url_fondo = GimnasioEnEdicion.gim_posicion_imagen_fondo;
                }
                else
                {
                    // Position used when none is stored.
                    disennoAuxiliar.posicion_url_fondo = "mosaico";
                }
                if (GimnasioEnEdicion.gim_colorbarrasup != null)
                {
                    // A stored "000000" is swapped for "191919", any other stored value is used as
                    // is, and null gives "2196F3".
                    if (GimnasioEnEdicion.gim_colorbarrasup == "000000")
                    {
                        disennoAuxiliar.colorBarraSup = "191919";
                    }
                    else
                    {
                        disennoAuxiliar.colorBarraSup = GimnasioEnEdicion.gim_colorbarrasup;

                    }

                }
                else
                {
                    disennoAuxiliar.colorBarraSup = "2196F3";
                }
                if (GimnasioEnEdicion.gim_colortextobarrasup != null)
                {
                    disennoAuxiliar.colorTextoBarraSup = GimnasioEnEdicion.gim_colortextobarrasup;
                }
                else
                {
                    // Three-digit values such as "fff" are valid CSS shorthand hex once Page_Load
                    // adds the '#'.
                    disennoAuxiliar.colorTextoBarraSup = "fff";
                }
                if (GimnasioEnEdicion.gim_colorbarrainf != null)
                {
                    disennoAuxiliar.colorBarraInf = GimnasioEnEdicion.gim_colorbarrainf;
                }
                else
                {
                    disennoAuxiliar.colorBarraInf = "f5f5f5";
                }
                if (GimnasioEnEdicion.gim_colortextobarrainf != null)
                {
                    disennoAuxiliar.colorTextoBarraInf = GimnasioEnEdicion.gim_colortextobarrainf;
                }
                else
                {
                    disennoAuxiliar.colorTextoBarraInf = "000000";
                }
                if (GimnasioEnEdicion.gim_colormenu != null)
                {
                    disennoAuxiliar.colorMenu = GimnasioEnEdicion.gim_colormenu;
                }
                else
                {
                    disennoAuxiliar.colorMenu = "ddd";
                }
                if (GimnasioEnEdicion.gim_colortextomenu != null)
                {
                    disennoAuxiliar.colorTextoMenu = GimnasioEnEdicion.gim_colortextomenu;
                }
                else
                {
                    disennoAuxiliar.colorTextoMenu = "444";
                }
                if (GimnasioEnEdicion.gim_colorboton != null)
                {
                    disennoAuxiliar.colorBotones = GimnasioEnEdicion.gim_colorboton;
                }
                else
                {
                    disennoAuxiliar.colorBotones = "43A047";
                }
                if (GimnasioEnEdicion.gim_colortextoboton != null)
                {
                    disennoAuxiliar.colorTextoBotones = GimnasioEnEdicion.gim_colortextoboton;
                }
                else
                {
                    disennoAuxiliar.colorTextoBotones = "FFF";
                }
                if (GimnasioEnEdicion.gim_tipoletra != null)
                {
                    disennoAuxiliar.ddlTipoLetra = GimnasioEnEdicion.gim_tipoletra;
                }
                else
                {
                    // The font fallback is the string "0", inserted as is into every font-family
                    // rule.
                    disennoAuxiliar.ddlTipoLetra = "0";
                }
                if (GimnasioEnEdicion.gim_colorletra != null)
                {
                    disennoAuxiliar.colorLetra = GimnasioEnEdicion.gim_colorletra;
                }
                else
                {
                    disennoAuxiliar.colorLetra = "000000";
                }
                if (GimnasioEnEdicion.gim_coloriconomenu != null)
                {
                    disennoAuxiliar.colorIconosMenu = GimnasioEnEdicion.gim_coloriconomenu;
                }
                else
                {
                    disennoAuxiliar.colorIconosMenu = "000000";
                }
                // The logo goes into urlLogo; url_imagen is never set by this method. Without a
                // stored image the logo is /images/Maquinas/noPhoto.jpg.
                if (GimnasioEnEdicion.url_imagen != null)
                {
                    disennoAuxiliar.urlLogo = "/images/Gimnasios/" + GimnasioEnEdicion.url_imagen;
                }
                else
                {
                    disennoAuxiliar.urlLogo = "/images/Maquinas/noPhoto.jpg";
                }
                Disennos.Add(disennoAuxiliar);
                return disennoAuxiliar;
            }

        }
        #region Conexion Data BAse
        /// <summary>
        /// Resolved look of one gym; every color property holds hex digits without the leading '#'.
        /// [Serializable] lets instances pass through .NET binary serialization.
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
            /// Font family text placed unchanged into the CSS font-family declarations.
            /// </summary>
            public string ddlTipoLetra { get; set; }
            public string colorLetra { get; set; }
            public string colorIconosMenu { get; set; }

            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }
            public string urlLogo { get; set; }

        }
        #endregion
    }
}
