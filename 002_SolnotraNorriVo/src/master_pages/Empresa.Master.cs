/*
 * Fills in the header of this master page from the session objects stored under "Tema" and
 * "Empresa". It also handles signing out. Page_Load reads "Tema" first to set the top bar's logo
 * and link. If an "Empresa" session exists, it shows either the full header or only the top bar,
 * fills the user, gym and branch labels, and relabels the login button as "SALIR". Signing out
 * clears the session and sends the browser to Default.aspx, keeping the gym id when one is known.
 * The login button reuses that sign-out step before its own redirect.
 */
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.master_pages
{
    public class Empresa : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm frmEmpresa;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl head_CabeceraSup;
        protected System.Web.UI.WebControls.HyperLink hlnk_URLGimnasioSup;
        protected System.Web.UI.WebControls.Image img_Logo_CabeceraSup;
        protected System.Web.UI.WebControls.LinkButton lnkbtn_Login;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Cabecera;
        protected System.Web.UI.WebControls.HyperLink hlnk_URLGimnasio;
        protected System.Web.UI.WebControls.Image img_Gimnasio;
        protected System.Web.UI.HtmlControls.HtmlGenericControl cssmenu;
        protected System.Web.UI.WebControls.LinkButton lnk_Inicio;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Menu_MiCuenta;
        protected System.Web.UI.HtmlControls.HtmlGenericControl sub_Actualizar_Datos;
        protected System.Web.UI.WebControls.LinkButton lnk_Actualizar_Datos;
        protected System.Web.UI.HtmlControls.HtmlGenericControl sub_Cambiar_Pass;
        protected System.Web.UI.WebControls.LinkButton lnk_CambiarPass;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Opciones;
        protected System.Web.UI.HtmlControls.HtmlGenericControl sub_ListaBeneficiarios;
        protected System.Web.UI.WebControls.LinkButton lnk_ListaBeneficiarios;
        protected System.Web.UI.WebControls.LinkButton lnk_Cerrar_Sesion;
        protected System.Web.UI.WebControls.Label lbl_NombreUsuario;
        protected System.Web.UI.WebControls.Label lbl_NombreGym;
        protected System.Web.UI.WebControls.Label lbl_Sucursal;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl footer;

        /// <summary>
        /// Lets content pages, and Page_Load itself, toggle the full header. CabeceraSupVisible
        /// below does the same for the top bar.
        /// </summary>
        public bool CabeceraVisible { get { return Cabecera.Visible; } set { Cabecera.Visible = value; } }
        public bool CabeceraSupVisible { get { return head_CabeceraSup.Visible; } set { head_CabeceraSup.Visible = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Session["Tema"] != null)
            {
               
                global::NorriVo.Core.Session.ObjSession objSessionAux = new global::NorriVo.Core.Session.ObjSession();
                // The new instance is replaced at once by the cast. A value of another type under
                // "Tema" throws InvalidCastException here.
                objSessionAux = (global::NorriVo.Core.Session.ObjSession)this.Session["Tema"];

                // URLImagen is a file name under images/Gimnasios, so the control resolves the "~"
                // against the application root.
                img_Logo_CabeceraSup.ImageUrl = "~/images/Gimnasios/" + objSessionAux.URLImagen;
                hlnk_URLGimnasioSup.NavigateUrl = objSessionAux.URLGimnasio;
            }
            
            if (this.Session["Empresa"] != null)
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)this.Session["Empresa"];

                // the gym's own session (registrarInicioSesion_Empresa, the shop's entry) has no user and no registration
                if (objSession.Usuario == null || !objSession.terminoRegistro(objSession.Usuario, objSession.cdgimnasio))
                {
                    // Exactly one header is shown. Without a user, or with registration
                    // unfinished, only the top bar appears.
                    Cabecera.Visible = false;
                    CabeceraSupVisible = true;

                }
                else
                {
                    Cabecera.Visible = true;
                    CabeceraSupVisible = false;

                }


                // The labels are filled whichever header ended up visible.
                lbl_NombreUsuario.Text = objSession.NombreUsuario;
                lbl_NombreGym.Text = objSession.NombreGimnasio;
                lbl_Sucursal.Text = objSession.NombreSucursal;

                img_Gimnasio.ImageUrl = "~/images/Gimnasios/" + objSession.URLImagen;
                hlnk_URLGimnasio.NavigateUrl = objSession.URLGimnasio;

                // lnkbtn_Login_Click signs the user out whenever "Empresa" is set, so the button
                // now reads as an exit.
                lnkbtn_Login.Text = "SALIR";
            }
            else
            {
                // With no company session, only the top bar is shown.
                CabeceraVisible = false;
                CabeceraSupVisible = true;
            }
        }

        protected void lnk_Cerrar_Sesion_Click(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            // Read before the session is emptied, so the gym id survives for the redirect. It is
            // null when no company session exists.
            objSession = (global::NorriVo.Core.Session.ObjSession)this.Session["Empresa"];

            this.Session["Cliente"] = null;
            this.Session["Empleado"] = null;
            this.Session["Empresa"] = null;
            this.Session["Codigos"] = null;
            this.Session["Plan_Seleccionado"] = null;
            // Abandon discards the session at the end of the request, while Clear empties it now,
            // so nothing later in this request sees the old values.
            Session.Abandon();
            Session.Clear();
            // Passing false skips ending the response, so no ThreadAbortException is raised. For
            // example, cdgimnasio 15 redirects to ~/Default.aspx?Id=15.
            Response.Redirect(ResolveUrl(objSession != null ? "~/Default.aspx?Id=" + objSession.cdgimnasio : "~/Default.aspx"), false);
        }
        protected void lnkbtn_Login_Click(object sender, EventArgs e)
        {
            // A signed-in user is signed out first. The final target below comes from the query
            // string, not from the session.
            if (this.Session["Empresa"] != null)

                lnk_Cerrar_Sesion_Click(sender, e);
            string urlredirect = "";
            // For example, Id=7 in the query string gives ~/Default.aspx?Id=7, and no Id gives
            // plain ~/Default.aspx.
            if (this.Request.QueryString["Id"] != null)
                urlredirect = "~/Default.aspx?Id=" + this.Request.QueryString["Id"].ToString();
            else
                urlredirect = "~/Default.aspx";
            Response.Redirect(ResolveUrl(urlredirect), false);
        }
    }
}
