/*
 * Edits an employee's login on the central platform. Page_Load reads the platform user named by
 * the query string's cdusuario and shows its identification and user name. btn_Guardar_Click
 * validates the form, reads that user again and finds the employee with the same identification in
 * the session's gym. It then sends the updated user to the web service and, only after that
 * succeeds, writes the e-mail onto the employee record.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    /// <summary>
    /// Page that edits the login of an employee that Usuarios lists (cdusuario: the user's id on the central platform):
    /// its e-mail, which is also its user name, and its password, saved through the remote web service as UsuarioInsert
    /// registers it, then the e-mail on the employee record.
    /// </summary>
    public class Empleado_UsuarioEdit : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected ImageButton imgbtn_Atras;
        protected HtmlGenericControl divEditar;
        protected Label lbl_Usuario;
        protected TextBox txt_Correo;
        protected TextBox txt_Password;
        protected TextBox txt_PasswordConf;
        protected Button btn_Cancelar;
        protected Button btn_Guardar;

        /// <summary>
        /// When there is no "Empleado" session object, the page keeps its default theme.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e) //Esta función es para ponerle un tema a la página
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)Session["Empleado"];
            if (s != null)
                this.Theme = s.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                // If there is no active session, loading stops here and the fields stay empty.
                if (!RegistrarSesion.ValidarSiHaySesion())  // verifica si la sesión esta activa
                    return;
                lblMensaje.Text = "";
                // The fields are filled only on the first request, so a postback keeps what the
                // user typed.
                if (!IsPostBack)
                {
                    DataRow usuario = consultarUsuario();
                    lbl_Usuario.Text = usuario["strCedula"].ToString().Trim();
                    txt_Correo.Text = usuario["strNombreUsuario"].ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a user that belongs to another company, hides the edit
                // panel so nothing can be saved.
                divEditar.Visible = false;
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void imgbtn_Atras_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Empleado/Administracion/Usuarios.aspx"), false);
        }

        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                // validar throws at the first failing check. The catch below shows its message,
                // and nothing is sent.
                validar();

                ObjSession Session_Informacion = new ObjSession();
                Session_Informacion = (ObjSession)Session["Empleado"];

                // The user is read again on save instead of being kept from the load, so the
                // company check is repeated on every postback.
                DataRow usuario = consultarUsuario();

                EmpleadosBll blleEmpleado = new EmpleadosBll();
                gim_empleados ent = new gim_empleados();
                // The employee is matched in the session's cdgimnasio, while consultarUsuario
                // checks the company against cdgimnasio_MSW.
                ent = blleEmpleado.GetEmpleadoByIdentificacion(usuario["strCedula"].ToString().Trim(), Session_Informacion.cdgimnasio);

                if (ent == null) throw new Exception("No se encontró el empleado del usuario.");

                var wsCliente = new wsMelleTia.wsMelleTiaSoapClient();
                var user = new wsMelleTia.User();
                user.userId = Convert.ToInt32(usuario["intpkIdUsuario"]);
                user.companyId = Convert.ToInt32(usuario["intfkIdEmpresa"]);
                // Only the role and the branch turn DBNull into 0. A DBNull in any other converted
                // column throws, and its message is shown.
                user.rollId = usuario["intfkIdRol"] == DBNull.Value ? 0 : Convert.ToInt32(usuario["intfkIdRol"]);
                user.userName = txt_Correo.Text.Trim();
                user.isAdministrator = Convert.ToBoolean(usuario["bitEsAdministrador"]);
                user.identification = ent.emp_identifi;
                user.names = ent.emp_nombre;
                user.LastName = ent.emp_primer_apellido + " " + ent.emp_segundo_apellido;
                user.generate = Convert.ToBoolean(usuario["bitGenero"]);
                // The password is sent untrimmed on every save, together with the change flag,
                // while the e-mail is trimmed.
                user.cambioclave = true;
                user.password = txt_Password.Text;
                user.email = txt_Correo.Text.Trim();
                user.state = Convert.ToInt32(usuario["intfkEstado"]);
                user.sucursalId = usuario["intFkSucursal"] == DBNull.Value ? 0 : Convert.ToInt32(usuario["intFkSucursal"]);

                // A false result throws before the employee is touched. If UpdateEmpleado throws
                // later, the platform user has already been changed.
                if (!wsCliente.ActualizarUsuario(user, "Actualizar"))
                    throw new Exception("No se pudo actualizar el usuario.");

                ent.emp_mail = txt_Correo.Text.Trim();
                ent.emp_modificado = 1;
                ent.bool_modificado_replica = true;
                ent.bool_Modificado_Medisoft = true;
                blleEmpleado.UpdateEmpleado(ent);

                lblMensaje.Text = objFunciones.Mostrar_Mensaje("Usuario actualizado éxitosamente.", 1);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The central platform's user of the query string's cdusuario, if it is one of the session's company.
        /// </summary>
        private DataRow consultarUsuario()
        {
            var wsCliente = new wsMelleTia.wsMelleTiaSoapClient();
            // A missing cdusuario gives a null string, which Convert.ToInt32 turns into 0, so user
            // 0 is queried. A non-numeric value throws FormatException.
            DataTable usuario = wsCliente.ConsultarDatosClientePorId(Convert.ToInt32(Request.QueryString["cdusuario"]));
            // A user from another company gets the same message as a missing one. Only the first
            // row is used.
            if (usuario.Rows.Count == 0 || Convert.ToInt32(usuario.Rows[0]["intfkIdEmpresa"]) != ((ObjSession)Session["Empleado"]).cdgimnasio_MSW) throw new Exception("No se encontró el usuario.");
            return usuario.Rows[0];
        }

        private void validar()
        {
            Funciones objFunciones = new Funciones();

            // IsNullOrEmpty lets a blank value such as "  " through, so IsEmail is the check that
            // rejects it.
            if (String.IsNullOrEmpty(txt_Correo.Text))
            {
                txt_Correo.Focus();
                throw new Exception("Por favor ingrese el correo electrónico.");
            }

            if (!objFunciones.IsEmail(txt_Correo.Text))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo inválido.");
            }

            if (String.IsNullOrEmpty(txt_Password.Text))
            {
                txt_Password.Focus();
                throw new Exception("Por favor ingrese la contraseña.");
            }

            if (String.IsNullOrEmpty(txt_PasswordConf.Text))
            {
                txt_PasswordConf.Focus();
                throw new Exception("Por favor confirme la contraseña.");
            }

            // The passwords are compared exactly: case-sensitive and untrimmed, so "abc " does not
            // match "abc".
            if (txt_Password.Text != txt_PasswordConf.Text)
            {
                txt_PasswordConf.Focus();
                throw new Exception("Las contraseñas no coinciden, por favor verifique.");
            }
        }
    }
}
