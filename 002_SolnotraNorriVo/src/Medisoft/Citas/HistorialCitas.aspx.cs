/*
 * Backs an appointment-history page for the gym stored in the "Empleado" session. The first
 * request fills the professionals drop-down. Later work runs through static page methods that read
 * the same session object: they list filtered appointments, cancel one and email the client, check
 * the session, list branches, or mark an appointment as attended. Marking attended can also lock
 * the patient for a number of days, depending on the gym's configuration. Those methods build a
 * throwaway HistorialCitas instance to reach the instance helpers, so those helpers must not touch
 * page controls.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;

namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class HistorialCitas : System.Web.UI.Page
    {


        /// <summary>
        /// Replaced in Page_Load by the session's employee object; the page methods read their own
        /// copy from the session instead.
        /// </summary>
        ObjSession session_Emp = new ObjSession();
        private EspecialidadesBll especialidadBll = new EspecialidadesBll();
        private SucursalesBll sucursales = new SucursalesBll();

        /// <summary>
        /// Data source for ddlSucursales in cargarSucursales; nothing shown here adds items to it.
        /// </summary>
        public List<global::NorriVo.Core.DAL.gim_sucursales> listSucursales = new List<gim_sucursales>();
        /// <summary>
        /// Filled in Page_Load on the first request only and read by cargarProfesionales; like any
        /// page field it starts empty again on each request.
        /// </summary>
        public List<gim_empleados> listEmpleadosConEspecialidad = new List<gim_empleados>();


        #region EVENTOS
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every request, postbacks included, so an old error message is not
                // shown again.
                hdMensajeError.Value = "";


                session_Emp = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // Without a logged-in employee the page sends the user to the employee area
                    // instead of loading any data.
                    if (session_Emp == null)
                    {
                        // Passing false lets the request finish without a ThreadAbortException, so
                        // the return below is what stops the data loading.
                        Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }


                    // Rebuilt with the gym code so the lookup below targets this gym.
                    especialidadBll = new EspecialidadesBll(session_Emp.cdgimnasio);
                    listEmpleadosConEspecialidad = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);

                    cargarProfesionales();

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Finds the medical module linked to the employee and returns its ModuleID, which becomes
        /// the specialty on a lock record. It throws when there is none, which aborts
        /// CambiarAsistidoCita before anything is written.
        /// </summary>
        private static int getSpecialityID(string employedID, int cdgimnasio)
        {
            try
            {
                ModuleMedicalModuleBll moduleBll = new ModuleMedicalModuleBll();
                ModuleMedicalModule module = new ModuleMedicalModule();

                module = moduleBll.getByEmployed(employedID, cdgimnasio);

                if (module == null)
                {
                    throw new Exception("El empledo no tiene asociada una especialidad");
                }

                return module.ModuleID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Jsondato is the parsed filter JSON, an array whose first element carries filter_estado,
        /// filter_prof, filter_fecha_desde, filter_fecha_hasta and filter_sucu. Each property must
        /// hold a JSON value, because .Value is read on it. Rows from the stored procedure are
        /// turned into display-ready DTOs. When no rows come back the result is null, not an empty
        /// list.
        /// </summary>
        public List<historialCitas> consultarHistorialCitas(int cdgimnasio, dynamic Jsondato)
        {
            try
            {
                // The connection string comes from a data context built for cdgimnasio, so the
                // query runs against that gym's database.
                AbstractEntityDataContext concn = new AbstractEntityDataContext(cdgimnasio);
                string Conexion = concn.Connection.ConnectionString;
                SqlConnection cn = new SqlConnection(Conexion);

                // "Todas" means no state filter, which is sent as an empty string.
                string idestado = Jsondato[0].filter_estado.Value.ToString().Trim() != "Todas"
                    ? Jsondato[0].filter_estado.Value.ToString().Trim() : "";

                // "-1" is the value of the "Seleccionar" item in ddlProfesionales, so it is sent
                // as "no professional filter".
                string idcdprofesional = Jsondato[0].filter_prof.Value.ToString().Trim() != "-1"
                    ? Jsondato[0].filter_prof.Value.ToString().Trim() : "";

                // The date is parsed with the server culture and re-emitted as a yyyy/MM/dd
                // string; an empty box is sent as "".
                string idfecha_desde = Jsondato[0].filter_fecha_desde.Value.ToString().Trim() != string.Empty
                    ? Convert.ToDateTime(Jsondato[0].filter_fecha_desde.Value.ToString().Trim())
                    .ToString("yyyy/MM/dd") : "";

                string idfecha_hasta = Jsondato[0].filter_fecha_hasta.Value.ToString().Trim() != string.Empty
                    ? Convert.ToDateTime(Jsondato[0].filter_fecha_hasta.Value.ToString().Trim())
                    .ToString("yyyy/MM/dd") : "";

                // Both branches give the trimmed text, so the branch value is passed through as
                // entered.
                string idintIDSucursal = Jsondato[0].filter_sucu.Value.ToString().Trim() != ""
                    ? Jsondato[0].filter_sucu.Value.ToString().Trim() : "";



                SqlCommand objCommand = new SqlCommand("spConsultarHistorialCitasFiltro", cn);
                objCommand.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                objCommand.CommandTimeout = 0;

                objCommand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                objCommand.Parameters.AddWithValue("@estado", idestado);
                objCommand.Parameters.AddWithValue("@cdprofesional", idcdprofesional);
                objCommand.Parameters.AddWithValue("@fechadesde", idfecha_desde);
                objCommand.Parameters.AddWithValue("@fechahasta", idfecha_hasta);
                objCommand.Parameters.AddWithValue("@intIDSucursal", idintIDSucursal);

                DataTable dt = new DataTable("XD");

                SqlDataAdapter objSqlDataAdapter = new SqlDataAdapter(objCommand);
                // Fill opens the connection itself when it is closed and closes it again
                // afterwards.
                objSqlDataAdapter.Fill(dt);

                cn.Close();

                List<historialCitas> lista = new List<historialCitas>();
                if (dt.Rows.Count == 0) return null;
                // Declared once and overwritten for every row, so no value carries over from one
                // row to the next.
                bool bitcancelada = false;
                bool bitatendida = false;

                foreach (DataRow dr in dt.Rows)
                {
                    historialCitas newcita = new historialCitas();
                    // The time column is added to today's date only to format it. For example,
                    // 14:30:00 becomes "02:30 PM", with the AM/PM marker taken from the current
                    // culture.
                    var spanInicio = TimeSpan.Parse(dr["timHoraInicialCita"].ToString());
                    var newTimeInicio = DateTime.Today.Add(spanInicio);
                    string displayHoraInicio = newTimeInicio.ToString("hh:mm tt");

                    var spanFinal = TimeSpan.Parse(dr["timHoraFinalCita"].ToString());
                    var newTimeFinal = DateTime.Today.Add(spanFinal);
                    string displayHoraFinal = newTimeFinal.ToString("hh:mm tt");

                    newcita.idCita = Convert.ToInt32(dr["intPkCita"]);
                    newcita.idPaciente = dr["strIdentificacionPaciente"].ToString();
                    newcita.correo = dr["CORREO"].ToString();
                    newcita.celular = dr["CELULAR"].ToString();
                    // DBNull.ToString() gives "", so a missing surname leaves an extra space in
                    // the joined name.
                    newcita.nombrePaciente = dr["cli_nombres"].ToString() + " " + dr["cli_primer_apellido"].ToString() + " " + dr["cli_segundo_apellido"].ToString();
                    newcita.idProfesional = dr["strIdentificacionEmpleado"].ToString();
                    newcita.nombreProfesional = dr["emp_nombre"].ToString() + " " + dr["emp_primer_apellido"].ToString() + " " + dr["emp_segundo_apellido"].ToString();
                    newcita.especialidad = dr["strDescripcion"].ToString();
                    newcita.fechaCita = Convert.ToDateTime(dr["datFechaCita"].ToString()).ToShortDateString();
                    DateTime fechacita = Convert.ToDateTime(dr["datFechaCita"].ToString());
                    // Combined as start and end, e.g. "02:30 PM - 03:00 PM".
                    newcita.horaCita = displayHoraInicio + " - " + displayHoraFinal;
                    bitcancelada = Convert.ToBoolean(dr["bitCancelada"]);
                    bitatendida = Convert.ToBoolean(dr["bitAtendida"]);

                    // Exactly one flag set decides Atendida or Cancelada. With both flags set, or
                    // neither, the state depends on time: the appointment stays pending until 20
                    // hours after datFechaCita. For a date stored at midnight, that is 20:00 on
                    // the day itself; after that it shows as not attended.
                    if (bitatendida && !bitcancelada)
                    {
                        newcita.estado = "Atendida";

                    }
                    else if (bitcancelada && !bitatendida)
                    {
                        newcita.estado = "Cancelada";
                    }
                    else if (fechacita.AddHours(20) >= DateTime.Now)
                    {
                        newcita.estado = "Pendiente por atención";
                    }
                    else
                    {
                        newcita.estado = "No Asisitio";
                    }

                    newcita.sucursal = dr["Sucursal"].ToString();

                    lista.Add(newcita);
                }

                return lista;

            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        //Cargar Combos en Web
        public void cargarSucursales()
        {
            try
            {
                ddlSucursales.DataSource = listSucursales;
                ddlSucursales.DataTextField = "suc_strNombre";
                ddlSucursales.DataValueField = "suc_intpkIdentificacion";
                ddlSucursales.DataBind();
                // Inserted after DataBind, because binding replaces the items; "-1" marks "no
                // selection".
                ddlSucursales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Builds the list by hand from listEmpleadosConEspecialidad, using the employee's
        /// identification as the value, so the list is empty if that field was not filled on this
        /// request.
        /// </summary>
        public void cargarProfesionales()
        {
            try
            {
                ddlProfesionales.Items.Clear();

                foreach (var item in listEmpleadosConEspecialidad)
                {
                    // Each item goes in at index 0, so the employees appear in reverse order of
                    // the source list.
                    ddlProfesionales.Items.Insert(0, new ListItem(item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido, item.emp_identifi));
                }
                // Added last at index 0, so the "-1" placeholder ends up first;
                // consultarHistorialCitas treats "-1" as no filter.
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlProfesionales.DataBind();

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Marks the appointment cancelled. Only when that succeeds does it reload the appointment,
        /// client, professional and gym name to email the client. It returns a Spanish status
        /// message either way.
        /// </summary>
        public string CancelDate(string idCita, int cdgimnasio)
        {
            CitasBll citasBll = new CitasBll(cdgimnasio);

            if (citasBll.actualizarCitaCancel(Convert.ToInt32(idCita), cdgimnasio))
            {
                CitasBll cb = new CitasBll(cdgimnasio);
                global::NorriVo.Core.DAL.tblCitas cita = cb.consultarCita(Convert.ToInt32(idCita), cdgimnasio);

                ClientesBll clientesBll = new ClientesBll(cdgimnasio);
                global::NorriVo.Core.DAL.gim_clientes cliente = clientesBll.GetClienteByIdentificacion(cita.strIdentificacionPaciente, cdgimnasio);

                EmpleadosBll empleadosBll = new EmpleadosBll(cdgimnasio);
                var profesional = empleadosBll.GetEmpleadoByIdentificacion(cita.strIdentificacionEmpleado, cdgimnasio);
                var nombregimnasio = "";
                GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
                var gimnasio = gimBll.GetGymById(cdgimnasio);

                // With no gym or no gym name, the subject becomes " - Cancelación Cita Médica".
                if (gimnasio != null) if (gimnasio.gim_nombre_gimnasio != null) nombregimnasio = gimnasio.gim_nombre_gimnasio.Trim();

                // Only a null address skips the email; an empty string still gets through this
                // check.
                if (cliente.cli_mail != null)
                {
                    EnvioMail MailCita = new EnvioMail();

                    string cuerpoCorreo = MailCita.Cuerpo_Correo_CancelaCita(cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido,
                        cliente.cli_mail,
                        profesional.emp_nombre + " " + profesional.emp_primer_apellido + " " + profesional.emp_segundo_apellido,
                        cita.datFechaCita, cdgimnasio);

                    MailCita.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente.cli_mail, nombregimnasio + " - Cancelación Cita Médica", cuerpoCorreo);
                }
                return "Exitoso, La cita se cancelo correctamente";
            }
            else
            {
                return "Error, No se puede cancelar la cita";
            }
        }





        #endregion


        #region WEBMETHODS
        /// <summary>
        /// A static page method, so it has no page instance. A bare HistorialCitas is created just
        /// to call consultarHistorialCitas, which uses no controls. It returns null when there is
        /// no session or no matching rows.
        /// </summary>
        [WebMethod]
        public static List<historialCitas> historialDeCitas(string dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                HistorialCitas ho = new HistorialCitas();

                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return null;

                // Deserializing with no target type gives a JToken (a JArray for an array), which
                // is accessed dynamically downstream.
                dynamic Jsondato = JsonConvert.DeserializeObject(dato);


                List<historialCitas> listaCitas = ho.consultarHistorialCitas(session_Emp.cdgimnasio, Jsondato);
                return listaCitas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cancels the appointment through CancelDate rather than deleting it; without a session it
        /// returns null.
        /// </summary>
        [WebMethod]
        public static string EliminarCita(string idCita)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();

                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return null;
                HistorialCitas ho = new HistorialCitas();

                return ho.CancelDate(idCita, session_Emp.cdgimnasio);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// True only while the session holds an employee object.
        /// </summary>
        [WebMethod]
        public static bool ValidateSession()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the branches of the session's gym; returns null without a session.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getBranchServer()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return null;
                SucursalesBll succurseBll = new SucursalesBll();
                return succurseBll.getBranchsByGym(session_Emp.cdgimnasio);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Every lookup comes before any write: session, client, appointment, then the
        /// professional's specialty. Any missing piece throws before the appointment is touched. A
        /// missing session throws the message "SesionMuerta".
        /// </summary>
        [WebMethod]
        public static bool CambiarAsistidoCita(string idCita, string idpaciente)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (session_Emp == null)
                    throw new Exception("SesionMuerta");

                ClientesBll clienteBll = new ClientesBll(session_Emp.cdgimnasio);

                gim_clientes gimCliente = new gim_clientes();

                gimCliente = clienteBll.GetClienteByIdentificacion(idpaciente.Trim(), session_Emp.cdgimnasio);

                if (gimCliente == null)
                    throw new Exception("No se encontro registros del cliente.");

                CitasBll citaBll = new CitasBll(session_Emp.cdgimnasio);
                tblCitas gimCita = new tblCitas();

                gimCita = citaBll.consultarCita(Convert.ToInt32(idCita), session_Emp.cdgimnasio);

                if (gimCita == null)
                    throw new Exception("No se encontro registro de la cita.");

                // Resolved before the update, so an employee with no module aborts the whole
                // operation with nothing changed.
                int IDEspecialidad = getSpecialityID(gimCita.strIdentificacionEmpleado, session_Emp.cdgimnasio);

                ConfiguracionBll configBll = new ConfiguracionBll(session_Emp.cdgimnasio);
                tblConfiguracion configGimnasio = new tblConfiguracion();

                // Defaults mean no lock unless the configuration turns one on.
                bool? lockUser = false;
                int? lockDays = 0;

                configGimnasio = configBll.GetConfiguration(session_Emp.cdgimnasio);

                if (configGimnasio != null)
                {
                    // A lock is applied only when lockUserByAttendedAppointment is true and
                    // setDaysLockByAttendedAppointment is true, with a day count set.
                    // With no configuration row, or a null lock flag, nothing is
                    // blocked.
                    if (configGimnasio.lockUserByAttendedAppointment != null)
                    {
                        lockUser = configGimnasio.lockUserByAttendedAppointment;

                        if (configGimnasio.setDaysLockByAttendedAppointment != null && configGimnasio.setDaysLockByAttendedAppointment == true && configGimnasio.lockUserByAttendedAppointment == true)
                        {
                            lockUser = true;
                            // The day count can still be null here; the lock step below is then
                            // skipped.
                            lockDays = configGimnasio.numberLockDaysAttendedAppointment;
                        }
                        else
                        {
                            lockUser = false;
                        }
                    }
                }

                // The lock is created only after the appointment update succeeds.
                if (citaBll.actualizarCita(gimCita))
                {
                    // Both a true lock flag and a day count are needed to create a lock record.
                    if (lockUser == true && lockDays != null)
                    {
                        DateTime newFecha = DateTime.Now;
                        // The lock period is counted from the appointment date, not from now. For
                        // example, with 3 lock days it ends 3 days after datFechaCita, while fecha
                        // records when the lock was created.
                        newFecha = gimCita.datFechaCita;
                        gim_bloqueo_citas gimBloqueo = new gim_bloqueo_citas();

                        gimBloqueo.bitbloqueardiasdef = true;
                        gimBloqueo.cdgimnasio = session_Emp.cdgimnasio;
                        gimBloqueo.dias_bloqueo = lockDays.Value;
                        gimBloqueo.especialidad = IDEspecialidad;
                        gimBloqueo.estado = true;
                        gimBloqueo.fecha = DateTime.Now;
                        gimBloqueo.fecha_bloqueo = newFecha.AddDays(lockDays.Value);
                        gimBloqueo.identidicacion = idpaciente.Trim();
                        gimBloqueo.idcita = Convert.ToInt32(idCita);

                        // Flagged on the client and saved together with the lock record in one
                        // call.
                        gimCliente.lockedByNotAttendance = lockUser;

                        if (clienteBll.UpdateLockAttendedAppointment(gimBloqueo, gimCliente)) {

                            return true;
                        }
                    }

                    // Returns true once the appointment update has succeeded, whatever the lock
                    // update returned.
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// One history row serialized to JSON for the page methods. Dates, times and state are
        /// already formatted as display text.
        /// </summary>
        [Serializable]
        public class historialCitas
        {
            public int idCita { get; set; }

            public string idPaciente { get; set; }

            public string nombrePaciente { get; set; }

            public string idProfesional { get; set; }

            public string nombreProfesional { get; set; }

            public string especialidad { get; set; }

            public string fechaCita { get; set; }

            public string horaCita { get; set; }

            public string estado { get; set; }

            public string sucursal { get; set; }

            public string correo { get; set; }

            public string celular { get; set; }
        }
    }
}
