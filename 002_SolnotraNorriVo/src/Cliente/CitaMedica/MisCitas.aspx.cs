/*
 * Lists a client's current medical appointments and lets the client cancel one, using the client
 * object kept in session under "Cliente". Page_Load sends visitors without that session to the
 * login page and, on first load, writes the session's gym code into a hidden field. The browser
 * calls two static page methods. CargarCitas reads the session and builds Cita rows with a display
 * date, 12-hour start and end times and a status text. EliminarCita checks that the appointment
 * belongs to the session's identification, then CancelDate marks it cancelled through
 * actualizarCitaCancel and emails the client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Linq;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    public partial class Cliente_CitaMedica_MisCitas : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The check runs on first loads and postbacks alike, so no request without a
                // client session reaches the page body.
                if (Session["Cliente"] == null)
                {
                    string parametroQueryString = "";
                    // Only the id parameter is carried to the login page; for example ?id=7
                    // becomes IniciaSession.aspx?id=7.
                    if (Request.QueryString["id"] != null)
                        parametroQueryString = "?id=" + Request.QueryString["id"].ToString();

                    // Passing true ends the response here instead of continuing with the rest of
                    // the page.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + parametroQueryString), true);
                }
                else
                {
                    if (!IsPostBack)
                    {

                        ObjSession objSession = new ObjSession();
                        // The freshly created ObjSession is replaced at once by the session's
                        // stored object.
                        objSession = (ObjSession)Session["Cliente"];
                        // Renders the session's gym code into the page so that markup-side code
                        // can read it.
                        hdCdGimnasio.Value = objSession.cdgimnasio.ToString();                // Hidden field
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in the browser through the abrirError script function,
                // with the exception message as its text.
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Error", "javascript:abrirError('Error','" + ex.Message + "');", true);

            }
        }

        /// <summary>
        /// Because the method is static, the session is reached through HttpContext.Current rather
        /// than the page. Without a client session it returns null, not an empty list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Cita> CargarCitas()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
            if (objSession == null)
                return null;

            // The identification comes from the session, not from the caller, so only the
            // signed-in client's appointments are listed.
            return CargarCitas(objSession.cdgimnasio, objSession.IdentificacionUsuario);
        }

        /// <summary>
        /// Builds one Cita per row from consultarCitasDetalleVigentes, reading the gym's
        /// cancellation limit to decide the status text.
        /// </summary>
        private static List<Cita> CargarCitas(int cdgimnasio, string clientID)
        {
            ConfiguracionBll configuracionBll = new ConfiguracionBll();
            tblConfiguracion confCancelCita = configuracionBll.GetConfiguration(cdgimnasio);
            // The limit is treated as minutes, since it is later applied with AddMinutes.
            int limitTimeGetDate = Convert.ToInt32(confCancelCita.LimitCancelTime);

            List<Cita> list_citas = new List<Cita>();

            CitasBll cBll = new CitasBll(cdgimnasio);
            DataTable dt = new DataTable();
            dt = cBll.consultarCitasDetalleVigentes(cdgimnasio, clientID);
            // An empty table yields an empty list, not null.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow r in dt.Rows)
                {
                    Cita cti = new Cita();
                    cti.idCita = int.Parse(r["intPkCita"].ToString());
                    // Full name is the three name columns joined by single spaces. An empty second
                    // surname leaves a trailing space.
                    cti.nombreProfesional = r["emp_nombre"].ToString() + " " + r["emp_primer_apellido"].ToString() + " " + r["emp_segundo_apellido"].ToString();
                    // The short date format follows the server's current culture.
                    cti.fecha = Convert.ToDateTime(r["datFechaCita"].ToString()).ToShortDateString();

                    DateTime datFechaCita = Convert.ToDateTime(r["datFechaCita"].ToString());

                    TimeSpan tstimHoraInicialCita = TimeSpan.Parse(r["timHoraInicialCita"].ToString());
                    // Today only anchors the time-of-day so it can be formatted. For example,
                    // 14:30 gives "02:30 PM" under an English culture.
                    DateTime horainicial = DateTime.Today.Add(tstimHoraInicialCita);  // use any date
                    string resulttstimHoraInicialCita = horainicial.ToString("hh:mm tt");

                    TimeSpan tstimHoraFinalCita = TimeSpan.Parse(r["timHoraFinalCita"].ToString());
                    DateTime horafinal = DateTime.Today.Add(tstimHoraFinalCita);  // use any date
                    string resultstimHoraFinalCita = horafinal.ToString("hh:mm tt");

                    cti.horainicial = resulttstimHoraInicialCita.ToString();
                    cti.horafinal = resultstimHoraFinalCita.ToString();

                    // The appointment start is the date plus the start time. With a 10:00 start
                    // and a limit of 60, validateTimeCancel becomes 09:00 of that day.
                    DateTime datFechaCitaConLimite = datFechaCita.Add(tstimHoraInicialCita);  // defino la fecha limite 
                    DateTime now = DateTime.Now;// fecha actual
                    DateTime validateTimeCancel = Convert.ToDateTime(
                                                   datFechaCitaConLimite.AddMinutes(limitTimeGetDate * -1));

                    // Precedence is attended, then cancelled, then a time-based pending or missed
                    // status.
                    if (Convert.ToBoolean(r["bitAtendida"].ToString()))
                    {
                        cti.bitatendida = "Atendida";
                    }
                    else if (Convert.ToBoolean(r["bitCancelada"].ToString()))
                    {
                        cti.bitatendida = "Cancelada";
                    }
                    else if ((datFechaCita.AddHours(12) >= DateTime.Now))
                        cti.bitatendida = "Pendiente por atención";
                   else
                        cti.bitatendida = "No Asisitio";


                    // With a positive limit and the cutoff passed, the status is overwritten by
                    // "Pendiente por atención_" whatever it was before. A limit of 0 or less
                    // leaves it unchanged.
                    if (limitTimeGetDate > 0)// para cancelar con tiempo configurado
                    {
                        if (now > validateTimeCancel)
                        {
                            cti.bitatendida = "Pendiente por atención_";
                        }
                    }


                    // numeroCita carries the same key as idCita, as a string.
                    cti.numeroCita = r["intPkCita"].ToString();
                    list_citas.Add(cti);
                }
            }

            return list_citas;
        }

        /// <summary>
        /// Returns a "Status,Message" string whose prefix is "Error" or "Exitoso". It returns null
        /// when there is no client session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static String EliminarCita(string idCita)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
                if (objSession == null)
                    return null;

                CitasBll cBllCliente = new CitasBll(objSession.cdgimnasio);
                // A non-numeric idCita makes Convert.ToInt32 throw. The catch below turns this
                // into an "Error," response.
                tblCitas citaCliente = cBllCliente.consultarCita(Convert.ToInt32(idCita), objSession.cdgimnasio);
                // Ownership check: both identifications are trimmed and null is treated as empty.
                // A missing appointment gets the same message as someone else's.
                if (citaCliente == null
                    || !String.Equals((citaCliente.strIdentificacionPaciente ?? "").Trim(), (objSession.IdentificacionUsuario ?? "").Trim()))
                    return "Error,No se puede cancelar la cita";

                // CancelDate and actualizarCitaCancel are instance methods, so a page instance is
                // created only to call them. They read no page fields.
                Cliente_CitaMedica_MisCitas hp = new Cliente_CitaMedica_MisCitas();
                return hp.CancelDate(idCita, objSession.cdgimnasio);
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Cancels the appointment and emails the client. The outcome is returned as an "Error,..."
        /// or "Exitoso,..." string.
        /// </summary>
        public string CancelDate(string idCita, int cdgimnasio)
        {
            // Obtenemos la configuración del gimnasio 
            ConfiguracionBll configuracionBll = new ConfiguracionBll();
            tblConfiguracion confCancelCita = configuracionBll.GetConfiguration(cdgimnasio);

            // validando que la configuracion de cancelación de las citas no este vacia 
            int limitTimeGetDate = 0;
            // A missing configuration leaves the limit at 0, which takes the unlimited branch
            // below.
            if (confCancelCita != null)
            {
                limitTimeGetDate = Convert.ToInt32(confCancelCita.LimitCancelTime ?? 0);
            }

            // Accediendo a la BLL
            CitasBll cBll = new CitasBll(cdgimnasio);
            if (actualizarCitaCancel(Convert.ToInt32(idCita), cdgimnasio) == true)
            {

                CitasBll cBllGestion = new CitasBll(cdgimnasio);
                // The appointment is read again after cancelling, to supply the client, employee
                // and date for the email.
                tblCitas citas_forMail = cBllGestion.consultarCita(Convert.ToInt32(idCita), cdgimnasio);

                DateTime datFechaCita;
                datFechaCita = new DateTime();
                datFechaCita = citas_forMail.datFechaCita;
                // Cutoff is the stored appointment date minus the limit. For example, a 10:00
                // value with a 30-minute limit gives 09:30.
                datFechaCita = datFechaCita.AddMinutes(-limitTimeGetDate);


                if (limitTimeGetDate > 0)
                {
                    // Success and the email happen only while the current time has not passed the
                    // cutoff.
                    if (datFechaCita >= DateTime.Now)
                    {
                        // enviando correo cliente

                        ClientesBll ClienteBll = new ClientesBll();
                        gim_clientes cliente_forMail = ClienteBll.GetClienteByIdentificacion(citas_forMail.strIdentificacionPaciente, cdgimnasio);

                        // enviando correo Empleado
                        EmpleadosBll employeeBll = new EmpleadosBll(cdgimnasio);
                        gim_empleados employee_forMail = employeeBll.GetEmpleadoByIdentificacion(citas_forMail.strIdentificacionEmpleado, cdgimnasio);

                        String gimnnasiName = "";
                        GimnasioBll gimnasioBll = new GimnasioBll();
                        gim_gimnasio gymById = gimnasioBll.GetGymById(cdgimnasio);

                        // The gym name stays empty when the gym or its name is missing, leaving
                        // the subject as " - Cancelación Cita Médica ".
                        if (gymById != null)
                            if (gymById.gim_nombre_gimnasio != null)
                                gimnnasiName = gymById.gim_nombre_gimnasio.Trim();
                        // The email is sent only when the client record has an address.
                        if (cliente_forMail.cli_mail != null)
                        {
                            Solnotra.NorriVo.AppCode.EnvioMail envioMail = new Solnotra.NorriVo.AppCode.EnvioMail(); // envio de correo electronico
                            // The body uses the client's full name and address, the employee's
                            // full name and the original appointment date.
                            String plantillaCorreo = envioMail.Cuerpo_Correo_CancelaCita(cliente_forMail.cli_nombres + " " + cliente_forMail.cli_primer_apellido + " " + cliente_forMail.cli_segundo_apellido
                                                                                       , cliente_forMail.cli_mail
                                                                                       , employee_forMail.emp_nombre + " " + employee_forMail.emp_primer_apellido + " " + employee_forMail.emp_segundo_apellido
                                                                                       , citas_forMail.datFechaCita
                                                                                       , cdgimnasio);


                            envioMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente_forMail.cli_mail, gimnnasiName + " - Cancelación Cita Médica ", plantillaCorreo);//Enviar Correo

                        }

                        return "Exitoso,La cita se cancelo correctamente";
                    }
                    else
                    {
                        return "Error,La cita no se puede cancelar porque ya paso el limite configurado de cancelación.";
                    }
                }
                else//cuando el numero es 0 es ilimitado
                {
                    // enviando correo cliente
                    ClientesBll ClienteBll = new ClientesBll();
                    // When the limit is 0, the same email steps run without any time check.
                    gim_clientes cliente_forMail = ClienteBll.GetClienteByIdentificacion(citas_forMail.strIdentificacionPaciente, cdgimnasio);

                    // enviando correo Empleado
                    EmpleadosBll employeeBll = new EmpleadosBll(cdgimnasio);
                    gim_empleados employee_forMail = employeeBll.GetEmpleadoByIdentificacion(citas_forMail.strIdentificacionEmpleado, cdgimnasio);

                    String gimnnasiName = "";
                    GimnasioBll gimnasioBll = new GimnasioBll();
                    gim_gimnasio gymById = gimnasioBll.GetGymById(cdgimnasio);

                    if (gymById != null)
                        if (gymById.gim_nombre_gimnasio != null)
                            gimnnasiName = gymById.gim_nombre_gimnasio.Trim();
                    if (cliente_forMail.cli_mail != null)
                    {
                        Solnotra.NorriVo.AppCode.EnvioMail envioMail = new Solnotra.NorriVo.AppCode.EnvioMail(); // envio de correo electronico
                        String plantillaCorreo = envioMail.Cuerpo_Correo_CancelaCita(cliente_forMail.cli_nombres + " " + cliente_forMail.cli_primer_apellido + " " + cliente_forMail.cli_segundo_apellido
                                                                                   , cliente_forMail.cli_mail
                                                                                   , employee_forMail.emp_nombre + " " + employee_forMail.emp_primer_apellido + " " + employee_forMail.emp_segundo_apellido
                                                                                   , citas_forMail.datFechaCita
                                                                                   , cdgimnasio);


                        envioMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, cliente_forMail.cli_mail, gimnnasiName + " - Cancelación Cita Médica ", plantillaCorreo);//Enviar Correo

                    }

                    return "Exitoso,La cita se cancelo correctamente";
                }
            }
            else
            {
                return "Error,No se puede cancelar la cita";
            }

        }
        /// <summary>
        /// Marks the appointment cancelled within the gym, throwing "La cita no existe" when it is
        /// not found. A missing appointment is therefore reported by exception, not false, and an
        /// audit record is written.
        /// </summary>
        public bool actualizarCitaCancel(int idCita, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {

                tblCitas objTable = new tblCitas();
                // Filtering on intEmpresa as well keeps an id from another gym from matching.
                objTable = db.tblCitas.FirstOrDefault(x => x.intPkCita == idCita && x.intEmpresa == cdgimnasio);
                if (objTable == null) throw new Exception("La cita no existe");

                MovementsBll mBll = new MovementsBll(cdgimnasio);
                String login = "";
                // The audit login comes from the employee session when present, otherwise from the
                // client session.
                if (mBll.GetSessionEmployee() != null)
                {
                    login = mBll.GetSessionEmployee().IdentificacionUsuario;
                }
                else
                {
                    ObjSession objSession = new ObjSession();
                    objSession = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
                    if (objSession != null)
                        login = objSession.IdentificacionUsuario;
                }
                var objJSON = new global::NorriVo.Core.Helpers.ConvertEntityToJSON<tblCitas>();
                // Snapshots the row as JSON before the change and records the movement as an
                // update ("U") to tblCitas.
                MovementsTables m = new MovementsTables { Date = DateTime.Now, LoginModify = login, TableName = "tblCitas", TableNameShow = "Historial de citas", TypeMovemnt = "U", cdgimnasio = cdgimnasio, RegisterBefore = objJSON.GetJSONFromEntity(objTable) };
                objTable.bitCancelada = true;
                // Changes are saved before the after-snapshot, so RegisterAfter reflects the
                // persisted cancelled flag.
                db.SubmitChanges();
                m.RegisterAfter = objJSON.GetJSONFromEntity(objTable);
                // The audit record is inserted only when some login was found.
                if (!String.IsNullOrEmpty(login))
                {
                    mBll.Insert(m);
                }
                return true;
            }
        }

        /// <summary>
        /// Row sent to the browser by CargarCitas, with date and times already formatted as text.
        /// </summary>
        public class Cita
        {
            public int idCita { get; set; }
            public String numeroCita { get; set; }
            public String fecha { get; set; }
            public String horainicial { get; set; }
            public String horafinal { get; set; }
            public String nombreProfesional { get; set; }
            /// <summary>
            /// Holds the status text (attended, cancelled, pending or missed), not a boolean.
            /// </summary>
            public String bitatendida { get; set; }

        }
    }
}
