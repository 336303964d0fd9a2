using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.IO;
using System.Net;
using Solnotra.NorriVo.AppCode;
using System.Text;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using NorriVo.Core.Session;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {

        #region Métodos


        /// <summary>
        /// Returns the gender options of the gym the caller names, both for building the business
        /// object and for the query. The list is sorted by Description before it is returned.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistGenre(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> gensalida = new List<DropDownInfoEntityString>();
            SexosBll genbll = new SexosBll(cdgimnasio);
            gensalida = genbll.GetDropDownListInfo(cdgimnasio);


            // OrderBy is a stable sort with the default string comparer, so entries with equal
            // descriptions keep the business layer's order and a null description sorts first.
            List<DropDownInfoEntityString> lista = gensalida.OrderBy(o => o.Description).ToList();
            return lista;

        }


        /// <summary>
        /// Returns the person-type options, sorted by Description. The query takes no gym, so every
        /// caller gets the same list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistTypePerson()
        {

            try
            {
                Funciones funciones = new Funciones();
                List<DropDownInfoEntityString> gensalida = new List<DropDownInfoEntityString>();
                TypePersonBll genbll = new TypePersonBll();
                gensalida = genbll.GetDropDownListInfo();
                List<DropDownInfoEntityString> list = gensalida.OrderBy(o => o.Description).ToList();
                return list;
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }



        /// <summary>
        /// Returns the tax-system options, sorted by Description the same way as the person types
        /// and with no gym filter.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetlistTaxSystem()
        {

            try
            {
                Funciones funciones = new Funciones();
                List<DropDownInfoEntityString> gensalida = new List<DropDownInfoEntityString>();
                TaxSystemBLL genbll = new TaxSystemBLL();
                gensalida = genbll.GetDropDownListInfo();
                List<DropDownInfoEntityString> list = gensalida.OrderBy(o => o.Description).ToList();
                return list;
            }
            catch (Exception ex)
            {

                throw ex;
            }


        }


        /// <summary>
        ///     Consultar si la identificación del cliente es de tipo alfanumérica
        /// </summary>
        /// <param name="cdgimnasio">Id de gimnasio del usuario</param>
        /// <returns>True si la identificación es alfanumérica, False si es númerica</returns>
        // The page's web method of this name is the one that reads the gym from the session: two web methods of one name stop every web method of the page.
        public static bool consultarIdClienteAlfanumerico(int cdgimnasio)
        {
            // The configuration object is built for the same gym it is asked about, and its answer
            // is returned unchanged.
            var BaseConfig = new ConfiguracionBll(cdgimnasio);
            bool IDAlfa = BaseConfig.ValidarIdentificacionString(cdgimnasio);
            return IDAlfa;
        }

        /// <summary>
        /// Traer el consecutivo nuevo para la creación del cliente
        /// </summary>
        /// <param name="cdgimnasio">Id Gimnasio del usuario logueado</param>
        /// <returns></returns>
        [System.Web.Services.WebMethod]
        public static int TraerConsecutivo(int cdgimnasio)
        {
            // Returns whatever next number the business layer gives for the gym the caller names.
            // This method does not consult the session.
            ClientesBll BaseClientes = new ClientesBll(cdgimnasio);
            return BaseClientes.GetConsecutivo(cdgimnasio);
        }

        /// <summary>
        ///     Método para validar un cliente
        /// </summary>
        /// <param name="patient">Cliente a validar</param>
        /// <param name="cdgimnasio">Id Gimnasio del usuario logueado</param>
        /// <returns></returns>
        private static bool validateClient(ePatient patient, int cdgimnasio)
        {
            // The checks run in a fixed order (name, surname, address, the three phones, email,
            // gender), and the first failure throws an Exception whose Spanish message is meant
            // for the user. The method therefore never returns false, only true or a throw. It
            // also changes the patient passed in: blank phone fields are set to null.
            Funciones fx = new Funciones();
            if (!fx.ValidateNoEmpty(patient.nameClient))
                throw new Exception("Por favor ingrese el nombre.");
                // This is a separate statement from the emptiness check above, not nested in it.
                // It is reached only when the name is non-empty and rejects anything
                // SoloLetrasYNumerosYEspacio refuses.
                if (!fx.SoloLetrasYNumerosYEspacio(patient.nameClient))
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");

            if (!fx.ValidateNoEmpty(patient.lastNameClient))
                throw new Exception("Por favor ingrese el apellido.");
                if (!fx.SoloLetrasYNumerosYEspacio(patient.lastNameClient))
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            if (!fx.ValidateValidAddres(patient.addressClient))
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
            // Phones are optional. A blank value becomes null so it is stored as absent, and a
            // non-blank one must pass IsNumeric. The office and cell phones below follow the same
            // rule.
            if (!fx.ValidateNoEmpty(patient.phoneClient))
                patient.phoneClient = null;
            else
            {
                if (!fx.IsNumeric(patient.phoneClient))
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
            }
            if (!fx.ValidateNoEmpty(patient.officePhoneClient))
                patient.officePhoneClient = null;
            else
            {
                if (!fx.IsNumeric(patient.officePhoneClient))
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono oficina.");

            }
            if (!fx.ValidateNoEmpty(patient.cellPhoneClient))
                patient.cellPhoneClient = null;
            else
            {
                if (!fx.IsNumeric(patient.cellPhoneClient))
                    throw new Exception("Solo se permiten números sin espacios en el campo celular.");
            }
            // Email is required. Besides the address, the format check is given the client id and
            // the gym.
            if (!fx.ValidateNoEmpty(patient.mailClient))
                throw new Exception("Por favor ingrese el correo electrónico.");
            if (!fx.ValidateValidEmail2(patient.mailClient, patient.idClient, cdgimnasio))
                throw new Exception("Formato de correo electrónico inválido.");
            // The gender must first be numeric text, so that Convert.ToInt32 cannot throw, and
            // then a gender known to the gym. Non-numeric text gets the same message as an unknown
            // gender.
            if (fx.IsNumeric2(patient.genderClient))
            {
                if (!fx.ValidateGender(Convert.ToInt32(patient.genderClient), cdgimnasio))
                    throw new Exception("El genero enviado no es valido.");
            }
            else
                throw new Exception("El genero enviado no es valido.");

            return true;
        }

        /// <summary>
        ///     Formatear la foto del cliente a bytes.
        /// </summary>
        /// <param name="base64String">String|JSON de la image</param>
        /// <returns>Array de byte de la foto</returns>
        public static byte[] Base64ToImage(string base64String)
        {
            // The first 22 characters are dropped before decoding, so only the text after them has
            // to be valid Base64. A null or shorter string, or invalid Base64, lands in the catch
            // and yields null instead of throwing.
            try
            {
                base64String = base64String.Remove(0, 22);


                byte[] bytes = Convert.FromBase64String(base64String);


                return bytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        ///     Metodo que envia correo de bienvenida a los clientes cuando se registran en el sistema.
        /// </summary>
        /// <param name="correo">Correo del usuario</param>
        protected static bool EnvioCorreo(string IdentificacionUsuario, string nombre, string correo, int cdgimnasio, string NombreSucursal, string NombreGimnasio, int idsucursal)
        {
            // Returns true once the send call returns without an exception. Any exception returns
            // false, including a failed template lookup, a null stored email, or an empty session,
            // which fails when the subject reads the gym name.
            bool servicioMailOK = false;

            try
            {
                ObjSession objSession = new ObjSession();
                // The ObjSession created just above is replaced at once. If the session is empty
                // this is null, and nothing fails until the send step reads NombreGimnasio.
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                // Whether the client is found by identification and gym decides the branch. When
                // found, the stored email and the stored gym drive the message. When not found,
                // the correo and nombre arguments are used instead.
                cliente = clienteBll.GetClienteByIdentificacionYGym(IdentificacionUsuario, cdgimnasio);

                var LinkAqui = "";
                System.Web.HttpRequest Request = System.Web.HttpContext.Current.Request;
                var baseUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();

                // Gym, branch and identification are concatenated into the query string exactly as
                // given.
                var linkaq = baseUrl + "/Cliente/HistoriaClinica/MedicalSurvey.aspx?id=" + cdgimnasio + "&idBranch=" + idsucursal + "&idClient=" + IdentificacionUsuario;
                LinkAqui = "<a href=\"" + linkaq.ToString().Trim() + "\">click aqui en encuesta m&eacute;dica</a>";




                if (cliente != null)
                {

                    //Ahora el envio de correo primero valida con el gimnasio de origen del cliente, no con el gimnasio en sesión
                    var SM = new EnvioMail();
                    var Fcorreo = new FormatoCorreoBll(cdgimnasio);
                    var datosFormatoCorreo = Fcorreo.GetCuerpoFormato("Bienvenida", cliente.cdgimnasio);
                    if (datosFormatoCorreo != null && datosFormatoCorreo != string.Empty)
                    {
                        // Each placeholder is replaced in three spellings: as written, all
                        // lower-case ("##nombrecliente##") and all upper-case
                        // ("##NOMBRECLIENTE##"). String.Replace is case-sensitive, so other mixed
                        // spellings stay in the text. The first spelling receives nombre
                        // untrimmed, while the other two receive it trimmed.
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##CorreoCliente##", cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), cliente.cli_mail.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##LinkEncuestaMedica##", LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkAqui.Trim());


                    }
                    else
                    {
                        // When the gym has no stored template (null or empty), this built-in body
                        // is used. It carries the same five placeholders, so the same replacement
                        // chain fills it.
                        datosFormatoCorreo = "Cordial saludo, <br/> <br/> Se ha realizo la creación del cliente:<br/> \r\n                                ##NombreCliente##, ##CorreoCliente##,\r\n                                <br/>Sucursal: ##NombreSucursal##,\r\n                               <br/> Gymnasio: ##NombreGimnasio##,\r\n                               <br/> ##LinkEncuestaMedica##\r\n                               <br/>Por favor no responder este email, es informativo.";

                        // In this branch the name argument is replaced by the stored names joined
                        // with single spaces. A null part concatenates as empty text, for example
                        // "Ana  Ruiz" when the first surname is missing.
                        nombre = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##CorreoCliente##", cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToLower(), cliente.cli_mail.Trim()).Replace("##CorreoCliente##".ToUpper(), cliente.cli_mail.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##LinkEncuestaMedica##", LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkAqui.Trim());

                    }
                    // The subject is the session gym's name plus a fixed suffix. The message is
                    // sent as from the gym passed in, to the stored address of the client.
                    SM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, objSession.NombreGimnasio + " - ¡Confirmación de registro!", datosFormatoCorreo);
                    servicioMailOK = true;
                }
                else
                {
                    var SM = new EnvioMail();
                    var Fcorreo = new FormatoCorreoBll(cdgimnasio);
                    // No stored client was found, so the template is looked up for the gym passed
                    // in rather than a client's own gym.
                    var datosFormatoCorreo = Fcorreo.GetCuerpoFormato("Bienvenida", cdgimnasio);
                    if (datosFormatoCorreo != null && datosFormatoCorreo != string.Empty)
                    {
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##LinkEncuestaMedica##", LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkAqui.Trim());

                    }
                    else
                    {
                        datosFormatoCorreo = "Cordial saludo, <br/> <br/> Se ha realizo la creación del cliente:<br/> \r\n                                ##NombreCliente##, ##CorreoCliente##,\r\n                                <br/>Sucursal: ##NombreSucursal##,\r\n                               <br/> Gymnasio: ##NombreGimnasio##,\r\n                               <br/> ##LinkEncuestaMedica##\r\n                               <br/>Por favor no responder este email, es informativo.";

                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreCliente##", nombre).Replace("##NombreCliente##".ToLower(), nombre.Trim()).Replace("##NombreCliente##".ToUpper(), nombre.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##CorreoCliente##", correo.Trim()).Replace("##CorreoCliente##".ToLower(), correo.Trim()).Replace("##CorreoCliente##".ToUpper(), correo.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreSucursal##", NombreSucursal.Trim()).Replace("##NombreSucursal##".ToLower(), NombreSucursal.Trim()).Replace("##NombreSucursal##".ToUpper(), NombreSucursal.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##NombreGimnasio##", NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToLower(), NombreGimnasio.Trim()).Replace("##NombreGimnasio##".ToUpper(), NombreGimnasio.Trim());
                        datosFormatoCorreo = datosFormatoCorreo.Replace("##LinkEncuestaMedica##", LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToLower(), LinkAqui.Trim()).Replace("##LinkEncuestaMedica##".ToUpper(), LinkAqui.Trim());

                    }
                    // The recipient is the correo argument, since no stored address exists in this
                    // branch.
                    SM.Enviar_Correo_Desde_Gimnasio(cdgimnasio, correo, objSession.NombreGimnasio + " - ¡Confirmación de registro!", datosFormatoCorreo);

                    servicioMailOK = true;
                }
                return servicioMailOK;
            }
            catch (Exception)
            {

                return false;
            }

        }

        /// <summary>
        /// The tipo argument decides which extra columns are read. Type 1 maps only the ESTADO
        /// column into Estado_de_pago. Type 2 maps payment, last entry, web steps and
        /// minor-authorization columns, plus three columns read by position. Any other tipo leaves
        /// those fields unset. An empty result returns null rather than an empty list, so the page
        /// script must handle null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ClientesConsulta> listCliente(int cdgimnasio, int idsucursal, int tipo, string identificacion, string nombre, string correo, string comercial, string celular)
        {
            // The clients are the session's gym's, whatever gym the caller names.
            ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session == null)
                throw new Exception("DeadSession");
            cdgimnasio = session.cdgimnasio;
            var BaseClientes = new ClientesBll(cdgimnasio);
            Funciones cr = new Funciones();

            List<ClientesConsulta> clientes = new List<ClientesConsulta>();
            DataTable listclientes = new DataTable("XD");
            listclientes = BaseClientes.ConsultadeClientesSP2(idsucursal, cdgimnasio, tipo, correo, identificacion, nombre, comercial, celular);
            if (listclientes.Rows.Count == 0)
                return null;

            foreach (DataRow cliente in listclientes.Rows)
            {
                ClientesConsulta clie = new ClientesConsulta();

                // ToString on a DBNull value gives "", so null columns become empty strings. A
                // column the stored procedure does not return throws ArgumentException.
                clie.Documento = cliente["Documento"].ToString().Trim();
                clie.Identificacion_del_cliente = cliente["Identificacion_del_cliente"].ToString().Trim();
                clie.Nombre_del_cliente = cliente["Nombre_del_cliente"].ToString().Trim();
                clie.Numero_de_telefono = cliente["Numero_de_telefono"].ToString().Trim();
                clie.Numero_de_celular = cliente["Numero_de_celular"].ToString().Trim();
                clie.Barrio = cliente["Barrio"].ToString().Trim();
                clie.Sexo = cliente["Sexo"].ToString().Trim();
                clie.Dia_Mes = cliente["Dia_Mes"].ToString().Trim();
                clie.Fecha_de_nacimiento = cliente["Fecha_de_nacimiento"].ToString().Trim();
                clie.Direccion = cliente["Direccion"].ToString().Trim();
                clie.Fecha_de_ingreso = cliente["Fecha_de_ingreso"].ToString().Trim();
                clie.Como_supo = cliente["Como_supo"].ToString().Trim();
                clie.Correo = cliente["Correo"].ToString().Trim();
                clie.Universidad = cliente["Universidad"].ToString().Trim();
                clie.Eps = cliente["Eps"].ToString().Trim();
                clie.Profesion = cliente["Profesion"].ToString().Trim();
                clie.Grupo = cliente["Grupo"].ToString().Trim();
                clie.Subgrupo = cliente["Subgrupo"].ToString().Trim();
                clie.Hobbie = cliente["Hobbie"].ToString().Trim();
                clie.Nivel_de_ingreso = cliente["Nivel_de_ingreso"].ToString().Trim();
                clie.Sucursal = cliente["Sucursal"].ToString().Trim();
                clie.Nit_empresa = cliente["Nit_empresa"].ToString().Trim();
                clie.Referido = cliente["Referido"].ToString().Trim();
                clie.Comercial = cliente["Comercial"].ToString().Trim();
                clie.Codigo_plan = cliente["Codigo_plan"].ToString().Trim();
                clie.Locker = cliente["Locker"].ToString().Trim();
                clie.Grupo_familiar = cliente["Grupo_familiar"].ToString().Trim();
                clie.Autoriza_email = cliente["Autoriza_email"].ToString().Trim();
                clie.Autoriza_SMS = cliente["Autoriza_SMS"].ToString().Trim();
                clie.Autoriza_envio_de_informacion = cliente["Autoriza_envio_de_informacion"].ToString().Trim();
                clie.Autoriza_el_uso_de_huella = cliente["Autoriza_el_uso_de_huella"].ToString().Trim();
                clie.Codigo_tarjeta = cliente["Codigo_tarjeta"].ToString().Trim();
                clie.Replicado_a_TG = cliente["Replicado_a_TG"].ToString().Trim();


                if (tipo == 1)
                    clie.Estado_de_pago = cliente["ESTADO"].ToString().Trim();
                if (tipo == 2)
                {
                    clie.Estado_de_pago = cliente["Estado_de_pago"].ToString().Trim();
                    clie.Ultimo_pago_exitoso = cliente["Ultimo_pago_exitoso"].ToString().Trim();
                    clie.Ultimo_pago_fallido = cliente["Ultimo_pago_fallido"].ToString().Trim();
                    clie.Ultimo_ingreso = cliente["Ultimo_ingreso"].ToString().Trim();
                    clie.Estado_pasos_Web = cliente["Estado_pasos_Web"].ToString().Trim();
                    clie.Autorizacion_Menor = cliente["Autorizacion_Menor"].ToString().Trim();
                    clie.Fecha_autorizacion_menor = cliente["Fecha_autorizacion_menor"].ToString().Trim();
                    // Positions 40 to 42 depend on the column order of the stored procedure's
                    // type-2 result. Changing that order moves other columns into campo1 to
                    // campo3.
                    clie.campo1 = cliente[40].ToString().Trim();
                    clie.campo2 = cliente[41].ToString().Trim();
                    clie.campo3 = cliente[42].ToString().Trim();
                }

                // Records the branch the caller asked for and the session gym used in the query,
                // not values read from the row.
                clie.intsucursalact = idsucursal.ToString().Trim();
                clie.Id_gymnasio = cdgimnasio.ToString().Trim();
                // The retiredClient column must be present and non-null in every row.
                // Convert.ToBoolean on DBNull throws InvalidCastException.
                clie.retiredClient = Convert.ToBoolean(cliente["retiredClient"]);
                clientes.Add(clie);
            }

            return clientes;

        }

        /// <summary>
        /// Maps the group rows for one identification into ClienteGen items. It returns null rather
        /// than an empty list when the query yields no rows.
        /// </summary>
        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            List<ClienteGen> listaClientes = new List<ClienteGen>();
            var BaseClientes = new ClientesBll(cdgimnasio);

            DataTable listclientes = new DataTable("XD");
            listclientes = BaseClientes.ConsultarClienteGruposSp(cc, cdgimnasio);
            if (listclientes.Rows.Count == 0)
                return null;

            foreach (DataRow cliente in listclientes.Rows)
            {
                ClienteGen clie = new ClienteGen();
                clie.identificacion = cliente["identificacion"].ToString();
                clie.nombre = cliente["nombre_cliente"].ToString();
                var generalg = cliente["grupof"].ToString();
                clie.grupo = cliente["grupo"].ToString();
                clie.subgrupo = cliente["subgrupo"].ToString();
                // Commas become dots, so a discount read as "12,5" is passed on as "12.5".
                clie.descuento = cliente["subgrupodescuento"].ToString().Replace(",", ".");


                // A bit column converts to "True" or "False". Only "True" gives "SI", so a DBNull
                // value ("") gives "NO".
                if (generalg == "True")
                {
                    clie.grupofamiliar = "SI";
                }
                else
                {
                    clie.grupofamiliar = "NO";
                }



                listaClientes.Add(clie);
            }

            return listaClientes;

        }


        /// <summary>
        /// Returns true when the stored procedure returns no rows. Any returned row turns its first
        /// cell into an Exception message, and that exception, like any SQL error, reaches the
        /// caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool acciones(int cdgimnasio, int idsucursal, string indentificacionusuario, string strIdentificacionVieja, string strIdentificacionNueva)
        {
            //Este procedimiento actualiza la identificación del cliente
            try
            {
                // Gym, branch and acting user are the staff session's, whatever the caller names.
                ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                    throw new Exception("DeadSession");
                cdgimnasio = objSession.cdgimnasio;
                idsucursal = objSession.IdSucursal;
                indentificacionusuario = objSession.IdentificacionUsuario;
                bool realizado = false;

                using (AbstractEntityDataContext biometricos = new AbstractEntityDataContext())
                {
                    // Only the connection string is borrowed from the data context. The procedure
                    // runs on its own SqlConnection.
                    string ConnectionString = biometricos.Connection.ConnectionString;

                    using (SqlConnection cn = new SqlConnection(ConnectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spClientesActualizaIdentificacion", cn))
                        {
                            //Ejecuta el procedimiento cuerpo
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 lets the procedure run without a time limit.
                            cmd.CommandTimeout = 0;

                            //Se cargan los parámetros del procedimiento
                            cmd.Parameters.AddWithValue("@strIdentificacionNueva", strIdentificacionNueva);
                            cmd.Parameters.AddWithValue("@strIdentificacionVieja", strIdentificacionVieja);
                            // The change date is the web server's local time, not the database's.
                            cmd.Parameters.AddWithValue("@cambio_fecha_cambio", DateTime.Now);
                            cmd.Parameters.AddWithValue("@cambio_sucursal", idsucursal);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@cambio_usuario", indentificacionusuario);

                            DataTable dt = new DataTable("XD");
                            SqlDataAdapter da = new SqlDataAdapter(cmd);
                            // Fill opens the closed connection itself and closes it again once the
                            // rows are read.
                            da.Fill(dt);
                            cn.Close();


                            if (dt.Rows.Count > 0)
                            {
                                // For example, a result of one row holding a message throws with
                                // exactly that message, so the page shows the database's own
                                // wording.
                                throw new Exception(dt.Rows[0][0].ToString());

                            }
                            realizado = true;
                            return realizado;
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

        #region Eventos

        /// <summary>
        /// Returns the client's photo as Base64 text. It first tries the file served by this same
        /// site, then the photo bytes stored with the client. It returns "" when the client is not
        /// found or neither source gives data. The file name comes from the stored cli_identifi,
        /// not from the id argument.
        /// </summary>
        public string FotoCliente(string id, int cdgimnasio
            )
        {
            var BaseClientes = new ClientesBll(cdgimnasio);
            var clientefinal = BaseClientes.GetClienteByIdentificacionYGym(id, cdgimnasio);
            String image = "";

            if (clientefinal != null)
            {

                var rutaeimagen = "images//FotosUsuarios//" + cdgimnasio + "//" + clientefinal.cli_identifi + ".jpg";
                var ipcarpetaimagenes = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + System.Web.HttpContext.Current.Request.ApplicationPath + "//" + rutaeimagen;
                StringBuilder sb = new StringBuilder();
                byte[] buff = GetImage(ipcarpetaimagenes);
                if (buff != null)
                {
                    sb.Append(Convert.ToBase64String(buff, 0, buff.Length));
                    // A zero-length download encodes to "", so an empty file also falls back to
                    // the stored bytes.
                    if (sb.ToString() != "")
                    {
                        image = sb.ToString();
                    }
                    else
                    {

                        if (clientefinal.cli_foto != null)
                        {
                            byte[] imageBytes = clientefinal.cli_foto.ToArray();
                            image = Convert.ToBase64String(imageBytes);
                        }
                    }

                }
                else
                {
                    if (clientefinal.cli_foto != null)
                    {
                        byte[] imageBytes = clientefinal.cli_foto.ToArray();
                        image = Convert.ToBase64String(imageBytes);
                    }
                }
            }


            return image;

        }

        /// <summary>
        /// Downloads the URL with a plain HTTP GET and returns the body, or null on any failure,
        /// such as a 404 raising WebException. The response must carry a Content-Length: without
        /// one the length is -1, ReadBytes throws, and the result is null.
        /// </summary>
        private byte[] GetImage(string url)
        {
            System.IO.Stream stream = null;
            byte[] buff;
            try
            {
                WebProxy m_Proxy = new WebProxy();
                HttpWebRequest wReq = (HttpWebRequest)System.Net.WebRequest.Create(url);
                HttpWebResponse response = (HttpWebResponse)wReq.GetResponse();
                stream = response.GetResponseStream();


                using (BinaryReader reader = new BinaryReader(stream))
                {
                    Int32 contentLength = (Int32)response.ContentLength;
                    buff = reader.ReadBytes(contentLength);
                    reader.Close();
                }

                stream.Close();
                response.Close();
            }
            catch (Exception)
            {
                buff = null;
            }

            return buff;
        }



        /// <summary>
        /// Writes the photo to images/FotosUsuarios/{gym}/{cc}.jpg, the same place FotoCliente
        /// reads from, and then asks the business layer to drop the replication record for that
        /// file name. An empty string returns false, and any exception, including a null image or
        /// null cc, also returns false.
        /// </summary>
        [System.Web.Services.WebMethod()]
        public bool GuardarFotoperfil(string getimg_Logo, string cc, int cdgimnasio)
        {
            try
            {
                if (getimg_Logo != "")
                {
                    string nombreFoto = cc.Trim() + ".jpg";

                    // The same 22-character prefix drop as Base64ToImage is applied before
                    // decoding.
                    getimg_Logo = getimg_Logo.Remove(0, 22);
                    byte[] bytes = Convert.FromBase64String(getimg_Logo);
                    string Ruta = Server.MapPath("~/images/FotosUsuarios/");
                    // Because the path ends with a separator, Path.GetDirectoryName yields the gym
                    // folder itself. That folder is created when missing.
                    Ruta = Ruta + "\\" + cdgimnasio + "\\";
                    if (!Directory.Exists(Path.GetDirectoryName(Ruta)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Ruta));
                    }

                    Ruta += nombreFoto;
                    // An existing photo for the same identification is overwritten.
                    File.WriteAllBytes(Ruta, bytes);
                    var clientebll = new ClientesBll(cdgimnasio);
                    // This runs only after the file was written. If the write throws, the
                    // replication record is left in place.
                    clientebll.eliminarRegistroFotoReplicada(cdgimnasio, nombreFoto);

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///     Borrar la foto del cliente del servidor
        /// </summary>
        /// <param name="cc">Cédula del cliente</param>
        /// <param name="cdgimnasio">Id Gimnasio del usuario logueado</param>
        /// <returns>True si se procesó el borrado o False si no se pudo</returns>
        [System.Web.Services.WebMethod()]
        public bool BorrarFotoperfil(string cc, int cdgimnasio)
        {
            // Returns true whenever cc is non-empty and nothing throws, even if the gym folder or
            // the file does not exist. File.Delete does not throw for a missing file. A null cc
            // fails at Trim and returns false.
            try
            {
                if (cc != "")
                {
                    string nombreFoto = cc.Trim() + ".jpg";
                    string Ruta = Server.MapPath("~/images/FotosUsuarios/");
                    Ruta = Ruta + "\\" + cdgimnasio + "\\";
                    if (Directory.Exists(Path.GetDirectoryName(Ruta)))
                    {

                        Ruta += nombreFoto;
                        File.Delete(Ruta);
                    }

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// The web-method attribute applies to the method below this comment. Each row's Tiempo is
        /// added to one of three totals according to its entry time: at or after fechasemanaactual,
        /// from fechasemanapasada up to fechasemanaactual, or before fechasemanapasada. The result
        /// is the three TotalMinutes values joined as "current|past|older".
        /// </summary>
        [System.Web.Services.WebMethod()]

        //Calcular los minutos de cada semana para los datos de los graficos.
        public static string calculaMinutosSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            string valorretorno = "";
            TimeSpan horaSemanaActual = new TimeSpan(00, 00, 00);
            TimeSpan horaSemanaPasada = new TimeSpan(00, 00, 00);
            TimeSpan horaAntigua = new TimeSpan(00, 00, 00);


            // An empty table returns "0|0|0" without reading any row.
            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {




                DateTime fechacambio = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int DiaConsultado = fechacambio.DayOfYear;
                int diaanterior = fechacambio.DayOfYear;
                DiaConsultado = diaanterior;

                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    diaanterior = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()).DayOfYear;
                    DiaConsultado = diaanterior;

                    // The branches are tested in order, so when fechasemanapasada is earlier than
                    // fechasemanaactual each row falls into exactly one total.
                    if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                    {
                        // Tiempo must parse with TimeSpan.Parse, for example "01:30:00". A value
                        // that does not parse throws out of this method.
                        horaSemanaActual = horaSemanaActual.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada
                          && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                    {
                        horaSemanaPasada = horaSemanaPasada.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                    {
                        horaAntigua = horaAntigua.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                }



                // For example, rows of 01:30:00 this week and 00:45:00 last week give "90|45|0".
                // TotalMinutes is a double, so a leftover of 30 seconds shows as a fraction
                // written with the current culture's decimal separator.
                valorretorno = horaSemanaActual.TotalMinutes + "|" + horaSemanaPasada.TotalMinutes + "|" + horaAntigua.TotalMinutes;
            }
            else
            {
                valorretorno = "0|0|0";
            }

            return valorretorno;
        }  // calculaMinutosSemana

        #endregion

    }
}
