/*
 * Themes pages that have no logged-in employee, using the gym id from the query string. Page_Load,
 * on the first request only, calls registrarInicioSesion_Empresa with that id and shows the logo
 * from Session["Empresa"], or a placeholder. Page_PreRender loads the design through cargarDiseño
 * and registers a jQuery startup script with the gym's colours, font and background. Without an id
 * neither the registration nor the theme script happens, and the logo falls back to noPhoto.jpg.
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
    public partial class MasterWithoutSession : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Themes the page only when an id is present; otherwise the page keeps the styles it was
        /// rendered with.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                //Carga el diseño del gimnasio
                DiseñoGimnasio DisenoGym = new DiseñoGimnasio();
                // Only the text before any '?' is parsed, so a value such as 7?id=7 still yields
                // 7. A non-numeric value throws FormatException, and nothing here catches it.
                DisenoGym = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));

                StringBuilder strBuild = new StringBuilder();
                strBuild.Append("$('body').css('font-family', '" + DisenoGym.ddlTipoLetra + "');");
                strBuild.Append("$('Label').css('color', '#" + DisenoGym.colorLetra + "');");
                // Background URLs are absolute (request authority plus application path), so they
                // resolve the same from any folder depth. Values outside the three cases add no
                // background rule.
                switch (DisenoGym.posicion_url_fondo)
                {
                    case "mosaico":
                        strBuild.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + DisenoGym.url_fondo +
                                    ")', " +
                                    "'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        strBuild.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + DisenoGym.url_fondo +
                                    ")', " +
                                    "'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;
                    case "expandida":
                        strBuild.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + DisenoGym.url_fondo +
                                    ")', " +
                                    "'background-repeat': 'no-repeat', 'background-size': 'cover '});");
                        break;
                }

                // jQuery's css() cannot set !important, hence attr('style'), which replaces the
                // element's whole inline style.
                strBuild.Append("$('#divBarraSuperior').attr('style', 'background-color: #" + DisenoGym.colorBarraSup +
                                " !important');");
                strBuild.Append("$('#divBarraSuperior').css('font-family', '" + DisenoGym.ddlTipoLetra + "');");
                // The sede and user labels take the lower-bar text colour, while the title class
                // takes the upper-bar text colour.
                strBuild.Append("$('#lblSede').attr('style', 'color: #" + DisenoGym.colorTextoBarraInf + " !important');");
                strBuild.Append("$('#lnkNombreUsuario').attr('style', 'color: #" + DisenoGym.colorTextoBarraInf + " !important');");
                strBuild.Append("$('.headerBarTittleNoMenu').attr('style', 'color: #" + DisenoGym.colorTextoBarraSup + " !important');");

                strBuild.Append("$('#Breadcrumbs').attr('style', 'background-color: #" + DisenoGym.colorBarraInf +
                           " !important');");
                strBuild.Append("$('#Breadcrumbs').css('font-family', '" + DisenoGym.ddlTipoLetra + "');");
                strBuild.Append("$('h5').css('color', '#" + DisenoGym.colorTextoBarraInf + "');");
                strBuild.Append("$('ol li a').css('color', '#" + DisenoGym.colorTextoBarraInf + "');");

                // The menu panel, its nested links, the collapsible bodies and the exit links all
                // take the menu background and menu text colours.
                strBuild.Append("$('#nav-mobile').attr('style', 'background-color: #" + DisenoGym.colorMenu +
                                " !important');");                             
                strBuild.Append("$('#nav-mobile').css('font-family', '" + DisenoGym.ddlTipoLetra + "');");
                strBuild.Append("$('#nav-mobile li ul li a').css('color', '#" + DisenoGym.colorTextoMenu + "');");

                strBuild.Append("$('.collapsible-body').attr('style', 'background-color: #" + DisenoGym.colorMenu +
                                " !important;color:#" + DisenoGym.colorTextoMenu + "');");

                strBuild.Append("$('#btnSalir').attr('style', 'background-color: #" + DisenoGym.colorMenu +
                                " !important;color:#" + DisenoGym.colorTextoMenu + "');");
                strBuild.Append("$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + DisenoGym.colorMenu +
                                " !important;color:#" + DisenoGym.colorTextoMenu + "');");

                strBuild.Append("$('.btn').attr('style', 'background-color: #" + DisenoGym.colorBotones +
                                " !important');");
                strBuild.Append("$('.btn').css('color', '#" + DisenoGym.colorTextoBotones + "');");

                //Elimina la clase que enmascara el background-color mediante CSS
                strBuild.Append("$('.accionEditar').parent().attr('style','');");

                string strClases = "grey blue orange green purple lime amber";

                // Stripping these colour classes and then writing the full inline style overrides
                // the two earlier .btn statements; the final style carries both button colours.
                strBuild.Append("$('.btn').removeClass('" + strClases + "');");
                strBuild.Append("$('.btn').attr('style', 'background-color: #" + DisenoGym.colorBotones +
                                " !important;color:#" + DisenoGym.colorTextoBotones + "');");

                strBuild.Append("$('#btn_RecuperarPwd').attr('style', 'background-color: #" + DisenoGym.colorBotones +
                                " !important;color:#" + DisenoGym.colorTextoBotones + "');");

                // Here .btn-large keeps its classes; only its inline style is set.
                strBuild.Append("$('.btn-large').attr('style', 'background-color: #" + DisenoGym.colorBotones +
                                " !important;color:#" + DisenoGym.colorTextoBotones + "');");

                // Registered under this master's type with the key msgbox; true wraps the script
                // in script tags.
                Page.ClientScript.RegisterStartupScript(GetType(), "msgbox", strBuild.ToString(), true);
            }
        }

        /// <summary>
        /// The same mapping as the employee master's cargarDiseño, but every test also checks the
        /// record for null. When GetGymById yields null, the result is the full default theme:
        /// mosaico placement, no background file and the built-in colours.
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
            if(gimnasio!=null && gimnasio.gim_imagen_fondo!=null)
            {
                DiseñoGimnasio1.url_fondo = gimnasio.gim_imagen_fondo;
            }
            
            if (gimnasio != null && gimnasio.gim_posicion_imagen_fondo != null)
            {
                DiseñoGimnasio1.posicion_url_fondo = gimnasio.gim_posicion_imagen_fondo;
            }
            else
            {
                DiseñoGimnasio1.posicion_url_fondo = "mosaico";
            }

            if (gimnasio != null && gimnasio.gim_colorbarrasup != null)
            {
                DiseñoGimnasio1.colorBarraSup = gimnasio.gim_colorbarrasup;
            }
            else
            {
                DiseñoGimnasio1.colorBarraSup = "2196F3";
            }

            if (gimnasio != null && gimnasio.gim_colortextobarrasup != null)
            {
                DiseñoGimnasio1.colorTextoBarraSup = gimnasio.gim_colortextobarrasup;
            }
            else
            {
                DiseñoGimnasio1.colorTextoBarraSup = "fff";
            }

            if (gimnasio != null && gimnasio.gim_colorbarrainf != null)
            {
                DiseñoGimnasio1.colorBarraInf = gimnasio.gim_colorbarrainf;
            }
            else
            {
                DiseñoGimnasio1.colorBarraInf = "f5f5f5";
            }

            if (gimnasio != null && gimnasio.gim_colortextobarrainf != null)
            {
                DiseñoGimnasio1.colorTextoBarraInf = gimnasio.gim_colortextobarrainf;
            }
            else
            {
                DiseñoGimnasio1.colorTextoBarraInf = "000000";
            }

            if (gimnasio != null && gimnasio.gim_colormenu != null)
            {
                DiseñoGimnasio1.colorMenu = gimnasio.gim_colormenu;
            }
            else
            {
                DiseñoGimnasio1.colorMenu = "ddd";
            }

            if (gimnasio != null && gimnasio.gim_colortextomenu != null)
            {
                DiseñoGimnasio1.colorTextoMenu = gimnasio.gim_colortextomenu;
            }
            else
            {
                DiseñoGimnasio1.colorTextoMenu = "444";
            }

            if (gimnasio != null && gimnasio.gim_colorboton != null)
            {
                DiseñoGimnasio1.colorBotones = gimnasio.gim_colorboton;
            }
            else
            {
                DiseñoGimnasio1.colorBotones = "43A047";
            }

            if (gimnasio != null && gimnasio.gim_colortextoboton != null)
            {
                DiseñoGimnasio1.colorTextoBotones = gimnasio.gim_colortextoboton;
            }
            else
            {
                DiseñoGimnasio1.colorTextoBotones = "FFF";
            }
            if (gimnasio != null && gimnasio.gim_tipoletra != null)
            {
                DiseñoGimnasio1.ddlTipoLetra = gimnasio.gim_tipoletra;
            }
            else
            {
                DiseñoGimnasio1.ddlTipoLetra = "0";
            }
            if (gimnasio != null && gimnasio.gim_colorletra != null)
            {
                DiseñoGimnasio1.colorLetra = gimnasio.gim_colorletra;
            }
            else
            {
                DiseñoGimnasio1.colorLetra = "000000";
            }
            return DiseñoGimnasio1;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Placeholder logo, used whenever no id is given or no Empresa session object is
            // found.
            string strUrlImagen = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg"; ;
            try
            {
                if (!IsPostBack)
                {
                    if (Request.QueryString["id"] != null)
                    {
                        RegistrarSesion registrar = new RegistrarSesion();
                        // The id is parsed after trimming but without the '?' split PreRender
                        // applies. A non-numeric id throws, the catch stores the message and the
                        // logo assignment below is skipped.
                        registrar.registrarInicioSesion_Empresa(int.Parse(Request.QueryString["id"].ToString().Trim()));

                        global::NorriVo.Core.Session.ObjSession objc = new global::NorriVo.Core.Session.ObjSession();
                        // Reads Session["Empresa"] right after the registration call; if it holds
                        // no ObjSession, the placeholder logo stays.
                        objc = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empresa"];

                        if (objc != null)
                        {
                            strUrlImagen = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + objc.URLImagen;

                        }
                    }
                    // Set only on the first request; postbacks keep the ImageUrl from view state.
                    imgLogoEmpresa.ImageUrl = strUrlImagen;
                }
            }
            catch (Exception ex)
            {
                // Errors appear only as this prefixed message in the hidden field.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Same shape as the employee master's design class: colours are hex digits without '#',
        /// ddlTipoLetra goes straight into font-family, and posicion_url_fondo picks the background
        /// case.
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
