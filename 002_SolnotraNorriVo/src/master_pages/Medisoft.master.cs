/*
 * Themes the employee master page for one gym. On each load it reads the "Empleado" session
 * object. Without one it redirects to the employee entry page. Otherwise it fills the header
 * labels and logo, loads the gym's design through cargarDiseño and registers a jQuery startup
 * script that recolours labels, bars, headings, menu links and buttons. cargarDiseño replaces each
 * null setting of the gym record with a default, so the script works from one flat DiseñoGimnasio.
 * Sign-out reads the gym id from the client or employee session, empties the session and returns
 * to the entry page with that id.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Linq;
using System.Web.UI.WebControls;
using System.Text;
using System.Web.Caching;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Medisoft : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception from the session, data access or script building reaches the catch at
            // the end, so the page still renders, only without theming.
            try
            {

                ObjSession objTablet = new ObjSession();

                // A missing session entry casts to null, which selects the redirect branch below.
                objTablet = (ObjSession)Session["Empleado"];

                if (objTablet != null)
                {
                    // The same cdgimnasio value is the int id for both gym lookups and is also
                    // passed unchanged to the GimnasioBll constructor.
                    int idGimnasio = Convert.ToInt32(objTablet.cdgimnasio);
                    string urlMostrarImagen = objTablet.URLImagen;

                    // The path is relative to the page that uses this master; a session image
                    // "logo.png" gives ../images/Gimnasios/logo.png.
                    this.imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + urlMostrarImagen;
                    this.lblUsuario.Text = "USUARIO: " + objTablet.NombreUsuario;

                    this.lnkNombreUsuario.Text = objTablet.NombreUsuario;
                    this.lblSede.Text = "SEDE: " + objTablet.NombreSucursal;
                    this.lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";

                    GimnasioBll objClienteBll = new GimnasioBll(objTablet.cdgimnasio);
                    gim_gimnasio gim = new gim_gimnasio();
                    gim = objClienteBll.GetGymById(idGimnasio);

                    if (gim != null)
                        urlMostrarImagen = gim.url_imagen;
                    else
                        urlMostrarImagen = "Gim.jpg";

                    DiseñoGimnasio disenio = new DiseñoGimnasio();
                    // cargarDiseño reads the gym again with the same id and returns every setting
                    // filled, defaults included.
                    disenio = cargarDiseño(idGimnasio);

                    // Each value is JavaScript-string-encoded because it is placed inside
                    // single-quoted literals in the script, so a quote or backslash in a stored
                    // value becomes an escape sequence instead of ending the string.
                    string tipoLetra = HttpUtility.JavaScriptStringEncode(disenio.ddlTipoLetra);
                    string colorLetra = HttpUtility.JavaScriptStringEncode(disenio.colorLetra);
                    string urlFondo = HttpUtility.JavaScriptStringEncode(disenio.url_fondo);
                    string colorBarraSup = HttpUtility.JavaScriptStringEncode(disenio.colorBarraSup);
                    string colorBarraInf = HttpUtility.JavaScriptStringEncode(disenio.colorBarraInf);
                    string colorTextoBarraInf = HttpUtility.JavaScriptStringEncode(disenio.colorTextoBarraInf);
                    string colorTextoMenu = HttpUtility.JavaScriptStringEncode(disenio.colorTextoMenu);
                    string colorBotones = HttpUtility.JavaScriptStringEncode(disenio.colorBotones);
                    string colorTextoBotones = HttpUtility.JavaScriptStringEncode(disenio.colorTextoBotones);

                    StringBuilder script = new StringBuilder();

                    script.Append("$('body').css('font-family', '" + tipoLetra + "');");
                    // The stored colours are written after a literal "#", so they are expected
                    // without one, like the defaults from cargarDiseño.
                    script.Append("$('Label').css('color', '#" + colorLetra + "');");

                    //FONDO
                    switch (disenio.posicion_url_fondo)
                    {
                        // "mosaico" tiles the image, "unica" shows it once centred and "expandida"
                        // shows it once at 25% size. Any other value adds no background rule.
                        // cargarDiseño supplies "mosaico" when no position is stored.
                        case "mosaico":
                            // This url climbs two folders while the logo path climbs one; both
                            // resolve against the current page.
                            script.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + urlFondo + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");

                            break;
                        case "unica":
                            script.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + urlFondo + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");


                            break;
                        case "expandida":
                            script.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + urlFondo + ")', 'background-repeat': 'no-repeat', 'background-size': '25%'});");
                            break;

                    }

                    // attr('style') is used because jQuery's css() cannot apply !important. It
                    // replaces the element's whole inline style, so the font-family css() call
                    // must come after it or attr would wipe it.
                    script.Append("$('[id*=BarraSuperior]').attr('style', 'background-color: #" + colorBarraSup + " !important');");
                    script.Append("$('[id*=BarraSuperior]').css('font-family', '" + tipoLetra + "');");


                    if (disenio.colorBarraInf != null)
                    {
                        // Removing the grey lighten-4 classes keeps their background from
                        // competing with the custom breadcrumb colour.
                        script.Append("$('#Breadcrumbs').removeClass('grey lighten-4');");
                        script.Append("$('#Breadcrumbs').css('background-color', '#" + colorBarraInf + "');");
                    }

                    script.Append("$('#Breadcrumbs').css('font-family', '" + tipoLetra + "');");

                    // Headings h2 to h5 and ordered-list links all take the lower bar's text
                    // colour.
                    script.Append("$('h5').css('color', '#" + colorTextoBarraInf + "');");
                    script.Append("$('h4').css('color', '#" + colorTextoBarraInf + "');");
                    script.Append("$('h3').css('color', '#" + colorTextoBarraInf + "');");
                    script.Append("$('h2').css('color', '#" + colorTextoBarraInf + "');");
                    script.Append("$('ol li a').css('color', '#" + colorTextoBarraInf + "');");

                    // Menu links and nested divs inside list items take the menu text colour, and
                    // the black-text class is removed from menu links.
                    script.Append("$('li div a').css('color', '#" + colorTextoMenu + "');");
                    script.Append("$('li div div').css('color', '#" + colorTextoMenu + "');");
                    script.Append("$('ul li div a').removeClass('black-text');");

                    if (disenio.colorBotones != null)
                    {
                        // These colour classes are stripped from .btn and .btn-large first, so no
                        // class colour competes with the inline one. The inline style again goes
                        // through attr to carry !important, which replaces any inline style each
                        // button already had.
                        string CadenaClasses = "grey blue orange green purple lime amber";
                        script.Append("$('.btn').removeClass('" + CadenaClasses + "');");
                        script.Append("$('.btn').attr('style', 'background-color: #" + colorBotones + " !important;color:#" + colorTextoBotones + "');");
                        script.Append("$('.btn-large').removeClass('" + CadenaClasses + "');");
                        script.Append("$('.btn-large').attr('style', 'background-color: #" + colorBotones + " !important;color:#" + colorTextoBotones + "');");
                    }
                    // The script is registered under this master's type with the key "msgbox" and
                    // with script tags added. A second registration with the same type and key in
                    // one request is ignored.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "msgbox", script.ToString(), true);
                }
                else
                {
                    // Passing false does not end the response, so the rest of the page lifecycle
                    // still runs for this request.
                    this.Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. Labels set before the failure stay set, and no theme
                // script is registered.
                this.hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void btnCerrarSesion_Click(object sender, EventArgs e)
        {
            int cdgimnasio = 0;
            ObjSession session_empleado = new ObjSession();

            // A client session takes priority over an employee one; with neither present,
            // session_empleado is null and cdgimnasio stays 0.
            if ((ObjSession)Session["Cliente"] != null)
            {
                session_empleado = (ObjSession)Session["Cliente"];
            }
            else
                session_empleado = (ObjSession)Session["Empleado"];
            if (session_empleado != null)
                cdgimnasio = session_empleado.cdgimnasio;

            // Each known entry is nulled first. Abandon then ends the session after this request,
            // and Clear empties it at once, so nothing stays readable for the rest of this
            // request.
            Session["Cliente"] = null;
            Session["Empleado"] = null;
            Session["Empresa"] = null;
            Session["Codigos"] = null;
            Session["Plan_Seleccionado"] = null;

            Session.Abandon();
            Session.Clear();

            string cadenaControlador = "~/Empleado/Default.aspx";
            // A gym id of 7 gives ~/Empleado/Default.aspx?id=7; with neither session present it
            // gives ?id=0.
            cadenaControlador += "?id=" + cdgimnasio;

            this.Response.Redirect(this.ResolveUrl(cadenaControlador), false);
        }

        /// <summary>
        /// Maps the gym record to a DiseñoGimnasio, filling each missing setting with a default.
        /// Defaults omit "#", like the kiosk version.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll objGimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gimDisenio = new gim_gimnasio();

            gimDisenio = objGimnasioBll.GetGymById(cdgimnasio);
        
            List<DiseñoGimnasio> listaDisenio = new List<DiseñoGimnasio>();
            DiseñoGimnasio item = new DiseñoGimnasio();

            item.cdgimnasio = cdgimnasio;

            // The background image has no default: without one, url_fondo stays null and the page
            // script builds its url from an empty value.
            if (gimDisenio.gim_imagen_fondo != null)
            {
                item.url_fondo = gimDisenio.gim_imagen_fondo;
            }

            if (gimDisenio.gim_posicion_imagen_fondo != null)
            {
                item.posicion_url_fondo = gimDisenio.gim_posicion_imagen_fondo;
            }
            else
            {
                // The position default matches the first case of the background switch in
                // Page_Load.
                item.posicion_url_fondo = "mosaico";
            }


            if (gimDisenio.gim_colorbarrasup != null)
            {
                item.colorBarraSup = gimDisenio.gim_colorbarrasup;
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
                // The font default is the string "0", which Page_Load passes to font-family
                // unchanged.
                item.ddlTipoLetra = "0";
            }
            if (gimDisenio.gim_colorletra != null)
            {
                item.colorLetra = gimDisenio.gim_colorletra;
            }
            else
            {

                // All colour defaults are hex digits without "#", because Page_Load writes its own
                // "#" before each one.
                item.colorLetra = "000000";
            }



            listaDisenio.Add(item);

            return item;
        }

        /// <summary>
        /// Flat set of design settings read by Page_Load. Colour properties hold hex digits with no
        /// leading "#". url_fondo holds a bare file name that Page_Load prefixes with the images
        /// folder.
        /// </summary>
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
