/*
 * Backs an employee page for a gym's clients: page methods return sorted combo options, the next
 * client consecutive and a filtered client search flattened into ClientesConsulta rows. Helpers
 * validate client data, send a welcome mail with a medical-survey link, change a client's
 * identification by stored procedure, and save, delete or fetch photos. Most data access goes
 * through BLL objects built with the gym code. The "Empleado" session object supplies the gym for
 * the search and the gym name for the mail subject. Photos saved as {identification}.jpg in a
 * per-gym folder under images/FotosUsuarios are read back over HTTP by FotoCliente, with the
 * client record's photo as fallback.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MSCaptcha;
using Solnotra.NorriVo.AppCode;
using System.IO;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System.Collections.Generic;
using System.Text;
using NorriVo.Core.Entidades;
using System.Net;


namespace Solnotra.NorriVo.Empleado.Modulo
{
    /// <summary>
    /// Pagina del modulo de clientes del empleado.
    /// </summary>
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        /// <summary>
        /// carga la lista del combo de sexo
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistGenre(int cdgimnasio)
        {
            var func = new Funciones();
            List<DropDownInfoEntityString> cargaLista = new List<DropDownInfoEntityString>();
            SexosBll sxbll = new SexosBll(cdgimnasio);
            // The gym code goes both to the BLL constructor and to the query, unlike the
            // type-person and tax-system lists, whose query takes no argument.
            cargaLista = sxbll.GetDropDownListInfo(cdgimnasio);
            // Sorts by Description with the default string comparison, so the combo shows entries
            // alphabetically; an empty result stays an empty list.
            List<DropDownInfoEntityString> Lista = cargaLista.OrderBy(o => o.Description).ToList();

            return Lista;

        }
        /// <summary>
        /// carga la lista del combo del tipo de persona
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistTypePerson(int cdgimnasio)
        {
            try
            {
                var func = new Funciones();
                List<DropDownInfoEntityString> cargaLista = new List<DropDownInfoEntityString>();
                TypePersonBll sxbll = new TypePersonBll(cdgimnasio);
                // Same shape as the sex list: build the BLL for the gym, fetch, then order by
                // Description; any failure reaches the calling script as an exception from the
                // page method.
                cargaLista = sxbll.GetDropDownListInfo();
                List<DropDownInfoEntityString> Lista = cargaLista.OrderBy(o => o.Description).ToList();

                return Lista;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }


        }
        /// <summary>
        /// carga la lista del combo del sistema tributario
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistTaxSystem(int cdgimnasio)
        {
            try
            {
                var func = new Funciones();
                List<DropDownInfoEntityString> cargaLista = new List<DropDownInfoEntityString>();
                TaxSystemBLL sxbll = new TaxSystemBLL(cdgimnasio);
                // Tax-system options follow the same fetch-and-sort path, and the catch passes any
                // exception on to the caller.
                cargaLista = sxbll.GetDropDownListInfo();
                List<DropDownInfoEntityString> Lista = cargaLista.OrderBy(o => o.Description).ToList();

                return Lista;
            }
            catch (System.Exception ex)
            {

                throw ex;
            }


        }

        /// <summary>
        ///  consulta si la identificacion del cliente es alfanumerica
        ///  (the page's web method of this name is the one that reads the gym from the session: two web methods of one name stop every web method of the page)
        /// </summary>
        public static bool consultarIdClienteAlfanumerico(int cdgimnasio)
        {
            // Without the WebMethod attribute this is callable only from server code; it returns
            // whatever the configuration BLL reports for the given gym.
            ConfiguracionBll confbll = new ConfiguracionBll(cdgimnasio);
            bool config = confbll.ValidarIdentificacionString(cdgimnasio);
            return config;
        }

        #region Validaciones ingreso clientes

        /// <summary>
        /// Traer Consecutivo consecutivo clientes
        /// </summary>
        [System.Web.Services.WebMethod]
        public static int TraerConsecutivo(int cdgimnasio)
        {
            // Returns the consecutive number computed by the client BLL for the gym, unchanged.
            ClientesBll clBll = new ClientesBll(cdgimnasio);
            var cons = clBll.GetConsecutivo(cdgimnasio);
            return cons;
        }

        /// <summary>
        /// Se validan los datos antes de enviarlos a guardar
        /// </summary>
        private static bool validateClient(ePatient patient, int cdgimnasio)
        {

            // Checks run in a fixed order and stop at the first failure by throwing an Exception
            // with a Spanish message; the method never returns false, so callers treat any
            // exception as a failed validation.
            var a = new Funciones();

            if (!a.ValidateNoEmpty(patient.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }
            if (!a.SoloLetrasYNumerosYEspacio(patient.nameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
            }

            if (!a.ValidateNoEmpty(patient.lastNameClient))
            {
                throw new Exception("Por favor ingrese el apellido.");
            }
            if (!a.SoloLetrasYNumerosYEspacio(patient.lastNameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            }
            // The address has no emptiness check, only the format check.
            if (!a.ValidateValidAddres(patient.addressClient))//quita solo letras numeros y espacios ya que puede llevar caracteres especiales en las direcciones
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
            }

            // A blank home phone is rewritten to null on the passed object, so the caller's
            // patient changes in place; a non-blank one must be numeric.
            if (!a.ValidateNoEmpty(patient.phoneClient))
            {
                patient.phoneClient = null;
            }
            else
            {
                if (!a.IsNumeric(patient.phoneClient))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono.")            ;
                }
            }


            // The office phone follows the same blank-to-null rule as the home phone.
            if (!a.ValidateNoEmpty(patient.officePhoneClient))
            {
                patient.officePhoneClient = null;
            }
            else
            {
                if (!a.IsNumeric(patient.officePhoneClient))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono oficina.");
                }
            }


            // The cell phone follows the same rule, so none of the three phones is required.
            if (!a.ValidateNoEmpty(patient.cellPhoneClient))
            {
                patient.cellPhoneClient = null;
            }
            else
            {
                if (!a.IsNumeric(patient.cellPhoneClient))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo celular.");
                }
            }


            // Unlike the phones, the email is required.
            if (!a.ValidateNoEmpty(patient.mailClient))
            {
                throw new Exception("Por favor ingrese el correo electrónico.");
            }

            // The second email check is handed the client id and the gym as well as the address;
            // any false result is reported as a format error.
            if (!a.ValidateValidEmail2(patient.mailClient, patient.idClient, cdgimnasio))
            {
                throw new Exception("Formato de correo electrónico inválido.");
            }


            // Gender arrives as a string. It must first pass IsNumeric2 so that Convert.ToInt32
            // has a number to parse, and then ValidateGender checks the code against the gym.
            // Non-numeric codes and rejected codes get the same message.
            if (a.IsNumeric2(patient.genderClient))
            {
                if (!a.ValidateGender(Convert.ToInt32(patient.genderClient), cdgimnasio))
                {
                    throw new Exception("El genero enviado no es valido.");
                }
            }
            else
            {
                throw new Exception("El genero enviado no es valido.");
            }

            return true;
        }
        #endregion

        #region Editar Clientes

        /// <summary>
        /// Metodo para convertir la imagen de base 64  a array de bytes
        /// </summary>
        public static byte[] Base64ToImage(String base64String)
        {
            // Drops the first 22 characters and decodes the rest. A null string, one shorter than
            // 22 characters or invalid base64 makes a call throw, and the catch turns that into a
            // null result.
            try
            {
                // Convert Base64 String to byte[]
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);

                return imageBytes;
            }
            catch (Exception ex)
            {
                return null;

            }
        }

        /// <summary>
        /// envia el correo de bienvenida al cliente con el enlace de la encuesta medica
        /// </summary>
        /// 
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string NombreSucursal, string NombreGimnasio,int idsucursal)
        {
            // Returns true once a send call has run without throwing and false on any exception;
            // an unknown client and a missing template still lead to a mail.
            bool datohecho = false;

            try
            {
                ObjSession sesiones = new ObjSession();
                // The session supplies only the gym name for the subject. With no session, reading
                // NombreGimnasio throws after the body is built but before anything is sent, and
                // the method returns false.
                sesiones = ((ObjSession)HttpContext.Current.Session["Empleado"]);

                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteGym = new ClientesBll(cdgimnasio);

                // Whether the client is found by identification and gym decides the branch below:
                // found uses the stored mail and names, not found uses the correo and nombre
                // arguments.
                cliente = clienteGym.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);
                string UrlEncuestaLinkHTML = "";

                HttpRequest request = System.Web.HttpContext.Current.Request;
                // Scheme, host and port of the current request plus the application path, so the
                // survey link points at the same site the employee is using.
                string currentUrl = HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

                // Example: gym 5, branch 2 and identification 123 give the query
                // id=5&idBranch=2&idClient=123 after the survey page path.
                string valor = currentUrl + "/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + cdgimnasio + "&idBranch="+ idsucursal +"&idClient=" + IdentificacionUsuario;

                UrlEncuestaLinkHTML = "<a href=\"" + valor.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";                



                if (cliente != null)
                {

                    EnvioMail Correo = new EnvioMail();

                    FormatoCorreoBll formatobll = new FormatoCorreoBll(cdgimnasio);

                    // Fetches the gym's "Bienvenida" template; this branch uses the stored
                    // client's gym code, while the other branch uses the cdgimnasio argument.
                    string formatoActivacion = formatobll.GetCuerpoFormato("Bienvenida", cliente.cdgimnasio);



                    // Both comparisons run because & does not short-circuit, but != on a null
                    // string does not throw, so a null template and an empty one both fall to the
                    // built-in text.
                    if (formatoActivacion != null & formatoActivacion != string.Empty)
                    {
                        // Each placeholder is replaced as written, then all lowercase, then all
                        // uppercase (##NombreCliente##, ##nombrecliente##, ##NOMBRECLIENTE##); any
                        // other mix of case stays in the text. Only the first form receives nombre
                        // untrimmed.
                        formatoActivacion = formatoActivacion.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        formatoActivacion = formatoActivacion.Replace("##CorreoCliente##", cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), cliente.cli_mail.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        formatoActivacion = formatoActivacion.Replace("##LinkEncuestaMedica##", UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), UrlEncuestaLinkHTML.Trim());
                    }
                    else
                    {
                        formatoActivacion = "Cordial saludo, <br/> <br/> Se ha realizo la creación del cliente:<br/> \r\n                                " +
                                "##NombreCliente##, ##CorreoCliente##,\r\n                                " +
                                "<br/>Sucursal: ##NombreSucursal##,\r\n                               " +
                                "<br/> Gymnasio: ##NombreGimnasio##,\r\n                               " +
                                "<br/> ##LinkEncuestaMedica##\r\n                               " +
                                "<br/>Por favor no responder este email, es informativo.";
                        // The built-in text names the client from the stored record, joining
                        // names, first surname and second surname with single spaces in place of
                        // the nombre argument.
                        nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;

                        formatoActivacion = formatoActivacion.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        formatoActivacion = formatoActivacion.Replace("##CorreoCliente##", cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), cliente.cli_mail.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        formatoActivacion = formatoActivacion.Replace("##LinkEncuestaMedica##", UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), UrlEncuestaLinkHTML.Trim());
                    }

                    // Sent to the stored address, not to the correo argument.
                    Correo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, sesiones.NombreGimnasio + " - ¡Confirmación de registro!", formatoActivacion);
                    datohecho = true;

                }
                else
                {
                    EnvioMail Correo = new EnvioMail();
                    FormatoCorreoBll formatobll = new FormatoCorreoBll(cdgimnasio);
                    // Unknown client: the template is fetched for the argument gym, and every
                    // placeholder is filled from the arguments.
                    string formatoActivacion = formatobll.GetCuerpoFormato("Bienvenida", cdgimnasio);

                    if (formatoActivacion != null & formatoActivacion != string.Empty)
                    {
                        formatoActivacion = formatoActivacion.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        formatoActivacion = formatoActivacion.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        formatoActivacion = formatoActivacion.Replace("##LinkEncuestaMedica##", UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), UrlEncuestaLinkHTML.Trim());
                    }
                    else
                    {
                        formatoActivacion = "Cordial saludo, <br/> <br/> Se ha realizo la creación del cliente:<br/> \r\n                                " +
                                "##NombreCliente##, ##CorreoCliente##,\r\n                                " +
                                "<br/>Sucursal: ##NombreSucursal##,\r\n                               " +
                                "<br/> Gymnasio: ##NombreGimnasio##,\r\n                               " +
                                "<br/> ##LinkEncuestaMedica##\r\n                               " +
                                "<br/>Por favor no responder este email, es informativo.";

                        formatoActivacion = formatoActivacion.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        formatoActivacion = formatoActivacion.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        formatoActivacion = formatoActivacion.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        formatoActivacion = formatoActivacion.Replace("##LinkEncuestaMedica##", UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), UrlEncuestaLinkHTML.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), UrlEncuestaLinkHTML.Trim());
                    }


                    // Sent to the correo argument; a null correo already fails at its Trim above,
                    // and the method returns false.
                    Correo.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, sesiones.NombreGimnasio + " - ¡Confirmación de registro!", formatoActivacion);
                    datohecho = true;
                }
                return datohecho;
            }
            catch (Exception ex)
            {
                return false;
            }


        }

        #endregion
        /// <summary>
        /// consulta de lista de clientes
        /// </summary>
        /// 
        [System.Web.Services.WebMethod]
        public static List<Empleado_Modulo_Clientes.ClientesConsulta> listCliente(int cdgimnasio, int idsucursal, int tipo, string identificacion, string nombre, string correo, string comercial, string celular)
        {
            // The clients are the session's gym's, whatever gym the caller names.
            ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing employee session stops the call with the message DeadSession, which
            // reaches the calling script as the page method's error.
            if (session == null)
                throw new Exception("DeadSession");
            cdgimnasio = session.cdgimnasio;
            ClientesBll clienteGym = new ClientesBll(cdgimnasio);
            var func = new Funciones();
            List<ClientesConsulta> listCliente = new List<ClientesConsulta>();
            DataTable dt = new DataTable("XD");
            // The filters pass straight to the stored-procedure query; tipo also chooses which
            // extra columns are read below.
            dt = clienteGym.ConsultadeClientesSP2(idsucursal, cdgimnasio, tipo, correo, identificacion, nombre, comercial, celular);

            // No matching rows gives null rather than an empty list, so the caller must handle
            // both.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    ClientesConsulta CC = new ClientesConsulta();
                    // Each column becomes trimmed text, and DBNull becomes an empty string through
                    // ToString.
                    CC.Documento = row["Documento"].ToString().Trim();
                    CC.Identificacion_del_cliente = row["Identificacion_del_cliente"].ToString().Trim();
                    CC.Nombre_del_cliente = row["Nombre_del_cliente"].ToString().Trim();
                    CC.Numero_de_telefono = row["Numero_de_telefono"].ToString().Trim();
                    CC.Numero_de_celular = row["Numero_de_celular"].ToString().Trim();
                    CC.Barrio = row["Barrio"].ToString().Trim();
                    CC.Sexo = row["Sexo"].ToString().Trim();
                    CC.Dia_Mes = row["Dia_Mes"].ToString().Trim();
                    CC.Fecha_de_nacimiento = row["Fecha_de_nacimiento"].ToString().Trim();
                    CC.Direccion = row["Direccion"].ToString().Trim();
                    CC.Fecha_de_ingreso = row["Fecha_de_ingreso"].ToString().Trim();
                    CC.Como_supo = row["Como_supo"].ToString().Trim();
                    CC.Correo = row["Correo"].ToString().Trim();
                    CC.Universidad = row["Universidad"].ToString().Trim();
                    CC.Eps = row["Eps"].ToString().Trim();
                    CC.Profesion = row["Profesion"].ToString().Trim();
                    CC.Grupo = row["Grupo"].ToString().Trim();
                    CC.Subgrupo = row["Subgrupo"].ToString().Trim();
                    CC.Hobbie = row["Hobbie"].ToString().Trim();
                    CC.Nivel_de_ingreso = row["Nivel_de_ingreso"].ToString().Trim();
                    CC.Sucursal = row["Sucursal"].ToString().Trim();
                    CC.Nit_empresa = row["Nit_empresa"].ToString().Trim();
                    CC.Referido = row["Referido"].ToString().Trim();
                    CC.Comercial = row["Comercial"].ToString().Trim();
                    CC.Codigo_plan = row["Codigo_plan"].ToString().Trim();
                    CC.Locker = row["Locker"].ToString().Trim();
                    CC.Grupo_familiar = row["Grupo_familiar"].ToString().Trim();
                    CC.Autoriza_email = row["Autoriza_email"].ToString().Trim();
                    CC.Autoriza_SMS = row["Autoriza_SMS"].ToString().Trim();
                    CC.Autoriza_envio_de_informacion = row["Autoriza_envio_de_informacion"].ToString().Trim();
                    CC.Autoriza_el_uso_de_huella = row["Autoriza_el_uso_de_huella"].ToString().Trim();
                    CC.Codigo_tarjeta = row["Codigo_tarjeta"].ToString().Trim();
                    CC.Replicado_a_TG = row["Replicado_a_TG"].ToString().Trim();


                    // tipo 1 reads the payment state from the ESTADO column. tipo 2 reads
                    // Estado_de_pago plus the payment, last-entry and minor-authorization columns.
                    // Any other tipo leaves these fields unset.
                    if (tipo == 1)
                    {
                        CC.Estado_de_pago = row["ESTADO"].ToString().Trim();
                    }
                    if (tipo == 2)
                    {
                        CC.Estado_de_pago = row["Estado_de_pago"].ToString().Trim();
                        CC.Ultimo_pago_exitoso = row["Ultimo_pago_exitoso"].ToString().Trim();
                        CC.Ultimo_pago_fallido = row["Ultimo_pago_fallido"].ToString().Trim();
                        CC.Ultimo_ingreso = row["Ultimo_ingreso"].ToString().Trim();
                        CC.Estado_pasos_Web = row["Estado_pasos_Web"].ToString().Trim();
                        CC.Autorizacion_Menor = row["Autorizacion_Menor"].ToString().Trim();
                        CC.Fecha_autorizacion_menor = row["Fecha_autorizacion_menor"].ToString().Trim();
                        // campo1 to campo3 are read by position (columns 40, 41 and 42), so the
                        // query must keep those columns in that order.
                        CC.campo1 = row[40].ToString().Trim();
                        CC.campo2 = row[41].ToString().Trim();
                        CC.campo3 = row[42].ToString().Trim();

                    }

                    // The branch and gym echoed in each row come from the request's branch and the
                    // session gym, not from the row.
                    CC.intsucursalact = idsucursal.ToString().Trim();
                    CC.Id_gymnasio = cdgimnasio.ToString().Trim();
                    // retiredClient is the only field converted to a typed value, so its column
                    // must hold something Convert.ToBoolean accepts.
                    CC.retiredClient = Convert.ToBoolean(row["retiredClient"]);

                    listCliente.Add(CC);
                }
                return listCliente;
            }

        }

        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            List<ClienteGen> ClienteGenList = new List<ClienteGen>();
            ClientesBll clienteGym = new ClientesBll(cdgimnasio);

            DataTable dt = new DataTable("XD");
            // Fetches the group rows for identification cc within the gym.
            dt = clienteGym.ConsultarClienteGruposSp(cc, cdgimnasio);

            // An empty result gives null, not an empty list.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow row in dt.Rows)
                {
                    ClienteGen CG = new ClienteGen();
                    CG.identificacion = row["identificacion"].ToString();
                    CG.nombre = row["nombre_cliente"].ToString();
                    // The family-group flag is compared as text: only the exact string True maps
                    // to SI, and anything else, including an empty value, maps to NO.
                    string grupoFami = row["grupof"].ToString();
                    CG.grupo = row["grupo"].ToString();
                    CG.subgrupo = row["subgrupo"].ToString();
                    // Decimal commas become points, e.g. 12,5 becomes 12.5.
                    CG.descuento = row["subgrupodescuento"].ToString().Replace(",", ".");
                    if (grupoFami == "True")
                    {
                        CG.grupofamiliar = "SI";
                    }
                    else
                    {
                        CG.grupofamiliar = "NO";
                    }

                    ClienteGenList.Add(CG);
                }
                return ClienteGenList;
            }

        }

        private static List<eConsultaClienteFiltroPrincipal> listaClientesGenFiltroPrincipal(int idEmpresa, string idPersona)
        {
            DataTable dt = new DataTable();
            List<eConsultaClienteFiltroPrincipal> lstClientes = new List<eConsultaClienteFiltroPrincipal>();
            ClientesBll clienteGym = new ClientesBll(idEmpresa);
            dt = clienteGym.ConsultarClienteGruposSpFiltroPrincipal(idPersona, idEmpresa);
            // Unlike listaClientesGen, this returns an empty list when nothing matches. Each
            // column is read with Field<string>, which gives null for DBNull and throws if the
            // column is not string-typed.
            var rows = dt.AsEnumerable();
            //Realiza la lectura de busqueda del cliente
            var list = rows.Select(row => new eConsultaClienteFiltroPrincipal
            {
                identificacion = row.Field<string>("identificacion"),
                nombre = row.Field<string>("nombre"),
                grupofamiliar = row.Field<string>("grupofamiliar"),
                grupo = row.Field<string>("grupo"),
                subgrupo = row.Field<string>("subgrupo"),
                descuento = row.Field<string>("descuento")
            }).ToList();
            return list;
        }

        #region Acciones

        /// <summary>
        /// editar cedula y sus acciones
        /// </summary>
        public static bool acciones(int cdgimnasio, int idsucursal, string indentificacionusuario, string strIdentificacionVieja, string strIdentificacionNueva)
        {

            try
            {
                bool actualizacion = false;
                // The data context is opened only to borrow its connection string; the stored
                // procedure runs on a separate SqlConnection.
                using (var bd = new AbstractEntityDataContext())
                {
                    string connectionString = bd.Connection.ConnectionString;
                    using (var con = new SqlConnection(connectionString))
                    {
                        using (var cmd = new SqlCommand("spClientesActualizaIdentificacion", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 lets the stored procedure run without a time limit.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@strIdentificacionNueva", strIdentificacionNueva);
                            cmd.Parameters.AddWithValue("@strIdentificacionVieja", strIdentificacionVieja);
                            // The change date comes from the web server's clock.
                            cmd.Parameters.AddWithValue("@cambio_fecha_cambio", System.DateTime.Now);
                            cmd.Parameters.AddWithValue("@cambio_sucursal", idsucursal);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@cambio_usuario", indentificacionusuario);

                            DataTable dt = new DataTable("XD");
                            SqlDataAdapter da = new SqlDataAdapter(cmd);
                            // Fill opens and closes the connection itself, so no explicit Open is
                            // needed.
                            da.Fill(dt);
                            con.Close();

                            // The procedure signals failure by returning rows, and the first cell
                            // of the first row becomes the exception message. An empty result
                            // means the change went through and true is returned, so the method
                            // never returns false.
                            if (dt.Rows.Count > 0)
                            {
                                throw new Exception(dt.Rows[0][0].ToString());
                            }
                            else
                            {
                                actualizacion = true;
                                return actualizacion;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        /// <summary>
        /// Traer la foto del cliente
        /// </summary>
        public string FotoCliente(string id, int cdgimnasio)
        {
            // An instance method, so it needs a page object; it returns base64 text or an empty
            // string.
            ClientesBll clienteGym = new ClientesBll(cdgimnasio);
            gim_clientes cliente = clienteGym.GetClienteByIdentificacionYGym(id, cdgimnasio);

            string FotoxString = "";

            //SE INSERTA BUSQUEDA POR RUTA DIRECTAMENTE DEL SERVIDOR(IMG)
            if (cliente != null)
            {
                // Example: gym 5 and identification 123 give images//FotosUsuarios//5//123.jpg
                // relative to the application root.
                string RutaImagen = "images//FotosUsuarios//" + cdgimnasio + "//" + cliente.cli_identifi + ".jpg";
                //saca el http link completo
                string url = HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath + "//" + RutaImagen;


                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                // The file is fetched over HTTP from this same application rather than read from
                // disk, so a failed request counts the same as a missing file.
                byte[] Img = GetImage(url);

                if (Img != null)
                {                                 
                    strBuilder.Append(System.Convert.ToBase64String(Img, 0, Img.Length));
                    // A zero-length download encodes to an empty string, so an empty file also
                    // falls back to the photo stored in the client record.
                    if(strBuilder.ToString() != "")
                    {
                        FotoxString = strBuilder.ToString();
                    }
                    else
                    {
                        if (cliente.cli_foto != null)
                        {
                            var fotoconvertida = cliente.cli_foto.ToArray();
                            FotoxString = Convert.ToBase64String(fotoconvertida);
                        }
                    }                                     
                }
                else
                {
                    //Si la imgen esta nula, 
                    //verifica si en la tabla hay una imagen guardada
                    if (cliente.cli_foto != null)
                    {
                        // When no file could be fetched, the record's stored photo is encoded
                        // instead if present; with neither, the result stays empty.
                        var fotoconvertida = cliente.cli_foto.ToArray();
                        FotoxString = Convert.ToBase64String(fotoconvertida);
                    }
                }
            }

            // An unknown client also yields the empty string.
            return FotoxString;
        }
        private byte[] GetImage(string url)
        {
            // Any failure, including an HTTP error for a missing file, yields null instead of an
            // exception.
            System.IO.Stream stream = null;
            byte[] buffer;
            try
            {
                WebProxy wp = new WebProxy();
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                stream = response.GetResponseStream();
                using (BinaryReader br = new BinaryReader(stream))
                {
                    // ContentLength is -1 when the response gives no length; ReadBytes then throws
                    // and the general catch returns null, so only responses with a known length
                    // produce bytes.
                    int len = (int)(response.ContentLength);
                    buffer = br.ReadBytes(len);
                    // Closing the reader also closes the underlying stream.
                    br.Close();
                }

                stream.Close();
                response.Close();
            }
            catch (WebException wex)
            {
                
                buffer = null;
            }
            catch (Exception exp)
            {
                buffer = null;
            }

            return buffer;
        }

        #region INICIO METODOS PARA ANEXAR FOTO CLIENTE
        /// Ingresa la imagen del cliente al directorio de las imagenes

        [System.Web.Services.WebMethod]
        public bool GuardarFotoperfil(string getimg_Logo, string cc, int cdgimnasio)
        {

            // Returns true only after the file is written and the replication record removal has
            // run; an empty image string or any exception gives false.
            try
            {

                // An empty string returns false. A null one passes this test and fails at Remove,
                // which the catch also turns into false.
                if (getimg_Logo != "")
                {
                    string filename = cc.Trim() + ".jpg";

                    // Lee la información binaria de base64 y la añade al nuevo archivo

                    getimg_Logo = getimg_Logo.Remove(0, 22);
                    // The same 22-character prefix as in Base64ToImage has already been dropped
                    // before decoding.
                    byte[] imageBytes = Convert.FromBase64String(getimg_Logo);
                    string path = Server.MapPath("~/images/FotosUsuarios/");
                    //crea el directorio por gimnasio
                    path = path + "\\" + cdgimnasio + "\\";
                    // The per-gym folder is created on first use, before the path check runs.
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }
                    string carpetaGimnasio = path;
                    path = path + filename;
                    // The identification becomes the file name, so it must resolve to a file
                    // directly in the gym folder; a cc containing a separator or parent step fails
                    // the check, and nothing is written.
                    if (!RutaDentroDeCarpeta(carpetaGimnasio, path))
                    {
                        return false;
                    }
                    
                    // WriteAllBytes replaces any existing photo for the same identification.
                    System.IO.File.WriteAllBytes(path, imageBytes);

                    //elimina la ruta de registro de sincronizacion
                    ClientesBll gpRegFoto = new ClientesBll(cdgimnasio);
                    // Runs only after a successful write; if it throws, the method returns false
                    // although the file is already saved.
                    gpRegFoto.eliminarRegistroFotoReplicada(cdgimnasio, filename);

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {

                return false;
            }

        }

        [System.Web.Services.WebMethod]
        public bool BorrarFotoperfil(string cc, int cdgimnasio)
        {

            try
            {

                // An empty cc returns false, and a null cc fails at Trim, so the catch also
                // returns false.
                if (cc != "")
                {
                    string filename = cc.Trim() + ".jpg";


                    string path = Server.MapPath("~/images/FotosUsuarios/");
                    //directorio por gimnasio
                    path = path + "\\" + cdgimnasio + "\\";
                    // When the gym folder does not exist there is nothing to delete, and the
                    // method still returns true.
                    if (Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        string carpetaGimnasio = path;
                        path = path + filename;
                        if (!RutaDentroDeCarpeta(carpetaGimnasio, path))
                        {
                            return false;
                        }
                        // File.Delete does not throw for an absent file, so deleting a photo that
                        // was never saved also returns true.
                        System.IO.File.Delete(path);
                    }
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {

                return false;
            }

        }

        /// <summary>
        /// Verifica que la ruta del archivo quede dentro de la carpeta indicada
        /// </summary>
        private static bool RutaDentroDeCarpeta(string carpeta, string ruta)
        {
            // The folder is normalized to a full path ending in exactly one separator, so a
            // sibling folder whose name merely starts with it, such as 50 beside 5, does not match
            // as a prefix.
            string carpetaCompleta = Path.GetFullPath(carpeta).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string rutaCompleta = Path.GetFullPath(ruta);
            // The path must start with the folder (ignoring case), be longer than it and contain
            // no separator after that prefix, so only a file directly inside the folder passes.
            // Example: in folder 5, 123.jpg passes, ..\123.jpg resolves outside and fails, and
            // a\123.jpg is nested and fails.
            return rutaCompleta.StartsWith(carpetaCompleta, StringComparison.OrdinalIgnoreCase)
                && rutaCompleta.Length > carpetaCompleta.Length
                && rutaCompleta.IndexOf(Path.DirectorySeparatorChar, carpetaCompleta.Length) < 0;
        }

        #endregion

    }
}
