/*
 * Starts gifting a membership. The recipient's identification and email are checked, stored as an
 * ObjSession in Session["RegalarMembresia"] together with the client's gym code, and sent as query
 * values to the self-registration page, which continues the process. On first load the grid lists
 * the memberships returned by ListadoMembresiasRegaladas1 for the client's identification.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using System.Data.Linq;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Amigos_RegalarPlan : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSesion  = new ObjSession();
                // A missing client session sends the browser to sign-in with the id query value.
                // Since endResponse is false, the return is what ends the handler.
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }

                lblMensaje.Text = "";

                // Runs on every request, but on a postback the click handler runs later, so a
                // focus set by validar replaces this one.
                txt_Identificacion.Focus();

                if (!IsPostBack)
                {
                    objSesion = (ObjSession)Session["Cliente"];
                    llenarGridMembresia(objSesion.IdentificacionUsuario, objSesion.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                Funciones metodos = new Funciones();
                lblMensaje.Text = metodos.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_IniciarProceso_Click(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                
                validar();

                // The click has no session check of its own: an expired session makes the cast
                // yield null, reading cdgimnasio throws, and the catch shows the error.
                objSesion = (ObjSession)Session["Cliente"];

                ObjSession objSesionNew = new ObjSession();
                objSesionNew.IdentificacionMembresia = txt_Identificacion.Text.Trim();
                objSesionNew.CorreoMembresia = txt_Correo.Text.Trim();
                // Only the gym code is taken from the client's session; the identification and
                // email are trimmed.
                objSesionNew.cdgimnasio = objSesion.cdgimnasio;

                //Se guarda en sesion la membresia q se va a regalar.

                Session["RegalarMembresia"] = objSesionNew;

                //se crea a string para mandar por get los valores q se van a regalar y mediante los valores get
                //hacer el proceso de auto registro
                string datosget = "?cedreg=" + objSesionNew.IdentificacionMembresia + "&mailregalo=" + txt_Correo.Text + "&id=" + Request["id"];



                // The session entry is set before leaving. cedreg carries the trimmed
                // identification, mailregalo the email as typed, and id is passed through.
                Response.Redirect(this.ResolveUrl("~/Autoregistro/Registro.aspx" + datosget), false);
            }
            catch (Exception ex)
            {
                Funciones metodos = new Funciones();
                lblMensaje.Text = metodos.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Checks identification present, email present, then email format; the first failure
        /// focuses its box and throws.
        /// </summary>
        private void validar()
        {
            Funciones metodos = new Funciones();
            if (string.IsNullOrEmpty(txt_Identificacion.Text))
            {
                txt_Identificacion.Text = "";
                txt_Identificacion.Focus();
                throw new Exception("Por favor ingresa la identificación de la persona a la que le regalarás el plan.");
            }

            if (string.IsNullOrEmpty(txt_Correo.Text))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingresa el correo electrónico de la persona a la que le regalarás el plan.");
            }

            if (!metodos.IsEmail(txt_Correo.Text))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
        }
        private void llenarGridMembresia(string identificacion, int cdgimnasio)
        {
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll();

            grv_Membresias.DataSource = planesUsuarioBll.ListadoMembresiasRegaladas1(identificacion, cdgimnasio); ;
            grv_Membresias.DataBind();
        }
    }
}
