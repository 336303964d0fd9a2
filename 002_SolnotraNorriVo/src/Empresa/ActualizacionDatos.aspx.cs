/*
 * Lets a logged-in client company review and edit its e-mail, business name, contact, address and
 * phone, and writes the changes to both its company-client record and its user account.
 * Page_PreInit picks the theme from the "Empresa" session object. Page_Load sends visitors without
 * that session to the site root. For companies still in registration, Page_Load either redirects
 * to their pending step or turns this page into a wizard step labelled "SIGUIENTE". On save, the
 * order is: validar, then a uniqueness check if the e-mail changed, then the company update, the
 * user update and a fresh session registration under the new e-mail. Unfinished registrations then
 * record step 3 and move on to the beneficiaries list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Empresa
{
    public partial class ActualizacionDatos : System.Web.UI.Page
    {
        /// <summary>
        /// Theme can only be set in PreInit. When no "Empresa" session exists yet, a default
        /// ObjSession supplies the theme, so the page can still start before Page_Load redirects.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession ovariables = new ObjSession();

            ovariables = (ObjSession)Session["Empresa"] ?? ovariables;
            Theme = ovariables.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession ovariables = new ObjSession();
                // A missing session means no company is logged in. Redirect with false does not
                // end the response, so the explicit return is what stops the rest of Page_Load.
                if (Session["Empresa"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                else
                {
                    ovariables = (ObjSession)Session["Empresa"];

                    // While registration is unfinished, redireccionarAlPasoRegistro is given this
                    // page's path. A true result means the user was sent elsewhere and nothing
                    // more should run here.
                    if (!ovariables.terminoRegistro(ovariables.Usuario, ovariables.cdgimnasio))
                    {
                        if (ovariables.redireccionarAlPasoRegistro(ovariables.Usuario, ovariables.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath))
                            return;

                        // The company stays on this page as part of registration, so cancelling is
                        // hidden and saving acts as the wizard's next step.
                        btn_Cancelar.Visible = false;
                        btn_Guardar.Text = "SIGUIENTE";
                    }
                    else
                    {
                        btn_Cancelar.Visible = true;
                        btn_Guardar.Text = "GUARDAR";
                    }

                    txt_Correo.Focus();
                    Page.Form.DefaultButton = this.btn_Guardar.UniqueID;
                }

                // Fields are filled only on the first load, so a postback keeps what the user
                // typed instead of overwriting it with stored values.
                if (!IsPostBack)
                {
                    cargarDatos(ovariables.IdentificacionUsuario, ovariables.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the "No existe la empresa cliente" thrown by cargarDatos,
                // is shown in lblMensaje rather than propagated.
                Funciones ofunciones = new Funciones();
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #region Evento de Botones
        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            Funciones ofunciones = new Funciones();
            try
            {
                validar();

                ObjSession ovariables = new ObjSession();
                ovariables = (ObjSession)Session["Empresa"];

                if (txt_Correo.Text.Trim() != ovariables.CorreoUsuario.Trim())
                {
                    if (ofunciones.existeUsuario_SYLATO(txt_Correo.Text.Trim(), ovariables.IdentificacionUsuario, ovariables.cdgimnasio))
                    {
                        txt_Correo.Focus();
                        throw new Exception("Este correo electrónico ya está en uso, por favor digíte otro.");
                    }
                }

                // The company record is written before the user account. If the user update
                // throws, the company change is already saved and only the error message is shown.
                actualizarEmpresaCliente_SYLATO(ovariables.IdentificacionUsuario, ovariables.cdgimnasio);
                actualizarUsuario_SYLATO(ovariables.IdentificacionUsuario);
                // Registers the session again with the new e-mail as the user name, matching the
                // usu_usuario just stored.
                actualizarSession(txt_Correo.Text.Trim());

                //Si no ha terminado el registro, lo lleva al siguiente
                if (!ovariables.terminoRegistro(ovariables.Usuario, ovariables.cdgimnasio))
                {
                    // Records registration step 3 with the beneficiaries list as its page, so
                    // redireccionarAlPasoRegistro can resume there later.
                    PasosRegistroBll BPasos = new PasosRegistroBll(ovariables.cdgimnasio);
                    BPasos.InsertarPaso(ovariables.CorreoUsuario.Trim(), ovariables.cdgimnasio, 3, "~/Empresa/ListaBeneficiarios.aspx");

                    Response.Redirect(ResolveUrl("~/Empresa/ListaBeneficiarios.aspx"), false);
                    return;
                }

                // Companies that have finished registration stay on the page with a confirmation.
                // The message reminds them that the login name is now the new e-mail, because
                // actualizarUsuario_SYLATO also set usu_usuario to it.
                lblMensaje.Text = ofunciones.Mostrar_Mensaje("Su informacion ha sido actualizada con éxito. <br/> RECUERDE QUE A PARTIR DE ESTE MOMENTO DEBERÁ LOGUEARSE CON EL CORREO ELECTRÓNICO: " + txt_Correo.Text.Trim(), 1);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = ofunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(ResolveUrl("~/Empresa/Default.aspx"), false);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Looks up the company within the gym, using the session's identification as the Nit, and
        /// copies the trimmed stored values into the text boxes. If no company is found it throws,
        /// and Page_Load's catch shows the message.
        /// </summary>
        private void cargarDatos(string Nit, int cdgimnasio)
        {
            EmpresasClientesBll BEmpresasClientes = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes oEmpresaCliente = new gim_empresasclientes();

            oEmpresaCliente = BEmpresasClientes.getEmpresaByNit(Nit, cdgimnasio);
            if (oEmpresaCliente == null)
                throw new Exception("No existe la empresa cliente");

            //Datos_Informacion
            txt_Correo.Text = oEmpresaCliente.emprcli_strEmail.Trim();
            txt_RazonSocial.Text = oEmpresaCliente.emprcli_strNombre.Trim();
            txt_Contacto.Text = oEmpresaCliente.emprcli_strContacto.Trim();
            txt_Direccion.Text = oEmpresaCliente.emprcli_strDireccion.Trim();
            txt_Telefono.Text = oEmpresaCliente.emprcli_strTelefono.Trim();
        }


        /// <summary>
        /// Checks the fields top to bottom and throws at the first failure after focusing the
        /// offending box; the caller shows the thrown message. For example, an empty e-mail stops
        /// at the first check and nothing else is examined. Required boxes holding only spaces are
        /// cleared, so the user sees them empty.
        /// </summary>
        private void validar()
        {
            Funciones ofunciones = new Funciones();
            if (string.IsNullOrEmpty(txt_Correo.Text.Trim()))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingrese el correo electrónico.");
            }
            if (!ofunciones.IsEmail(txt_Correo.Text.Trim()))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
            if (string.IsNullOrEmpty(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Text = "";
                txt_Correo_Confirm.Focus();
                throw new Exception("Por favor confirme el correo electrónico.");
            }
            if (!ofunciones.IsEmail(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
            if (!txt_Correo.Text.Trim().Equals(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Focus();
                throw new Exception("Los correos electrónicos no coinciden. Por favor verifique.");
            }
            if (string.IsNullOrEmpty(txt_RazonSocial.Text.Trim()))
            {
                txt_RazonSocial.Text = "";
                txt_RazonSocial.Focus();
                throw new Exception("Por favor ingrese la razón social.");
            }
            if (string.IsNullOrEmpty(txt_Contacto.Text.Trim()))
            {
                txt_Contacto.Text = "";
                txt_Contacto.Focus();
                throw new Exception("Por favor ingrese el contacto de la empresa.");
            }
            // This check receives the untrimmed contact text, whereas the emptiness check above
            // used the trimmed text.
            if (!ofunciones.SoloLetrasYEspacio(txt_Contacto.Text))
            {
                txt_Contacto.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }
            if (string.IsNullOrEmpty(txt_Direccion.Text.Trim()))
            {
                txt_Direccion.Text = "";
                txt_Direccion.Focus();
                throw new Exception("Por favor ingrese la dirección de la empresa.");
            }
            // Telephone is optional: it is checked only when something was typed, and a
            // non-numeric value is cleared before the error is raised.
            if (!string.IsNullOrEmpty(txt_Telefono.Text))
            {
                if (!ofunciones.IsNumeric(txt_Telefono.Text))
                {
                    txt_Telefono.Text = "";
                    txt_Telefono.Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }
            }
        }

        //Actualizar los datos en la tabla de EmpresasClientes del administrador del gimnasio (GimsoftWeb)
        private void actualizarEmpresaCliente_SYLATO(string Nit, int cdgimnasio)
        {
            // The company is reloaded on every save because nothing from cargarDatos is kept
            // between requests. All five editable fields are then overwritten with the trimmed
            // input.
            EmpresasClientesBll BEmpresasClientes = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes oEmpresaCliente = new gim_empresasclientes();

            oEmpresaCliente = BEmpresasClientes.getEmpresaByNit(Nit, cdgimnasio);
            if (oEmpresaCliente == null)
                throw new Exception("No existe la empresa cliente");

            oEmpresaCliente.emprcli_strEmail = txt_Correo.Text.Trim();
            oEmpresaCliente.emprcli_strNombre = txt_RazonSocial.Text.Trim();
            oEmpresaCliente.emprcli_strContacto = txt_Contacto.Text.Trim();
            oEmpresaCliente.emprcli_strDireccion = txt_Direccion.Text.Trim();
            oEmpresaCliente.emprcli_strTelefono = txt_Telefono.Text.Trim();
            // Both modification flags are set on every save, even when no field actually changed.
            oEmpresaCliente.emprcli_modificado = 1;
            oEmpresaCliente.bool_modificado_replica = true;

            BEmpresasClientes.updateEmpresaCliente(oEmpresaCliente);
        }

        /// <summary>
        /// The user is found by identification rather than by e-mail, so changing the e-mail still
        /// reaches the same account. Its e-mail and usu_usuario both become the new address, and
        /// nombre takes the business name.
        /// </summary>
        private void actualizarUsuario_SYLATO(string Identificacion)
        {
            ObjSession ovariables = new ObjSession();
            ovariables = (ObjSession)Session["Empresa"];

            UsuariosBll BUsuario = new UsuariosBll(ovariables.cdgimnasio);
            gim_usuarios oUsuario = new gim_usuarios();

            oUsuario = BUsuario.GetUsuarioByIdentificacion(Identificacion);
            if (oUsuario == null)
                throw new Exception("No se encontró el usuario a actualizar.");

            oUsuario.bool_modificado_replica = true;
            oUsuario.email = txt_Correo.Text.Trim();
            oUsuario.nombre = txt_RazonSocial.Text.Trim();
            // bits_replica receives the same fixed string that CrearPassword uses when inserting
            // the user.
            oUsuario.bits_replica = "111111111111111111111111111111";
            oUsuario.usu_modificado = 1;
            oUsuario.usu_usuario = txt_Correo.Text.Trim();
            
            BUsuario.UpdateUsuario(oUsuario);
        }

        /// <summary>
        /// Opens a company-client session again for the same gym and branch taken from the current
        /// session, under the given user name.
        /// </summary>
        private void actualizarSession(string Usuario)
        {
            ObjSession ovariables = new ObjSession();
            ovariables = (ObjSession)Session["Empresa"];

            RegistrarSesion osesion = new RegistrarSesion();
            osesion.registrarInicioSesion_EmpresaCliente(ovariables.cdgimnasio, ovariables.IdSucursal, Usuario);
        }
        #endregion
    }
}
