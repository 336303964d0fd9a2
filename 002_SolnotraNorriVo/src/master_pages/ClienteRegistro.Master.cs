/*
 * Builds the shared header for client registration pages from session state, on the first load of
 * each page. Page_Load takes the logo and link for the top header from the theme object in
 * Session["Tema"]. When a client object is in Session["Cliente"], it picks the full or the top
 * header, fills in the name, branch, logo and points, and turns the login link into a logout.
 * Content pages can switch the headers and the points panel through the public properties. The
 * click handlers end the session or redirect to the login or registration pages, carrying the id
 * query value along.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.master_pages
{
    public partial class ClienteRegistro : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Per request instance; each request starts with the menus hidden.
        /// </summary>
        private Boolean Mi_Cuenta = false;
        private Boolean Reservas = false;
        private Boolean Citas = false;
        private Boolean Referir = false;
        
        /// <summary>
        /// Used by Page_Load together with Cabecera.Visible, so that one header is shown and the
        /// other is hidden.
        /// </summary>
        public Boolean CabeceraSupVisible
        {
            set { head_CabeceraSup.Visible = value; }
            get { return head_CabeceraSup.Visible; }
        }

        public Boolean CabeceraVisible
        {
            set { Cabecera.Visible = value; }
            get { return Cabecera.Visible; }
        }

        /// <summary>
        /// Habilita mostrar se muestre la informacion correspondienet a los puntos del uaurio logueado
        /// </summary>
        public Boolean OpcionPuntos
        {
            get 
                { return div_Puntos.Visible;}
            set
                { div_Puntos.Visible = value;}
        }

        /// <summary>
        /// The four menu flags only store what a content page sets; unlike the header properties,
        /// they do not change any control themselves.
        /// </summary>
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

        protected void Page_Load(object sender, EventArgs e)
        {
            // Header setup runs only on the first request, so postbacks from the header links do
            // not rebuild it.
            if (!IsPostBack)
            {
                if (this.Session["Tema"] != null)
                {
                    ObjSession obj = new ObjSession();
                    obj = (ObjSession)this.Session["Tema"];
                    // The logo URL is the scheme and host, then the application path, then the
                    // images/Gimnasios folder, then the file name kept in the session object.
                    img_Logo_CabeceraSup.ImageUrl = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + obj.URLImagen;
                    hlnk_URLGimnasioSup.NavigateUrl = obj.URLGimnasio;
                }
                if (this.Session["Cliente"] != null)
                {
                    ObjSession obj = new ObjSession();
                    obj = (ObjSession)this.Session["Cliente"];

                    // While registration is unfinished, gym 20 gets the top header instead of the
                    // full one; once registration is finished, the full header is always shown.
                    if (!obj.terminoRegistro(obj.Usuario, obj.cdgimnasio))
                    {
                        if (obj.cdgimnasio != 20)//Autoregistro no utiliza cabecera
                        {
                            Cabecera.Visible = true;
                            CabeceraSupVisible = false;
                        }
                        else
                        {
                            Cabecera.Visible = false;
                            CabeceraSupVisible = true;
                        }
                    }
                    else
                    {
                        Cabecera.Visible = true;
                        CabeceraSupVisible = false;
                    }

                    lbl_NombreUsuario.Text = obj.NombreUsuario;
                    lbl_Sucursal.Text = obj.NombreSucursal;
                    img_Gimnasio.ImageUrl = this.Request.Url.GetLeftPart(UriPartial.Authority) + this.Request.ApplicationPath + "/images/Gimnasios/" + obj.URLImagen;
                    hlnk_URLGimnasio.NavigateUrl = obj.URLGimnasio;
                    lnkbtn_Login.Text = "SALIR";
                    lnkbtn_Registro.Visible = false;

                    // A points total of 0 hides the points panel; any other total is shown as
                    // text, so 15 displays as "15".
                    PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(obj.cdgimnasio);
                    int intMegas = planesUsuarioBll.GetMegasDisponibles(obj.cdgimnasio, obj.IdentificacionUsuario);
                    if (intMegas == 0)
                        OpcionPuntos=false;
                    else
                    {
                        OpcionPuntos = true;
                        lbl_PuntosDisp.Text = intMegas.ToString();
                    }
                    
                    Funciones funciones = new Funciones();
                    // This runs after the registration check, so a branch in pre-opening overrides
                    // it: the full header is hidden and the top header is shown.
                    if (funciones.sucursalEnPreapertura(obj.IdSucursal, obj.cdgimnasio))
                    {
                        Cabecera.Visible = false;
                        head_CabeceraSup.Visible = true;
                    }

                    // When the session object's post flag is set, the whole menu is hidden,
                    // whatever the header choice was.
                    if (obj.post)
                    {
                        cssmenu.Visible = false;
                    }
                }
                else
                {
                    // With no client in session, only the top header is shown.
                    CabeceraVisible = false;
                    CabeceraSupVisible = true;
                }
            }
        }

        /// <summary>
        /// The client object is read before the session is cleared, so the redirect below can still
        /// carry its gym id.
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

            // Abandon ends the session when the request finishes, and Clear empties it at once, so
            // later code in this request sees no keys.
            this.Session.Abandon();
            this.Session.Clear();

            // Passing false to Redirect lets the request go on without ending the response. With
            // no client, the redirect goes to the login page without an id; otherwise it goes to
            // the main page with the client's gym id.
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
            // QueryString lookups ignore case, so "Id" here matches the same value that other
            // handlers read as "id". The value "20" goes to the Autoregistro page, any other value
            // to Registro.aspx with the id passed on, and a missing id to Default.aspx.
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
            // A signed-in client is first logged out through the same handler as the logout link.
            if(this.Session["Cliente"]!=null)
                lnk_Cerrar_Sesion_Click(sender, e);

            String strUrl="";
            // The id is passed on as a query string, so id=7 builds IniciaSession.aspx?id=7.
            if(Request.QueryString["id"] != null)
                strUrl="?id="+Request.QueryString["id"].ToString();
            else
            {
                strUrl = "";
            }

            this.Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + strUrl), false);
        }
    }
}
