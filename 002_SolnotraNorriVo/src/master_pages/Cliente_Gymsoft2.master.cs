/*
 * Styles the pre-login frame for the gym named by the id query value. On the first request,
 * Page_Load registers that gym as the session's company through RegistrarSesion and shows the logo
 * held in the Empresa session, or a placeholder. Page_PreRender runs later in every request that
 * carries an id: it loads the gym's design through cargarDiseño and emits it as a jQuery startup
 * script, with each value passed through CadenaJs. When the gym is not found, cargarDiseño
 * redirects to a sign-in or employee page and ends the response.
 */
using System;


using System.Linq;
using System.Collections.Generic;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using System.Text;

using System.Drawing;

using System.Security.Cryptography;



using System.Web.UI.WebControls;




namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente_Gymsoft2 : System.Web.UI.MasterPage
    {

        /// <summary>
        /// Same shape as the design holder in Cliente_Gymsoft but declared separately here and
        /// marked serializable; cargarDiseño fills it and Page_PreRender reads it.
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
        /// Unlike the logo step in Page_Load, this runs on postbacks too, so the script is emitted
        /// again on every request with an id. There is no try/catch here, so an unparsable id is
        /// not reported through hdMensajeError.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {


                DiseñoGimnasio diseñoColor = new DiseñoGimnasio();
                // Only the text before the first ? is parsed, e.g. id=15?foo gives 15; anything
                // else non-numeric makes Convert.ToInt32 throw.
                diseñoColor = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));


                System.Text.StringBuilder script = new System.Text.StringBuilder();

                script.Append("$('body').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");
                script.Append("$('Label').css('color', '#" + CadenaJs(diseñoColor.colorLetra) + "');");
                // An unknown position adds no background. Each branch builds an absolute image URL
                // from the request's authority and application path, and expandida scales the
                // image to cover the page.
                switch (diseñoColor.posicion_url_fondo)
                {

                    case "mosaico":
                        script.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + CadenaJs(diseñoColor.url_fondo) + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        script.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + CadenaJs(diseñoColor.url_fondo) + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;
                    case "expandida":
                        script.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + CadenaJs(diseñoColor.url_fondo) + ")', 'background-repeat': 'no-repeat', 'background-size': 'cover '});");
                        break;

                }



                // attr sets the whole inline style, so the css call after it can add the font; in
                // the reverse order the font-family would be lost.
                script.Append("$('#divBarraSuperior').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBarraSup) + " !important');");
                script.Append("$('#divBarraSuperior').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");

                script.Append("$('#lblSede').attr('style', 'color: #" + CadenaJs(diseñoColor.colorTextoBarraInf) + " !important');"); //segundo navbar
                script.Append("$('#lnkNombreUsuario').attr('style', 'color: #" + CadenaJs(diseñoColor.colorTextoBarraInf) + " !important');"); //segundo navbar

                // Title text outside the menu takes the top-bar text colour, the one use of
                // colorTextoBarraSup in this script.
                script.Append("$('.headerBarTittleNoMenu').attr('style', 'color: #" + CadenaJs(diseñoColor.colorTextoBarraSup) + " !important');");

                // Color de la barra segundaria
                script.Append("$('#Breadcrumbs').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBarraInf) + " !important');");
                script.Append("$('#Breadcrumbs').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");



                script.Append("$('h5').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");

                script.Append("$('ol li a').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");

                // The side menu, its submenu links, the collapsible bodies and the two sign-out
                // controls all take colorMenu as background and colorTextoMenu as text.
                script.Append("$('#nav-mobile').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorMenu) + " !important');");
                script.Append("$('#nav-mobile').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");
                script.Append("$('#nav-mobile li ul li a').css('color', '#" + CadenaJs(diseñoColor.colorTextoMenu) + "');");
                script.Append("$('.collapsible-body').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorMenu) + " !important;color:#" + CadenaJs(diseñoColor.colorTextoMenu) + "');");




                script.Append("$('#btnSalir').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorMenu) + " !important;color:#" + CadenaJs(diseñoColor.colorTextoMenu) + "');");
                script.Append("$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorMenu) + " !important;color:#" + CadenaJs(diseñoColor.colorTextoMenu) + "');");


                //---------------------------------------Colores de Botones----------------------------------
                script.Append("$('.btn').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBotones) + " !important');");
                script.Append("$('.btn').css('color', '#" + CadenaJs(diseñoColor.colorTextoBotones) + "');");
                script.Append("$('.accionEditar').parent().attr('style','');");

                string clr = "grey blue orange green purple lime amber";
                script.Append("$('.btn').removeClass('" + clr + "');");
                // This attr replaces the whole inline style, so it overrides the background and
                // colour set by the two .btn lines above. It holds both colours in one string
                // because it is the final button style once the colour classes are gone.
                script.Append("$('.btn').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBotones) + " !important;color:#" + CadenaJs(diseñoColor.colorTextoBotones) + "');");

                script.Append("$('#btn_RecuperarPwd').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBotones) + " !important;color:#" + CadenaJs(diseñoColor.colorTextoBotones) + "');");

                script.Append("$('.btn-large').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBotones) + " !important;color:#" + CadenaJs(diseñoColor.colorTextoBotones) + "');");




                Page.ClientScript.RegisterStartupScript(this.GetType(), "msgbox", script.ToString(), true);
            }
        }
        /// <summary>
        /// Page_Load runs before Page_PreRender in the page lifecycle, so on a first request the
        /// company session is registered before the design is loaded.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Placeholder logo, kept when there is no id or the Empresa session is still empty
            // after registration.
            string url_imagen = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg";
            try
            {
                // Only the first request sets the logo; on postbacks ImageUrl is not reassigned
                // here.
                if (!this.IsPostBack)
                {




                    if (Request.QueryString["id"] != null)
                    {


                        RegistrarSesion registrarSesion = new RegistrarSesion();
                        // Here the id is only trimmed, not split on ?, so a value such as 15?foo
                        // fails int.Parse and ends in the catch below with the logo unset.
                        registrarSesion.registrarInicioSesion_Empresa(int.Parse(Request.QueryString["id"].ToString().Trim()));

                        ObjSession sesionEmpresa = new ObjSession();
                        // Read back from the current context's session right after the
                        // registration call; a null entry leaves the placeholder.
                        sesionEmpresa = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];

                        if (sesionEmpresa != null)
                        {                          
                            url_imagen = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + sesionEmpresa.URLImagen;
                        }
                    }


                    imgLogoEmpresa.ImageUrl = url_imagen;


                }




            }
            catch (Exception ex)
            {
                // The message is stored with an Error, prefix and not rethrown.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        /// <summary>
        /// Escapes quotes, backslashes and control characters so each design value stays inside the
        /// single-quoted JavaScript literal it is concatenated into.
        /// </summary>
        private static string CadenaJs(string valor)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(valor);
        }

        /// <summary>
        /// Maps the gym's design fields to a DiseñoGimnasio, using a default for each null field
        /// except url_fondo, which stays null when the gym has no background image.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll GimBLL = new GimnasioBll(cdgimnasio);
            gim_gimnasio objGimnasio = new gim_gimnasio();
            objGimnasio = GimBLL.GetGymById(cdgimnasio);

            List<DiseñoGimnasio> lstdiseño = new List<DiseñoGimnasio>();
            DiseñoGimnasio itemdiseño = new DiseñoGimnasio();

            // A missing gym ends the request. The lower-cased path decides between the employee
            // start page with err=1 and the client sign-in page without an id.
            if (objGimnasio == null)
            {
                string url = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                if (url.ToLower().IndexOf("empleado/principal/default.aspx") >= 0)
                {
                    // Passing true ends the response through Response.End, which throws
                    // ThreadAbortException. The return null below is therefore not reached in the
                    // usual flow, and Page_PreRender never dereferences a null design.
                    Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"), true);
                }
                else
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                }
                return null;
            }

            itemdiseño.cdgimnasio = cdgimnasio;


            if (objGimnasio.gim_imagen_fondo != null)
            {
                itemdiseño.url_fondo = objGimnasio.gim_imagen_fondo;

            }

            if (objGimnasio.gim_posicion_imagen_fondo != null)
            {
                itemdiseño.posicion_url_fondo = objGimnasio.gim_posicion_imagen_fondo;
            }
            else
            {
                itemdiseño.posicion_url_fondo = "mosaico";

            }


            if (objGimnasio.gim_colorbarrasup != null)
            {
                itemdiseño.colorBarraSup = objGimnasio.gim_colorbarrasup;
            }
            else
            {
                // Default colours are hex digits without a leading #, because every rule in
                // Page_PreRender supplies the #.
                itemdiseño.colorBarraSup = "2196F3";
            }

            if (objGimnasio.gim_colortextobarrasup != null)
            {
                itemdiseño.colorTextoBarraSup = objGimnasio.gim_colortextobarrasup;
            }
            else
            {
                itemdiseño.colorTextoBarraSup = "fff";
            }



            if (objGimnasio.gim_colorbarrainf != null)
            {
                itemdiseño.colorBarraInf = objGimnasio.gim_colorbarrainf;
            }
            else
            {
                itemdiseño.colorBarraInf = "f5f5f5";
            }

            if (objGimnasio.gim_colortextobarrainf != null)
            {
                itemdiseño.colorTextoBarraInf = objGimnasio.gim_colortextobarrainf;
            }
            else
            {
                itemdiseño.colorTextoBarraInf = "000000";
            }






            if (objGimnasio.gim_colormenu != null)
            {
                itemdiseño.colorMenu = objGimnasio.gim_colormenu;
            }
            else
            {
                itemdiseño.colorMenu = "ddd";
            }


            if (objGimnasio.gim_colortextomenu != null)
            {
                itemdiseño.colorTextoMenu = objGimnasio.gim_colortextomenu;
            }
            else
            {
                itemdiseño.colorTextoMenu = "444";
            }

            if (objGimnasio.gim_colorboton != null)
            {
                itemdiseño.colorBotones = objGimnasio.gim_colorboton;
            }
            else
            {
                itemdiseño.colorBotones = "43A047";
            }


            if (objGimnasio.gim_colortextoboton != null)
            {
                itemdiseño.colorTextoBotones = objGimnasio.gim_colortextoboton;
            }
            else
            {
                itemdiseño.colorTextoBotones = "FFF";
            }




            if (objGimnasio.gim_tipoletra != null)
            {
                itemdiseño.ddlTipoLetra = objGimnasio.gim_tipoletra;
            }
            else
            {
                // The font default is the string 0, written as it is into the font-family rules.
                itemdiseño.ddlTipoLetra = "0";
            }


            if (objGimnasio.gim_colorletra != null)
            {
                itemdiseño.colorLetra = objGimnasio.gim_colorletra;
            }
            else
            {
                itemdiseño.colorLetra = "000000";
            }



            lstdiseño.Add(itemdiseño);


            return itemdiseño;
        }





    }
}
