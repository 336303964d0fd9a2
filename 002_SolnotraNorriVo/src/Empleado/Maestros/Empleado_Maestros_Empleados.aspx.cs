/*
 * Code-behind for an employee master page, scoped throughout to the gym code `cdgimnasio` held in
 * the `ObjSession` stored under `Session["Empleado"]`. On the first GET it builds HTML option
 * lists for professions, positions, companies, branches and person types. Static web methods
 * answer later calls: listing and filtering employees through the stored procedure
 * `spConsultadeEmpleadosFiltro`, returning one employee as a pipe-delimited string, returning
 * stored images as Base64, checking duplicate IDs, and inserting or updating an employee. Saving
 * chooses which identification fields to fill from the gym's alphanumeric-ID setting and from
 * whether the typed ID is numeric, and it can register a consecutive before the insert. Most text
 * results start with "Exitoso," or "Error," followed by a message.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Empleados : System.Web.UI.Page
    {
        /// <summary>
        /// These option-list strings are filled by cargarDatosCombos only on the first GET; on a
        /// postback they keep their "" initial value because a new page instance handles each
        /// request.
        /// </summary>
        public string profesionList = "";
        public string cargoList = "";
        public string empresasList = "";
        public string sucursaList = "";
        /// <summary>
        /// Defaults to "$" and is replaced by the session's currency symbol on the first GET.
        /// </summary>
        public string simboloMoneda = "$";
        public string listTiepoPersona = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession objectSession = new ObjSession();
                // The field is cleared on every request, postbacks included, so only an error
                // raised in this request is reported.
                hdMensajeError.Value = "";
                objectSession = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // The currency symbol is read before the session check below; if no session
                    // object exists, this dereference throws and the catch reports it in
                    // hdMensajeError.
                    simboloMoneda = objectSession.strSimboloMoneda;
                    // When ValidarSiHaySesion returns false, the method returns early and every
                    // option list stays empty.
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                    cargarDatosCombos(objectSession.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                // Uses the same "Error,<message>" shape that the web methods return.
                this.hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Each list starts with a placeholder option followed by one option per BLL row, with both
        /// value and label HTML-encoded; for example, a profession with code 5 and description
        /// "Médico" becomes "&lt;option value='5'&gt;Médico&lt;/option&gt;".
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            ProfesionesBll profesionesBll = new ProfesionesBll(cdGimnasioAct);
            List<gim_profesiones> profesiones = profesionesBll.listadoProfesionesByGym(cdGimnasioAct);
            profesionList = "<option value='0'>Ninguno</option>";
            foreach (gim_profesiones profesion in profesiones)
            {
                profesionList += "<option value='" + HttpUtility.HtmlEncode(profesion.pro_codigo) + "'>" + HttpUtility.HtmlEncode(profesion.pro_descripc) + "</option>";
            }

            CargosBll cargoBll = new CargosBll();
            // Positions come from CargosBll through the same method that consultarCargos uses, so
            // both lists show the same rows.
            List<gim_cargos> cargos = cargoBll.listadoProfesionesByGym(cdGimnasioAct);
            cargoList = "<option value='0'>Ninguno</option>";
            foreach (gim_cargos cargo in cargos)
            {
                cargoList += "<option value='" + HttpUtility.HtmlEncode(cargo.car_codigo) + "'>" + HttpUtility.HtmlEncode(cargo.car_descripcio) + "</option>";
            }

            EmpresasBll empresasBll = new EmpresasBll(cdGimnasioAct);
            // This local variable hides the field of the same name; the loop below writes to the
            // field through this.empresasList.
            List<gim_empresas> empresasList = empresasBll.ListsRazonSocialGym(cdGimnasioAct);
            // The company placeholder is preselected with value '0', while the branch and
            // person-type placeholders use an empty value.
            this.empresasList = "<option value='0' selected='selected'>Seleccione</option>";
            foreach (gim_empresas item in empresasList)
            {
                this.empresasList += "<option value='" + HttpUtility.HtmlEncode(item.gim_nit) + "'>" + HttpUtility.HtmlEncode(item.gim_nombre_gimnasio) + "</option>";
            }

            SucursalesBll sucursalesBll = new SucursalesBll(cdGimnasioAct);
            List<gim_sucursales> sucursales = sucursalesBll.listaSucursalesByGym(cdGimnasioAct);
            sucursaList = "<option value='' selected >SELECCIONE</option>";
            foreach (gim_sucursales item in sucursales)
            {
                sucursaList += "<option value='" + HttpUtility.HtmlEncode(item.suc_intpkIdentificacion) + "'>" + HttpUtility.HtmlEncode(item.suc_strNombre) + "</option>";
            }

            /*Se incluye esta propiedad por identificación alfanumérica para que el cliente tonga la opción de agregar
             NIT cuando exite NIT o cuando no exite NIT*/
            TypePersonBll typePerson = new TypePersonBll(cdGimnasioAct);
            List<eGenericEntity> list = typePerson.getListTypePerson();
            listTiepoPersona = "<option value='' selected >SELECCIONE</option>";
            foreach (eGenericEntity item in list)
            {
                listTiepoPersona += "<option value='" + HttpUtility.HtmlEncode(item.id) + "'>" + HttpUtility.HtmlEncode(item.value) + "</option>";
            }
        }

        /// <summary>
        /// Removes the first 22 characters and decodes the rest as Base64; any exception (null
        /// input, input shorter than 22 characters, invalid Base64) returns null instead.
        /// </summary>
        public static byte[] Base64ToImage(string base64String)
        {
            try
            {
                // Remove throws when the string has fewer than 22 characters, and that lands in
                // the catch.
                base64String = base64String.Remove(0, 22);
                // Convert Base64 String to byte[]
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region métodos ajax

        /// <summary>
        /// Returns null both when there is no session and when the stored procedure returns no
        /// rows, so the caller cannot tell the two cases apart.
        /// </summary>
        [WebMethod]
        public static List<Empleados> cargarEmpleados()
        {
            ObjSession objectSession = new ObjSession();
            objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objectSession == null) return null;
            return listEmpleados(objectSession.cdgimnasio);
        }

        /// <summary>
        /// Returns the employee as one '|'-separated string, "" if no employee matches, or null
        /// with no session; the caller must split by position, so the field order here is fixed.
        /// </summary>
        [WebMethod]
        public static string cargarEditarEmpleados(string identificacion)
        {
            ObjSession objectSession = new ObjSession();
            objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objectSession == null) return null;
            string empleado = "";

            EmpleadosBll emp = new EmpleadosBll(objectSession.cdgimnasio);
            gim_empleados e = emp.GetEmpleadoByIdentificacion(identificacion, objectSession.cdgimnasio);
            if (e != null)
            {
                // The string holds 29 positions, and the 14th is always empty (the "||"). A
                // missing birth or hire date is replaced with today, and dates use the current
                // culture's short format. A '|' inside any value would shift every later position.
                empleado = e.emp_identifi + "|" + e.emp_estado + "|" + e.emp_nombre + "|" + e.emp_primer_apellido + "|" +
                    e.emp_segundo_apellido + "|" + (DateTime.Parse(!e.emp_fecha_nacimien.HasValue ? DateTime.Today.ToString() : e.emp_fecha_nacimien.ToString())).ToShortDateString() + "|" + e.emp_nrohijos + "|" + e.emp_mail + "|" + e.emp_gruposanguineo + "|" +
                    e.emp_sexo + "|" + e.emp_direccio + "|" + e.emp_telefono + "|" + e.emp_celular + "||" + (DateTime.Parse(!e.emp_fecha_ingreso.HasValue ? DateTime.Today.ToString() : e.emp_fecha_ingreso.ToString())).ToShortDateString() + "|" +
                    e.emp_strEmpresa + "|" + e.emp_codigo_profesio + "|" + e.emp_sucursal + "|" + e.emp_codigo_cargo + "|" + e.emp_sueldo + "|" + e.emp_strcodtarjeta + "|" +
                    e.emp_tipoEmpleado + "|" + e.bitEsGerente + "|" + e.emp_sin_huella + "|" + e.bitExtranjero + "|" + e.emp_identificacionString + "|" + e.inttipo_persona + "|" + e.RUC + "|" + e.bitCarnetdevacunaciondeCOVID19;
            }
            return empleado;
        }

        /// <summary>
        /// Builds a gim_empleados from the arguments, adds fixed replication values and decoded
        /// images, then inserts when insertar is true and updates otherwise; it returns null with
        /// no session, and any exception becomes "Error,&lt;message&gt;".
        /// </summary>
        [WebMethod]
        public static string guardarEmpleados(string identificacion, bool activo, string nombre, string pApellido, string sApellido,
                string fechaNacimiento, int nroHijos, string mail, string rh, int sexo, string direccion, double telefono,
                double celular, string fechaIngreso, int profesion, int cargo, string empresa, int sucursal, double sueldo, bool insertar, string foto,
                int tipoEmpleado, string codTarjeta, bool esGerente, bool huella, bool chkExtranjero, string emp_identificacionString, int inttipo_persona,
                string RUC, bool bitCarnetdevacunaciondeCOVID19, string IMGCarnetdevacunaciondeCOVID19)
        {
            try
            {
                ObjSession objectSession = new ObjSession();
                objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objectSession == null) return null;
                EmpleadosBll emp = new EmpleadosBll(objectSession.cdgimnasio);
                gim_empleados em = new gim_empleados();
                em.emp_identifi = identificacion;
                em.emp_estado = activo;
                em.emp_nombre = nombre;
                em.emp_primer_apellido = pApellido;
                em.emp_segundo_apellido = sApellido;
                // An unparsable date throws FormatException, which the outer catch turns into an
                // error string.
                em.emp_fecha_nacimien = DateTime.Parse(fechaNacimiento);
                em.emp_nrohijos = nroHijos;
                em.emp_mail = mail;
                em.emp_gruposanguineo = rh;
                // Goes through a string to reach Int16; a value outside the Int16 range throws
                // OverflowException, which is reported through the catch.
                em.emp_sexo = Int16.Parse(sexo.ToString());
                em.emp_direccio = direccion;
                em.emp_telefono = telefono;
                em.emp_celular = celular;
                em.emp_tipoEmpleado = tipoEmpleado;/*NUEVO*/
                em.emp_strcodtarjeta = codTarjeta;/*NUEVO*/
                em.emp_fecha_ingreso = DateTime.Parse(fechaIngreso);
                em.emp_codigo_profesio = profesion;
                em.emp_codigo_cargo = cargo;
                em.emp_strEmpresa = empresa;
                em.emp_sucursal = sucursal;
                em.emp_sueldo = sueldo;
                em.cdgimnasio = objectSession.cdgimnasio;
                em.bits_replica = "111111111111111111111111111111";
                // A photo that fails to decode is stored as null instead of producing an error.
                em.emp_foto = Base64ToImage(foto);
                em.emp_sin_huella = huella;
                em.bool_modificado_replica = true;
                em.emp_modificado = 1;
                em.bitEsGerente = esGerente;
                em.bitExtranjero = chkExtranjero;
                //Nuevos 
                em.emp_identificacionString = emp_identificacionString;
                em.inttipo_persona = inttipo_persona;
                em.RUC = RUC;
                em.bitCarnetdevacunaciondeCOVID19 = bitCarnetdevacunaciondeCOVID19;
                // The vaccination card image is decoded only when its flag is true; otherwise null
                // is stored even if image data was sent.
                em.IMGCarnetdevacunaciondeCOVID19 = bitCarnetdevacunaciondeCOVID19 ? Base64ToImage(IMGCarnetdevacunaciondeCOVID19) : null;
                em.epm_cod_tarjeta = 0;
                bool strAlfanumericaID = false;
                var funciones = new Solnotra.NorriVo.AppCode.Funciones();
                // True only when the first character is not '0' and Funciones.IsDouble accepts the
                // string; "012" gives false without calling IsDouble, and an empty string throws
                // on the index, which the catch reports.
                var resultID = emp_identificacionString[0].ToString() == "0" ? false : funciones.IsDouble(emp_identificacionString) ? true : false;
                var empConfig = new ConfiguracionBll(objectSession.cdgimnasio);
                // Gym-level setting read from ConfiguracionBll, the same one
                // consultarIdClienteAlfanumerico returns to the client.
                strAlfanumericaID = empConfig.ValidarIdentificacionString(objectSession.cdgimnasio);
                // Insert cases: a numeric ID without the setting copies identificacion into
                // identificacionString; a numeric ID with the setting makes
                // emp_identificacionString both keys; a non-numeric ID with the setting registers
                // identificacion as a consecutive first; a non-numeric ID without the setting
                // keeps the values as sent.
                if (insertar)
                {

                    if (!strAlfanumericaID && resultID)
                    {
                        em.emp_identificacionString = identificacion;
                    }
                    if (strAlfanumericaID && resultID)
                    {
                        em.emp_identifi = emp_identificacionString;
                        em.emp_identificacionString = emp_identificacionString;
                    }
                    if (!resultID && strAlfanumericaID)
                    {
                        // The insert is not attempted when the consecutive cannot be stored; a
                        // non-integer identificacion makes GuardarConsecutivo throw, which the
                        // catch reports.
                        if (!GuardarConsecutivo(identificacion))
                        {
                            return "Error,No se pudo registrar el empleado, el consecutivo no se pudo registrar.";
                        }
                    }

                    if (emp.Insert(em))
                    {
                        // Only in the consecutive case does the success message give the caller
                        // identificacion as the internal code.
                        if (strAlfanumericaID && !resultID)
                        {
                            return "Exitoso,El código interno del empleado es: " + identificacion + " Este código se mostrará en informes; se debe usar " +
                                   "para buscar el empleado en el sistema y es el código con el cual puede llegar a marcar en la terminal cuando " +
                                   "no marque con huella. Favor infórmelo al empleado si lo considera necesario.";
                        }

                        return "Exitoso,El empleado se registró correctamente";
                    }
                    else return "Error,No se pudo insertar el registro";
                }
                else
                {
                    // The update path checks for duplicates only when the alphanumeric setting is
                    // on; with it off, the update runs directly.
                    String validarCedulaEmp = string.Empty;
                    string vldMsj = "";
                    if (strAlfanumericaID)
                    {
                        gim_empleados emp1 = new gim_empleados();
                        // Loads the stored record by emp_identifi, so the check runs only when the
                        // employee already exists.
                        emp1 = emp.GetEmpleadoByIdentificacion(em.emp_identifi, em.cdgimnasio);

                        if (emp1 != null)
                        {
                            // A stored null is compared as "", and a null incoming
                            // identificacionString throws on ToString, which the catch reports.
                            // The duplicate check runs only when the value changed. For example,
                            // stored "ABC" and new "ABD" with another employee already holding
                            // "ABD" returns the "Error,Ya éxiste…" message without updating.
                            string empfactIdString = emp1.emp_identificacionString == null ? "" : emp1.emp_identificacionString;
                            if (empfactIdString != em.emp_identificacionString.ToString())
                            {
                                validarCedulaEmp = em.emp_identificacionString;
                                // The true argument makes ValidarCedulaEmp search by
                                // identificacionString; an empty result means no conflict.
                                vldMsj = ValidarCedulaEmp(strAlfanumericaID, validarCedulaEmp);
                            }
                        }
                    }

                    if (vldMsj == "")
                    {
                        if (emp.UpdateEmpleado(em))
                        {
                            return "Exitoso,El empleado se registró correctamente";
                        }
                        else return "Error,No se pudo actualizar el registro";
                    }
                    else
                    {
                        return vldMsj;
                    }


                }
            }
            catch (Exception ex)
            {
                // Any failure in building, validating or saving reaches the client as an
                // "Error,"-prefixed string instead of an exception.
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns the photo bytes as plain Base64, "" when there is no photo, or null with no
        /// session. Base64ToImage on save drops 22 leading characters, so this output alone does
        /// not have the shape the save path expects.
        /// </summary>
        [WebMethod]
        public static string convertImage3(string id)
        {
            try
            {

                ObjSession objectSession = new ObjSession();
                objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objectSession == null) return null;
                EmpleadosBll emp = new EmpleadosBll(objectSession.cdgimnasio);
                // When no employee matches, e is null and the next line throws; the catch rethrows
                // it to the caller.
                gim_empleados e = emp.GetEmpleadoByIdentificacion(id, objectSession.cdgimnasio);
                string base64 = "";
                if (e.emp_foto != null)
                {
                    byte[] ByteArray = e.emp_foto.ToArray();
                    base64 = Convert.ToBase64String(ByteArray);
                }
                return base64;
            }
            catch (Exception error)
            {
                throw error;
            }

        }

        /// <summary>
        /// Same flow as convertImage3, but for the stored vaccination card image.
        /// </summary>
        [WebMethod]
        public static string convertImageCovid(string id)
        {
            try
            {
                ObjSession objectSession = new ObjSession();
                objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objectSession == null) return null;
                EmpleadosBll emp = new EmpleadosBll(objectSession.cdgimnasio);
                gim_empleados e = emp.GetEmpleadoByIdentificacion(id, objectSession.cdgimnasio);
                string base64 = "";
                if (e.IMGCarnetdevacunaciondeCOVID19 != null)
                {
                    byte[] ByteArray = e.IMGCarnetdevacunaciondeCOVID19.ToArray();
                    base64 = Convert.ToBase64String(ByteArray);
                }
                return base64;
            }
            catch (Exception error)
            {
                throw error;
            }
        }
        /// <summary>
        /// consultarCargos is an instance method, so a throwaway page instance is created just to
        /// call it.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> selectCargos()
        {
            ObjSession objectSession = new ObjSession();
            objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objectSession == null) return null;
            Empleado_Maestros_Empleados emp = new Empleado_Maestros_Empleados();
            return emp.consultarCargos(objectSession.cdgimnasio);
        }
        /// <summary>
        /// The client sends "-1" for any position and "null" for any state; listEmpleadosFiltrados
        /// maps both to "".
        /// </summary>
        [WebMethod]
        public static List<Empleados> filterEmployee(string idCargo, string estado)
        {
            ObjSession objectSession = new ObjSession();
            objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objectSession == null) return null;
            return listEmpleadosFiltrados(objectSession.cdgimnasio, idCargo, estado);
        }

        /// <summary>
        /// Takes only the connection string from a data context built for the gym, then runs the
        /// stored procedure on its own SqlConnection; SqlDataAdapter.Fill opens and closes the
        /// connection itself.
        /// </summary>
        public static DataTable ConsultaEmpleadosSP(int cdgimnasio, string estado, string cargo)
        {
            using (AbstractEntityDataContext Context = new AbstractEntityDataContext(cdgimnasio))
            {
                DataTable ds = new DataTable();

                string connString =
                   (Context).Connection.ConnectionString;

                // Command to execute
                using (SqlConnection Sqlconn = new SqlConnection(connString))
                {
                    using (SqlCommand cmd = new SqlCommand("spConsultadeEmpleadosFiltro", Sqlconn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 makes ADO.NET wait without a time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@estado", estado);
                        // listEmpleados passes "" for both estado and cargo; how the procedure
                        // reads an empty filter is decided in SQL.
                        cmd.Parameters.AddWithValue("@cargo", cargo);

                        new SqlDataAdapter(cmd).Fill(ds);
                        Sqlconn.Close();
                        ds.TableName = "tblEmpleados";


                        Sqlconn.Dispose();
                        return ds;
                    }
                }
            }
        }
        /// <summary>
        /// Maps each row to an Empleados with every value as text, and returns null rather than an
        /// empty list when there are no rows.
        /// </summary>
        public static List<Empleados> listEmpleados(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<Empleados> empleados = new List<Empleados>();
            DataTable dt = new DataTable();
            dt = ConsultaEmpleadosSP(cdgimnasio, "", "");
            if (dt.Rows.Count == 0) return null;
            foreach (DataRow dr in dt.Rows)
            {
                Empleados emmm = new Empleados();

                emmm.identificacion = dr["identifica"].ToString();
                emmm.identificacionString = dr["identificacionString"].ToString();
                emmm.nombre = dr["nombres"].ToString();
                emmm.telefono = dr["telefono"].ToString();
                emmm.celular = dr["celular"].ToString();
                // An empty birth date becomes today's date; any other value is parsed and
                // reformatted in the current culture's short format.
                emmm.fechaNacido = dr["fechaNaci"].ToString() == "" ? DateTime.Now.ToShortDateString() : DateTime.Parse(dr["fechaNaci"].ToString()).ToShortDateString();
                emmm.direccion = dr["direccion"].ToString();
                // There is no empty check here, so a null or unparsable hire date throws, and the
                // exception leaves this method uncaught.
                emmm.fechaingreso = DateTime.Parse(dr["fechaIngre"].ToString()).ToShortDateString();
                emmm.tipoempleado = dr["tipoempleado"].ToString();
                emmm.codigotarjeta = dr["codigotarjeta"].ToString();
                emmm.cargo = dr["cargo"].ToString();
                // The column must convert to bool (a DBNull throws); true gives "Activo", false
                // gives "Inactivo".
                emmm.estado = Convert.ToBoolean(dr["estado"]) ? "Activo" : "Inactivo";

                empleados.Add(emmm);
            }
            return empleados;
        }
        /// <summary>
        /// Row mapping is the same as in listEmpleados, so a column change has to be made in both
        /// methods.
        /// </summary>
        public static List<Empleados> listEmpleadosFiltrados(int cdgimnasio, string idCargo, string estado)
        {
            Funciones funciones = new Funciones();
            List<Empleados> empleados = new List<Empleados>();
            DataTable dt = new DataTable();
            EmpleadosBll empBll = new EmpleadosBll(cdgimnasio);
            // "-1" from the client means every position and is sent to the procedure as "".
            if (idCargo == "-1")
            {
                idCargo = "";
            }

            // The literal text "null" means any state and is sent as "".
            if (estado == "null")
            {
                estado = "";
            }

            dt = ConsultaEmpleadosSP(cdgimnasio, estado, idCargo);
            if (dt.Rows.Count == 0) return null;
            foreach (DataRow dr in dt.Rows)
            {
                Empleados emmm = new Empleados();

                emmm.identificacion = dr["identifica"].ToString();
                emmm.identificacionString = dr["identificacionString"].ToString();
                emmm.nombre = dr["nombres"].ToString();
                emmm.telefono = dr["telefono"].ToString();
                emmm.celular = dr["celular"].ToString();
                emmm.fechaNacido = dr["fechaNaci"].ToString() == "" ? DateTime.Now.ToShortDateString() : DateTime.Parse(dr["fechaNaci"].ToString()).ToShortDateString();
                emmm.direccion = dr["direccion"].ToString();
                emmm.fechaingreso = DateTime.Parse(dr["fechaIngre"].ToString()).ToShortDateString();
                emmm.tipoempleado = dr["tipoempleado"].ToString();
                emmm.codigotarjeta = dr["codigotarjeta"].ToString();
                emmm.cargo = dr["cargo"].ToString();
                emmm.estado = Convert.ToBoolean(dr["estado"]) ? "Activo" : "Inactivo";

                empleados.Add(emmm);
            }
            return empleados;
        }

        /// <summary>
        /// Reads the employee table through EmpleadosBll instead of the stored procedure used by
        /// the list methods.
        /// </summary>
        public static DataTable consultarEmpleados(int cdgimnasio)
        {
            DataTable dt = new DataTable();
            EmpleadosBll empBll = new EmpleadosBll(cdgimnasio);
            return dt = empBll.GetListadoEmpleadosMaestros(cdgimnasio);
        }

        /// <summary>
        /// Turns each position into a key/value pair with the code as a string key; no positions
        /// gives an empty list, not null.
        /// </summary>
        public List<EKeyValue> consultarCargos(int cdgimnasio)
        {
            CargosBll cargoBll = new CargosBll();
            List<gim_cargos> cargos = new List<gim_cargos>();
            List<EKeyValue> valores = new List<EKeyValue>();
            cargos = cargoBll.listadoProfesionesByGym(cdgimnasio);

            foreach (var item in cargos)
            {
                valores.Add(new EKeyValue() { key = item.car_codigo.ToString(), value = item.car_descripcio });
            }

            return valores;
        }

        /*Se crea método para en el caso de que el cliente tenga ID alfanumérico traer los clientes con su respectiva configuración*/
        [WebMethod]
        public static bool consultarIdClienteAlfanumerico()
        {
            try
            {
                ObjSession objectSession = new ObjSession();
                objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objectSession == null) throw new Exception("DeadSession");
                ConfiguracionBll objBll = new ConfiguracionBll(objectSession.cdgimnasio);
                bool result = objBll.ValidarIdentificacionString(objectSession.cdgimnasio);
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [WebMethod]
        public static int TraerConsecutivo()
        {
            ObjSession objectSession = new ObjSession();
            objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objectSession == null) throw new Exception("DeadSession");
            int clicons_id = 0;
            ClientesBll clientessBll = new ClientesBll();
            clicons_id = clientessBll.GetConsecutivoEmp(objectSession.cdgimnasio);
            // The limit is inclusive: 99999 is returned, and 100000 throws.
            if (clicons_id > 99999)
            {
                throw new Exception("Se alcanzó el tope máximo de consecutivos para empleados con identificación alfanumérica.");
            }
            return clicons_id;
        }

        /// <summary>
        /// Stores identificacion as an integer consecutive for the session's gym. It does not check
        /// the session, and its only shown caller, guardarEmpleados, has already checked it. For
        /// example, "00042" is stored as 42, and non-numeric text throws FormatException.
        /// </summary>
        public static bool GuardarConsecutivo(string IdCliente)
        {
            ObjSession objectSession = new ObjSession();
            objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            ClientesConsecutivoBll ClientesConsecutivoBll = new ClientesConsecutivoBll();
            gim_ClientesConsecutivo Clientesconsecutivo = new gim_ClientesConsecutivo();
            Clientesconsecutivo.clicons_id = Convert.ToInt32(IdCliente);
            Clientesconsecutivo.cdgimnasio = objectSession.cdgimnasio;
            return ClientesConsecutivoBll.InsertConsecutivo(Clientesconsecutivo);
        }

        [WebMethod]
        public static string ValidarCedula(bool UpdateVld, string cc)
        {
            try
            {
                ObjSession objectSession = new ObjSession();
                objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objectSession == null) throw new Exception("DeadSession");
                return ValidarCedulaEmp(UpdateVld, cc);
            }
            catch (Exception e)
            {
                return "Error," + e.Message;
            }
        }

        /// <summary>
        /// Returns "" when no employee holds cc, otherwise "Error,Ya éxiste…". UpdateVld true
        /// searches by identificacionString and false searches by identificacion. A missing session
        /// returns "Error,DeadSession".
        /// </summary>
        public static string ValidarCedulaEmp(bool UpdateVld, string cc)
        {
            try
            {
                ObjSession objectSession = new ObjSession();
                objectSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objectSession == null) throw new Exception("DeadSession");

                EmpleadosBll empBll = new EmpleadosBll(objectSession.cdgimnasio);
                gim_empleados emp = new gim_empleados();

                if (UpdateVld)
                {
                    emp = empBll.GetEmpleadoByIdentificacionString(cc, objectSession.cdgimnasio);
                }
                else
                {
                    emp = empBll.GetEmpleadoByIdentificacion(cc, objectSession.cdgimnasio);
                }

                if (emp != null)
                {
                    // Throwing here routes the duplicate message through the same catch as real
                    // errors, so every failure comes back as "Error,<message>".
                    throw new Exception("Ya éxiste un empleado con el mismo número de documento de identidad");
                }

                return "";
            }
            catch (Exception e)
            {
                return "Error," + e.Message;
            }
        }

        #endregion

        /// <summary>
        /// Shape returned by the list web methods, with every value as text: dates already
        /// formatted, and estado as "Activo" or "Inactivo".
        /// </summary>
        public class Empleados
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
