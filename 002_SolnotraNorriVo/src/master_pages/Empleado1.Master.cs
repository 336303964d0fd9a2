/*
 * Frames employee pages with a session check, a user header and per-gym styling. Page_Load first
 * acts on postbacks whose __EVENTTARGET is "CerrarSession" or "CambiarSede". It then fills the
 * labels from the ObjSession under Session["Empleado"], or redirects when there is none.
 * Page_PreRender runs after Load, reads the gym's design through cargarDiseño and emits it as a
 * single jQuery startup script; without a session it redirects to Default.aspx. hdEmpresa carries
 * "?id=<cdgimnasio>" between requests: PreRender writes it, and the logout and branch-change
 * redirects read the value posted back.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado1 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Runs after Page_Load and the content page's handlers, so it sees the session as they
        /// left it.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            var oSession = new global::NorriVo.Core.Session.ObjSession();
            oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            if (oSession != null)
            {
                hdEmpresa.Value = "?id=" + oSession.cdgimnasio.ToString();

                var c = new DiseñoGimnasio();
                
                // cargarDiseño has already replaced every null column except the background image
                // with a default.
                c = cargarDiseño(oSession.cdgimnasio);
                var css = new System.Text.StringBuilder();
                // Colours are stored without '#', and the script adds it: a stored "2196F3"
                // becomes "#2196F3".
                css.Append("$('body').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('Label').css('color', '#" + c.colorLetra + "');");
                // Only the three known positions add a background image; any other text leaves the
                // body background alone, while a null position has already become "mosaico".
                switch (c.posicion_url_fondo)
                {
                    case "mosaico":
                        css.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + c.url_fondo + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        css.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + c.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;
                    case "expandida":
                        css.Append("$('body').css({'background-image': 'url(" + Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + c.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-size': '25%'});");
                        break;
                }
                // attr('style', ...) replaces the whole inline style, so it must come before the
                // css() calls on the same selector; in the other order it would wipe the font and
                // colour they set. The background goes through the style attribute because
                // jQuery's css() cannot apply !important.
                css.Append("$('[id*=BarraSuperior]').attr('style', 'background-color: #" + c.colorBarraSup + " !important');");
                css.Append("$('[id*=BarraSuperior]').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('#Breadcrumbs').attr('style', 'background-color: #" + c.colorBarraInf + " !important');");
                css.Append("$('#Breadcrumbs').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('h5').css('color', '#" + c.colorTextoBarraInf + "');");
                css.Append("$('h4').css('color', '#" + c.colorTextoBarraInf + "');");
                css.Append("$('h3').css('color', '#" + c.colorTextoBarraInf + "');");
                css.Append("$('h2').css('color', '#" + c.colorTextoBarraInf + "');");
                css.Append("$('ol li a').css('color', '#" + c.colorTextoBarraInf + "');");
                css.Append("$('#divMenuLateral').attr('style', 'background-color: #" + c.colorMenu + " !important');");
                css.Append("$('#divMenuLateral').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('#divMenuLateral').css('color', '#" + c.colorTextoMenu + "');");
                css.Append("$('#divMenuLateral div').attr('style', 'background-color: #" + c.colorMenu + " !important');");
                css.Append("$('#divMenuLateral div').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('#divMenuLateral div').css('color', '#" + c.colorTextoMenu + "');");
                css.Append("$('#divMenuLateral div ul').attr('style', 'background-color: #" + c.colorMenu + " !important');");
                css.Append("$('#divMenuLateral div ul').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('#divMenuLateral div ul').css('color', '#" + c.colorTextoMenu + "');");
                css.Append("$('#divMenuLateral div ul li').attr('style', 'background-color: #" + c.colorMenu + " !important');");
                css.Append("$('#divMenuLateral div ul li').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('#divMenuLateral div ul li').css('color', '#" + c.colorTextoMenu + "');");
                css.Append("$('li div a').css('color', '#" + c.colorTextoMenu + "');");
                css.Append("$('li div div').css('color', '#" + c.colorTextoMenu + "');");
                // Removes the black-text class from menu links before the colour rules take
                // effect.
                css.Append("$('ul li div a').removeClass('black-text');");
                css.Append("$('a[id*=btn]').attr('style', 'background-color: #" + c.colorBotones + " !important');");
                css.Append("$('a[id*=btn]').css('color', '#" + c.colorTextoBotones + "');");
                css.Append("$('.btn').attr('style', 'background-color: #" + c.colorBotones + " !important');");
                css.Append("$('.btn').css('color', '#" + c.colorTextoBotones + "');");
                css.Append("$('nav').attr('style', 'background-color: #" + c.colorMenu + " !important');");
                css.Append("$('nav a').css('font-family', '" + c.ddlTipoLetra + "');");
                css.Append("$('nav a').css('color', '#" + c.colorTextoMenu + "');");
                // Registered under the master's type with the key "msgbox" and its own script
                // tags; ASP.NET writes startup scripts at the end of the form, after the elements
                // they select.
                Page.ClientScript.RegisterStartupScript(GetType(), "msgbox", css.ToString(), true);
            }
            else
            {
                // On a postback, hdEmpresa holds the value posted back from an earlier render; on
                // a first GET it is empty, giving a plain Default.aspx.
                string parameter = "";
                if (Request.QueryString["id"] != null) parameter = "?id=" + Request.QueryString["id"].ToString();
                else
                {
                    parameter = hdEmpresa.Value;
                }

                // endResponse true stops the page at this point.
                Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx" + parameter), true);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // __EVENTTARGET is filled by the client's __doPostBack; these two names are not
                // controls, only commands matched by text.
                if (Request.Params["__EVENTTARGET"] == "CerrarSession")
                {
                    // Runs before the session is read below, so after logout oSession is null
                    // here.
                    CerrarSession();
                }

                if (Request.Params["__EVENTTARGET"] == "CambiarSede")
                {
                    CambiarSede();
                }

                var oSession = new global::NorriVo.Core.Session.ObjSession();
                oSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];


                if (oSession != null)
                {
                    string logo = oSession.URLImagen;
                    imgLogoEmpresa.ImageUrl = "../images/Gimnasios/" + logo;
                    lblUsuario.Text = "USUARIO: " + oSession.NombreUsuario;
                    lblSede.Text = "SEDE: " + oSession.NombreSucursal;
                    lblVersion.Text = "GYMSOFT Ver. 1.0.0.0 ";
                    txtEmpleado.Text = "USUARIO: " + oSession.NombreUsuario;
                }

                // After CerrarSession or CambiarSede, IsRequestBeingRedirected is already true, so
                // their targets stand instead of being replaced by ~/Empleado/Default.aspx.
                if (oSession == null && !Response.IsRequestBeingRedirected)
                {
                    Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), true);
                }


            }
            catch (Exception ex)
            {
                // Any exception becomes "Error,<message>" in the hidden field hdMensajeError
                // instead of propagating.
                hdMensajeError.Value = "Error," + ex.Message;
            }

        }

        public void CerrarSession()
        {
            try
            {

                global::NorriVo.Core.Session.ObjSession oSession = new global::NorriVo.Core.Session.ObjSession();

                try
                {
                    // If Session["Empleado"] holds another type, the cast throws and the catch
                    // keeps the new, empty ObjSession.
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
                // The keys are nulled first; Abandon ends the session when the request finishes,
                // and Clear empties it for the rest of this request.
                Session.Abandon();
                Session.Clear();

                string url = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
                // Called from Page_Load, before PreRender rewrites hdEmpresa, so the value is the
                // one posted back from the previous render, for example "?id=5".
                url += hdEmpresa.Value;

                // endResponse false lets Page_Load carry on; its IsRequestBeingRedirected check
                // then skips a second redirect.
                Response.Redirect(url, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Redirects to the same Default.aspx as logout, keeping the session and the posted-back
        /// "?id=".
        /// </summary>
        public void CambiarSede()
        {
            try
            {
                string url = this.ResolveUrl("~/Empleado/Principal/Default.aspx");
                url += hdEmpresa.Value;
                Response.Redirect(url, false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Loads the gym record through GimnasioBll and copies each design column, substituting a
        /// fixed default when the column is null; an empty string is not null and is copied as it
        /// is.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            var bll = new GimnasioBll(cdgimnasio);
            var diseno = new gim_gimnasio();

            diseno = bll.GetGymById(cdgimnasio);

            var ls = new List<DiseñoGimnasio>();
            var d = new DiseñoGimnasio();

            d.cdgimnasio = cdgimnasio;



            // url_fondo stays null when no background image is stored.
            if (diseno.gim_imagen_fondo != null)
            {
                d.url_fondo = diseno.gim_imagen_fondo;
            }

            if (diseno.gim_posicion_imagen_fondo != null)
            {
                d.posicion_url_fondo = diseno.gim_posicion_imagen_fondo;
            }
            else
            {
                // With no stored position, PreRender's switch still matches and tiles the
                // background.
                d.posicion_url_fondo = "mosaico";
            }


            //colores barra superior
            if (diseno.gim_colorbarrasup != null)
            {
                d.colorBarraSup = diseno.gim_colorbarrasup;
            }
            else
            {
                d.colorBarraSup = "2196F3";
            }

            if (diseno.gim_colortextobarrasup != null)
            {
                d.colorTextoBarraSup = diseno.gim_colortextobarrasup;
            }
            else
            {
                d.colorTextoBarraSup = "fff";
            }



            //colores barra inferior
            if (diseno.gim_colorbarrainf != null)
            {
                d.colorBarraInf = diseno.gim_colorbarrainf;
            }
            else
            {
                d.colorBarraInf = "f5f5f5";
            }

            if (diseno.gim_colortextobarrainf != null)
            {
                d.colorTextoBarraInf = diseno.gim_colortextobarrainf;
            }
            else
            {
                d.colorTextoBarraInf = "000000";
            }


            //colores menu lateral
            if (diseno.gim_colormenu != null)
            {
                d.colorMenu = diseno.gim_colormenu;
            }
            else
            {
                d.colorMenu = "ddd";
            }

            if (diseno.gim_colortextomenu != null)
            {
                d.colorTextoMenu = diseno.gim_colortextomenu;
            }
            else
            {
                d.colorTextoMenu = "444";
            }


            //colores botones
            if (diseno.gim_colorboton != null)
            {
                d.colorBotones = diseno.gim_colorboton;
            }
            else
            {
                d.colorBotones = "43A047";
            }

            if (diseno.gim_colortextoboton != null)
            {
                d.colorTextoBotones = diseno.gim_colortextoboton;
            }
            else
            {
                d.colorTextoBotones = "FFF";
            }


            //tipo de letra
            if (diseno.gim_tipoletra != null)
            {
                d.ddlTipoLetra = diseno.gim_tipoletra;
            }
            else
            {
                d.ddlTipoLetra = "0";
            }

            if (diseno.gim_colorletra != null)
            {
                d.colorLetra = diseno.gim_colorletra;
            }
            else
            {
                d.colorLetra = "000000";
            }

            ls.Add(d);

            return d;
        }

        /// <summary>
        /// Design values for one gym, all as strings; colour properties hold hex digits without the
        /// leading '#'.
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
