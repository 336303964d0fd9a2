/*
 * A client registration master that also applies a gym's own visual design. When the request has
 * an id, Page_Load loads the design, which redirects away if no gym has that id. It then records
 * the company session through RegistrarSesion, takes the logo from the Empresa session object and
 * sets header visibility from Session["Cliente"]. Page_PreRender loads the design again,
 * JavaScript-encodes its text fields and registers a jQuery startup script that restyles fonts,
 * bars, menu, buttons and the background. The logout, login and registration handlers redirect the
 * same way as the other client master.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.DAL;
using System.Text;

namespace Solnotra.NorriVo.master_pages
{
    public partial class ClienteRegistroActual : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Per request instance; each request starts with the menus hidden.
        /// </summary>
        private Boolean Mi_Cuenta = false;
        private Boolean Reservas = false;
        private Boolean Citas = false;
        private Boolean Referir = false;

        /// <summary>
        /// One gym's design settings. Colours are hex text without the leading "#". The font
        /// setting goes straight into a CSS font-family value. The background position is one of
        /// the keywords Page_PreRender switches on.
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
        /// Reads the gym by id and copies each stored setting, putting a fixed default in place of
        /// any null column. The background image has no default, so url_fondo stays null when the
        /// gym has none, while its position falls back to "mosaico". Returns the filled object.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll GimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gym = new gim_gimnasio();
            gym = GimnasioBll.GetGymById(cdgimnasio);
            List<DiseñoGimnasio> listaDiseño = new List<DiseñoGimnasio>();
            DiseñoGimnasio diseño = new DiseñoGimnasio();


            // Redirect with true ends the request, so callers normally never get the null below.
            if (gym == null)
            {
                String strUrl = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
                // The path is lower-cased before the check, so any casing of the employee default
                // page sends the user back there with err=1. Every other page goes to the client
                // login.
                if (strUrl.ToLower().IndexOf("empleado/principal/default.aspx") >= 0)
                    this.Response.Redirect(this.ResolveUrl("~/Empleado/Principal/Default.aspx?err=1"), true);
                else
                    this.Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), true);
                return null;
            }

            diseño.cdgimnasio = cdgimnasio;


            if (gym.gim_imagen_fondo != null)
            {
                diseño.url_fondo = gym.gim_imagen_fondo;
            }
            if (gym.gim_posicion_imagen_fondo != null)
            {
                diseño.posicion_url_fondo = gym.gim_posicion_imagen_fondo;
            }
            else
            {
                diseño.posicion_url_fondo = "mosaico";
            }
            // Each setting below follows the same rule: the stored value if it is not null,
            // otherwise the default. An empty string is kept as it is, not replaced.
            if (gym.gim_colorbarrasup != null)
            {
                diseño.colorBarraSup = gym.gim_colorbarrasup;
            }
            else
            {
                // The colour defaults omit the leading "#", which the script adds, so defaults and
                // stored values follow the same format for the CSS to be valid.
                diseño.colorBarraSup = "2196F3";
            }
            if (gym.gim_colortextobarrasup != null)
            {
                diseño.colorTextoBarraSup = gym.gim_colortextobarrasup;
            }
            else
            {
                diseño.colorTextoBarraSup = "fff";
            }
            if (gym.gim_colorbarrainf != null)
            {
                diseño.colorBarraInf = gym.gim_colorbarrainf;
            }
            else
            {
                diseño.colorBarraInf = "f5f5f5";
            }
            if (gym.gim_colortextobarrainf != null)
            {
                diseño.colorTextoBarraInf = gym.gim_colortextobarrainf;
            }
            else
            {
                diseño.colorTextoBarraInf = "000000";
            }
            if (gym.gim_colormenu != null)
            {
                diseño.colorMenu = gym.gim_colormenu;
            }
            else
            {
                diseño.colorMenu = "ddd";
            }
            if (gym.gim_colortextomenu != null)
            {
                diseño.colorTextoMenu = gym.gim_colortextomenu;
            }
            else
            {
                diseño.colorTextoMenu = "444";
            }
            if (gym.gim_colorboton != null)
            {
                diseño.colorBotones = gym.gim_colorboton;
            }
            else
            {
                diseño.colorBotones = "43A047";
            }
            if (gym.gim_colortextoboton != null)
            {
                diseño.colorTextoBotones = gym.gim_colortextoboton;
            }
            else
            {
                diseño.colorTextoBotones = "FFF";
            }
            if (gym.gim_tipoletra != null)
            {
                diseño.ddlTipoLetra = gym.gim_tipoletra;
            }
            else
            {
                // The font default is the text "0", which Page_PreRender writes as the font-family
                // value.
                diseño.ddlTipoLetra = "0";
            }
            if (gym.gim_colorletra != null)
            {
                diseño.colorLetra = gym.gim_colorletra;
            }
            else
            {
                diseño.colorLetra = "000000";
            }


            listaDiseño.Add(diseño);


            return diseño;
        }

        public Boolean CabeceraVisible
        {
            set { Cabecera.Visible = value; }
            get { return Cabecera.Visible; }
        }

        public Boolean Mostrar_Menu_Mi_Cuenta
        {
            get { return Mi_Cuenta; }
            set { Mi_Cuenta = value; }
        }

        public Boolean Mostrar_Menu_Reservas
        {
            get { return Reservas; }
            set { Reservas = value; }
        }

        public Boolean Mostrar_Menu_Citas
        {
            get { return Citas; }
            set { Citas = value; }
        }

        public Boolean Mostrar_Menu_Referir
        {
            get { return Referir; }
            set { Referir = value; }
        }

        /// <summary>
        /// Habilita el boton registrar en cabecera Registro.aspx -  sin usar sigue activo en el codigo por no afectar funcionalidad
        /// </summary>
        public Boolean MostrarLinkRegistrar
        {
            get
            {
                return lnkbtn_Registro.Visible;
            }
            set
            {
                lnkbtn_Registro.Visible = value;
            }
        }
        /// <summary>
        /// This runs only when the id is present and not empty. Page_Load checks only for null, so
        /// an empty id reaches Convert there but not here.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null && Request.QueryString["id"].ToString() != "")
            {
                //cargar estilos personalizados si los tiene
                DiseñoGimnasio diseño = new DiseñoGimnasio();
                // Only the part before any stray "?" is parsed, so "12?x=1" loads gym 12. A
                // non-numeric id throws.
                diseño = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));
                // Each text field is JavaScript-encoded because it is placed inside a
                // single-quoted literal in the script. posicion_url_fondo is left as it is because
                // it only selects a switch case.
                diseño.ddlTipoLetra = HttpUtility.JavaScriptStringEncode(diseño.ddlTipoLetra);
                diseño.colorLetra = HttpUtility.JavaScriptStringEncode(diseño.colorLetra);
                diseño.url_fondo = HttpUtility.JavaScriptStringEncode(diseño.url_fondo);
                diseño.colorBarraSup = HttpUtility.JavaScriptStringEncode(diseño.colorBarraSup);
                diseño.colorTextoBarraSup = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBarraSup);
                diseño.colorBarraInf = HttpUtility.JavaScriptStringEncode(diseño.colorBarraInf);
                diseño.colorTextoBarraInf = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBarraInf);
                diseño.colorMenu = HttpUtility.JavaScriptStringEncode(diseño.colorMenu);
                diseño.colorTextoMenu = HttpUtility.JavaScriptStringEncode(diseño.colorTextoMenu);
                diseño.colorBotones = HttpUtility.JavaScriptStringEncode(diseño.colorBotones);
                diseño.colorTextoBotones = HttpUtility.JavaScriptStringEncode(diseño.colorTextoBotones);

                StringBuilder script = new StringBuilder();
                script.Append("$('body').css('font-family', '" + diseño.ddlTipoLetra + "');");
                script.Append("$('Label').css('color', '#" + diseño.colorLetra + "');");

                // "mosaico" tiles the image centred, "unica" shows one centred copy and
                // "expandida" stretches it to cover the page. Any other value adds no background
                // rule. The image URL is built like the logo URL.
                switch (diseño.posicion_url_fondo)
                {
                    case "mosaico":
                        script.Append("$('body').css({'background-image': 'url(" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");
                        break;
                    case "unica":
                        script.Append("$('body').css({'background-image': 'url(" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");
                        break;

                    case "expandida":
                        script.Append("$('body').css({'background-image': 'url(" + this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + diseño.url_fondo + ")', 'background-repeat': 'no-repeat', 'background-size': 'cover '});");
                        break;
                }

                // Rules set with attr('style') use !important so they beat the stylesheet, which
                // jQuery's css() cannot do. Each attr call also replaces the element's whole
                // inline style.
                script.Append("$('#divBarraSuperior').attr('style', 'background-color: #" + diseño.colorBarraSup + " !important');");
                script.Append("$('#divBarraSuperior').css('font-family', '" + diseño.ddlTipoLetra + "');");
                script.Append("$('#lblSede').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                script.Append("$('#lnkNombreUsuario').attr('style', 'color: #" + diseño.colorTextoBarraInf + " !important');");
                script.Append("$('.headerBarTittleNoMenu').attr('style', 'color: #" + diseño.colorTextoBarraSup + " !important');");
                script.Append("$('#Breadcrumbs').attr('style', 'background-color: #" + diseño.colorBarraInf + " !important');");
                script.Append("$('#Breadcrumbs').css('font-family', '" + diseño.ddlTipoLetra + "');");
                script.Append("$('h5').css('color', '#" + diseño.colorTextoBarraInf + "');");
                script.Append("$('ol li a').css('color', '#" + diseño.colorTextoBarraInf + "');");
                script.Append("$('#nav-mobile').attr('style', 'background-color: #" + diseño.colorMenu + " !important');");
                script.Append("$('#nav-mobile').css('font-family', '" + diseño.ddlTipoLetra + "');");
                script.Append("$('#nav-mobile li ul li a').css('color', '#" + diseño.colorTextoMenu + "');");
                script.Append("$('.collapsible-body').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                script.Append("$('#btnSalir').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                script.Append("$('#lnk_Cerrar_Sesion').attr('style', 'background-color: #" + diseño.colorMenu + " !important;color:#" + diseño.colorTextoMenu + "');");
                // Order matters for buttons: the attr call further down replaces the style set
                // here and the colour added by the next line. The listed colour classes are
                // removed first so that no class colour competes with the gym colours.
                script.Append("$('.btn').attr('style', 'background-color: #" + diseño.colorBotones + " !important');");
                script.Append("$('.btn').css('color', '#" + diseño.colorTextoBotones + "');");
                script.Append("$('.accionEditar').parent().attr('style','');");
                string clases = "grey blue orange green purple lime amber";
                script.Append("$('.btn').removeClass('" + clases + "');");
                script.Append("$('.btn').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");
                script.Append("$('#btn_RecuperarPwd').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");
                script.Append("$('.btn-large').attr('style', 'background-color: #" + diseño.colorBotones + " !important;color:#" + diseño.colorTextoBotones + "');");

                // The last argument wraps the text in script tags. A second registration with this
                // type and key in the same request is ignored, so the script is added once.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "msgbox", script.ToString(), true);
            }
        }

        /// <summary>
        /// Unlike the other client master, this runs on every request, postbacks included. Any
        /// exception is shown to the user rather than thrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                DiseñoGimnasio diseño = new DiseñoGimnasio();
                // The design is loaded only when the request carries an id.
                if (Request.QueryString["id"] != null)
                    diseño = cargarDiseño(Convert.ToInt32(Request.QueryString["id"].ToString().Split('?')[0]));
                // The default logo is kept when there is no id or no Empresa session object.
                string strURLImagenEmpresa = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Maquinas/noPhoto.jpg";
                if (Request.QueryString["id"] != null)
                {
                    ObjSession obj = new ObjSession();
                    RegistrarSesion reg = new RegistrarSesion();
                    // This parses the whole trimmed value, so an id like "12?x" throws here and is
                    // handled by the catch below.
                    reg.registrarInicioSesion_Empresa(Int32.Parse(Request.QueryString["id"].ToString().Trim()));
                    // The Empresa session object is read after the registration call; if it is
                    // null, the default logo stays.
                    obj = ((ObjSession)HttpContext.Current.Session["Empresa"]);
                    if (obj != null)
                    {
                        strURLImagenEmpresa = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + obj.URLImagen;
                    }
                }


                img_Logo_CabeceraSup.ImageUrl = strURLImagenEmpresa;
                if (this.Session["Cliente"] != null)
                {
                    ObjSession obj = (ObjSession)this.Session["Cliente"];

                    // Unfinished registration hides the full header and finished registration
                    // shows it. This master has no gym-specific case here.
                    if (!obj.terminoRegistro(obj.Usuario, obj.cdgimnasio))
                    {
                        Cabecera.Visible = false;
                    }
                    else
                    {
                        Cabecera.Visible = true;
                    }
                    img_Gimnasio.ImageUrl = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + obj.URLImagen;
                    hlnk_URLGimnasio.NavigateUrl = obj.URLGimnasio;
                    lnkbtn_Login.Text = "SALIR";
                    lnkbtn_Registro.Visible = false;

                    PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(obj.cdgimnasio);
                    int intMegas = planesUsuarioBll.GetMegasDisponibles(obj.cdgimnasio, obj.IdentificacionUsuario);
                    Funciones funciones = new Funciones();
                    // Checked last, so a branch in pre-opening overrides the registration choice
                    // and shows the top header.
                    if (funciones.sucursalEnPreapertura(obj.IdSucursal, obj.cdgimnasio))
                    {
                        Cabecera.Visible = false;
                        head_CabeceraSup.Visible = true;
                    }
                }
                else
                {
                    CabeceraVisible = false;
                }
            }
            catch (Exception ex)
            {
                // The error text is JavaScript-encoded before it is placed in the abrirError call.
                // Using ScriptManager registers it for partial postbacks as well.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "MostrarMensaje", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }
        }

        /// <summary>
        /// The client object is read before clearing so the redirect can carry its gym id. Abandon
        /// takes effect at the end of the request, while Clear empties the session at once.
        /// </summary>
        protected void lnk_Cerrar_Sesion_Click(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)this.Session["Cliente"];
            this.Session["Cliente"] = null;
            this.Session["Empleado"] = null;
            this.Session["Empresa"] = null;
            this.Session["Codigos"] = null;
            this.Session["Plan_Seleccionado"] = null;

            this.Session.Abandon();
            this.Session.Clear();

            // With no client, the redirect goes to the login page; otherwise it goes to the main
            // page for the client's gym. False keeps the response open.
            if (objSession == null)
            {
                this.Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx"), false);
            }
            else
            {
                this.Response.Redirect(this.ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + objSession.cdgimnasio), false);
            }
        }

        protected void lnkbtn_Registro_Click(object sender, EventArgs e)
        {
            String strUrl = "";
            // "Id" matches "id" because QueryString ignores case. The value "20" goes to the
            // Autoregistro page, other values to Registro.aspx, and no id to Default.aspx.
            if (Request.QueryString["Id"] != null)
            {
                if (Request.QueryString["Id"].ToString() == "20")
                    strUrl = "~/Autoregistro/Registro.aspx?Id=" + Request.QueryString["Id"];
                else
                    strUrl = "~/Registro.aspx?Id=" + Request.QueryString["Id"];
            }
            else
                strUrl = "~/Default.aspx";

            this.Response.Redirect(this.ResolveUrl(strUrl), false);
        }

        protected void lnkbtn_Login_Click(object sender, EventArgs e)
        {
            // A signed-in client is logged out through the logout handler before the login
            // redirect is built.
            if (this.Session["Cliente"] != null)
                lnk_Cerrar_Sesion_Click(sender, e);

            String strUrl = "";
            // The id is forwarded unchanged, so id=7 leads to IniciaSession.aspx?id=7.
            if (Request.QueryString["id"] != null)
                strUrl = "?id=" + Request.QueryString["id"].ToString();
            else
            {
                strUrl = "";
            }

            this.Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + strUrl), false);
        }
    }
}
