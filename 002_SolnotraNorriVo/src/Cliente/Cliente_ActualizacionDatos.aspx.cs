/*
 * Lets a logged-in gym client review and edit their own profile, then writes the changes back to
 * the client record, the login user record and the session registration. Page_PreInit picks the
 * theme. On first load Page_Load fills every list (cargarCombos) before selecting the stored
 * values (cargarDatos), because a DropDownList can only select a value it already holds. On save,
 * btn_Guardar_Click runs validar, checks that a changed email is not already taken, then updates
 * the client, any typed "other" EPS or prepaid-health entries, and the user, and finally
 * re-registers the session under the new email. Each helper reads the client's identity and gym
 * from the ObjSession stored in Session["Cliente"]. Any exception is shown in lblMensaje.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Cliente
{
    public class Cliente_ActualizacionDatos : System.Web.UI.Page
    {
        /// <summary>
        /// Page controls, wired by ASP.NET to the markup elements whose IDs match these field
        /// names.
        /// </summary>
        protected Label lblMensaje;
        protected TextBox txt_Correo;
        protected TextBox txt_Correo_Confirm;
        protected RadioButton rbtn_Sexo1;
        protected RadioButton rbtn_Sexo2;
        protected DropDownList ddl_Dia;
        protected DropDownList ddl_Mes;
        protected DropDownList ddl_Año;
        protected TextBox txt_Nombres;
        protected TextBox txt_Apellidos;
        protected DropDownList ddl_Medio_Transporte;
        protected DropDownList ddl_Profesion;
        protected TextBox txt_Universidad;
        protected TextBox txt_Direccion;
        protected DropDownList ddl_Barrio;
        protected DropDownList ddl_Numero_Hijos;
        protected DropDownList ddl_Estrato;
        protected TextBox txt_Telefono;
        protected TextBox txt_Celular;
        protected DropDownList ddl_EPS;
        protected TextBox txt_OtraEPS;
        protected DropDownList ddl_RH;
        protected DropDownList ddl_Salud_Prepagada;
        protected TextBox txt_OtraEntidadSalud;
        protected TextBox txt_Llamar_A;
        protected TextBox txt_Telefono_Emergencia;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivContrato;
        protected CheckBox chk_Acepta_Terminos;
        protected Button btn_Cancelar;
        protected Button btn_Guardar;

        /// <summary>
        /// Theme can only be assigned during PreInit. ASP.NET rejects a later assignment, so the
        /// theme chosen by the session object has to be set here rather than in Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            Theme = objSession.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // With no client in session, the user is sent back to the site root. Every later
                // step depends on the ObjSession stored under "Cliente".
                if (Session["Cliente"] == null)
                {
                    //SE CIERRA LA SESION
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    // Redirect with endResponse false does not stop execution. This return keeps
                    // the rest of Page_Load from running against a null session object.
                    return;
                }
                lblMensaje.Text = "";
                // Runs on every request, so focus returns to the email box after each postback,
                // including one that failed validation.
                txt_Correo.Focus();
                // ESTE ES EL BOTÓN QUE SE DISPARA AL TENER EL PUNTERO (FOCUS) EN EL TEXTBOX
                Page.Form.DefaultButton = btn_Guardar.UniqueID;

                if (!IsPostBack)
                {
                    // Both session keys are reset only on the first GET, not on postbacks.
                    Session["OtraEps"] = null;
                    Session["OtraEntidadSalud"] = null;
                    ObjSession objSession = new ObjSession();
                    objSession = ((ObjSession)Session["Cliente"]);
                    // The lists must be filled before cargarDatos assigns SelectedValue to them.
                    // If cargarCombos throws because a list is unconfigured, cargarDatos is
                    // skipped and only the error message is shown.
                    cargarCombos(objSession.cdgimnasio);
                    cargarDatos(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                // Message type 2 marks an error and type 1 marks success, as the two calls in
                // btn_Guardar_Click show.
                Funciones f = new Funciones();
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Runs these steps in order: validate, check email uniqueness, update client, update user,
        /// re-register session, then the MSW step. Each step writes on its own, so an exception
        /// stops every step after it but leaves earlier writes in place. The exception text becomes
        /// the error message.
        /// </summary>
        protected void btn_Guardar_Click(object sender, EventArgs e)
        {
            try
            {
                validar();
                ObjSession objSession = new ObjSession();
                objSession = ((ObjSession)Session["Cliente"]);
                Funciones f = new Funciones();
                // The uniqueness lookup runs only when the trimmed email differs from the
                // session's email. The comparison is case-sensitive, so a change in letter case
                // alone also triggers the lookup.
                if (txt_Correo.Text.Trim() != objSession.CorreoUsuario.Trim())
                {
                    if (f.existeCorreoUsuario_SYLATO(txt_Correo.Text.Trim()))
                    {
                        txt_Correo.Focus();
                        throw new Exception("Este correo electrónico ya está en uso, por favor digíte otro.");
                    }
                }
                // The client update runs before the user update. Both take the identification from
                // the session rather than from the form.
                this.actualizarCliente_SYLATO(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                this.actualizarUsuario_SYLATO(objSession.IdentificacionUsuario);
                // The session is re-registered with the new email, which the success message then
                // tells the user to log in with.
                this.actualizarSession(txt_Correo.Text.Trim());
                //ACTUALIZAR EN EL MSW
                bool guardoMSW = this.actualizarCliente_MSW();
                // A false result here raises an error after the database updates above have
                // already been written.
                if (!guardoMSW)
                    throw new Exception("Ocurrió un error al actualizar el cliente MSW. Por favor intente nuevamente, si el problema persiste por favor comuniquese con su gimnasio.");
                lblMensaje.Text = f.Mostrar_Mensaje("Su informacion ha sido actualizada con éxito. <br/> A PARTIR DE ESTE MOMENTO DEBERÁ LOGUEARSE CON EL CORREO ELECTRÓNICO: " + txt_Correo.Text.Trim() + " O CON SU DOCUMENTO.", 1);
                // The terms box is cleared after each success, so under the theme that enforces it
                // the user must tick it again before the next save.
                this.chk_Acepta_Terminos.Checked = false;
            }
            catch (Exception ex)
            {
                Funciones f = new Funciones();
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Cancelar_Click(object sender, EventArgs e)
        {
            // Leaves without running validar or saving anything typed.
            Response.Redirect(this.ResolveUrl("~/Cliente/Default.aspx"), false);
        }

        /// <summary>
        /// Loads the client by identification and gym and copies each field into its control. If no
        /// client is found, every control keeps its empty or default state.
        /// </summary>
        private void cargarDatos(string Identificacion, int cdgimnasio)
        {
            ClientesBll clienteBLL = new ClientesBll();
            gim_clientes objCliente = new gim_clientes();
            objCliente = clienteBLL.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            if (objCliente != null)
            {
                // Only the main email box is filled. The confirmation box starts empty, so validar
                // requires the user to retype the email before any save.
                txt_Correo.Text = objCliente.cli_mail;
                Funciones f = new Funciones();
                List<gim_sexos> lstSexo = new List<gim_sexos>();
                SexosBll oSexosBLL = new SexosBll();
                lstSexo = oSexosBLL.listaSexos(cdgimnasio);
                // The first configured sex maps to rbtn_Sexo1 and anything else maps to
                // rbtn_Sexo2. actualizarCliente_SYLATO relies on the same index order, so both lists
                // must come back in the same order.
                if (objCliente.cli_sexo == lstSexo[0].sex_codigo)
                    rbtn_Sexo1.Checked = true;
                else
                    rbtn_Sexo2.Checked = true;

                // The explicit cast throws if the stored birth date is absent. Page_Load then
                // reports that as an error message.
                DateTime fecha = (DateTime)objCliente.cli_fecha_nacimien;
                // Day and year items hold plain numbers without leading zeros, so Day.ToString()
                // matches them directly, for example 7 becomes "7".
                ddl_Dia.SelectedValue = fecha.Day.ToString();
                ddl_Mes.SelectedValue = fecha.Month.ToString();
                ddl_Año.SelectedValue = fecha.Year.ToString();
                txt_Nombres.Text = objCliente.cli_nombres;
                // The two surnames are joined with one space. On save, dividirApellidos splits
                // this text back into [0] and [1].
                txt_Apellidos.Text = objCliente.cli_primer_apellido + " " + f.IsNull(objCliente.cli_segundo_apellido).Trim();
                // Setting SelectedValue to a value that is not in the list throws
                // ArgumentOutOfRangeException. A stored code missing from the gym's configured
                // list therefore aborts loading with an error message.
                ddl_Medio_Transporte.SelectedValue = (objCliente.cli_intmediotransp).ToString();
                ddl_Profesion.SelectedValue = (objCliente.cli_profesion).ToString();
                txt_Universidad.Text = objCliente.cli_universidad;
                txt_Direccion.Text = objCliente.cli_direccio;
                ddl_Barrio.SelectedValue = (objCliente.cli_barrio).ToString();
                ddl_Numero_Hijos.SelectedValue = (objCliente.cli_numero_hijos).ToString();
                txt_Telefono.Text = objCliente.cli_telefono.ToString();
                ddl_Estrato.SelectedValue = (objCliente.cli_intestrato).ToString();
                txt_Celular.Text = objCliente.cli_celular.ToString();
                // The EPS code is stored as text and trimmed before matching list values. IsNull
                // keeps a null code from failing at Trim.
                ddl_EPS.SelectedValue = f.IsNull(objCliente.cli_eps).Trim();
                OtrosMaestrosBll oMaestrosBLL = new OtrosMaestrosBll();
                // The "other" test uses the visible text of the selected item, not its value. When
                // it matches, the extra box is shown and filled with the description saved for the
                // gim_eps table in this gym.
                if (f.IsOtro(ddl_EPS.SelectedItem.Text))
                {
                    txt_OtraEPS.Visible = true;
                    gim_OtrosMaestros objOtroMaestro = new gim_OtrosMaestros();
                    objOtroMaestro = oMaestrosBLL.GetOtroByMaestro("gim_eps", objCliente.cdgimnasio);
                    if (objOtroMaestro != null)
                        txt_OtraEPS.Text = objOtroMaestro.otro_strDescipcion;
                }
                ddl_RH.SelectedValue = f.IsNull(objCliente.cli_rh).Trim();
                // The prepaid-health entity is stored as a number and follows the same "other"
                // handling as EPS, under the gim_entMedicinaPrepa table name.
                ddl_Salud_Prepagada.SelectedValue = (objCliente.cli_intentmedicinaprepa).ToString();
                if (f.IsOtro(ddl_Salud_Prepagada.SelectedItem.Text))
                {
                    txt_OtraEntidadSalud.Visible = true;
                    gim_OtrosMaestros objOtroMaestro = new gim_OtrosMaestros();
                    objOtroMaestro = oMaestrosBLL.GetOtroByMaestro("gim_entMedicinaPrepa", objCliente.cdgimnasio);
                    if (objOtroMaestro != null)
                        txt_OtraEntidadSalud.Text = objOtroMaestro.otro_strDescipcion;
                }
                txt_Llamar_A.Text = objCliente.cli_nombre_Allamar;
                txt_Telefono_Emergencia.Text = objCliente.cli_telefono_emergencia;
            }
        }

        /// <summary>
        /// Fills each list through its gym-scoped BLL helper, in a fixed order. Loading stops at
        /// the first list found empty with an exception naming it.
        /// </summary>
        private void cargarCombos(int cdgimnasio)
        {
            //MEDIO DE TRANSPORTE
            MedioTransporteBll medioTransporteBll = new MedioTransporteBll(cdgimnasio);
            ddl_Medio_Transporte = medioTransporteBll.llenarDDL(ddl_Medio_Transporte, cdgimnasio);
            // A count of exactly one is treated as having no configured options, only the first
            // entry. The same test guards each list below.
            if (ddl_Medio_Transporte.Items.Count == 1)
                throw new Exception("El gimnasio no tiene configurados los medios de transporte");
            //PROFESION
            ProfesionesBll profesionesBLL = new ProfesionesBll(cdgimnasio);
            ddl_Profesion = profesionesBLL.llenarDDL(ddl_Profesion, cdgimnasio);
            if (ddl_Profesion.Items.Count == 1)
                throw new Exception("El gimnasio no tiene configuradas las profesiones");
            //BARRIO
            BarriosBll barriosBLL = new BarriosBll(cdgimnasio);
            ddl_Barrio = barriosBLL.llenarDDL(ddl_Barrio, cdgimnasio);
            if (ddl_Barrio.Items.Count == 1)
                throw new Exception("El gimnasio no tiene configurados los barrios");
            //ESTRATOS
            EstratosBll estratosBLL = new EstratosBll(cdgimnasio);
            ddl_Estrato = estratosBLL.llenarDDL(ddl_Estrato, cdgimnasio);
            if (ddl_Estrato.Items.Count == 1)
                throw new Exception("El gimnasio no tiene configurados los estratos");
            //EPS
            EPSBll epsBLL = new EPSBll(cdgimnasio);
            ddl_EPS = epsBLL.llenarDDL(ddl_EPS, cdgimnasio);
            if (ddl_EPS.Items.Count == 1)
                throw new Exception("El gimnasio no tiene configuradas las EPS");
            //MEDICINA PREPAGADA
            MedicinaPrepagadaBll medicinaPrepagadaBLL = new MedicinaPrepagadaBll(cdgimnasio);
            ddl_Salud_Prepagada = medicinaPrepagadaBLL.llenarDDL(ddl_Salud_Prepagada, cdgimnasio);
            if (ddl_Salud_Prepagada.Items.Count == 1)
                throw new Exception("El gimnasio no tiene configuradas las entidades de salud prepagada");
            //SEXO
            SexosBll sexoBLL = new SexosBll();
            List<gim_sexos> lstSexo = new List<gim_sexos>();
            lstSexo = sexoBLL.listaSexos(cdgimnasio);
            // At least two sexes are required because the two radio buttons take the names of
            // entries 0 and 1. Any entries after those are not offered.
            if (lstSexo.Count < 2)
                throw new Exception("El gimnasio no tiene configurados los sexos");
            rbtn_Sexo1.Text = lstSexo[0].sex_nombre;
            rbtn_Sexo2.Text = lstSexo[1].sex_nombre;
            //FECHAS
            llenarFechas();
        }

        /// <summary>
        /// Builds the day and year lists in code, each with a placeholder at index 0 whose value is
        /// "0". validar rejects a selection at index 0.
        /// </summary>
        private void llenarFechas()
        {
            //LOS DIAS
            for (int i = 1; i <= 31; i++)
            {
                ddl_Dia.Items.Add(i.ToString());
            }
            // The placeholder is inserted after the numbers are added, which pushes days 1 to 31
            // to indexes 1 to 31.
            ddl_Dia.Items.Insert(0, new ListItem("DÍA", "0"));
            //AÑOS
            for (int i = (DateTime.Now.Year - 14); i >= (DateTime.Now.Year - 100); i--)
            {
                ddl_Año.Items.Add(i.ToString());
            }
            ddl_Año.Items.Insert(0, new ListItem("AÑO", "0"));
        }

        /// <summary>
        /// Checks the form top to bottom and throws on the first failure, usually after focusing
        /// the offending control. The exception message is what the user sees. Direccion,
        /// Universidad and Llamar_A are not checked.
        /// </summary>
        private void validar()
        {
            Funciones f = new Funciones();
            //VALIDANDO CAMPOS VACIOS
            if (String.IsNullOrEmpty(txt_Correo.Text.Trim()))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingrese el correo electrónico.");
            }
            // The format is checked on the trimmed text, and the trimmed text is also what gets
            // saved.
            if (!f.IsEmail(txt_Correo.Text.Trim()))
            {
                txt_Correo.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
            if (String.IsNullOrEmpty(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Text = "";
                txt_Correo_Confirm.Focus();
                throw new Exception("Por favor confirme el correo electrónico.");
            }
            if (!f.IsEmail(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
            // The two addresses must match exactly, letter case included, after trimming.
            if (!txt_Correo.Text.Trim().Equals(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Focus();
                throw new Exception("Los correos electrónicos no coinciden. Por favor verifique.");
            }
            // Index 0 is the placeholder in every list checked this way, so this is a "nothing
            // chosen" test.
            if (ddl_Dia.SelectedIndex == 0)
            {
                ddl_Dia.Focus();
                throw new Exception("Por favor seleccione el día de nacimiento.");
            }
            if (ddl_Mes.SelectedIndex == 0)
            {
                ddl_Mes.Focus();
                throw new Exception("Por favor seleccione el mes de nacimiento.");
            }
            if (ddl_Año.SelectedIndex == 0)
            {
                ddl_Año.Focus();
                throw new Exception("Por favor seleccione el año de nacimiento.");
            }
            DateTime fecha;
            try
            {
                // The string is built as day/month/year and parsed with the current culture's date
                // order. An impossible date such as 31/2 makes the parse throw, and that becomes
                // the "not valid" message.
                fecha = Convert.ToDateTime(ddl_Dia.SelectedValue + "/" + ddl_Mes.SelectedValue + "/" + ddl_Año.SelectedValue);
            }
            catch (Exception)
            {
                ddl_Dia.Focus();
                throw new Exception("La fecha seleccionada no es válida.");
            }
            //LO AJUSTAMOS A PRIORI DE AÑOS NO BISIESTOS
            TimeSpan rangoDias = (DateTime.Now - fecha);
            // Days lived, minus 3, divided by 365. For a birthday exactly 14 years ago whose span
            // holds 3 leap days, that is 14 * 365 + 3 = 5113 days, and (5113 - 3) / 365 = 14.0,
            // which passes. One day earlier gives 5112, which yields about 13.997 and is rejected.
            double edad = ((rangoDias.TotalDays - 3) / 365);
            if (edad < 14)
                throw new Exception("Usted debe tener al menos 14 años cumplidos para poder ser cliente del gimnasio.");
            if (String.IsNullOrEmpty(txt_Nombres.Text.Trim()))
            {
                txt_Nombres.Text = "";
                txt_Nombres.Focus();
                throw new Exception("Por favor ingrese sus nombres.");
            }
            if (!f.SoloLetrasYEspacio(txt_Nombres.Text))
            {
                txt_Nombres.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }
            if (String.IsNullOrEmpty(txt_Apellidos.Text.Trim()))
            {
                txt_Apellidos.Text = "";
                txt_Apellidos.Focus();
                throw new Exception("Por favor ingrese sus apellidos.");
            }
            if (!f.SoloLetrasYEspacio(txt_Apellidos.Text))
            {
                txt_Apellidos.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }
            if (ddl_Medio_Transporte.SelectedIndex == 0)
            {
                ddl_Medio_Transporte.Focus();
                throw new Exception("Por favor seleccione el medio de transporte.");
            }
            if (ddl_Profesion.SelectedIndex == 0)
            {
                ddl_Profesion.Focus();
                throw new Exception("Por favor seleccione su profesión.");
            }
            // The landline is optional. If filled, it must pass IsNumeric, and failing text is
            // cleared.
            if (!String.IsNullOrEmpty(txt_Telefono.Text))
            {
                if (!f.IsNumeric(txt_Telefono.Text))
                {
                    txt_Telefono.Text = "";
                    txt_Telefono.Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }
            }
            // The mobile number is required and must be numeric. A failing value is cleared, just
            // as for the landline.
            if (String.IsNullOrEmpty(txt_Celular.Text.Trim()))
            {
                txt_Celular.Focus();
                throw new Exception("Por favor ingrese su número de celular.");
            }
            if (!f.IsNumeric(txt_Celular.Text))
            {
                txt_Celular.Text = "";
                txt_Celular.Focus();
                throw new Exception("Solo se permiten números sin espacios.");
            }
            if (ddl_Barrio.SelectedIndex == 0)
            {
                ddl_Barrio.Focus();
                throw new Exception("Por favor seleccione su barrio.");
            }
            if (ddl_Numero_Hijos.SelectedIndex == 0)
            {
                ddl_Numero_Hijos.Focus();
                throw new Exception("Por favor seleccione el número de hijos.");
            }
            if (ddl_Estrato.SelectedIndex == 0)
            {
                ddl_Estrato.Focus();
                throw new Exception("Por favor seleccione el estrato.");
            }
            if (ddl_EPS.SelectedIndex == 0)
            {
                ddl_EPS.Focus();
                throw new Exception("Por favor seleccione su EPS.");
            }
            OtrosMaestrosBll oMaestrosBLL = new OtrosMaestrosBll();
            ObjSession o = (ObjSession)Session["Cliente"];
            // When the chosen EPS counts as "other", the free-text box is shown and must not be
            // blank. Otherwise it is hidden, so its text is not required.
            if (f.IsOtro(ddl_EPS.SelectedItem.Text))
            {
                txt_OtraEPS.Visible = true;
                if (String.IsNullOrEmpty(txt_OtraEPS.Text.Trim()))
                {
                    txt_OtraEPS.Focus();
                    throw new Exception("Por favor especifica cual otra EPS.");
                }
            }
            else
                txt_OtraEPS.Visible = false;
            if (ddl_RH.SelectedIndex == 0)
            {
                ddl_RH.Focus();
                throw new Exception("Por favor seleccione su RH.");
            }
            if (ddl_Salud_Prepagada.SelectedIndex == 0)
            {
                ddl_Salud_Prepagada.Focus();
                throw new Exception("Por favor seleccione su entidad de salud prepagada.");
            }
            // The prepaid-health choice follows the same "other" rule as EPS, with its own text
            // box.
            if (f.IsOtro(ddl_Salud_Prepagada.SelectedItem.Text))
            {
                txt_OtraEntidadSalud.Visible = true;
                if (String.IsNullOrEmpty(txt_OtraEntidadSalud.Text.Trim()))
                {
                    txt_OtraEntidadSalud.Focus();
                    throw new Exception("Por favor especifica cual otra entidad de salud.");
                }
            }
            else
                txt_OtraEntidadSalud.Visible = false;
            // The emergency phone is optional, with the same numeric rule as the landline.
            if (!String.IsNullOrEmpty(txt_Telefono_Emergencia.Text))
            {
                if (!f.IsNumeric(txt_Telefono_Emergencia.Text))
                {
                    txt_Telefono_Emergencia.Text = "";
                    txt_Telefono_Emergencia.Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }
            }
            // The terms checkbox is enforced only under the Tema_Dralatix theme. Other themes save
            // without it.
            if (o.Seleccionar_Tema() == "Tema_Dralatix")
            {
                if (!chk_Acepta_Terminos.Checked)
                    throw new Exception("Debe de leer y aceptar los términos y condiciones.");
            }
        }

        /// <summary>
        /// Re-reads the client from the BLL, overwrites the form-backed fields and saves. Assumes
        /// validar has passed, because the Convert.ToInt32 calls below would throw on non-numeric
        /// or placeholder-free values.
        /// </summary>
        private void actualizarCliente_SYLATO(string Identificacion, int cdgimnasio)
        {
            ClientesBll clienteBLL = new ClientesBll();
            Funciones f = new Funciones();
            int Sexo;
            List<gim_sexos> lstSexo = new List<gim_sexos>();
            SexosBll oSexosBLL = new SexosBll();
            lstSexo = oSexosBLL.listaSexos(cdgimnasio);
            // The radio button maps to a sex code by its index in listaSexos, so this must match
            // the order cargarCombos used for the labels.
            if (rbtn_Sexo1.Checked)
                Sexo = lstSexo[0].sex_codigo;
            else
                Sexo = lstSexo[1].sex_codigo;
            // ListItem.ToString returns the item's Text. For day and year items Text equals Value,
            // so this builds the same string validar already parsed.
            DateTime Fecha = Convert.ToDateTime(ddl_Dia.SelectedItem + "/" + ddl_Mes.SelectedValue + "/" + ddl_Año.SelectedItem);
            gim_clientes objCliente = new gim_clientes();
            objCliente = clienteBLL.GetClienteByIdentificacionYGym(Identificacion, cdgimnasio);
            if (objCliente == null)
                throw new Exception("No existe el cliente a actualizar.");
            objCliente.cli_nombres = txt_Nombres.Text.Trim();
            // dividirApellidos is called twice on the same text: index 0 becomes the first surname
            // and index 1 the second.
            objCliente.cli_primer_apellido = f.dividirApellidos(txt_Apellidos.Text.Trim())[0];
            objCliente.cli_segundo_apellido = f.dividirApellidos(txt_Apellidos.Text.Trim())[1];
            objCliente.cli_fecha_nacimien = Fecha;
            objCliente.cli_direccio = txt_Direccion.Text.Trim();
            objCliente.cli_mail = txt_Correo.Text.Trim();
            objCliente.cli_telefono = f.IsNull(txt_Telefono.Text, "").Trim();
            objCliente.cli_celular = f.IsNull(txt_Celular.Text, "").Trim();
            objCliente.cli_nombre_Allamar = txt_Llamar_A.Text.Trim();
            objCliente.cli_telefono_emergencia = txt_Telefono_Emergencia.Text.Trim();
            // RH is saved from the item's Text, but cargarDatos selects it by Value. The round
            // trip holds only when the RH items have equal text and value.
            objCliente.cli_rh = ddl_RH.SelectedItem.ToString();
            objCliente.cli_sexo = Sexo;
            objCliente.cli_profesion = Convert.ToInt32(ddl_Profesion.SelectedValue);
            objCliente.cli_numero_hijos = Convert.ToInt32(ddl_Numero_Hijos.SelectedValue);
            objCliente.cli_barrio = Convert.ToInt32(ddl_Barrio.SelectedValue);
            objCliente.cli_universidad = txt_Universidad.Text.Trim();
            // EPS is the only coded list saved as a string. The others are converted to int, so
            // their values must be numeric.
            objCliente.cli_eps = ddl_EPS.SelectedValue.ToString();
            objCliente.cli_intentmedicinaprepa = Convert.ToInt32(ddl_Salud_Prepagada.SelectedValue);
            objCliente.cli_intmediotransp = Convert.ToInt32(ddl_Medio_Transporte.SelectedValue);
            objCliente.cli_intestrato = Convert.ToInt32(ddl_Estrato.SelectedValue);
            objCliente.cli_modificado = 1;
            objCliente.bits_replica = "111111111111111111111111111111";
            //SE INTENTA INSERTAR LOS "OTROS MAESTROS"
            List<string> otrosMaestros = new List<string>();
            if (f.IsOtro(ddl_EPS.SelectedItem.Text))
                otrosMaestros.Add("gim_eps," + txt_OtraEPS.Text + "," + ddl_EPS.SelectedValue);
            if (f.IsOtro(ddl_Salud_Prepagada.SelectedItem.Text))
                otrosMaestros.Add("gim_entMedicinaPrepa," + txt_OtraEntidadSalud.Text + "," + ddl_Salud_Prepagada.SelectedValue);
            registrarActualizarOtroMaestro(otrosMaestros);
            // Saves the client object loaded above, with only the fields assigned here changed
            // from their stored values.
            clienteBLL.UpdateCliente(objCliente);
        }

        /// <summary>
        /// For each "table,text,code" entry, looks up the existing "other" record by table name and
        /// the session's gym. It updates that record if found, otherwise it inserts a new one. An
        /// empty list writes nothing.
        /// </summary>
        private void registrarActualizarOtroMaestro(List<string> maestros)
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)Session["Cliente"]);
            OtrosMaestrosBll oMaestrosBLL = new OtrosMaestrosBll();
            foreach (string m in maestros)
            {
                // Position 0 is the table name, 1 is the typed description and 2 is the selected
                // list code, which must parse as an int.
                string[] pieces = m.Split(',');
                string strMaestro = pieces[0];
                string strOtro = pieces[1];
                int intMaestroId = Convert.ToInt32(pieces[2]);
                gim_OtrosMaestros objOtroMaestro = new gim_OtrosMaestros();
                objOtroMaestro = oMaestrosBLL.GetOtroByMaestro(strMaestro, objSession.cdgimnasio);
                bool esNuevo = false;
                if (objOtroMaestro == null)
                {
                    objOtroMaestro = new gim_OtrosMaestros();
                    esNuevo = true;
                }
                // Identity fields are rewritten on both update and insert, so an existing record
                // takes this client's identification and the current code.
                objOtroMaestro.cdgimnasio = objSession.cdgimnasio;
                objOtroMaestro.otro_FKintCodigoMestro = intMaestroId;
                objOtroMaestro.otro_FKstrIdentificacion = objSession.IdentificacionUsuario;
                objOtroMaestro.otro_strDescipcion = strOtro.Trim();
                objOtroMaestro.otro_strTablaMaestro = strMaestro;
                if (!esNuevo)
                    oMaestrosBLL.Update(objOtroMaestro);
                else
                    oMaestrosBLL.Insert(objOtroMaestro);
            }
        }

        private bool actualizarCliente_MSW()
        {
            Funciones f = new Funciones();
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)Session["Cliente"]);
            return true;
        }

        /// <summary>
        /// Updates the login user that has the same identification. It throws if none exists, which
        /// stops the save before the session step.
        /// </summary>
        private void actualizarUsuario_SYLATO(string Identificacion)
        {
            UsuariosBll usuarioBLL = new UsuariosBll();
            gim_usuarios objUsuario = new gim_usuarios();
            objUsuario = usuarioBLL.GetUsuarioByIdentificacion(Identificacion);
            if (objUsuario == null)
                throw new Exception("No se encontró el usuario a actualizar.");
            objUsuario.bool_modificado_replica = true;
            // The new email becomes both the contact email and the login name (usu_usuario). The
            // display name is set from the given names only, without surnames.
            objUsuario.email = txt_Correo.Text.Trim();
            objUsuario.nombre = txt_Nombres.Text.Trim();
            objUsuario.bits_replica = "111111111111111111111111111111";
            objUsuario.usu_modificado = 1;
            objUsuario.usu_usuario = txt_Correo.Text.Trim();
            usuarioBLL.UpdateUsuario(objUsuario);
        }

        /// <summary>
        /// Registers a client session start for the session's gym and branch under the given user
        /// name, which is the new email passed in by btn_Guardar_Click.
        /// </summary>
        private void actualizarSession(string Usuario)
        {
            ObjSession objSession = new ObjSession();
            objSession = ((ObjSession)Session["Cliente"]);
            RegistrarSesion cIngresoSesiones = new RegistrarSesion();
            cIngresoSesiones.registrarInicioSesion_Cliente(objSession.cdgimnasio, objSession.IdSucursal, Usuario);
        }
    }
}
