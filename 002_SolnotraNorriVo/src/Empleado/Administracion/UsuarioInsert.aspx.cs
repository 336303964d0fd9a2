/*
 * Lets a signed-in employee create a user account for an employee of their own gym. On the first
 * request the employee grid is bound to the gym id taken from the "Empleado" session object.
 * Clicking a row's add button looks that employee up, copies their identification and mail into
 * the form and swaps the grid for the creation panel. Saving validates the form, reads the
 * employee and the gym again, and sends the account data to the wsMelleTia SOAP client. The
 * employee's mail and modification markers are written locally only when the service does not
 * answer "False", and every error is shown in lblMensaje instead of being thrown.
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
    public class Empleado_UsuarioInsert : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected ImageButton imgbtn_Atras;
        protected HtmlGenericControl divCrear;
        protected Label lbl_Usuario;
        protected TextBox txt_Correo;
        protected TextBox txt_Password;
        protected TextBox txt_PasswordConf;
        protected CheckBox chkProgram;
        protected Button btn_Cancelar;
        protected Button btn_Guardar;
        protected GridView grv_Empleados;
        protected SqlDataSource sds_Empleados;

        protected void Page_PreInit(object sender, EventArgs e) //Esta función es para ponerle un tema a la página
        {
            ObjSession s = new ObjSession();
            // The "Empleado" session object is read before the session check in Page_Load runs, so
            // the theme is only set when a session exists and Page_Load handles the redirect.
            s = (ObjSession)Session["Empleado"];
            if (s != null)
                this.Theme = s.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                // When the check reports no active session the handler stops here, so the message
                // is not cleared and the grid is not bound.
                if (!RegistrarSesion.ValidarSiHaySesion())  // verifica si la sesión esta activa
                    return;
                // Cleared on each request so a message from an earlier postback does not stay on
                // screen.
                lblMensaje.Text = "";
                ObjSession Session_Informacion = new ObjSession();
                Session_Informacion = (ObjSession)Session["Empleado"];
                // The gym filter is set only on the first request; later binds, such as the one
                // after saving, reuse the data source as it stands.
                if(!IsPostBack)
                    cargargrv_Empleados(Session_Informacion.cdgimnasio);
            }
            catch (Exception ex)
            {
                // In this page the second argument is 2 in every catch and 1 after a success.
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); //instancio la clase funciones
            }
        }

        protected void imgbtn_Atras_Click(object sender, ImageClickEventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Empleado/Administracion/Usuarios.aspx"), false);
        }


        /// <summary>
        /// The row's CommandArgument holds the employee's identification, which is used with the
        /// session gym id to find the employee.
        /// </summary>
        protected void imgbtn_Agregar_Click(object sender, ImageClickEventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                ImageButton btn = (ImageButton)sender;
                string cdempleado = btn.CommandArgument;

                ObjSession Session_Informacion = new ObjSession();
                Session_Informacion = (ObjSession)Session["Empleado"];

                EmpleadosBll blleEmpleado = new EmpleadosBll();
                gim_empleados ent = new gim_empleados();
                ent = blleEmpleado.GetEmpleadoByIdentificacion(cdempleado, Session_Informacion.cdgimnasio);

                if (ent == null) throw new Exception("No se encontró el empleado para crearle el usuario.");

                // lbl_Usuario keeps the chosen identification across the postback;
                // btn_Guardar_Click looks the employee up again by this text instead of keeping
                // the entity.
                lbl_Usuario.Text = ent.emp_identifi;
                txt_Correo.Text = ent.emp_mail;
                divCrear.Visible = true;
                grv_Empleados.Visible = false;
            }
            catch (Exception ex)
            {
                // On any failure the creation panel is hidden and the grid shown again, so the
                // user is never left with a half-filled form.
                divCrear.Visible = false;
                grv_Empleados.Visible = true;
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            lbl_Usuario.Text = "";
            divCrear.Visible = false;
            grv_Empleados.Visible = true;
        }

        /// <summary>
        /// validar runs first, so invalid input throws before any lookup or web service call is
        /// made.
        /// </summary>
        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                validar();

                ObjSession Session_Informacion = new ObjSession();
                Session_Informacion = (ObjSession)Session["Empleado"];

                EmpleadosBll blleEmpleado = new EmpleadosBll();
                gim_empleados ent = new gim_empleados();
                ent = blleEmpleado.GetEmpleadoByIdentificacion(lbl_Usuario.Text, Session_Informacion.cdgimnasio);

                if (ent == null) throw new Exception("No se encontró el empleado para crearle el usuario.");

                GimnasioBll blleGimnasio = new GimnasioBll();
                gim_gimnasio _gimnasio = new gim_gimnasio();
                _gimnasio = blleGimnasio.GetGymById(Session_Informacion.cdgimnasio);

                if (_gimnasio == null)
                    throw new Exception("No se encontró el gimnasio, no se puede continuar con el proceso.");

                var wsCliente = new wsMelleTia.wsMelleTiaSoapClient();
                var resquery = new DataTable();

                // The gym's IdMelleTia and IdRolEmpleado go as strings, and the surname is both
                // surnames joined by a space, e.g. "Pérez" and "Gómez" give "Pérez Gómez"; the
                // mail text is passed in two positions.
                resquery = wsCliente.GuardarUsuarioCliente(_gimnasio.IdMelleTia.ToString(), _gimnasio.IdRolEmpleado.ToString(), txt_Correo.Text,
                                                           ent.emp_identifi, ent.emp_nombre, ent.emp_primer_apellido + " " + ent.emp_segundo_apellido,
                                                           "False", txt_Password.Text, txt_Correo.Text, "17");
                // The first column of the first row carries the result and the second the
                // service's message; an empty table makes Rows[0] throw, which the catch shows as
                // an error.
                if (resquery.Rows[0][0].ToString() == "False")
                    throw new Exception(resquery.Rows[0][1].ToString());

                // Local changes happen only after the service accepted the account, so a rejection
                // leaves the employee record untouched; the stored mail is trimmed although the
                // service got the raw text.
                ent.emp_mail = txt_Correo.Text.Trim();
                ent.emp_modificado = 1;
                ent.bool_modificado_replica = true;
                ent.bool_Modificado_Medisoft = true;
                blleEmpleado.UpdateEmpleado(ent);

                lblMensaje.Text = objFunciones.Mostrar_Mensaje("Usuario registrado éxitosamente.", 1);
                divCrear.Visible = false;
                grv_Empleados.Visible = true;
                // Rebinding after the panel closes shows the updated employee data.
                grv_Empleados.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The gym id is written as text into the "cdgimnasio" select parameter before binding, so
        /// the grid lists only that gym's employees.
        /// </summary>
        private void cargargrv_Empleados(int cdgimnasio)
        {
            //cargo el grv_Empleados
            sds_Empleados.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
            grv_Empleados.DataBind();
        }

        /// <summary>
        /// Stops at the first failed check, in order: mail empty, mail format, password empty,
        /// confirmation empty, mismatch. It focuses the offending box and throws, and the caller
        /// shows the message.
        /// </summary>
        private void validar()
        {
            Funciones objFunciones = new Funciones();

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

            // The comparison is exact and case-sensitive, so "Abc1" and "abc1" are rejected as
            // different.
            if (txt_Password.Text != txt_PasswordConf.Text)
            {
                txt_PasswordConf.Focus();
                throw new Exception("Las contraseñas no coinciden, por favor verifique.");
            }
        }
    }
}
