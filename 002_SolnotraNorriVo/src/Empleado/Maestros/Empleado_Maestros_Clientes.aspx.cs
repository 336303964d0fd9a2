/*
 * Serves an employee-facing client maintenance page, scoped to the gym and branch held in the
 * "Empleado" session object. On the first GET, Page_Load fills public string properties with HTML
 * option markup for the dropdowns from that gym's lookup data. Static WebMethods answer the page's
 * later requests: client search and detail, department and city cascades, stored images as Base64,
 * and permissions from a SOAP service. Each WebMethod rereads the session itself, so no state
 * carries between calls except that session entry. Static helpers send a welcome e-mail, fetch the
 * next consecutive number and validate client form data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Clientes : System.Web.UI.Page
    {
        /// <summary>
        /// Emptied at the start of every Page_Load and set to "Error," plus the exception message
        /// when first-load building fails, so the rendered page carries the failure text.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        protected HiddenField hdidedit;
        protected HiddenField hdLogoBase64;
        protected HiddenField hdLogo2Base64;
        /// <summary>
        /// Option markup for the gym's identification types. Unlike the other lists it has no
        /// "Seleccione" placeholder entry.
        /// </summary>
        public string tiposIdentificacion { get; set; }
        /// <summary>
        /// Option markup for neighborhoods, starting with a placeholder whose value is '0' so an
        /// unchosen dropdown posts 0.
        /// </summary>
        public string barriosMaestro { get; set; }
        /// <summary>
        /// Option markup for the gym's branches, with the same '0' placeholder as the neighborhood
        /// list.
        /// </summary>
        public string sucursales { get; set; }
        /// <summary>
        /// Option markup for income levels. Its '0' placeholder is explicitly marked selected.
        /// </summary>
        public string ingresos { get; set; }
        /// <summary>
        /// Option markup for countries, with a selected '0' placeholder. The chosen country id
        /// feeds getDepartamentos.
        /// </summary>
        public string pais { get; set; }
        /// <summary>
        /// Propiedad para contener los parametros que se le pasan a las paginas por qs
        /// </summary>
        public string parametrosPantalla { get; set; }
        /// <summary>
        /// Runs on every request, but only clears the error field and reads the session on
        /// postbacks. All dropdown data is built on the first GET, and every lookup is keyed by
        /// session_Emp.cdgimnasio. An exception stops the remaining lists from being built; lists
        /// finished before it keep their markup and the message goes to hdMensajeError.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError.Value = "";

                // Read before the IsPostBack test so session_Emp is set on postbacks too. The cast
                // gives null when the session has no "Empleado" entry.
                session_Emp = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // When this check fails, the method returns before any list is built, so every
                    // dropdown property keeps its initial value.
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;
                    // Query string that passes the gym id to other pages; gym 15 gives "?id=15".
                    parametrosPantalla = "?id=" + session_Emp.cdgimnasio;
                    TipoIdentificacionBll tipoIdentificacionBll = new TipoIdentificacionBll();
                    tiposIdentificacion = "";

                    List<gim_tipo_identificacion> lstTipoIdentificacion = tipoIdentificacionBll.ListaTipoIdentificacionByGym(session_Emp.cdgimnasio);
                    // Appending an empty string adds no placeholder, so the first identification
                    // type is the first option.
                    tiposIdentificacion += "";
                    foreach (var item in lstTipoIdentificacion)
                    {
                        // Trim runs first, then every carriage return and line feed is removed, so
                        // the markup stays on one line. For code 3 and description "CC\r\n" this
                        // gives <option id=tipid_3 value='3'>CC</option>.
                        tiposIdentificacion += "<option id=tipid_" + item.tipoiden_codigo + " value='" + item.tipoiden_codigo + "'>" + item.tipoiden_descripc.Trim().Replace("\n", null).Replace("\r", null) + "</option>";
                    }
                    BarriosBll barriosBll = new BarriosBll();
                    barriosMaestro = "";

                    List<gim_barrios> bar = barriosBll.listadoBarriosByGym(session_Emp.cdgimnasio);
                    barriosMaestro += "<option value='0'>Seleccione</option>";
                    foreach (var item in bar)
                    {
                        // Same shape with a "bar_" id prefix; only the ends of the description are
                        // trimmed, not inner line breaks.
                        barriosMaestro += "<option id=bar_" + item.bar_codigo + " value='" + item.bar_codigo + "'>" + item.bar_descripcion.Trim() + "</option>";
                    }

                    SucursalesBll suc = new SucursalesBll();
                    sucursales = "";

                    var suc2 = suc.listaSucursalesByGym(session_Emp.cdgimnasio);
                    sucursales += "<option value='0'>Seleccione</option>";
                    foreach (var item in suc2)
                    {
                        // Branch options use the string code as both id suffix and value, and the
                        // name is inserted without trimming.
                        sucursales += "<option id=suc_" + item.suc_strCodigo + " value='" + item.suc_strCodigo + "'>" + item.suc_strNombre + "</option>";
                    }

                    gim_sucursales branch = new gim_sucursales();
                    // Looks up the employee's current branch to get its three custom field labels.
                    // Each label must be non-null here, because ToString is called on it; a null
                    // label throws and the catch reports it.
                    branch = suc.GetBranchById(session_Emp.IdSucursal, session_Emp.cdgimnasio);
                    if (branch != null)
                    {
                        campo1 = branch.suc_strDescripcionCampo1.ToString();
                        campo2 = branch.suc_strDescripcionCampo2.ToString();
                        campo3 = branch.suc_strDescripcionCampo3.ToString();
                    }

                    // Stores the gym-level answer to whether client identifications are
                    // alphanumeric, the same check the parameterless WebMethod exposes.
                    Cli_IdentifiString = consultarIdClienteAlfanumerico(session_Emp.cdgimnasio);

                    NivelIngresosBll nivIng = new NivelIngresosBll();
                    ingresos = "";

                    // Income levels are shown by their range text and posted by their code.
                    var niv = nivIng.GetAllGym(session_Emp.cdgimnasio);
                    ingresos += "<option value='0' selected='selected'>Seleccione</option>";
                    foreach (var item in niv)
                    {
                        ingresos += "<option id=ingre_" + item.niving_codigo + " value='" + item.niving_codigo + "'>" + item.niving_rango + "</option>";
                    }

                    PaisesBll paisBll = new PaisesBll();
                    pais = "";

                    var ListPais = paisBll.obtenerTodos(session_Emp.cdgimnasio);
                    pais += "<option value='0' selected='selected'>Seleccione</option>";
                    foreach (var item in ListPais)
                    {
                        pais += "<option id=pais_" + item.pai_codigo + " value='" + item.pai_codigo + "'>" + item.pai_nombre + "</option>";
                    }

                    ConfiguracionBll confService = new ConfiguracionBll();
                    tblConfiguracion datos = new tblConfiguracion();
                    // Gym configuration decides whether the guardian section is shown.
                    datos = confService.GetConfiguration(session_Emp.cdgimnasio);

                    if (datos != null)
                    {
                        // True only when bitExigirAcudiente has a value and that value is true; a
                        // missing value counts as not required.
                        var requiereAcudiente = (datos.bitExigirAcudiente.HasValue && Convert.ToBoolean(datos.bitExigirAcudiente));
                        if (requiereAcudiente)
                        {
                            // Set only in the required case; otherwise acudientePermiso keeps
                            // whatever value it already had.
                            acudientePermiso = "block";
                        }
                    }

                    // Appends with +=, so the placeholder goes after anything ListComercial
                    // already holds.
                    ListComercial += "<option value='0' selected='selected'>Seleccione</option>";
                    EmpleadosBll empleadosBll = new EmpleadosBll();
                    DataTable Lis = new DataTable();

                    // Active employees come back as a DataTable and are read by column name, so
                    // the "identifica" and "nombres" columns must exist.
                    Lis = empleadosBll.GetListadoEmpleadosActivos(session_Emp.cdgimnasio);
                    foreach (DataRow item in Lis.Rows)
                    {
                        // Options carry the employee identification as value and the name as text,
                        // with no id attribute.
                        ListComercial += "<option value='" + item["identifica"].ToString() + "'>" + item["nombres"].ToString() + "</option>";
                    }

                }
            }
            catch (Exception ex)
            {
                // Shows the message with an "Error," prefix and no space, e.g. "Error,Timeout".
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Builds and sends the welcome e-mail for a new client and returns true once the send call
        /// returns. If the client is found by identification and gym, the stored e-mail is the
        /// recipient and fills the mail token. Otherwise the correo argument is used for both. A
        /// null session or any other failure is swallowed and returns false.
        /// </summary>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio,
            string NombreSucursal, string NombreGimnasio)
        {
            bool resultado = false;
            try
            {
                // The gym name in the subject comes from this session, not from the NombreGimnasio
                // argument.
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                gim_clientes datos = new gim_clientes();
                ClientesBll clientesBll = new ClientesBll();
                datos = clientesBll.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);
                // Always empty, so every ##LinkEncuestaMedica## token is replaced with nothing.
                string LinkEncuestaMedica = "";

                if (datos != null)
                {
                    EnvioMail correoEnvio = new EnvioMail();
                    FormatoCorreoBll formatosBLL = new FormatoCorreoBll();
                    // Tries the gym's "Bienvenida" template first. A null or empty template falls
                    // back to the built-in HTML body below.
                    var cuerpoCorreo = formatosBLL.GetCuerpoFormato("Bienvenida", datos.cdgimnasio);
                    if (cuerpoCorreo != null && cuerpoCorreo != string.Empty)
                    {
                        // Each token is replaced in three spellings: as written, all lowercase and
                        // all uppercase. "##nombrecliente##" and "##NOMBRECLIENTE##" are filled,
                        // but a mixed form such as "##Nombrecliente##" is left as is. The
                        // as-written spelling gets nombre untrimmed; the other two get it trimmed.
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##CorreoCliente##", datos.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), datos.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), datos.cli_mail.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##LinkEncuestaMedica##", LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkEncuestaMedica.Trim());
                    }
                    else
                    {
                        cuerpoCorreo = @"Cordial saludo, <br/> <br/> Se ha realizo la creación del cliente:<br/> 
                                ##NombreCliente##, ##CorreoCliente##,
                                <br/>Sucursal: ##NombreSucursal##,
                               <br/> Gymnasio: ##NombreGimnasio##,
                               <br/> ##LinkEncuestaMedica##
                               <br/>Por favor no responder este email, es informativo.";
                        // In the fallback body for a found client, the name argument is replaced
                        // by the stored names. For "Ana", "Ruiz" and a null second surname this
                        // gives "Ana Ruiz ", because null concatenates as empty.
                        nombre = datos.cli_nombres + " " + datos.cli_primer_apellido + " " + datos.cli_segundo_apellido;
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##CorreoCliente##", datos.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), datos.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), datos.cli_mail.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##LinkEncuestaMedica##", LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkEncuestaMedica.Trim());
                    }
                    // The recipient is cli_mail untrimmed, while the body uses the trimmed
                    // address.
                    correoEnvio.Enviar_Correo_Desde_Gimnasio(cdgimnasio, datos.cli_mail, session.NombreGimnasio + " - ¡Confirmación de registro!", cuerpoCorreo);
                    resultado = true;
                }
                else
                {
                    // No stored client matched, so the template is looked up by the cdgimnasio
                    // argument, and the passed name and address fill the tokens.
                    EnvioMail correoEnvio = new EnvioMail();
                    FormatoCorreoBll formatosBLL = new FormatoCorreoBll();
                    var cuerpoCorreo = formatosBLL.GetCuerpoFormato("Bienvenida", cdgimnasio);
                    if (cuerpoCorreo != null && cuerpoCorreo != string.Empty)
                    {
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##LinkEncuestaMedica##", LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkEncuestaMedica.Trim());
                    }
                    else
                    {
                        cuerpoCorreo = @"Cordial saludo, <br/> <br/> Se ha realizo la creación del cliente:<br/> 
                                ##NombreCliente##, ##CorreoCliente##,
                                <br/>Sucursal: ##NombreSucursal##,
                               <br/> Gymnasio: ##NombreGimnasio##,
                               <br/> ##LinkEncuestaMedica##
                               <br/>Por favor no responder este email, es informativo.";
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        cuerpoCorreo = cuerpoCorreo.Replace("##LinkEncuestaMedica##", LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkEncuestaMedica.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkEncuestaMedica.Trim());
                    }
                    // The correo argument is the recipient here, so it must be a usable address.
                    correoEnvio.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, session.NombreGimnasio + " - ¡Confirmación de registro!", cuerpoCorreo);
                    resultado = true;
                }
                return resultado;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the gym's next client consecutive from ClientesBll.GetConsecutivo; failures go
        /// to the caller.
        /// </summary>
        public static int TraerConsecutivo(int cdgimnasio)
        {
            try
            {
                ClientesBll consecutivo = new ClientesBll();
                return consecutivo.GetConsecutivo(cdgimnasio);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Valida los datos recogidos en el formulario
        /// </summary>
        /// <param name="patient">Datos del formulario</param>
        /// <returns>Retorna true si los datos son validos; lanza una excepcion con el primer error encontrado</returns>
        static bool validateClient(ePatient patient, int cdgimnasio)
        {
            try
            {
                // Checks run in a fixed order, and the first failure throws with its Spanish
                // message. That order decides which single error the user sees. Name and surname
                // must be non-empty and pass the letters/numbers/space check. The address only has
                // to pass ValidateValidAddres.
                AppCode.Funciones functions = new Funciones();

                if (!functions.ValidateNoEmpty(patient.nameClient))
                {
                    throw new Exception("Por favor ingrese el nombre.");
                }
                else
                {
                    if (!functions.SoloLetrasYNumerosYEspacio(patient.nameClient))
                    {
                        throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
                    }
                }
                if (!functions.ValidateNoEmpty(patient.lastNameClient))
                {
                    throw new Exception("Por favor ingrese el apellido.");
                }
                else
                {
                    if (!functions.SoloLetrasYNumerosYEspacio(patient.lastNameClient))
                    {
                        throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
                    }
                }
                if (!functions.ValidateValidAddres(patient.addressClient))
                {
                    throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
                }
                // An empty phone is not an error. It is set to null on the caller's patient
                // object, so the caller receives the normalized value.
                if (!functions.ValidateNoEmpty(patient.phoneClient))
                {
                    patient.phoneClient = null;
                }
                else
                {
                    if (!functions.IsNumeric(patient.phoneClient))
                    {
                        throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
                    }
                }
                if (!functions.ValidateNoEmpty(patient.officePhoneClient))
                {
                    patient.officePhoneClient = null;
                }
                else
                {
                    if (!functions.IsNumeric(patient.officePhoneClient))
                    {
                        throw new Exception("Solo se permiten números sin espacios en el campo teléfono oficina.");
                    }
                }
                if (!functions.ValidateNoEmpty(patient.cellPhoneClient))
                {
                    patient.cellPhoneClient = null;
                }
                else
                {
                    if (!functions.IsNumeric(patient.cellPhoneClient))
                    {
                        throw new Exception("Solo se permiten números sin espacios en el campo celular.");
                    }
                }
                // E-mail is required. The validity check also receives the client id and gym, not
                // only the address.
                if (!functions.ValidateNoEmpty(patient.mailClient))
                {
                    throw new Exception("Por favor ingrese el correo electrónico.");
                }
                else
                {
                    if (!functions.ValidateValidEmail(patient.mailClient, patient.idClient, cdgimnasio))
                    {
                        throw new Exception("Formato de correo electrónico inválido.");
                    }
                }
                // Gender must pass IsNumeric2 before Convert.ToInt32, and then be valid for the
                // gym. Both failures give the same message.
                if (functions.IsNumeric2(patient.genderClient))
                {
                    if (!functions.ValidateGender(Convert.ToInt32(patient.genderClient),cdgimnasio))
                        throw new Exception("El genero enviado no es valido.");
                }
                else
                    throw new Exception("El genero enviado no es valido.");


                return true;

            }
            catch (Exception ex)
            {
                // Rethrows so the caller receives the first validation message.
                throw ex;
            }
        }
        /// <summary>
        /// Metodo para indicar si el identificación (Cédula, NIT, etc) de los clientes, es String o Integer
        /// </summary>
        /// <returns>Retorna true si es String y false si es Integer</returns>
        [WebMethod]
        public static bool consultarIdClienteAlfanumerico()
        {
            try
            {
                // A missing session throws, and the catch turns it into false, the same result as
                // a numeric-identification gym.
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return consultarIdClienteAlfanumerico(session.cdgimnasio);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Like most WebMethods below, this reads "Empleado" from the session and throws
        /// "DeadSession" when it is absent. Searches clients of the session's gym and branch by the
        /// given search type and text.
        /// </summary>
        [WebMethod]
        public static List<ClientesConsulta> cargarClientes(int tipo, string busqueda)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return listCliente(session.cdgimnasio, session.IdSucursal, tipo, busqueda);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the client entity found by identification within the session's gym, as the
        /// lookup returns it, for the edit form.
        /// </summary>
        [WebMethod]
        public static gim_clientes cargarEditarClientes(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                ClientesBll clientesBll = new ClientesBll();
                gim_clientes dato = clientesBll.GetClienteByIdentificacionYGym(id, session.cdgimnasio);
                return dato;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Builds "names first-surname second-surname" with null parts as empty. "Ana", null,
        /// "Ruiz" gives "Ana  Ruiz" with two spaces. A null id returns "". If no client matches,
        /// dato is null and reading its names throws.
        /// </summary>
        [WebMethod]
        public static string getReferName(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                if (id != null)
                {
                    ClientesBll clientesBll = new ClientesBll();
                    gim_clientes dato = clientesBll.GetClienteByIdentificacionYGym(id, session.cdgimnasio);
                    return (dato.cli_nombres ?? "") + " " + (dato.cli_primer_apellido ?? "") + " " + (dato.cli_segundo_apellido ?? "");

                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists a country's departments for the session's gym as Description/Value pairs, with the
        /// code converted to string, for a cascading dropdown.
        /// </summary>
        [WebMethod]
        public static List<Departamento> getDepartamentos(int idPais)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                DepartamentosBll departamentosBll = new DepartamentosBll();
                List<Departamento> lstDepartamento = new List<Departamento>();
                List<gim_departamentos> lstDptosDB = new List<gim_departamentos>();
                lstDptosDB = departamentosBll.getDepartamentoPaisList(idPais, session.cdgimnasio);

                foreach (var dep in lstDptosDB)
                {
                    Departamento d = new Departamento();
                    d.Description = dep.dep_nombre;
                    d.Value = dep.dep_codigo.ToString();
                    lstDepartamento.Add(d);
                }

                return lstDepartamento;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Cities of a department for the session's gym, mapped to the same Departamento pair type
        /// so the client can fill dropdowns the same way.
        /// </summary>
        [WebMethod]
        public static List<Departamento> getCiudad(int idDepartamento)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                CiudadesBll ciudadesBll = new CiudadesBll();
                List<Departamento> lstCiudad = new List<Departamento>();
                List<gim_ciudades> lstCiudadesDB = new List<gim_ciudades>();
                lstCiudadesDB = ciudadesBll.listaCiudadesByDepartmentGym(session.cdgimnasio, idDepartamento);

                foreach (var ciud in lstCiudadesDB)
                {
                    Departamento c = new Departamento();
                    c.Description = ciud.ciu_nombre;
                    c.Value = ciud.ciu_codigo.ToString();
                    lstCiudad.Add(c);
                }

                return lstCiudad;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Unlike most methods here, a missing session returns null instead of throwing. Each row
        /// overwrites the same object, so with several rows the last one wins. An empty table
        /// returns a default ePaciente.
        /// </summary>
        [WebMethod]
        public static ePaciente cargarInfoPaciente(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    return null;
                ClientesBll clientesBll = new ClientesBll();
                DataTable dt = clientesBll.consularInformacionPacienteWeb(session.cdgimnasio, id);
                ePaciente paciente = new ePaciente();

                foreach (DataRow item in dt.Rows)
                {
                    // Database nulls arrive as DBNull, whose ToString is empty, so missing values
                    // become "" in these three fields.
                    paciente.FechaCita = item["FechaCita"] != null ? item["FechaCita"].ToString() : "";
                    paciente.Disentimiento = item["Disentimiento"] != null ? item["Disentimiento"].ToString() : null;
                    paciente.Atendida = item["Atendida"] != null ? item["Atendida"].ToString() : "";
                    // Only a stored true value counts as fit; false or DBNull counts as not fit.
                    paciente.Apto = item["Apto"] != DBNull.Value && Convert.ToBoolean(item["Apto"]);
                }

                return paciente;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the client's stored cli_imgdisentimiento image as Base64, or "" when none is
        /// stored. An unknown id makes dato null and throws.
        /// </summary>
        [WebMethod]
        public static string convertImage(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                ClientesBll clientesBll = new ClientesBll();
                gim_clientes dato = clientesBll.GetClienteByIdentificacionYGym(id, session.cdgimnasio);
                string dataBase = "";
                if (dato.cli_imgdisentimiento != null)
                {
                    byte[] imagen = dato.cli_imgdisentimiento.ToArray();
                    dataBase = Convert.ToBase64String(imagen);
                }
                return dataBase;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same as convertImage, but for cli_imgAutorizacionMenor.
        /// </summary>
        [WebMethod]
        public static string convertImage2(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                ClientesBll clientesBll = new ClientesBll();
                gim_clientes dato = clientesBll.GetClienteByIdentificacionYGym(id, session.cdgimnasio);
                string dataBase = "";
                if (dato.cli_imgAutorizacionMenor != null)
                {
                    byte[] imagen = dato.cli_imgAutorizacionMenor.ToArray();
                    dataBase = Convert.ToBase64String(imagen);
                }
                return dataBase;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// FotoCliente is an instance member, so a new page object is created only to call it with
        /// the trimmed id and the session's gym.
        /// </summary>
        [WebMethod]
        public static string convertImage3(string id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                Empleado_Maestros_Clientes _clienteService = new Empleado_Maestros_Clientes();

                return _clienteService.FotoCliente((id).Trim(), session.cdgimnasio);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Asks the SOAP service for permission details with the "ListarPorIdentification"
        /// operation, the id as text and the session's cdgimnasio_MSW, a different gym key from
        /// cdgimnasio. Columns are read by position: 0 detail id, 1 role, 2 permission, 3 active.
        /// Column 3 must read "True" or "False". A missing session returns null.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification(int id)
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    return null;
                List<PermissionDetail> _permissions = new List<PermissionDetail>();
                Solnotra.NorriVo.wsMelleTia.wsMelleTiaSoapClient _wsPermission = new wsMelleTia.wsMelleTiaSoapClient();
                DataTable dt = _wsPermission.ConsultarPermisos(0, "ListarPorIdentification", id.ToString(), session.cdgimnasio_MSW);

                foreach (DataRow item in dt.Rows)
                {
                    var _p = new PermissionDetail();
                    _p.idPermissionDetail = Convert.ToInt32(item[0].ToString());
                    _p.idRoll = Convert.ToInt32(item[1].ToString());
                    _p.idPermission = Convert.ToInt32(item[2].ToString());
                    _p.activo = Convert.ToBoolean(item[3].ToString());
                    _permissions.Add(_p);
                }

                return _permissions;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the logged-in employee's identification, throwing "DeadSession" without a
        /// session.
        /// </summary>
        [WebMethod]
        public static string GetUserIdFromSession()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                return session.IdentificacionUsuario;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Drops a fixed 22-character prefix and decodes the rest. A prefix followed by "AQID"
        /// gives bytes 1, 2, 3. Null input, input shorter than 22 characters, or invalid Base64
        /// returns null through the catch.
        /// </summary>
        public static byte[] Base64ToImage(String base64String)
        {
            try
            {
                base64String = base64String.Remove(0, 22);
                Byte[] bytes = Convert.FromBase64String(base64String);

                return bytes;
            }

            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// Returns the current branch's three custom field labels, like Page_Load, but via
        /// GetSucursalById and without ToString, so null labels pass through as null. A missing
        /// branch throws.
        /// </summary>
        [WebMethod]
        public static TextFields loadTextField()
        {
            try
            {
                ObjSession session = new ObjSession();
                session = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session == null)
                    throw new Exception("DeadSession");
                SucursalesBll eBranch = new SucursalesBll();
                gim_sucursales branch = eBranch.GetSucursalById(session.IdSucursal, session.cdgimnasio);
                TextFields Field = new TextFields();
                Field.Field1 = branch.suc_strDescripcionCampo1;
                Field.Field2 = branch.suc_strDescripcionCampo2;
                Field.Field3 = branch.suc_strDescripcionCampo3;

                return Field;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
