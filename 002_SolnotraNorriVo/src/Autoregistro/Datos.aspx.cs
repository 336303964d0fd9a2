/*
 * Handles the personal-data step of an ASP.NET Web Forms self-registration wizard. On first load
 * it fills the dropdowns from the gym's catalogues. On "next" it validates the form, creates a
 * login user and a client record, signs the client in, records the wizard step and redirects. The
 * plan, gym and branch travel in Session["Plan_Seleccionado"], while the Membresia, Cortesia,
 * Pago_En_Efectivo and Convenio session entries decide whether a client is updated or created.
 * Session["ListaSexos"], written by cargarCombos, must exist before registrar or
 * precargarDatosCliente run. Static WebMethods serve script calls from Session["Empresa"], and
 * client data can be exchanged with an external SOAP person service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using NorriVo.Core.Session;
using System.Net;
using NorriVo.Core.Entidades;
using Errores;

namespace Solnotra.NorriVo.Autoregistro
{
    /// <summary>
    /// Code-behind for the personal-data page; the protected control fields below are wired to the
    /// markup controls of the same id.
    /// </summary>
    public class Datos : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the identification that the format validators, the client insert and the duplicate
        /// checks use. It is separate from the visible txt_Identificacion text, which is stored
        /// only as the string form. Convert.ToInt32 is applied to it in validar and for the
        /// consecutive entry, so it must hold digits when those run.
        /// </summary>
        protected HiddenField IdRealCliente;
        protected Label lbl_Titulo;
        protected PasosRegistro divPasos;
        protected Label lblMensaje;
        /// <summary>
        /// A value of "1" switches validar and the client insert into the minor-with-guardian path;
        /// any other value skips the guardian checks.
        /// </summary>
        protected HiddenField bitAcudiente;
        protected DropDownList ddl_Tipo_Doc;
        protected TextBox txt_Identificacion;
        protected TextBox txt_Correo;
        protected TextBox txt_Correo_Confirm;
        protected TextBox txt_Contraseña;
        protected TextBox txt_Contraseña_Confirm;
        protected RadioButton rbtn_Sexo1;
        protected RadioButton rbtn_Sexo2;
        protected DropDownList ddl_Dia;
        protected DropDownList ddl_Mes;
        protected DropDownList ddl_Año;
        protected TextBox txt_Nombres;
        protected TextBox txt_PrimerApellido;
        protected TextBox txt_SegundoApellido;
        protected TextBox txt_Acudiente;
        protected TextBox txt_Nombre_Acudiente;
        protected DropDownList ddl_Como_Nos_Conocio;
        protected DropDownList ddl_Medio_Transporte;
        protected TextBox txt_Direccion;
        protected DropDownList ddl_Barrio;
        protected DropDownList ddl_Estrato;
        protected TextBox txt_Telefono;
        protected TextBox txt_Celular;
        protected TextBox txt_NombreContacto;
        protected TextBox txt_TelefonoContacto;
        /// <summary>
        /// Its Visible flag alone decides whether validar demands an employee identification.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_IdentifiEmpleado;
        protected TextBox txt_IdentificacionEmpleado;
        /// <summary>
        /// Only the "Si" button is read; when it is unchecked the client is stored as not being at
        /// a gym for the first time.
        /// </summary>
        protected RadioButton rbtn_PrimeraVez_Si;
        protected RadioButton rbtn_PrimeraVezNo;
        protected CheckBox chk_Acepta_Terminos;
        protected LinkButton btn_Anterior;
        protected LinkButton btn_Siguiente;

        /// <summary>
        /// Reads the gym code from the plan chosen in an earlier step. With no plan in session it
        /// starts a redirect to the client home page with endResponse false, so the request keeps
        /// running and the caller receives 0.
        /// </summary>
        public int cdgimnasio
        {
            get
            {
                if (Session["Plan_Seleccionado"] != null)
                {
                    ObjSession ObjSesion = new ObjSession();
                    ObjSesion = (ObjSession)Session["Plan_Seleccionado"];
                    return ObjSesion.cdgimnasio;
                }
                else
                {
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + Request["id"]), false);
                    return 0;
                }
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Dropdowns are filled only on the first request, so postbacks keep the user's
                // selections instead of rebinding the lists.
                if (!IsPostBack) cargarCombos(cdgimnasio);
            }
            catch (Exception ex)
            {
                // Any failure while loading, such as a gym missing a required catalogue, is
                // written to the error log and shown in lblMensaje as message type 2.
                Funciones Func = new Funciones();
                dLogs Errores = new dLogs();
                Errores.EscribirError(ex);
                lblMensaje.Text = Func.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Anterior_Click(object sender, EventArgs e)
        {
            string url;

            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)Session["Plan_Seleccionado"];
            // Builds the return URL to the plan registration page for the gym stored with the
            // selected plan.
            url = "Registro.aspx?Id=" + ObjSesion.cdgimnasio;

            Response.Redirect(this.ResolveUrl(url), false);
        }

        /// <summary>
        /// The order is fixed. validar throws on the first invalid field and registrar writes the
        /// user and client. Only after that is the client signed in, the wizard step stored, the
        /// welcome mail sent and the browser redirected. Any exception stops the chain where it
        /// happens, gets logged, and its message appears in lblMensaje.
        /// </summary>
        protected void btn_Siguiente_Click(object sender, EventArgs e)
        {
            try
            {
                validar();

                // registrar either returns true or throws; the exception path is what actually
                // interrupts the flow here.
                if (!registrar()) return;

                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Plan_Seleccionado"];

                RegistrarSesion registrarSesion = new RegistrarSesion();
                // Signs in with the confirmed email, which validar has already made equal to
                // txt_Correo after trimming.
                registrarSesion.registrarInicioSesion_Cliente(ObjSesion.cdgimnasio, ObjSesion.IdSucursal, txt_Correo_Confirm.Text.Trim());

                string url = "";

                int numPaso = 0;

                // Single-entry plans skip the medical survey: the stored step becomes 4 and the
                // next page is enrolment. Otherwise step 2 is stored and the medical survey
                // follows. The id query value is carried forward unchanged.
                if (ObjSesion.EntradaUnica)
                {
                    numPaso = 4;
                    url = "~/Autoregistro/Enrolamiento.aspx?id=" + Request["id"];
                }
                else
                {
                    numPaso = 2;
                    url = "~/Autoregistro/EncuestaMedica.aspx?id=" + Request["id"];
                }

                PasosRegistroBll PasoReg = new PasosRegistroBll();
                // Records the step number and the URL to continue at, keyed by the trimmed email
                // and the gym code.
                PasoReg.InsertarPaso(txt_Correo.Text.Trim(), cdgimnasio, numPaso, url);

                // The welcome email is sent only when a Cliente session object exists. Its gym,
                // address, names, user and branch come from that object, not from the form.
                if (Session["Cliente"] != null)
                {
                    EnvioMail envioMail = new EnvioMail();

                    ObjSession DatosCliente = new ObjSession();
                    DatosCliente = (ObjSession)Session["Cliente"];

                    envioMail.Enviar_Correo_Desde_Gimnasio(DatosCliente.cdgimnasio, DatosCliente.CorreoUsuario, DatosCliente.NombreGimnasio + " - Registro Éxitoso", envioMail.Cuerpo_Correo_Bienvenida(DatosCliente.NombreUsuario, DatosCliente.NombreGimnasio, DatosCliente.Usuario, DatosCliente.NombreSucursal, DatosCliente.cdgimnasio, DatosCliente.IdentificacionUsuario));
                }

                // endResponse false lets the page finish its lifecycle instead of ending the
                // request with a thread abort; every redirect in this page uses the same form.
                Response.Redirect(this.ResolveUrl(url), false);

            }
            catch (Exception ex)
            {
                Funciones Func = new Funciones();
                dLogs Errores = new dLogs();
                Errores.EscribirError(ex);
                lblMensaje.Text = Func.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #region Metodos

        /// <summary>
        /// Each catalogue is loaded for the current gym and checked right after loading. The first
        /// empty one throws, which Page_Load reports as a message, and the lists after it stay
        /// unfilled.
        /// </summary>
        private void cargarCombos(int cdgimnasio)
        {
            TipoIdentificacionBll TipoIdentifiBll = new TipoIdentificacionBll();

            //Traer los combos segun las configuraciones del gimnasio
            BarriosBll BarrioBll = new BarriosBll(cdgimnasio);
            // The value returned by llenarDDL replaces the field reference. A count of 1 is
            // treated as a list with no real entries, the same rule used for ddl_Tipo_Doc below,
            // where the placeholder is inserted explicitly.
            ddl_Barrio = BarrioBll.llenarDDL(ddl_Barrio, cdgimnasio);
            if (ddl_Barrio.Items.Count == 1) throw new Exception("El gimnasio no tiene configurados los barrios");

            ComoSupoBll ComoSupoBll = new ComoSupoBll(cdgimnasio);
            ddl_Como_Nos_Conocio = ComoSupoBll.llenarDDL(ddl_Como_Nos_Conocio, cdgimnasio);
            if (ddl_Como_Nos_Conocio.Items.Count == 1) throw new Exception("El gimnasio no tiene configurados los motivos de Como Nos Conoció");

            EstratosBll EstratoBll = new EstratosBll(cdgimnasio);
            ddl_Estrato = EstratoBll.llenarDDL(ddl_Estrato, cdgimnasio);
            if (ddl_Estrato.Items.Count == 1) throw new Exception("El gimnasio no tiene configurados los estratos");

            MedioTransporteBll MedioTransporteBll = new MedioTransporteBll(cdgimnasio);
            ddl_Medio_Transporte = MedioTransporteBll.llenarDDL(ddl_Medio_Transporte, cdgimnasio);
            if (ddl_Medio_Transporte.Items.Count == 1) throw new Exception("El gimnasio no tiene configurados los medios de transporte");

            // Document types are bound with tipoiden_codigo as value and tipoiden_descripc as
            // text. "SELECCIONE"/"0" is inserted at index 0 after binding, so a count of 1 means
            // the gym returned no types.
            ddl_Tipo_Doc.DataSource = TipoIdentifiBll.ListaTipoIdentificacionByGym(cdgimnasio);
            ddl_Tipo_Doc.DataValueField = "tipoiden_codigo";
            ddl_Tipo_Doc.DataTextField = "tipoiden_descripc";
            ddl_Tipo_Doc.DataBind();
            ddl_Tipo_Doc.Items.Insert(0, new ListItem("SELECCIONE", "0"));
            if (ddl_Tipo_Doc.Items.Count == 1) throw new Exception("El gimnasio no tiene configurados los tipos de documento");

            SexosBll sexoBll = new SexosBll();
            List<gim_sexos> Lsexos = new List<gim_sexos>();
            Lsexos = sexoBll.listaSexos(cdgimnasio);
            // At least two sexes are required because the form has exactly two radio buttons
            // mapped by position: entry 0 to rbtn_Sexo1 and entry 1 to rbtn_Sexo2. Entries after
            // the second are never shown.
            if (Lsexos.Count < 2) throw new Exception("El gimnasio no tiene configurados los sexos");

            // The list is kept in session because postbacks do not reload it; registrar and
            // precargarDatosCliente read it back by the same positions.
            Session["ListaSexos"] = Lsexos;

            rbtn_Sexo1.Text = Lsexos[0].sex_nombre;
            rbtn_Sexo2.Text = Lsexos[1].sex_nombre;

            llenarFechas();
        }

        /// <summary>
        /// Days run 1 to 31 for every month; impossible dates such as the 31st of a 30-day month
        /// are rejected later, when validar parses the date. Each list gets a placeholder with
        /// value "0" at index 0, which the validators detect through SelectedIndex 0.
        /// </summary>
        private void llenarFechas()
        {
            for (int i = 1; i <= 31; i++)
            {
                ddl_Dia.Items.Add(i.ToString());
            }
            ddl_Dia.Items.Insert(0, new ListItem("DÍA", "0"));

            // Years are listed newest first, from 14 to 100 years before the current year. With
            // current year Y the entries are Y-14 down to Y-100, 87 years, matching the minimum
            // age of 14 checked in validar.
            for (int i = DateTime.Now.Year - 14; i >= DateTime.Now.Year - 100; i--)
            {
                ddl_Año.Items.Add(i.ToString());
            }
            ddl_Año.Items.Insert(0, new ListItem("AÑO", "0"));
        }

        /// <summary>
        /// Checks fields in a fixed order and stops at the first failure. It focuses the offending
        /// control, clears boxes that held only blanks, and throws an Exception whose message
        /// btn_Siguiente_Click shows to the user.
        /// </summary>
        private void validar()
        {
            Funciones Func = new Funciones();

            // Emptiness is tested on trimmed text, so whitespace-only input counts as empty and
            // the box is reset to "".
            if (string.IsNullOrEmpty(txt_Correo.Text.Trim()))
            {
                txt_Correo.Text = "";
                txt_Correo.Focus();
                throw new Exception("Por favor ingrese el correo electrónico.");
            }
            if (!Func.IsEmail(txt_Correo.Text.Trim()))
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
            if (!Func.IsEmail(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Focus();
                throw new Exception("Formato de correo electrónico inválido.");
            }
            // String.Equals compares ordinally and case-sensitively after trimming, so the same
            // address typed with different capitals is rejected.
            if (!txt_Correo.Text.Trim().Equals(txt_Correo_Confirm.Text.Trim()))
            {
                txt_Correo_Confirm.Focus();
                throw new Exception("Los correos electrónicos no coinciden, por favor verifique.");
            }
            if (string.IsNullOrEmpty(txt_Contraseña.Text.Trim()))
            {
                txt_Contraseña.Text = "";
                txt_Contraseña.Focus();
                throw new Exception("Por favor ingrese la contraseña.");
            }
            if (string.IsNullOrEmpty(txt_Contraseña_Confirm.Text.Trim()))
            {
                txt_Contraseña_Confirm.Text = "";
                txt_Contraseña_Confirm.Focus();
                throw new Exception("Por favor confirme la contraseña.");
            }

            // Passwords are compared after trimming, and registrarUsuario_SYLATO hashes the
            // trimmed confirmation, so leading or trailing spaces never become part of the stored
            // password.
            if (!txt_Contraseña.Text.Trim().Equals(txt_Contraseña_Confirm.Text.Trim()))
            {
                txt_Contraseña_Confirm.Focus();
                throw new Exception("Las contraseñas no coinciden, por favor verifique.");
            }

            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)Session["Plan_Seleccionado"];
            DateTime FechaNacimiento;
            // In the guardian path, the guardian's identification must already be a client of this
            // gym. BuscarIdClienteExistente checks it with the gym code from the selected plan.
            if (bitAcudiente.Value.ToString().Trim() == "1")
            {
                //Cliente menor de edad
                if (string.IsNullOrEmpty(txt_Acudiente.Text.Trim()))
                {
                    txt_Acudiente.Text = string.Empty;
                    txt_Acudiente.Focus();
                    throw new Exception("Usted es menor de edad. Por favor ingrese la identificación de su acudiente. Recuerde que esta persona debe ser un cliente registrado.");
                }

                ClientesBll clientes = new ClientesBll();
                bool Existe = clientes.BuscarIdClienteExistente(txt_Acudiente.Text.Trim(), ObjSesion.cdgimnasio);

                if (!Existe)
                {
                    txt_Acudiente.Focus();
                    throw new Exception("El acudiente ingresado no es un cliente de Gymsoft, por favor verifique e ingrese una cédula correcta.");
                }
            }

            // SelectedIndex 0 is each date list's placeholder, so these three checks ensure a real
            // day, month and year were picked before parsing.
            if (ddl_Dia.SelectedIndex == 0)
            {
                ddl_Dia.Focus();
                throw new Exception("Por favor seleccione el día de nacimiento");
            }
            if (ddl_Mes.SelectedIndex == 0)
            {
                ddl_Mes.Focus();
                throw new Exception("Por favor seleccione el mes de nacimiento");
            }
            if (ddl_Año.SelectedIndex == 0)
            {
                ddl_Año.Focus();
                throw new Exception("Por favor seleccione el año de nacimiento");
            }

            try
            {
                // The string is built as day/month/year and parsed by Convert.ToDateTime with the
                // current culture. An impossible date such as 30/2 throws and is reported as an
                // invalid date with the focus on the day list.
                FechaNacimiento = Convert.ToDateTime(ddl_Dia.SelectedValue + "/" + ddl_Mes.SelectedValue + "/" + ddl_Año.SelectedValue);
            }
            catch (Exception)
            {
                ddl_Dia.Focus();
                throw new Exception("La fecha seleccionada no es válida");
            }

            TimeSpan Dias = (DateTime.Now - FechaNacimiento);
            // Age is approximated as days lived minus 3, divided by 365. For someone born exactly
            // 14 years ago with three leap days in between, 5113 minus 3 gives 5110, and 5110 /
            // 365 is exactly 14, so the check passes.
            double Anos = (Dias.TotalDays - 3) / 365;
            if (Anos < 14) throw new Exception("Usted debe tener al menos 14 años cumplidos para poder ser cliente del gimnasio.");

            if (string.IsNullOrEmpty(txt_Nombres.Text.Trim()))
            {
                txt_Nombres.Text = "";
                txt_Nombres.Focus();
                throw new Exception("Por favor ingrese sus nombres.");
            }
            // SoloLetrasYEspacio receives the untrimmed text, unlike the emptiness check above it;
            // the same holds for both surnames.
            if (!Func.SoloLetrasYEspacio(txt_Nombres.Text))
            {
                txt_Nombres.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }
            if (string.IsNullOrEmpty(txt_PrimerApellido.Text.Trim()))
            {
                txt_PrimerApellido.Text = "";
                txt_PrimerApellido.Focus();
                throw new Exception("Por favor ingrese su primer apellido.");
            }
            if (!Func.SoloLetrasYEspacio(txt_PrimerApellido.Text))
            {
                txt_PrimerApellido.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }
            if (string.IsNullOrEmpty(txt_SegundoApellido.Text.Trim()))
            {
                txt_SegundoApellido.Text = "";
                txt_SegundoApellido.Focus();
                throw new Exception("Por favor ingrese su segundo apellido.");
            }
            if (!Func.SoloLetrasYEspacio(txt_SegundoApellido.Text))
            {
                txt_SegundoApellido.Focus();
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales.");
            }
            if (ddl_Tipo_Doc.SelectedIndex == 0)
            {
                ddl_Tipo_Doc.Focus();
                throw new Exception("Por favor seleccione el tipo de identificación.");
            }
            if (string.IsNullOrEmpty(txt_Identificacion.Text.Trim()))
            {
                txt_Identificacion.Text = "";
                txt_Identificacion.Focus();
                throw new Exception("Por favor ingrese su identificación.");
            }
            // The hidden field must convert to an integer. A value of 0 is rejected as an
            // alphanumeric identification, and a non-numeric value makes Convert.ToInt32 throw a
            // FormatException whose own message is shown.
            if (Convert.ToInt32(IdRealCliente.Value.Trim()) == 0)
            {
                txt_Identificacion.Focus();
                throw new Exception("No se puede guardar la identificación alfanumérica.");
            }
            // VALIDAR CEDULAS AQUI //
            Int32 id;
            id = Convert.ToInt32(ddl_Tipo_Doc.SelectedValue.ToString());

            string strIDGSW = string.Empty;
            string _ElementoCFG = string.Empty;
            bool solonumeros = false;
            gim_Equivalencias Equivalencias = new gim_Equivalencias();
            EquivalenciasBLL EquivalenciaBLL = new EquivalenciasBLL();
            _ElementoCFG = "gim_tipo_identificacion";
            // The gym's document type id is translated through the equivalences table, element
            // gim_tipo_identificacion, into a short code that picks the format validator below.
            Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, id, ObjSesion.cdgimnasio, 2, 0);

            // Without a mapped code, strIDGSW stays empty and the switch falls to its default
            // branch.
            if (Equivalencias.equi_strEquivalencia != null)
            {
                strIDGSW = Equivalencias.equi_strEquivalencia.ToString().Trim();
            }

            ConfiguracionBll configuracionBll = new ConfiguracionBll(cdgimnasio);
            // The flag is read from the gym configuration; only when it is false does the default
            // branch require the visible identification to be numeric.
            solonumeros = configuracionBll.ValidarIdentificacionString(ObjSesion.cdgimnasio);

            bool formatoValido = true;
            // Known codes check the hidden identification with their own rule. "PPN", "LIC" and
            // "TAX" share one rule, and a mapped value of "Error" always fails. For example, a
            // type mapped to "CE" goes through ValidarCE, and a false result reaches the throw
            // below, which names the selected type's text.
            switch (strIDGSW)
            {
                case "CC":
                    formatoValido = Func.ValidarCC(IdRealCliente.Value.Trim());
                    break;
                case "CE":
                    formatoValido = Func.ValidarCE(IdRealCliente.Value.Trim());
                    break;

                case "TI":
                    formatoValido = Func.ValidarTI(IdRealCliente.Value.Trim());
                    break;
                case "NIT":
                    formatoValido = Func.ValidarNIT(IdRealCliente.Value.Trim());
                    break;
                case "SSN":
                    formatoValido = Func.ValidarSSN(IdRealCliente.Value.Trim());
                    break;
                case "PPN":
                case "LIC":
                case "TAX":
                    formatoValido = Func.ValidarPPN_LIC_TAX(IdRealCliente.Value.Trim());
                    break;
                case "Error":
                    formatoValido = false;
                    break;
                default:
                    // For unmapped types the check runs on txt_Identificacion rather than on the
                    // hidden value. It throws its own message instead of setting formatoValido.
                    if (!solonumeros)
                    {
                        if (!Func.IsNumeric3(txt_Identificacion.Text))
                        {
                            txt_Identificacion.Focus();
                            throw new Exception("Solo se permiten números sin espacios.");
                        }
                    }

                    break;
            }
            if (!formatoValido)
            {
                txt_Identificacion.Focus();
                throw new Exception("Formato incorrecto para el tipo de documento " + ddl_Tipo_Doc.SelectedItem.ToString());
            }
            // VALIDAR CEDULAS AQUI //
            if (ddl_Como_Nos_Conocio.SelectedIndex == 0)
            {
                ddl_Como_Nos_Conocio.Focus();
                throw new Exception("Por favor seleccione como nos conoció.");
            }
            if (ddl_Medio_Transporte.SelectedIndex == 0)
            {
                ddl_Medio_Transporte.Focus();
                throw new Exception("Por favor seleccione el medio de transporte.");
            }
            if (ddl_Barrio.SelectedIndex == 0)
            {
                ddl_Barrio.Focus();
                throw new Exception("Por favor seleccione el barrio");
            }
            if (ddl_Estrato.SelectedIndex == 0)
            {
                ddl_Estrato.Focus();
                throw new Exception("Por favor seleccione el  estrato");
            }
            // The landline is optional, but anything typed must pass IsNumeric. Its emptiness test
            // uses untrimmed text, so blanks alone still reach IsNumeric.
            if (!string.IsNullOrEmpty(txt_Telefono.Text))
                if (!Func.IsNumeric(txt_Telefono.Text))
                {
                    txt_Telefono.Text = "";
                    txt_Telefono.Focus();
                    throw new Exception("Solo se permiten números sin espacios.");
                }
            // Cellular and emergency contact phone are mandatory and must be numeric; a
            // non-numeric value is cleared before the control is focused.
            if (string.IsNullOrEmpty(txt_Celular.Text.Trim()))
            {
                txt_Celular.Focus();
                throw new Exception("Por favor ingrese su número de celular.");
            }
            if (!Func.IsNumeric(txt_Celular.Text))
            {
                txt_Celular.Text = "";
                txt_Celular.Focus();
                throw new Exception("Solo se permiten números sin espacios.");
            }
            if (string.IsNullOrEmpty(txt_TelefonoContacto.Text.Trim()))
            {
                txt_TelefonoContacto.Focus();
                throw new Exception("Por favor ingrese su teléfono de contacto.");
            }
            if (!Func.IsNumeric(txt_TelefonoContacto.Text))
            {
                txt_TelefonoContacto.Text = "";
                txt_TelefonoContacto.Focus();
                throw new Exception("Solo se permiten números sin espacios.");
            }

            if (string.IsNullOrEmpty(txt_NombreContacto.Text.Trim()))
            {
                txt_NombreContacto.Focus();
                throw new Exception("Por favor ingrese el nombre de su contacto.");
            }

            // When the corporate-employee section is visible, the employee identification must be
            // present and pass the same rule as a "CC" document. It is the value
            // registrarBeneficiarioEmpresa later stores.
            if(div_IdentifiEmpleado.Visible)
            {
                if(string.IsNullOrEmpty(txt_IdentificacionEmpleado.Text.Trim()))
                {
                    txt_IdentificacionEmpleado.Focus();
                    throw new Exception("Por favor ingrese la identificación de la persona que es empleado de la empresa que tiene el plan corporativo con nosotros.");
                }
                if (!Func.ValidarCC(txt_IdentificacionEmpleado.Text.Trim()))
                {
                    txt_IdentificacionEmpleado.Focus();
                    throw new Exception("Formato incorrecto para el documento del empleado");
                }
            }

            // Accepting the terms is the last check, so it is reported only after every other
            // field is valid; no control receives focus for it.
            if (!chk_Acepta_Terminos.Checked) throw new Exception("Debe de leer y aceptar los términos y condiciones.");
        }

        /// <summary>
        /// Looks up a client by cash-payment code in the current gym. An unknown code disables the
        /// identification box and throws; a match fills the form through precargarDatosCliente.
        /// </summary>
        private void cargarDatosPagoEfectivo(string codigo)
        {
            gim_clientes cliente = new gim_clientes();
            ClientesBll clienteBll = new ClientesBll();
            cliente = clienteBll.GetClienteByCodigoPagoEfectivo(codigo, cdgimnasio);
            if (cliente == null)
            {
                this.txt_Identificacion.Enabled = false;
                throw new Exception("El código ingresado no existe.");
            }
            precargarDatosCliente(cliente);
        }

        /// <summary>
        /// Takes the identification from the membership in session or, when there is none, from the
        /// courtesy; with neither it throws. A blank identification leaves the form untouched. If
        /// no client with that identification exists in the gym, the value goes into both the
        /// visible box and the hidden field and the box is locked. Otherwise the form is filled
        /// from the existing client.
        /// </summary>
        private void cargarDatosMembCortConv(string codigo)
        {
            string identificacionCliente = "";

            if (Session["Membresia"] != null)
            {
                gim_planes_usuario mem = new gim_planes_usuario();
                mem = (gim_planes_usuario)Session["Membresia"];
                identificacionCliente = mem.plusu_identifi_cliente.Trim();
            }
            else if (Session["Cortesia"] != null)
            {
                gim_planes_usuario_especiales cort = new gim_planes_usuario_especiales();
                cort = (gim_planes_usuario_especiales)Session["Cortesia"];
                identificacionCliente = cort.plusu_identifi_cliente.Trim();
            }
            else throw new Exception("No hay membresía ni cortesía, por favor vuelva a selección de plan e intente nuevamente.");

            if (!string.IsNullOrEmpty(identificacionCliente))
            {
                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll();
                cliente = clienteBll.GetClienteByIdentificacionYGym(identificacionCliente, cdgimnasio);
                if (cliente == null)
                {
                    this.txt_Identificacion.Enabled = false;
                    this.txt_Identificacion.Text = identificacionCliente;
                    this.IdRealCliente.Value = identificacionCliente;
                }
                else precargarDatosCliente(cliente);
            }
        }

        /// <summary>
        /// Fills the email, its confirmation and the first names from a referral found by the
        /// trimmed code. The email boxes are disabled so the referred address cannot be edited. An
        /// unknown code throws.
        /// </summary>
        private void cargarReferido(string codigo)
        {
            gim_Referido referido = new gim_Referido();
            ReferidoBll refBll = new ReferidoBll();
            referido = refBll.GetReferidoByCodigo(codigo.Trim());
            if (referido == null) throw new Exception("No existe ningun referido con el código proporcionado, por favor verifique o contacte a su gimnasio.");
            txt_Correo.Enabled = false;
            txt_Correo_Confirm.Enabled = false;
            txt_Correo.Text = referido.ref_Correo_Referido.Trim();
            txt_Correo_Confirm.Text = referido.ref_Correo_Referido.Trim();
            txt_Nombres.Text = referido.ref_Nombre_Referido.Trim();
        }

        /// <summary>
        /// Copies an existing client into the form and locks identification and document type. It
        /// needs Session["ListaSexos"] from cargarCombos, and the stored birth date must have a
        /// value because .Value is read.
        /// </summary>
        private void precargarDatosCliente(gim_clientes cliente)
        {
            Funciones Func = new Funciones();

            txt_Identificacion.Enabled = false;
            ddl_Tipo_Doc.Enabled = false;

            txt_Correo.Text = Func.IsNull(cliente.cli_mail, "").Trim();
            List<gim_sexos> Lsexos = new List<gim_sexos>();
            Lsexos = (List<gim_sexos>)Session["ListaSexos"];
            // A sex code equal to the first listed sex checks the first radio button; any other
            // code, including one not in the list, checks the second.
            if (cliente.cli_sexo == Lsexos[0].sex_codigo) rbtn_Sexo1.Checked = true;
            else rbtn_Sexo2.Checked = true;
            // Day, month and year are selected by plain number strings, e.g. 5 March gives "5" and
            // "3". Setting SelectedValue to a value not in a list throws, so these must match the
            // unpadded items llenarFechas adds.
            ddl_Dia.SelectedValue = cliente.cli_fecha_nacimien.Value.Day.ToString();
            ddl_Mes.SelectedValue = cliente.cli_fecha_nacimien.Value.Month.ToString();
            ddl_Año.SelectedValue = cliente.cli_fecha_nacimien.Value.Year.ToString();
            txt_Nombres.Text = Func.IsNull(cliente.cli_nombres, "").Trim();
            txt_NombreContacto.Text = Func.IsNull(cliente.cli_nombre_Allamar, "").Trim();
            txt_PrimerApellido.Text = cliente.cli_primer_apellido.Trim();
            txt_SegundoApellido.Text = cliente.cli_segundo_apellido.Trim();
            ddl_Tipo_Doc.SelectedValue = cliente.cli_tipo_identifi.ToString();
            txt_Identificacion.Text = cliente.cli_identifi.ToString().Trim();
            txt_Identificacion.Focus();
            txt_Direccion.Text = Func.IsNull(cliente.cli_direccio).Trim();

            string telfono = cliente.cli_telefono;
            // A stored "0" is treated like a missing number and shown as an empty box; the
            // emergency and cellular numbers below follow the same rule.
            if (string.IsNullOrEmpty(telfono) || telfono == "0") telfono = "";
            txt_Telefono.Text = telfono;

            string telfonoCont2 = cliente.cli_telefono_emergencia;
            if (string.IsNullOrEmpty(telfonoCont2) || telfonoCont2 == "0") telfonoCont2 = "";
            txt_TelefonoContacto.Text = telfonoCont2;

            string celular = cliente.cli_celular;
            if (string.IsNullOrEmpty(celular) || celular == "0") celular = "";
            txt_Celular.Text = celular;
        }

        /// <summary>
        /// Performs the writes after validar. Duplicate checks run first, then the gym must exist,
        /// then the login user is inserted before any client write; an exception in a later step
        /// leaves that user in place. Session flags pick the branch: cash payment updates an
        /// existing client, and membership or courtesy updates or creates one. Otherwise a new
        /// client is created with plan, promotional codes and convenio group. Returns true or
        /// throws.
        /// </summary>
        private bool registrar()
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)Session["Plan_Seleccionado"];

            validarRegistro(ObjSesion.cdgimnasio);

            GimnasioBll gimbll = new GimnasioBll();
            gim_gimnasio gym;
            gym = gimbll.GetGymById(ObjSesion.cdgimnasio);
            if (gym == null) throw new Exception("El gimnasio no existe.");

            DateTime FechaNacimiento = new DateTime();
            // Day and year use SelectedItem, whose text equals its value for those lists because
            // llenarFechas adds them as plain strings, so this yields the same date validar
            // parsed.
            FechaNacimiento = Convert.ToDateTime(ddl_Dia.SelectedItem + "/" + ddl_Mes.SelectedValue + "/" + ddl_Año.SelectedItem);
            int Sexo;
            List<gim_sexos> Lsexos = new List<gim_sexos>();
            Lsexos = (List<gim_sexos>)Session["ListaSexos"];
            // The radio buttons map by position to the first two sexes in the session list, so the
            // stored code comes from the gym's catalogue rather than a fixed number.
            if (rbtn_Sexo1.Checked) Sexo = Lsexos[0].sex_codigo;
            else Sexo = Lsexos[1].sex_codigo;

            if (!registrarUsuario_SYLATO(ObjSesion.cdgimnasio)) throw new Exception("Ocurrió un error registrando el usuario. SYLATO");
            // Cash payment requires the client to exist already, which validarRegistro checked, so
            // a failed update here is an error rather than a reason to create a client.
            if (Session["Pago_En_Efectivo"] != null)
            {
                if (!actualizarCliente_SYLATO(FechaNacimiento, Sexo, ObjSesion.cdgimnasio)) throw new Exception("Ocurrió un error al actualizar el cliente. SYLATO");
            }
            else if (Session["Membresia"] != null || Session["Cortesia"] != null)
            {
                // For membership or courtesy, a false update means no client with that
                // identification exists in the gym, so the client is inserted instead, with no
                // subgroup.
                if (!actualizarCliente_SYLATO(FechaNacimiento, Sexo, ObjSesion.cdgimnasio))
                {
                    //No existe el cliente en el techo, se debe de crear el cliente.
                    if (!registrarCliente_SYLATO(FechaNacimiento, Sexo, ObjSesion.cdgimnasio, ObjSesion.IdSucursal, null))
                        throw new Exception("Ocurrió un error al registrar el cliente. SYLATO");
                }
            }
            else
            {
                // Convenio group and subgroup stay null unless a company is found by the NIT in
                // CodigoCortConv and its emprcli_bitconvenio converts to true.
                int? idSubgrupo = null, idGrupo = null;

                if (Session["Convenio"] != null)
                {
                    EmpresasClientesBll empresaClienteBll = new EmpresasClientesBll(cdgimnasio);
                    gim_empresasclientes empresa = new gim_empresasclientes();
                    empresa = empresaClienteBll.getEmpresaByNit(ObjSesion.CodigoCortConv, ObjSesion.cdgimnasio);
                    if (empresa != null)
                    {
                        if (Convert.ToBoolean(empresa.emprcli_bitconvenio))
                        {
                            idSubgrupo = empresa.emprcli_intsubgrupo;
                            idGrupo = empresa.emprcli_intgrupo;
                        }
                    }
                }

                // The three promotional codes are packed into one pipe-separated string. For
                // CodigoRegalo "A1", an empty CodigoCortConv and CodigoReferido "R9" it becomes
                // "cRegalo=A1|cConvenio=|cReferido=R9".
                string codigosPromocionales = "cRegalo=" + ObjSesion.CodigoRegalo + "|cConvenio=" + ObjSesion.CodigoCortConv + "|cReferido=" + ObjSesion.CodigoReferido;
                DateTime fechaInicio = ObjSesion.FechaInicio;

                if (!registrarCliente_SYLATO1(FechaNacimiento, Sexo, ObjSesion.cdgimnasio, ObjSesion.IdSucursal, codigosPromocionales, ObjSesion.IdPlan, ObjSesion.IdSucursal, fechaInicio, idSubgrupo, idGrupo))
                    throw new Exception("Ocurrió un error al registrar el cliente. SYLATO");

                // Only clients created in this last branch are sent to the external person
                // service. GuardarClienteEAFIT swallows its own errors, so it cannot stop the
                // registration.
                GuardarClienteEAFIT();
            }

            // A beneficiary row is added whenever the plan carries a registering company, in every
            // branch; the boolean it returns is not checked.
            if (!string.IsNullOrEmpty(ObjSesion.EmpresaRegistro)) registrarBeneficiarioEmpresa();
            return true;
        }

        /// <summary>
        /// Rejects the registration before anything is written. The email and hidden identification
        /// must not already belong to a login user of the gym. In the cash-payment flow the client
        /// must already exist. Otherwise an existing client is allowed only with a membership or
        /// courtesy in session, and users holding an unused cash-payment code are told to go back
        /// using the Anterior button's text.
        /// </summary>
        private void validarRegistro(int cdgimnasio)
        {
            Funciones fn = new Funciones();

            //Validar que no exista usuario SYLATO en travix-e
            if (fn.existeUsuario_SYLATO(txt_Correo.Text.Trim(), IdRealCliente.Value.Trim(), cdgimnasio))
            {
                txt_Correo.Focus();
                throw new Exception("No se puede registrar el usuario porque este ya existe. Por favor verifique o lo invitamos a autenticarse con su usuario y contraseña.");
            }

            if (Session["Pago_En_Efectivo"] != null)
            {
                if (!fn.existeCliente_SYLATO(IdRealCliente.Value.Trim(), cdgimnasio))
                    throw new Exception("No se podrá actualizar el cliente a partir del código ingresado porque este no existe. Por favor intente nuevamente o contacte con su gimnasio.");
            }
            else
            {
                //Si existe el cliente en travix-e
                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll();
                // The lookup uses only the digits of the hidden identification, the same digits
                // registrarCliente_SYLATO stores in cli_identifi; the cash-payment check above
                // passes the raw value.
                cliente = clienteBll.GetClienteByIdentificacionYGym(fn.extraerNumeros(IdRealCliente.Value.Trim()).ToString(), cdgimnasio);
                if (cliente != null && Session["Membresia"] == null && Session["Cortesia"] == null)
                {
                    txt_Identificacion.Focus();
                    if (string.IsNullOrEmpty(cliente.cli_strCodPagoLocal))
                        throw new Exception("No se puede registrar el cliente porque este ya existe. Por favor verifique o lo invitamos a autenticarse con su usuario y contraseña.");
                    else
                        throw new Exception("Este cliente ya se encuentra registrado con un código de pago en efectivo el cual no se ha ingresado. Por favor selecciona " + btn_Anterior.Text + " e ingresa tu código de pago en efectivo.");
                }
            }
        }

        /// <summary>
        /// Creates the login. Username and email are the confirmed address, and the password is
        /// stored as the MD5 value CryptoMD5 returns for the trimmed confirmation. It also sets
        /// profile 2 and state "Activo", and takes the document from the hidden identification. It
        /// returns true whenever Insert does not throw.
        /// </summary>
        private bool registrarUsuario_SYLATO(int cdgimnasio)
        {
            CryptoMD5 MD5 = new CryptoMD5();

            gim_usuarios user = new gim_usuarios
            {
                usu_documento = IdRealCliente.Value.Trim(),
                usu_usuario = txt_Correo_Confirm.Text.Trim(),
                usu_contrasena = MD5.GetMD5(txt_Contraseña_Confirm.Text.Trim()),
                usu_perfil = 2,
                bits_replica = "111111111111111111111111111111",
                usu_modificado = 1,
                bool_modificado_replica = true,
                nombre = txt_Nombres.Text.Trim(),
                email = txt_Correo_Confirm.Text.Trim(),
                estado = "Activo"
            };

            UsuariosBll userBll = new UsuariosBll();
            userBll.Insert(user, cdgimnasio);

            return true;
        }

        /// <summary>
        /// Inserts a client from the form without plan data; registrar uses it when a membership or
        /// courtesy has no client yet. Grace days come from the gym's entry configuration, or 0
        /// when there is none. Exceptions from the insert are rethrown to registrar.
        /// </summary>
        private bool registrarCliente_SYLATO(DateTime FechaNacimiento, int sexo, int cdgimnasio, int IdSucursal, int? IdSubgrupo)
        {
            ObjSession ObjSesion = new ObjSession();
            Funciones Func = new Funciones();

            try
            {
                bool Primera_Vez;
                if (rbtn_PrimeraVez_Si.Checked) Primera_Vez = true;
                else Primera_Vez = false;

                int diasGracia = 0;
                ConfiguracionIngresoBll confIngresoBll = new ConfiguracionIngresoBll(cdgimnasio);
                gim_configuracion_ingreso confI = confIngresoBll.GetConfiguracion(cdgimnasio);
                if (confI != null) diasGracia = Convert.ToInt32(confI.intDiasGraciaClientes);

                // cli_identifi keeps only the digits of the hidden value, cli_identifiString the
                // visible text and cli_identifi_web the raw hidden value. The client IP goes
                // through IPAddress.Parse, so a malformed REMOTE_ADDR throws. cli_altoRiesgo is
                // true when days lived divided by 365 is under 18, with no leap-day adjustment.
                gim_clientes clientes = new gim_clientes
                {
                    cdgimnasio = cdgimnasio,
                    cli_identifi = Func.extraerNumeros(IdRealCliente.Value.Trim()).ToString(),
                    cli_identifiString = txt_Identificacion.Text.Trim(),
                    cli_identifi_web = IdRealCliente.Value.Trim(),
                    cli_tipo_identifi = Convert.ToInt32(ddl_Tipo_Doc.SelectedValue),
                    cli_nombres = txt_Nombres.Text.Trim(),
                    cli_nombre_Allamar = txt_NombreContacto.Text.Trim(),
                    cli_primer_apellido = txt_PrimerApellido.Text.Trim(),
                    cli_segundo_apellido = txt_SegundoApellido.Text.Trim(),
                    cli_fecha_nacimien = FechaNacimiento,
                    cli_fecha_ingreso = DateTime.Now,
                    cli_direccio = txt_Direccion.Text.Trim(),
                    cli_mail = txt_Correo_Confirm.Text.Trim(),
                    cli_telefono = Func.IsNull(txt_Telefono.Text, "").Trim(),
                    cli_telefono_emergencia = txt_TelefonoContacto.Text.Trim(),
                    cli_celular = Func.IsNull(txt_Celular.Text, "").Trim(),
                    cli_sexo = sexo,
                    cli_sucursal = Convert.ToInt32(IdSucursal),
                    cli_cod_como_supo = Convert.ToInt32(ddl_Como_Nos_Conocio.SelectedValue),
                    cli_barrio = Convert.ToInt32(ddl_Barrio.SelectedValue),
                    cli_modificado = 1,
                    bits_replica = "111111111111111111111111111111",
                    bool_modificado_replica = true,
                    cli_bitprimeravezgym = Primera_Vez,
                    cli_intmediotransp = Convert.ToInt32(ddl_Medio_Transporte.SelectedValue),
                    cli_intestrato = Convert.ToInt32(ddl_Estrato.SelectedValue),
                    cli_bitregistroonline = true,
                    cli_ip_registro = IPAddress.Parse(Request.ServerVariables["REMOTE_ADDR"].ToString()).ToString(),
                    cli_dias_gracia = diasGracia,
                    cli_estado = true,
                    cli_altoRiesgo = ((DateTime.Now - FechaNacimiento).TotalDays / 365 < 18 ? true : false),
                    cli_intcodigo_subgrupo = IdSubgrupo
                };

                // The guardian's identification is stored only in the minor path, keyed on the
                // same "1" flag validar used.
                if (bitAcudiente.Value.ToString() == "1")
                {
                    clientes.cli_acudiente = txt_Acudiente.Text.Trim();
                }

                ClientesBll clienteBll = new ClientesBll();
                clienteBll.Insert(clientes);

                // A visible identification that is not numeric also gets a consecutive entry keyed
                // by the hidden value as an integer. Any failure there is ignored, so the client
                // insert above still counts.
                if (!Func.IsNumeric3(txt_Identificacion.Text))
                {
                    try
                    {
                        ClientesConsecutivoBll objconsecutivoBll = new ClientesConsecutivoBll();
                        objconsecutivoBll.InsertConsec(cdgimnasio, Convert.ToInt32(IdRealCliente.Value.Trim()));
                    }
                    catch (Exception)
                    { }
                }
                return true;
            }
            catch (Exception e)
            {
                ObjSesion = (ObjSession)Session["Plan_Seleccionado"];
                throw e;
            }
        }

        /// <summary>
        /// Same client insert as registrarCliente_SYLATO, plus the chosen plan, its branch, the
        /// start date, the packed promotional codes and the convenio group and subgroup. It serves
        /// brand-new clients and records no consecutive entry. Exceptions are rethrown to
        /// registrar.
        /// </summary>
        private bool registrarCliente_SYLATO1(DateTime FechaNacimiento, int sexo, int cdgimnasio, int IdSucursal, string codigosPromocionales, int plan, int sucplan, DateTime fechainicio, int? codsubgrupo, int? codigogrupo)
        {
            ObjSession ObjSesion = new ObjSession();
            Funciones Func = new Funciones();
            ClientesBll clienteBll = new ClientesBll();

            try
            {
                bool Primera_Vez;
                if (rbtn_PrimeraVez_Si.Checked) Primera_Vez = true;
                else Primera_Vez = false;

                int diasGracia = 0;
                ConfiguracionIngresoBll confIngresoBll = new ConfiguracionIngresoBll(cdgimnasio);
                gim_configuracion_ingreso confI = confIngresoBll.GetConfiguracion(cdgimnasio);
                if (confI != null) diasGracia = Convert.ToInt32(confI.intDiasGraciaClientes);

                gim_clientes clientes = new gim_clientes
                {
                    cdgimnasio = cdgimnasio,
                    cli_identifi = Func.extraerNumeros(IdRealCliente.Value.Trim()).ToString(),
                    cli_identifiString = txt_Identificacion.Text.Trim(),
                    cli_identifi_web = IdRealCliente.Value.Trim(),
                    cli_tipo_identifi = Convert.ToInt32(ddl_Tipo_Doc.SelectedValue),
                    cli_nombres = txt_Nombres.Text.Trim(),
                    cli_nombre_Allamar = txt_NombreContacto.Text.Trim(),
                    cli_primer_apellido = txt_PrimerApellido.Text.Trim(),
                    cli_segundo_apellido = txt_SegundoApellido.Text.Trim(),
                    cli_fecha_nacimien = FechaNacimiento,
                    cli_fecha_ingreso = DateTime.Now,
                    cli_direccio = txt_Direccion.Text.Trim(),
                    cli_mail = txt_Correo_Confirm.Text.Trim(),
                    cli_telefono = Func.IsNull(txt_Telefono.Text, "").Trim(),
                    cli_telefono_emergencia = txt_TelefonoContacto.Text.Trim(),
                    cli_celular = Func.IsNull(txt_Celular.Text, "").Trim(),
                    cli_sexo = sexo,
                    cli_sucursal = Convert.ToInt32(IdSucursal),
                    cli_cod_como_supo = Convert.ToInt32(ddl_Como_Nos_Conocio.SelectedValue),
                    cli_barrio = Convert.ToInt32(ddl_Barrio.SelectedValue),
                    cli_modificado = 1,
                    bits_replica = "111111111111111111111111111111",
                    bool_modificado_replica = true,
                    cli_bitprimeravezgym = Primera_Vez,
                    cli_intmediotransp = Convert.ToInt32(ddl_Medio_Transporte.SelectedValue),
                    cli_intestrato = Convert.ToInt32(ddl_Estrato.SelectedValue),
                    cli_bitregistroonline = true,
                    cli_ip_registro = IPAddress.Parse(Request.ServerVariables["REMOTE_ADDR"].ToString()).ToString(),
                    cli_dias_gracia = diasGracia,
                    cli_estado = true,
                    cli_altoRiesgo = ((DateTime.Now - FechaNacimiento).TotalDays / 365 < 18 ? true : false),
                    cli_planSeleccionado = plan,
                    cli_sucPlanSeleccionado = sucplan,
                    cli_codigosPromocionales = codigosPromocionales,
                    cli_fechaInicioPlan = fechainicio,
                    cli_intcodigo_subgrupo = codsubgrupo,
                    cli_codigo_grupo = codigogrupo
                };

                clienteBll.Insert(clientes);

                return true;
            }
            catch (Exception e)
            {
                ObjSesion = (ObjSession)Session["Plan_Seleccionado"];
                throw e;
            }
        }

        /// <summary>
        /// Links the new client, by hidden identification, to the employee identification and to
        /// the company NIT carried by the plan. Any exception, including one from Insert, becomes a
        /// false result.
        /// </summary>
        private bool registrarBeneficiarioEmpresa()
        {
            try
            {
                BeneficiariosEmpresaClienteBll benEmpresaClienteBll = new BeneficiariosEmpresaClienteBll(cdgimnasio);

                gim_BeneficiariosEmpresaCliente beneficiario = new gim_BeneficiariosEmpresaCliente();

                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)Session["Plan_Seleccionado"];

                beneficiario.cdgimnasio = cdgimnasio;
                beneficiario.ben_dtmFechaRegistro = DateTime.Now;
                beneficiario.ben_intSucursal = Convert.ToInt32(ObjSesion.IdSucursal);
                beneficiario.ben_modificado = 1;
                beneficiario.ben_Seleccionado = true;
                beneficiario.ben_strIdentificacionBeneficiario = IdRealCliente.Value.Trim();
                beneficiario.ben_strIdentificacionEmpleado = txt_IdentificacionEmpleado.Text.Trim();
                beneficiario.ben_strNitEmpresa = ObjSesion.EmpresaRegistro;
                

                return benEmpresaClienteBll.Insert(beneficiario);
            }
            catch(Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites selected fields of an existing client, found by the raw hidden
        /// identification, with form values. Identification, document type, contact name, emergency
        /// phone and transport stay as stored. Returns false when the client is missing, so
        /// registrar can decide whether to create one; otherwise it returns UpdateCliente's result.
        /// </summary>
        private bool actualizarCliente_SYLATO(DateTime FechaNacimiento, int sexo, int cdgimnasio)
        {
            Funciones Func = new Funciones();

            gim_clientes cliente = new gim_clientes();
            ClientesBll clienteBll = new ClientesBll();
            cliente = clienteBll.GetClienteByIdentificacionYGym(IdRealCliente.Value.Trim(), cdgimnasio);
            if (cliente == null) return false;
            cliente.cli_nombres = txt_Nombres.Text.Trim();
            cliente.cli_primer_apellido = txt_PrimerApellido.Text.Trim();
            cliente.cli_segundo_apellido = txt_SegundoApellido.Text.Trim();
            cliente.cli_direccio = txt_Direccion.Text;
            cliente.cli_fecha_nacimien = FechaNacimiento;
            cliente.cli_mail = txt_Correo.Text.Trim();
            cliente.cli_telefono = Func.IsNull(txt_Telefono.Text, "").Trim();
            cliente.cli_celular = Func.IsNull(txt_Celular.Text, "").Trim();
            cliente.cli_sexo = sexo;
            cliente.cli_cod_como_supo = Convert.ToInt32(ddl_Como_Nos_Conocio.SelectedValue);
            cliente.cli_barrio = Convert.ToInt32(ddl_Barrio.SelectedValue);
            cliente.cli_intestrato = Convert.ToInt32(ddl_Estrato.SelectedValue);
            cliente.cli_bitregistroonline = true;

            // The cash-code usage flag is set when the client already holds a cash-payment code or
            // the session is in the cash-payment flow; nothing here clears it.
            if (!string.IsNullOrEmpty(cliente.cli_strCodPagoLocal)) cliente.cli_bit_UsoCodPagoLocal = true;
            if (Session["Pago_En_Efectivo"] != null) cliente.cli_bit_UsoCodPagoLocal = true;

            return clienteBll.UpdateCliente(cliente);
        }

        /// <summary>
        /// Queries the external SOAP person service for one document, using the gym from
        /// Session["Empresa"]. strMensaje reports the outcome: "ErrorLogin" without credentials,
        /// "NoTI" when the type has no mapped code, and "Exitoso" with the person's data. It is
        /// "NoCliente" when the service reports success but no person, otherwise text cut from the
        /// service's error description. Any exception returns an object carrying its message.
        /// </summary>
        public static clsDatosCliente GetClienteEafit(string user, string pwd, string tipoId, string id)
        {
            try
            {
                clsDatosCliente DatosCliente = new clsDatosCliente();

                EquivalenciasBLL EquivalneciaBLL = new EquivalenciasBLL();
                gim_Equivalencias Equivalencias = new gim_Equivalencias();

                ObjSession ObjSesion = new ObjSession();
                ObjSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];

                string cod = string.Empty;
                string TipMsg;
                string incodigo = string.Empty;

                IClienteSoapServicev1p1 ClienteSoapServicev1p1 = new IClienteSoapServicev1p1();
                ServiceRequestHeader ServiceRequestHeader = new ServiceRequestHeader();
                UsuarioID usuario = new UsuarioID();
                Aplicacion aplicacion = new Aplicacion();
                Auditoria auditoria = new Auditoria();

                consultarDatosBasicosPersonaRequest cDBP = new consultarDatosBasicosPersonaRequest();
                consultarDatosBasicosPersonaResponse response = new consultarDatosBasicosPersonaResponse();
                TipoDocumento TipoDocumento = new TipoDocumento();
                DocumentoIdentidad documentoIdentidad = new DocumentoIdentidad();

                if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pwd))
                {
                    usuario.login = user;
                    usuario.password = pwd;
                    aplicacion.usuarioAPP = usuario;
                    auditoria.aplicacion = aplicacion;
                    ServiceRequestHeader.auditoria = auditoria;
                    ServiceRequestHeader.messageID = "consultarDatosBasicosPersonaRequest";
                    ClienteSoapServicev1p1.ServiceRequestHeaderValue = ServiceRequestHeader;

                    incodigo = "gim_tipo_identificacion";
                    // tipoId must convert to an integer; a non-numeric value throws and its
                    // message reaches strMensaje through the catch below.
                    Equivalencias = EquivalneciaBLL.GetEquivalencia(incodigo, Convert.ToInt32(tipoId), Convert.ToInt32(ObjSesion.cdgimnasio.ToString()), 2, 0);
                    if (Equivalencias != null)
                    {
                        if (Equivalencias.equi_strEquivalencia != null)
                        {
                            cod = Equivalencias.equi_strEquivalencia.ToString().Trim();
                        }
                    }

                    if (!string.IsNullOrEmpty(cod))
                    {
                        TipoDocumento.codigo = cod;
                        documentoIdentidad.numero = id;
                        documentoIdentidad.tipoDocumento = TipoDocumento;
                        cDBP.dni = documentoIdentidad;
                        // Only a mapped document type triggers the remote call. Otherwise "NoTI"
                        // is preserved, because the branch below writes a message only when none
                        // is set yet.
                        response = ClienteSoapServicev1p1.consultarDatosBasicosPersona(cDBP);
                    }
                    else
                    {
                        DatosCliente.strMensaje = "NoTI";
                    }

                    if (response.personaNatural != null)
                    {
                        // On a hit, LlenarEntidadCliente maps the person, and the requested type
                        // and number are copied onto the result.
                        DatosCliente = LlenarEntidadCliente(response.personaNatural, ObjSesion.cdgimnasio);
                        DatosCliente.strTipoId = tipoId;
                        DatosCliente.strIdCliente = id;
                        DatosCliente.strMensaje = "Exitoso";
                    }
                    else
                    {
                        if (DatosCliente.strMensaje == null || DatosCliente.strMensaje == "")
                        {
                            if (ClienteSoapServicev1p1.ServiceResponseHeaderValue.statusInfo.codeMajor.codigo == "SUCCESS")
                            {
                                DatosCliente.strMensaje = "NoCliente";
                            }
                            else
                            {
                                // The description is split on ':' and the third piece is cut from
                                // its second character through the first '.'. For "A: B: Persona
                                // no existe." the third piece is " Persona no existe.",
                                // IndexOf('.') is 18, and Substring(1, 18) gives "Persona no
                                // existe.". Fewer than two colons throws, and the catch returns
                                // that exception's message instead.
                                string[] mensaje = ClienteSoapServicev1p1.ServiceResponseHeaderValue.statusInfo.descripcion.text.Split(':');
                                TipMsg = mensaje[2].Substring(1, mensaje[2].IndexOf('.'));
                                DatosCliente.strMensaje = TipMsg;
                            }
                        }
                    }
                }
                else
                {
                    DatosCliente.strMensaje = "ErrorLogin";
                }
                return DatosCliente;
            }
            catch (Exception ex)
            {
                clsDatosCliente DatosCliente = new clsDatosCliente();
                DatosCliente.strMensaje = ex.Message;
                return DatosCliente;
            }
        }

        /// <summary>
        /// Sends a newly registered client to the external person service when the first
        /// configuration row enables that mode and holds credentials, decrypted with
        /// DesEncriptaRALTERO. The request carries the document, one residential address, the
        /// email, sex, birth date, one phone and the names split into given names and surnames. The
        /// response is not inspected, and the empty catch ignores any failure.
        /// </summary>
        private void GuardarClienteEAFIT()
        {
            try
            {
                List<tblConfiguracion> Configuracion = new List<tblConfiguracion>();
                DesEncriptaRALTERO desEncriptar = new DesEncriptaRALTERO();
                Configuracion = TraerConfiguracion();
                // Only the first configuration row is read; a bitModoEAFIT without a value counts
                // as disabled.
                if (Configuracion.Count > 0 && Configuracion != null)
                {
                    bool ModoEafit = false;
                    if (Configuracion[0].bitModoEAFIT.HasValue)
                    {
                        ModoEafit = Convert.ToBoolean(Configuracion[0].bitModoEAFIT.ToString());
                    }
                    else
                    {
                        ModoEafit = false;
                    }
                    if (ModoEafit)
                    {
                        string user;
                        string pwd;

                        // If either credential is missing both are left empty, which skips the
                        // call.
                        if (Configuracion[0].strUsuarioEAFIT != null && Configuracion[0].strContrasenaEAFIT != null)
                        {
                            user = desEncriptar.DesEncriptar(Configuracion[0].strUsuarioEAFIT.ToString());
                            pwd = desEncriptar.DesEncriptar(Configuracion[0].strContrasenaEAFIT.ToString());
                        }
                        else
                        {
                            user = string.Empty;
                            pwd = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pwd))
                        {

                            IClienteSoapServicev1p1 ClienteSoapServicev1p1 = new IClienteSoapServicev1p1();
                            ServiceRequestHeader ServiceRequestHeader = new ServiceRequestHeader();
                            UsuarioID usuario = new UsuarioID();
                            Aplicacion aplicacion = new Aplicacion();
                            Auditoria auditoria = new Auditoria();

                            TipoDocumento TipoDocumento = new TipoDocumento();
                            DocumentoIdentidad documentoIdentidad = new DocumentoIdentidad();
                            Direccion[] Direccion = new Direccion[1];
                            Direccion[0] = new Direccion();
                            Email[] Email = new Email[1];
                            Email[0] = new Email();
                            Demografia Demografia = new Demografia();
                            Persona Persona = new Persona();
                            PersonaNatural PersonaNatural = new PersonaNatural();

                            guardarPersonaRequest guardarPersonaRequest = new guardarPersonaRequest();
                            GeneroPersona GeneroPersona = new GeneroPersona();
                            TipoDireccion[] TipoDireccion = new TipoDireccion[1];
                            TipoDireccion[0] = new TipoDireccion();
                            Telefono[] Telefono = new Telefono[1];
                            Telefono[0] = new Telefono();
                            TipoTelefono TipoTelefono = new TipoTelefono();
                            ParteNombre[] ParteNombre = new ParteNombre[2];
                            ParteNombre[0] = new ParteNombre();
                            ParteNombre[1] = new ParteNombre();

                            guardarPersonaResponse response = new guardarPersonaResponse();
                            ServiceResponseHeader cabecera = new ServiceResponseHeader();
                            Pais pais = new Pais();
                            Departamento departamento = new Departamento();
                            Ciudad ciudad = new Ciudad();

                            EquivalenciasBLL EquivalenciaBLL = new EquivalenciasBLL();
                            gim_Equivalencias Equivalencias = new gim_Equivalencias();
                            SucursalesBll sucbll = new SucursalesBll();
                            gim_sucursales sucursal = new gim_sucursales();
                            GimnasioBll gybll = new GimnasioBll();
                            gim_gimnasio gym = new gim_gimnasio();

                            usuario.login = user;
                            usuario.password = pwd;
                            aplicacion.usuarioAPP = usuario;
                            auditoria.aplicacion = aplicacion;
                            ServiceRequestHeader.auditoria = auditoria;
                            ServiceRequestHeader.messageID = "guardarPersonaRequest";
                            // The credentials and message id ride in the request header attached
                            // to the client object, so the single guardarPersona call below
                            // carries them.
                            ClienteSoapServicev1p1.ServiceRequestHeaderValue = ServiceRequestHeader;

                            string _ElementoCFG = string.Empty;

                            string cod = string.Empty;
                            string Sexo;
                            ObjSession ObjSesion = new ObjSession();

                            DateTime FechaNacimiento;

                            _ElementoCFG = "gim_tipo_identificacion";
                            // The document type code comes from the equivalences table; when no
                            // equivalence row is returned, "CC" is used.
                            Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, Convert.ToInt32(ddl_Tipo_Doc.SelectedValue.ToString()), ObjSesion.cdgimnasio, 2, 0);
                            if (Equivalencias != null)
                            {
                                cod = Equivalencias.equi_strEquivalencia.ToString().Trim();
                            }
                            else
                            {
                                cod = "CC";
                            }

                            TipoDocumento.codigo = cod;
                            documentoIdentidad.numero = txt_Identificacion.Text.Trim();
                            documentoIdentidad.tipoDocumento = TipoDocumento;
                            Persona.dni = documentoIdentidad;
                            TipoDireccion[0].codigo = "R";
                            TipoDireccion[0].descripcion = "RESIDENCIA";
                            Direccion[0].direccion = txt_Direccion.Text.Trim();
                            Direccion[0].tipoDireccion = TipoDireccion;

                            string codigoDepto = string.Empty;
                            string codigoCiudad = string.Empty;
                            string codigoPais = string.Empty;
                            Int32 idciudad = 0;
                            Int32 iddepartamento = 0;
                            Int32 idpais = 0;

                            // City and department come from the gym found by the NIT of the branch
                            // looked up with ObjSesion.IdSucursal. cod is reused for that NIT
                            // after the document code was already copied into TipoDocumento.
                            sucursal = sucbll.GetSucursalById(ObjSesion.IdSucursal, ObjSesion.cdgimnasio);
                            if (sucursal != null)
                            {
                                cod = sucursal.suc_strfkGimnasioNit.ToString(); //Variable que contiene el nit del gimnasio
                                gym = gybll.GetGymByNit(cod);
                              
                                if (gym != null)
                                {
                                    idciudad = Convert.ToInt32(gym.gim_ciudad.ToString());
                                    iddepartamento = Convert.ToInt32(gym.gim_departamento.ToString());
                                }
                            }

                            // Region and locality are sent only when both ids are positive. The
                            // department equivalence also supplies the country id, so a country is
                            // added only after a department match.
                            if (idciudad > 0 && iddepartamento > 0)
                            {
                                _ElementoCFG = "gim_departamentos";
                                Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, iddepartamento, ObjSesion.cdgimnasio, 2, 0);
                                if (Equivalencias != null)
                                {
                                    codigoDepto = Equivalencias.equi_strEquivalencia.ToString();
                                    departamento.codigo = codigoDepto; //ESTE ES EL CODIGO DEPARTAMENTO
                                    Direccion[0].region = departamento;
                                    idpais = Convert.ToInt32(Equivalencias.equi_intCodDptoPais.ToString());
                                }

                                _ElementoCFG = "gim_ciudades";
                                Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, idciudad, ObjSesion.cdgimnasio, 2, iddepartamento);
                                if (Equivalencias != null)
                                {
                                    codigoCiudad = Equivalencias.equi_strEquivalencia.ToString();
                                    ciudad.codigo = codigoCiudad; //ESTE ES EL CODIGO DE LA CIUDAD
                                    Direccion[0].localidad = ciudad;
                                }
                            }

                            if (idpais > 0)
                            {
                                _ElementoCFG = "tblPaises";
                                Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, idpais, ObjSesion.cdgimnasio, 2, 0);
                                codigoPais = Equivalencias.equi_strEquivalencia.ToString();
                                pais.codigo = codigoPais;
                                Direccion[0].pais = pais;
                            }
                            //Fin Configuracion EAFIT Ciudad - Departamento - pais
                            if (Direccion[0] != null)
                            {
                                Persona.ubicacion = Direccion;
                            }
                            Email[0].address = txt_Correo.Text.Trim();
                            Email[0].principal = true;
                            Persona.emailContacto = Email;

                            _ElementoCFG = "gim_sexos";
                            // Sex is mapped through equivalence ids 1 or 2, depending on which
                            // radio is checked, not through the gym's sex codes that registrar
                            // stores. An unmapped sex sends an empty code.
                            if (rbtn_Sexo1.Checked) Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, 1, ObjSesion.cdgimnasio, 2, 0);
                            else Equivalencias = EquivalenciaBLL.GetEquivalencia(_ElementoCFG, 2, ObjSesion.cdgimnasio, 2, 0);

                            if (Equivalencias != null)
                            {
                                Sexo = Equivalencias.equi_strEquivalencia.ToString().Trim();
                            }
                            else
                            {
                                Sexo = string.Empty;
                            }

                            GeneroPersona.codigo = Sexo;
                            Demografia.sexo = GeneroPersona;

                            // Same day/month/year string as in registrar, parsed with the current
                            // culture.
                            FechaNacimiento = Convert.ToDateTime(ddl_Dia.SelectedItem + "/" + ddl_Mes.SelectedValue + "/" + ddl_Año.SelectedItem);

                            Demografia.fechaNacimiento = FechaNacimiento;
                            Demografia.fechaNacimientoSpecified = true;
                            PersonaNatural.demografia = Demografia;
                            TipoTelefono.codigo = "R";
                            Telefono[0].numero = txt_Telefono.Text.Trim();
                            Telefono[0].principal = true;
                            Telefono[0].tipoTelefono = TipoTelefono;
                            Persona.telefono = Telefono;

                            PersonaNatural.persona = Persona;
                            // The name goes in two parts: all given names under "NOMBRES", and
                            // both surnames joined by one space under "APELLIDOS".
                            // LlenarEntidadCliente splits that second part on spaces when reading
                            // a person back.
                            ParteNombre[0].parteNombreTipo = "NOMBRES";
                            ParteNombre[0].parteNombreValor = txt_Nombres.Text.Trim();
                            ParteNombre[1].parteNombreTipo = "APELLIDOS";
                            ParteNombre[1].parteNombreValor = txt_PrimerApellido.Text.Trim() + " " + txt_SegundoApellido.Text.Trim();
                            PersonaNatural.nombre = ParteNombre;
                            guardarPersonaRequest.personaNatural = PersonaNatural;

                            response = ClienteSoapServicev1p1.guardarPersona(guardarPersonaRequest);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps a person returned by the service into clsDatosCliente. The birth date is split into
        /// year, month and day, and the first phone, email and address are taken when present. A
        /// failure in the name or address part blanks only those fields; any other failure returns
        /// an empty object.
        /// </summary>
        private static clsDatosCliente LlenarEntidadCliente(PersonaNatural personaNatural, int cdGimnasio)
        {
            try
            {
                clsDatosCliente DatosCliente = new clsDatosCliente();
                EquivalenciasBLL EquivalenciasBLL = new EquivalenciasBLL();
                gim_Equivalencias Equivalencias = new gim_Equivalencias();
                string[] strApellido;
                string strKeyword = string.Empty;
                DatosCliente.dtmFechaNac = personaNatural.demografia.fechaNacimiento;
                DatosCliente.intAno = DatosCliente.dtmFechaNac.Year;
                DatosCliente.intMes = DatosCliente.dtmFechaNac.Month;
                DatosCliente.intDia = DatosCliente.dtmFechaNac.Day;

                strKeyword = "gim_sexos";
                if (personaNatural.demografia.sexo != null)
                {
                    // GetIdReal finds the equivalence for the service's sex code, and the local id
                    // is read from equi_intIdTabla. Without a sex the gender defaults to 1.
                    Equivalencias = EquivalenciasBLL.GetIdReal(strKeyword, personaNatural.demografia.sexo.codigo.ToString(), cdGimnasio, 2, 0);
                    DatosCliente.intGenero = Convert.ToInt32(Equivalencias.equi_intIdTabla.ToString());
                }
                else
                    DatosCliente.intGenero = 1;

                if (personaNatural.persona.telefono != null)
                    DatosCliente.strTelefono = personaNatural.persona.telefono[0].numero.ToString();
                else DatosCliente.strTelefono = string.Empty;

                if (personaNatural.persona.emailContacto != null)
                    DatosCliente.strCorreo = personaNatural.persona.emailContacto[0].address.ToString();
                else DatosCliente.strCorreo = string.Empty;

                try
                {
                    if (personaNatural.nombre[0].parteNombreValor != null)
                        DatosCliente.strNombre = personaNatural.nombre[0].parteNombreValor.ToString();
                    else DatosCliente.strNombre = string.Empty;

                    // The surname part is split on spaces. Two words become first and second
                    // surname. More words keep the first as first surname and join the rest with
                    // commas, so "Gomez de la Torre" gives "Gomez" and "de,la,Torre". One word
                    // becomes the first surname. A null surname part ends in the catch, which also
                    // blanks the given name.
                    if (personaNatural.nombre[1].parteNombreValor != null)
                        strApellido = personaNatural.nombre[1].parteNombreValor.ToString().Split(' ');
                    else strApellido = null;

                    if (strApellido.Length == 2)
                    {
                        DatosCliente.strPrimerApellido = strApellido[0].ToString();
                        DatosCliente.strSegundoApellido = strApellido[1].ToString();
                    }
                    else if (strApellido.Length > 2)
                    {
                        DatosCliente.strPrimerApellido = strApellido[0].ToString();
                        for (int i = 1; i < strApellido.Length; i++)
                        {
                            if (string.IsNullOrEmpty(DatosCliente.strSegundoApellido))
                                DatosCliente.strSegundoApellido = strApellido[i].ToString();
                            else
                                DatosCliente.strSegundoApellido += "," + strApellido[i].ToString();
                        }

                        DatosCliente.strSegundoApellido.TrimEnd(',');
                    }
                    else
                    {
                        DatosCliente.strPrimerApellido = personaNatural.nombre[1].parteNombreValor.ToString();
                        DatosCliente.strSegundoApellido = string.Empty;
                    }
                }
                catch
                {
                    DatosCliente.strNombre = string.Empty;
                    DatosCliente.strPrimerApellido = string.Empty;
                    DatosCliente.strSegundoApellido = string.Empty;
                }

                try
                {
                    // Only the first location's street address is read; a missing location array
                    // lands in the catch and yields an empty address.
                    if (personaNatural.persona.ubicacion[0].direccion != null)
                        DatosCliente.strDireccion = personaNatural.persona.ubicacion[0].direccion.ToString();
                    else DatosCliente.strDireccion = string.Empty;
                }
                catch
                {
                    DatosCliente.strDireccion = string.Empty;
                }

                return DatosCliente;
            }
            catch
            {
                clsDatosCliente ConsutaClienteWebsite = new clsDatosCliente();
                return ConsutaClienteWebsite;
            }
        }

        /// <summary>
        /// Reads Session["Empresa"] from the current HTTP context and returns a configuration list.
        /// Callers check the count, use only element 0, and fall back to their defaults when the
        /// list is empty.
        /// </summary>
        private static List<tblConfiguracion> TraerConfiguracion()
        {
            ConfiguracionBll ConfiguracionBll = new ConfiguracionBll();
            List<tblConfiguracion> Configuracion = new List<tblConfiguracion>();
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];
            return Configuracion;
        }

        #endregion Metodos

        #region ProactiveMethods

        /// <summary>
        /// Page method called from client script. It reports whether the gym's configuration allows
        /// alphanumeric identifications, and returns false when no configuration row is available.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool consultarIdClienteAlfanumerico()
        {
            List<tblConfiguracion> Configuracion = new List<tblConfiguracion>();
            Configuracion = TraerConfiguracion();
            if (Configuracion != null && Configuracion.Count > 0)
            {
                return Convert.ToBoolean(Configuracion[0].bitIdentificacionString.ToString());
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Suggests the next free client identification for the gym in Session["Empresa"]. Starting
        /// from TraerConsecutivo, it increments while the number already belongs to a client: if
        /// 100 and 101 exist and 102 does not, it returns 102. A start of 0 or less is returned
        /// unchanged, and no session or any exception returns 0.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static int Consecutivo()
        {
            try
            {
                //recibimos el cdg del gimnasio desde una session que viene de RALTERO
                ObjSession Empresa = new ObjSession();
                Funciones fn = new Funciones();
                Empresa = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];
                if (Empresa == null) {
                    return 0;
                }

                int cons = fn.TraerConsecutivo(Empresa.cdgimnasio);
                ClientesBll cli = new ClientesBll();

                if (cons > 0)
                {
                    // Each candidate costs one existence lookup, so a long run of taken numbers
                    // means one query per number.
                    while (cli.BuscarIdClienteExistente(cons.ToString(), Empresa.cdgimnasio))
                        cons++;
                }
                
                return cons;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Tells the page whether an identification already belongs to a client of the session's
        /// gym. A missing session or an exception also returns false, so false alone does not prove
        /// the number is free.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool consultarIdCliente(string IdCliente)
        {
            try
            {
                //recibimos el cdg del gimnasio desde una session que viene de RALTERO
                ObjSession Empresa = new ObjSession();
                Empresa = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];
                if (Empresa == null) {
                    return false;
                }

                ClientesBll cli = new ClientesBll();
                bool existe = cli.BuscarIdClienteExistente(IdCliente, Empresa.cdgimnasio);
                return existe;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches a person from the external service when the first configuration row holds both
        /// credentials and they decrypt to non-empty text. In every other case, and on any
        /// exception, it returns a new clsDatosCliente without a message.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static clsDatosCliente DatosClienteEAFIT(string tipoId, string id)
        {
            try
            {
                DesEncriptaRALTERO desEncriptar = new DesEncriptaRALTERO();
                List<tblConfiguracion> Configuracion = new List<tblConfiguracion>();
                clsDatosCliente DatosClienteEAFIT = new clsDatosCliente();
                string user = string.Empty;
                string pwd = string.Empty;
                Configuracion = TraerConfiguracion();
                if (Configuracion.Count > 0 && Configuracion != null)
                {
                    if (!string.IsNullOrEmpty(Configuracion[0].strUsuarioEAFIT.ToString()) && !string.IsNullOrEmpty(Configuracion[0].strContrasenaEAFIT.ToString()))
                    {
                        user = desEncriptar.DesEncriptar(Configuracion[0].strUsuarioEAFIT.ToString());
                        pwd = desEncriptar.DesEncriptar(Configuracion[0].strContrasenaEAFIT.ToString());
                        if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(pwd))
                        {
                            DatosClienteEAFIT = GetClienteEafit(user, pwd, tipoId, id);
                        }
                        return DatosClienteEAFIT;
                    }
                    else
                    {
                        return DatosClienteEAFIT;
                    }
                }
                else
                {
                    return DatosClienteEAFIT;
                }
            }
            catch (Exception ex)
            {
                clsDatosCliente DatosClienteEAFIT = new clsDatosCliente();
                return DatosClienteEAFIT;
            }
        }

        /// <summary>
        /// Reports whether the first configuration row enables the external-service mode; no row or
        /// a conversion error gives false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ModoEafit()
        {
            try
            {
                List<tblConfiguracion> Configuracion = new List<tblConfiguracion>();
                bool ModoEafit = false;
                Configuracion = TraerConfiguracion();
                if (Configuracion != null && Configuracion.Count > 0)
                {
                    ModoEafit = Convert.ToBoolean(Configuracion[0].bitModoEAFIT.ToString());
                }
                return ModoEafit;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whether a guardian is required and the age of majority, from the first
        /// configuration row. Each value defaults to false or 0 when it or the row is missing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static clsConfiguracion ExigeAcudiente()
        {
            List<tblConfiguracion> Configuracion = new List<tblConfiguracion>();

            clsConfiguracion config = new clsConfiguracion();

            Configuracion = TraerConfiguracion();
            if (Configuracion != null && Configuracion.Count > 0)
            {
                if(Configuracion[0].bitExigirAcudiente != null) config.bitExigeAcudiente = Convert.ToBoolean(Configuracion[0].bitExigirAcudiente.ToString());
                else config.bitExigeAcudiente = false;

                if (Configuracion[0].intAnosMayoriaEdad != null) config.intMayoriaEdad = Convert.ToInt32(Configuracion[0].intAnosMayoriaEdad.ToString());
                else config.intMayoriaEdad = 0;
            }
            return config;
        }

        /// <summary>
        /// Looks up a guardian in the session's gym. It uses the numeric identification when
        /// IsNumeric3 accepts the input and the string identification otherwise. A match is reduced
        /// to a new object with only the identification and names before it goes back to the page;
        /// for no match, whatever the lookup returned is passed back unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static gim_clientes GetAcudiente(string idAcudiente)
        {
            gim_clientes acudiente = new gim_clientes();
            ClientesBll cliente = new ClientesBll();
            Funciones Func = new Funciones();
            ObjSession Empresa = new ObjSession();
            Empresa = (ObjSession)System.Web.HttpContext.Current.Session["Empresa"];

            if (Func.IsNumeric3(idAcudiente))
            {
                acudiente = cliente.GetClienteByIdentificacion(idAcudiente, Empresa.cdgimnasio);
            }
            else
            {
                acudiente = cliente.GetClienteByIdentifiString(idAcudiente, Empresa.cdgimnasio);
            }

            //Solo se devuelve lo que usa el formulario: la identificación y el nombre del acudiente
            if (acudiente != null)
                acudiente = new gim_clientes { cli_identifi = acudiente.cli_identifi, cli_nombres = acudiente.cli_nombres, cli_primer_apellido = acudiente.cli_primer_apellido, cli_segundo_apellido = acudiente.cli_segundo_apellido };

            return acudiente;
        }

        #endregion ProactiveMethods
    }
}
