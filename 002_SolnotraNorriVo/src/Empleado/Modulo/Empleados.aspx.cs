/*
 * Server side of an employee maintenance page. Static page methods that script can call read the
 * logged-in session from Session["Empleado"] and use its cdgimnasio to scope their queries and
 * writes to that gym. Lookup methods turn cargo, empresa, sucursal, profesión and tipo de persona
 * records into key/value pairs for selection lists. The listing methods run the stored procedure
 * spConsultadeEmpleadosFiltro and flatten each row into an EmpleadosEntidad of preformatted
 * strings. guardarEmpleados builds a gim_empleados from the form values and then either inserts
 * it, filling the numeric and alphanumeric identifications according to a gym setting, or updates
 * it after a duplicate check; edit support returns one employee as a pipe-delimited string plus
 * its images as Base64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Web.Services;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    /// <summary>
    /// Page class whose instance lookup methods are also reached from the static web methods, which
    /// create a throwaway instance only to call them; no page state is involved in those calls.
    /// </summary>
    public class Empleados : System.Web.UI.Page
    {
        public string profesionList = "";
        public string cargoList = "";
        public string empresasList = "";
        public string sucursaList = "";
        public string listTiepoPersona = "";


        /// <summary>
        /// Load does no work; the data handled in this class is served through the static web
        /// methods below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        #region MetodosWeb
        /// <summary>
        /// Pattern shared by the lookup web methods: the placeholder ObjSession is replaced at once
        /// by the value stored in Session["Empleado"]. When that entry is absent, the method
        /// returns null instead of a list, so callers must handle null as well as an empty list.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectCargos()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            // consultarCargos is an instance method, so a new Empleados is created only to reach
            // it; the instance is never rendered as a page.
            Empleados empleados = new Empleados();
            return empleados.consultarCargos(objSession.cdgimnasio);
        }
        /// <summary>
        /// Same session check as selectCargos; the companies listed belong to the session's gym.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectEmpresas()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            Empleados empleados = new Empleados();
            return empleados.consultarEmpresas(objSession.cdgimnasio);
        }
        /// <summary>
        /// Same session check; returns the gym's branches as key/value pairs.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectSucursales()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            Empleados empleados = new Empleados();
            return empleados.consultarSucursales(objSession.cdgimnasio);
        }
        /// <summary>
        /// Same session check; returns the gym's professions as key/value pairs.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectProfesion()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            Empleados empleados = new Empleados();
            return empleados.consultarProfesion(objSession.cdgimnasio);
        }
        /// <summary>
        /// Same session check; the gym code reaches the BLL constructor, while the list call itself
        /// takes no gym argument.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectTipoPersona()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            Empleados empleados = new Empleados();
            return empleados.consultarTipoPersona(objSession.cdgimnasio);
        }
        #endregion
        /// <summary>
        /// Maps each record returned for the gym to a pair with car_codigo as text for the key and
        /// car_descripcio for the value, so code 3 becomes key "3". An empty result gives an empty
        /// list, never null.
        /// </summary>
        public List<EKeyValue> consultarCargos(int cdgimnasio)
        {
            CargosBll cargoBll = new CargosBll();
            List<gim_cargos> cargos = new List<gim_cargos>();
            List<EKeyValue> listgeneric = new List<EKeyValue>();

            // The call returns gim_cargos records despite its name; the list allocated above is
            // simply replaced by this result.
            cargos = cargoBll.listadoProfesionesByGym(cdgimnasio);

            foreach (var value in cargos)
            {
                listgeneric.Add(new EKeyValue() { key = value.car_codigo.ToString(), value = value.car_descripcio });
                
            }
            return listgeneric;
        }

        /// <summary>
        /// Company pairs use gim_nit as the key as it stands and the razón social as the shown
        /// value.
        /// </summary>
        public List<EKeyValue> consultarEmpresas(int cdgimnasio)
        {
            EmpresasBll empBll = new EmpresasBll(cdgimnasio);
            List<gim_empresas> empresas = new List<gim_empresas>();
            List<EKeyValue> listgeneric = new List<EKeyValue>();

            empresas = empBll.ListsRazonSocialGym(cdgimnasio);

            foreach (var value in empresas)
            {
                listgeneric.Add(new EKeyValue() { key = value.gim_nit, value = value.gim_razon_social });

            }
            return listgeneric;
        }

        /// <summary>
        /// Branch pairs use the numeric suc_intpkIdentificacion converted to text as the key and
        /// suc_strNombre as the value.
        /// </summary>
        public List<EKeyValue> consultarSucursales(int cdgimnasio)
        {
            SucursalesBll sucBll = new SucursalesBll(cdgimnasio);
            List<gim_sucursales> sucursales = new List<gim_sucursales>();
            List<EKeyValue> listgeneric = new List<EKeyValue>();

            sucursales = sucBll.listaSucursalesByGym(cdgimnasio);

            foreach (var value in sucursales)
            {
                listgeneric.Add(new EKeyValue() { key = value.suc_intpkIdentificacion.ToString(), value = value.suc_strNombre });
            }
            return listgeneric;
        }

        /// <summary>
        /// Profession pairs use pro_codigo as text for the key and pro_descripc as the value; an
        /// empty result gives an empty list.
        /// </summary>
        public List<EKeyValue> consultarProfesion(int cdgimnasio)
        {
            ProfesionesBll proBll = new ProfesionesBll(cdgimnasio);
            List<gim_profesiones> profesiones = new List<gim_profesiones>();
            List<EKeyValue> listgeneric = new List<EKeyValue>();

            profesiones = proBll.listadoProfesionesByGym(cdgimnasio);

            foreach (var value in profesiones)
            {
                listgeneric.Add(new EKeyValue() { key = value.pro_codigo.ToString(), value = value.pro_descripc });
            }
            return listgeneric;
        }

        /// <summary>
        /// Person-type pairs come from generic id/value entities; the gym code is used only to
        /// build TypePersonBll.
        /// </summary>
        public List<EKeyValue> consultarTipoPersona(int cdgimnasio)
        {
            TypePersonBll perBll = new TypePersonBll(cdgimnasio);
            List<eGenericEntity> tpePersona = new List<eGenericEntity>();
            List<EKeyValue> listgeneric = new List<EKeyValue>();

            tpePersona = perBll.getListTypePerson();

            foreach (var value in tpePersona)
            {
                listgeneric.Add(new EKeyValue() { key = value.id.ToString(), value = value.value });
            }
            return listgeneric;
        }

        
        #region Metodos

        /// <summary>
        /// Returns null both when the session is missing and when the gym has no employees, because
        /// listEmpleados returns null on zero rows.
        /// </summary>
        [WebMethod]
        public static List<EmpleadosEntidad> cargarEmpleados()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            return listEmpleados(objSession.cdgimnasio);
        }
        /// <summary>
        /// Full list: calls the stored procedure with empty estado and cargo arguments and converts
        /// each row into an EmpleadosEntidad. Zero rows produce null rather than an empty list.
        /// </summary>
        public static List<EmpleadosEntidad> listEmpleados(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones Funciones = new Solnotra.NorriVo.AppCode.Funciones();
            List<EmpleadosEntidad> emp = new List<EmpleadosEntidad>();

            System.Data.DataTable tblEmpleados = new System.Data.DataTable();

            tblEmpleados = ConsultaEmpleadosSP(cdgimnasio, "", "");

            if (tblEmpleados.Rows.Count == 0) { return null; }

            foreach (System.Data.DataRow row in tblEmpleados.Rows)
            {
                EmpleadosEntidad empleado = new EmpleadosEntidad();

                // Column names must match the procedure's result set; a name that is not present
                // makes the DataRow indexer throw ArgumentException.
                empleado.identificacion = Convert.ToString(row["identifica"]);
                empleado.identificacionString = Convert.ToString(row["identificacionString"]);
                empleado.nombre = row["nombres"].ToString();
                empleado.telefono = row["telefono"].ToString();
                empleado.celular = row["celular"].ToString();
                // An empty birth date (DBNull also prints as "") is shown as today's date.
                // Otherwise the value is parsed again and formatted with the server culture's
                // short date pattern.
                empleado.fechaNacido = (row["fechaNaci"].ToString() == "" ? DateTime.Now.ToShortDateString() : DateTime.Parse(row["fechaNaci"].ToString()).ToShortDateString());
                empleado.direccion = row["direccion"].ToString();
                // The admission date has no fallback: an empty or unparseable value makes
                // DateTime.Parse throw, and nothing in this method catches it.
                empleado.fechaingreso = DateTime.Parse(row["fechaIngre"].ToString()).ToShortDateString();
                empleado.tipoempleado = Convert.ToString(row["tipoempleado"]);
                empleado.codigotarjeta = Convert.ToString(row["codigotarjeta"]);
                empleado.cargo = row["cargo"].ToString();
                // estado is read as a boolean and exposed only as the display text Activo or
                // Inactivo.
                empleado.estado = Convert.ToBoolean(row["estado"]) == true ? "Activo" : "Inactivo";


                emp.Add(empleado);
            }
            return emp;
        }

        /// <summary>
        /// The gym's data context is opened only to obtain its connection string, and the query
        /// runs on a separate SqlConnection built from it. Both listings share this helper, so
        /// estado and cargo go straight into the procedure parameters, empty strings included; note
        /// the argument order is estado before cargo.
        /// </summary>
        public static System.Data.DataTable ConsultaEmpleadosSP(int cdgimnasio, string estado, string cargo)
        {
            using (global::NorriVo.Core.DAL.AbstractEntityDataContext gymSolnotra = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
            {
                System.Data.DataTable dtSPResult = new System.Data.DataTable();
                var connectionString = gymSolnotra.Connection.ConnectionString;

                using (var conn = new System.Data.SqlClient.SqlConnection(connectionString))
                using (var command = new System.Data.SqlClient.SqlCommand("spConsultadeEmpleadosFiltro", conn))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.CommandTimeout = 0; //Infinito
                    command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    command.Parameters.AddWithValue("@estado", estado);
                    command.Parameters.AddWithValue("@cargo", cargo);
                    // SqlDataAdapter.Fill opens the closed connection for the duration of the fill
                    // and closes it again, so no explicit Open is required before it.
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(command);
                    da.Fill(dtSPResult);
                    conn.Close();
                    // The table is named after filling; the name has no effect on the rows
                    // returned.
                    dtSPResult.TableName = "tblEmpleados";

                    conn.Dispose();

                    return dtSPResult;
                }
            }
        }

        /// <summary>
        /// Receives cargo first and estado second, the reverse of the helper's order;
        /// listEmpleadosFiltrados passes them to the procedure in the helper's order. Returns null
        /// on a missing session or when no rows match.
        /// </summary>
        [WebMethod]
        public static List<EmpleadosEntidad> filterEmployee(string idCargo, string estado)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            List<EmpleadosEntidad> listReturn = listEmpleadosFiltrados(objSession.cdgimnasio, idCargo, estado);

            return listReturn;
        }

        /// <summary>
        /// Same row mapping as listEmpleados, with the client's filter values normalised before the
        /// procedure call.
        /// </summary>
        public static List<EmpleadosEntidad> listEmpleadosFiltrados(int cdgimnasio, string idCargo, string estado)
        {
            Solnotra.NorriVo.AppCode.Funciones Funciones = new Solnotra.NorriVo.AppCode.Funciones();

            List<EmpleadosEntidad> emp = new List<EmpleadosEntidad>();

            System.Data.DataTable tblEmpleados = new System.Data.DataTable();

            EmpleadosBll empBll = new EmpleadosBll(cdgimnasio);

            // The client value "-1" for cargo and the literal text "null" for estado both mean no
            // filter and become empty strings. For example, ("-1", "null") sends "" and "" and so
            // returns the same rows as listEmpleados.
            if (idCargo == "-1") { idCargo = ""; }

            if (estado == "null") { estado = ""; }

            // Arguments go in the helper's order: estado first, then cargo.
            tblEmpleados = ConsultaEmpleadosSP(cdgimnasio, estado, idCargo);
            if (tblEmpleados.Rows.Count == 0) { return null; }

            foreach (System.Data.DataRow row in tblEmpleados.Rows)
            {
                EmpleadosEntidad empleado = new EmpleadosEntidad();

                empleado.identificacion = row["identifica"].ToString();
                empleado.identificacionString = row["identificacionString"].ToString();
                empleado.nombre = row["nombres"].ToString();
                empleado.telefono = row["telefono"].ToString();
                empleado.celular = row["celular"].ToString();
                // Same date rules as the full list: a missing birth date shows today, and the
                // admission date must parse or the call throws.
                empleado.fechaNacido = (row["fechaNaci"].ToString() == "" ? DateTime.Now.ToShortDateString() : DateTime.Parse(row["fechaNaci"].ToString()).ToShortDateString());
                empleado.direccion = row["direccion"].ToString();
                empleado.fechaingreso = DateTime.Parse(row["fechaIngre"].ToString()).ToShortDateString();
                empleado.tipoempleado = Convert.ToString(row["tipoempleado"]);
                empleado.codigotarjeta = Convert.ToString(row["codigotarjeta"]);
                empleado.cargo = row["cargo"].ToString();
                empleado.estado = Convert.ToBoolean(row["estado"]) == true ? "Activo" : "Inactivo";

                emp.Add(empleado);
            }
            return emp;
        }
        /// <summary>
        /// Saves one employee, inserting when insertar is true and otherwise updating. The object
        /// sent to Insert or UpdateEmpleado is built entirely from the arguments plus the session's
        /// gym code and fixed replication values, and is not merged with a stored record. Results
        /// are plain text: a success message, a message starting with "Error," or "Exitoso,", "No
        /// se pudo insertar el registro", or null when the session is gone. Exceptions, including
        /// date parse failures, are caught and returned as "Error," plus the message.
        /// </summary>
        [WebMethod]
        public static string guardarEmpleados(string identificacion, bool activo, string nombre, string pApellido, string sApellido, string fechaNacimiento, int nroHijos, string mail, string rh, int sexo, string direccion, double telefono, double celular, string fechaIngreso, int profesion, int cargo, string empresa, int sucursal, double sueldo, bool insertar, string foto, int tipoEmpleado, string codTarjeta, bool esGerente, bool huella, bool chkExtranjero, string emp_identificacionString, int inttipo_persona, string RUC, bool bitCarnetdevacunaciondeCOVID19, string IMGCarnetdevacunaciondeCOVID19)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { return null; }

               
                EmpleadosBll empBll = new EmpleadosBll(objSession.cdgimnasio);
                gim_empleados empleado = new gim_empleados();
                
                empleado.emp_identifi = identificacion;
                empleado.emp_estado = activo;
                empleado.emp_nombre = nombre;
                empleado.emp_primer_apellido = pApellido;
                empleado.emp_segundo_apellido = sApellido;
                // Dates arrive as text and are parsed with the server culture; an unparseable
                // value throws and ends in the catch at the bottom.
                empleado.emp_fecha_nacimien = DateTime.Parse(fechaNacimiento);
                empleado.emp_nrohijos = nroHijos;
                empleado.emp_mail = mail;
                empleado.emp_gruposanguineo = rh;

                // sexo is narrowed to a 16-bit value by formatting it and parsing it again; a
                // number outside the Int16 range raises OverflowException, which is reported
                // through the catch.
                empleado.emp_sexo = Int16.Parse(sexo.ToString());
                empleado.emp_direccio = direccion;
                empleado.emp_telefono = telefono;
                empleado.emp_celular = celular;
                empleado.emp_tipoEmpleado = tipoEmpleado;
                empleado.emp_strcodtarjeta = codTarjeta;

                // Laboral
                empleado.emp_fecha_ingreso = DateTime.Parse(fechaIngreso);
                empleado.emp_codigo_profesio = profesion;
                empleado.emp_codigo_cargo = cargo;
                empleado.emp_strEmpresa = empresa;
                empleado.emp_sucursal = sucursal;
                empleado.emp_sueldo = sueldo;

                // The gym code always comes from the session, never from the client arguments.
                empleado.cdgimnasio = objSession.cdgimnasio;
                // Replication markers are set on every save: a fixed flag string,
                // bool_modificado_replica true and emp_modificado set to 1.
                empleado.bits_replica = "111111111111111111111111111111";
                // The photo text goes through Base64ToImage, which yields null for input it cannot
                // decode instead of failing the save.
                empleado.emp_foto = (Binary)Base64ToImage(foto);
                empleado.emp_sin_huella = huella;
                empleado.bool_modificado_replica = true;
                empleado.emp_modificado = 1;
                empleado.bitEsGerente = esGerente;
                empleado.bitExtranjero = chkExtranjero;
                empleado.emp_identificacionString = emp_identificacionString;
                empleado.inttipo_persona = inttipo_persona;
                empleado.RUC = RUC;
                empleado.bitCarnetdevacunaciondeCOVID19 = bitCarnetdevacunaciondeCOVID19;
                // The vaccination card image is decoded only when its bit is set; otherwise the
                // column is saved as null even if an image string was sent.
                empleado.IMGCarnetdevacunaciondeCOVID19 = (bitCarnetdevacunaciondeCOVID19 ? (Binary)Base64ToImage(IMGCarnetdevacunaciondeCOVID19) : null);
                empleado.epm_cod_tarjeta = 0;


                bool idClientAlfanumerico = false;
                Solnotra.NorriVo.AppCode.Funciones Funciones = new Solnotra.NorriVo.AppCode.Funciones();

                // isDouble is false when the alphanumeric identification starts with "0", so
                // "0123" counts as non-numeric; otherwise it follows Funciones.IsDouble. An empty
                // string throws IndexOutOfRangeException and null throws NullReferenceException,
                // and both are caught below.
                bool isDouble = (((emp_identificacionString[0].ToString() == "0") ? false : (Funciones.IsDouble(emp_identificacionString) ? true : false)));


                ConfiguracionBll configBLL = new ConfiguracionBll(objSession.cdgimnasio);
                // Gym setting that decides whether employees may carry an alphanumeric
                // identification; it drives both the insert and the update branches.
                idClientAlfanumerico = configBLL.ValidarIdentificacionString(objSession.cdgimnasio);

                if (insertar == true)
                {
                    // Insert cases: with the setting off and "12345" numeric,
                    // emp_identificacionString copies identificacion. With the setting on and
                    // "12345", both identification fields take "12345". With the setting on and
                    // "AB-77", identificacion stays as sent and is first recorded as a
                    // consecutive. With the setting off and a non-numeric value, both fields stay
                    // as sent.
                    if (idClientAlfanumerico == false && isDouble)
                    {
                        empleado.emp_identificacionString = identificacion;
                    }
                    else if (idClientAlfanumerico == true && isDouble)
                    {
                        empleado.emp_identifi = emp_identificacionString;
                        empleado.emp_identificacionString = emp_identificacionString;
                    }
                    
                    if (!isDouble && idClientAlfanumerico)
                    {
                        // GuardarConsecutivo converts identificacion to an int, so in this branch
                        // it must be numeric text. The consecutive is stored before the employee,
                        // and nothing here removes it if the insert below fails.
                        if (!GuardarConsecutivo(identificacion))
                        {
                            return "Error,No se pudo registrar el empleado, el consecutivo no se pudo registrar.";
                        }
                    }

                   
                    if (empBll.Insert(empleado))
                    {
                        // Only employees who were given an internal code receive the long message;
                        // it starts with "Exitoso," and shows that code.
                        if (idClientAlfanumerico && !isDouble)
                        {
                            return "Exitoso,El código interno del empleado es: " + identificacion + " Este código se mostrará en informes; se debe usar para buscar el empleado en el sistema y es el código con el cual puede llegar a marcar en la terminal cuando no marque con huella. Favor infórmelo al empleado si lo considera necesario.";
                        }
                        else
                        {
                            return "El empleado se registró correctamente";
                        }
                    }
                    return "No se pudo insertar el registro";
                }
                else
                {
                    string msn = string.Empty;
                    string validar = "";
                    // On update, the duplicate check runs only when the gym allows alphanumeric
                    // identification.
                    if (idClientAlfanumerico) //Si esta activo el boton de cambiar identificación
                    {
                        gim_empleados empActual = new gim_empleados();
                        // Looks up the stored employee by numeric identification. If none is
                        // found, or its alphanumeric identification is unchanged (a stored null
                        // counts as ""), validation is skipped and the update proceeds.
                        empActual = empBll.GetEmpleadoByIdentificacion(empleado.emp_identifi, empleado.cdgimnasio);
                        if (empActual != null)
                        {
                            string empActualIdString = empActual.emp_identificacionString == null ? "" : empActual.emp_identificacionString;
                            if (empActualIdString != empleado.emp_identificacionString.ToString())
                            {
                                msn = empleado.emp_identificacionString;
                                // A changed value is checked against other employees' alphanumeric
                                // identifications. ValidarCedulaEmp returns "" when the value is
                                // free and an "Error," message otherwise, and that message is
                                // returned in place of updating.
                                validar = ValidarCedulaEmp(idClientAlfanumerico, msn);
                            }
                        }
                    }
                    if (validar == "")
                    {
                        if (empBll.UpdateEmpleado(empleado))
                        {
                            return "El empleado se registró correctamente";
                        }
                        return "Error,No se pudo actualizar el registro";
                    }

                    return validar;
                }
            }
            catch (Exception ex)
            {
               
                return "Error," + ex.Message;
            }

        }
        /// <summary>
        /// Drops the first 22 characters and decodes the remainder as Base64. Null input, input
        /// shorter than 22 characters, or an invalid Base64 body makes it return null rather than
        /// throw.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                base64String = base64String.Remove(0, 22);
                // Convert Base64 String to byte[]
                byte[] imageBytes = System.Convert.FromBase64String(base64String);

                return imageBytes;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Records IdCliente as a used consecutive for the session's gym. It assumes a live
        /// session, and Convert.ToInt32 requires numeric text: "105" becomes 105, while "AB-77"
        /// throws FormatException, which reaches the caller's catch.
        /// </summary>
        public static bool GuardarConsecutivo(string IdCliente)
        {

            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);


            ClientesConsecutivoBll cldb = new ClientesConsecutivoBll();
            gim_ClientesConsecutivo clc = new gim_ClientesConsecutivo();
            clc.clicons_id = Convert.ToInt32(IdCliente);
            clc.cdgimnasio = objSession.cdgimnasio;

            return cldb.InsertConsecutivo(clc);
        }

        /// <summary>
        /// Uniqueness check within the session's gym. With UpdateVld true, cc is matched against
        /// alphanumeric identifications; otherwise it is matched against the numeric
        /// identification. Every outcome is text: "" when no employee matches, "Error," plus the
        /// duplicate message when one does, and "Error,DeadSession" for an expired session, because
        /// the thrown exceptions are caught here.
        /// </summary>
        public static string ValidarCedulaEmp(bool UpdateVld, String cc)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { throw new Exception("DeadSession"); }

                EmpleadosBll clBll = new EmpleadosBll(objSession.cdgimnasio);
                gim_empleados cliente = new gim_empleados();
                if (UpdateVld)
                {
                    cliente = clBll.GetEmpleadoByIdentificacionString(cc, objSession.cdgimnasio);
                }
                else
                {
                    cliente = clBll.GetEmpleadoByIdentificacion(cc, objSession.cdgimnasio);
                }
                if (cliente != null)
                {
                    throw new Exception("Ya éxiste un empleado con el mismo número de documento de identidad");
                }
                return "";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns the next consecutive for the gym. Values above 99999 are rejected, so 99999 is
        /// the last usable value and 100000 throws. Unlike most methods here, a missing session
        /// throws instead of returning null, so the caller receives an error from the web method.
        /// </summary>
        [WebMethod]
        public static int TraerConsecutivo()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { throw new Exception("DeadSession"); }
            int newCons = 0;

            ClientesBll clBll = new ClientesBll();
            newCons = clBll.GetConsecutivoEmp(objSession.cdgimnasio);
            if (newCons > 99999)
            {
                throw new Exception("Se alcanzó el tope máximo de consecutivos para empleados con identificación alfanumérica.");
            }

            return newCons;
        }
        /// <summary>
        /// Returns the stored vaccination card as a bare Base64 string, or "" when none is stored,
        /// and null for a missing session. An unknown id leaves the lookup null; the resulting
        /// exception is rethrown to the caller.
        /// </summary>
        [WebMethod]
        public static string convertImageCovid(string id)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { return null; }

                EmpleadosBll empleadosBLL = new EmpleadosBll(objSession.cdgimnasio);
                gim_empleados listEmpCovidImg = empleadosBLL.GetEmpleadoByIdentificacion(id, objSession.cdgimnasio);


                String foto = "";

                if (listEmpCovidImg.IMGCarnetdevacunaciondeCOVID19 != null)
                {
                    byte[] datosFoto = listEmpCovidImg.IMGCarnetdevacunaciondeCOVID19.ToArray();
                    foto = Convert.ToBase64String(datosFoto);
                }
                return foto;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns one employee as 29 pipe-separated fields, or "" when the id is not found, and
        /// null for a missing session. Client code splits by position. Index 13 is always empty
        /// because of the doubled separator, so admission date is 14, empresa 15, profesión 16,
        /// sucursal 17, cargo 18, and the vaccination bit is last at 28.
        /// </summary>
        [WebMethod]
        public static string cargarEditarEmpleados(string identificacion)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) { return null; }

            string retorno = "";

            EmpleadosBll empBll = new EmpleadosBll(objSession.cdgimnasio);
            gim_empleados empleado = empBll.GetEmpleadoByIdentificacion(identificacion, objSession.cdgimnasio);

            if (empleado != null)
            {
                // Null dates fall back to today; both dates use the server's short date format,
                // and booleans appear as True or False.
                retorno = empleado.emp_identifi + "|" + empleado.emp_estado + "|" + empleado.emp_nombre + "|" + empleado.emp_primer_apellido + "|" + empleado.emp_segundo_apellido + "|" + DateTime.Parse(empleado.emp_fecha_nacimien == null ? DateTime.Today.ToString() : empleado.emp_fecha_nacimien.ToString()).ToShortDateString() + "|" + empleado.emp_nrohijos + "|" + empleado.emp_mail + "|" + empleado.emp_gruposanguineo + "|" + empleado.emp_sexo + "|" + empleado.emp_direccio + "|" + empleado.emp_telefono + "|" + empleado.emp_celular + "||" + DateTime.Parse(empleado.emp_fecha_ingreso == null ? DateTime.Today.ToString() : empleado.emp_fecha_ingreso.ToString()).ToShortDateString() + "|" + empleado.emp_strEmpresa + "|" + empleado.emp_codigo_profesio + "|" + empleado.emp_sucursal + "|" +
                    empleado.emp_codigo_cargo + "|" + empleado.emp_sueldo + "|" + empleado.emp_strcodtarjeta + "|" + empleado.emp_tipoEmpleado + "|" + empleado.bitEsGerente + "|" + empleado.emp_sin_huella + "|" + empleado.bitExtranjero + "|"
                    + empleado.emp_identificacionString + "|" + empleado.inttipo_persona + "|" + empleado.RUC + "|" + empleado.bitCarnetdevacunaciondeCOVID19;
            }
            return retorno;
        }

        /// <summary>
        /// Exposes the same gym setting that guardarEmpleados reads. Any failure, including a dead
        /// session, is reported as false, the same as if the setting were off.
        /// </summary>
        [WebMethod]
        public static bool consultarIdClienteAlfanumerico()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { throw new Exception("DeadSession"); }

                ConfiguracionBll config = new ConfiguracionBll(objSession.cdgimnasio);
                bool ret = config.ValidarIdentificacionString(objSession.cdgimnasio);

                return ret;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Same as convertImageCovid but for emp_foto: bare Base64 text, "" when no photo is
        /// stored, null without a session, and a rethrown exception for an unknown id.
        /// </summary>
        [WebMethod]
        public static string convertImage3(string id)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null) { return null; }

                EmpleadosBll empleadosBLL = new EmpleadosBll(objSession.cdgimnasio);
                ClientesBll clientesBLL = new ClientesBll(objSession.cdgimnasio);
                gim_empleados listEmpleado = empleadosBLL.GetEmpleadoByIdentificacion(id, objSession.cdgimnasio);


                String foto = "";

                if (listEmpleado.emp_foto != null)
                {
                    byte[] datosFoto = listEmpleado.emp_foto.ToArray();
                    foto = Convert.ToBase64String(datosFoto);
                }
                return foto;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Flat row returned to the client by the listing methods. Every property is text, with
        /// dates already formatted and estado given as Activo or Inactivo.
        /// </summary>
        public class EmpleadosEntidad
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string telefono { get; set; }
            public string celular { get; set; }
            public string fechaNacido { get; set; }
            public string direccion { get; set; }
            public string fechaingreso { get; set; }
            public string tipoempleado { get; set; }
            public string codigotarjeta { get; set; }
            public string cargo { get; set; }
            public string estado { get; set; }
            public string identificacionString { get; set; }
        }
    }
}
