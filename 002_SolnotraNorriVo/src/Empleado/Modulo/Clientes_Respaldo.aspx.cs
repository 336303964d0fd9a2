/*
 * Serves page methods that a client-record screen calls to read and change one client's data for
 * the signed-in employee's gym. Each public method is a static WebMethod that reads the employee's
 * ObjSession from the "Empleado" session key and throws "DeadSession" when it is missing. It then
 * uses the session's cdgimnasio to build the business-layer objects it queries. Read methods turn
 * tables or lists into lists sorted newest first, and most return null when nothing is found.
 * Write methods apply a per-gym limit on branch changes and retire clients with a mailed notice.
 * An e-mail check keeps its six-digit code in the session between sendCodeValidateMailServer and
 * validateCodeMailServer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Drawing.Imaging;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Security.Cryptography;
using static NorriVo.Core.Entidades.modeloGimnasiosIntegracion;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the client's courtesy plans fetched for the given date range, newest purchase
        /// first, or null when the query yields no table or no rows.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<PlanActual> ConsultaCortesiasCliente(string identificacion, string fechadesde, string fechahasta)
        {
            // The fresh ObjSession is replaced at once by the session value. A missing "Empleado"
            // entry ends the call with a "DeadSession" exception before any data access, and the
            // methods below repeat this step.
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            
            // A blank bound falls back to the current time, so with both blank each bound is set
            // to now. Non-blank text goes through Convert.ToDateTime, which uses the server's
            // current culture and throws FormatException on text it cannot parse.
            DateTime fechacorte = DateTime.Now;
            DateTime fechavence = DateTime.Now;
            if (fechadesde.Trim() != string.Empty)
            {
                fechacorte = Convert.ToDateTime(fechadesde);
            }
            if (fechahasta.Trim() != string.Empty)
            {
                fechavence = Convert.ToDateTime(fechahasta);
            }
            List<PlanActual> planactual = new List<PlanActual>();
            PlanesUsuarioBll _PlanesUsuario = new PlanesUsuarioBll(ObjSesion.cdgimnasio);

            DataTable dtPlanesUsuario = new DataTable();
            dtPlanesUsuario = _PlanesUsuario.dtCortesiasCliente(identificacion, ObjSesion.cdgimnasio, fechacorte, fechavence);
            // Both a null table and an empty one return null rather than an empty list.
            if (dtPlanesUsuario != null)
            {
                if (dtPlanesUsuario.Rows.Count > 0)
                {
                    for (int j = 0; j < dtPlanesUsuario.Rows.Count; j++)
                    {
                        PlanActual pactual = new PlanActual();
                        // Each column is converted through its text form. A DBNull column becomes
                        // an empty string, which the Convert calls for dates and numbers reject
                        // with FormatException.
                        pactual.factura = dtPlanesUsuario.Rows[j]["factura"].ToString();
                        pactual.fecha_compra = Convert.ToDateTime(dtPlanesUsuario.Rows[j]["fecha_compra"].ToString());
                        pactual.fecha_inicio = Convert.ToDateTime(dtPlanesUsuario.Rows[j]["fecha_ini"].ToString());
                        pactual.fecha_venc = Convert.ToDateTime(dtPlanesUsuario.Rows[j]["fecha_venc"].ToString());
                        pactual.producto = dtPlanesUsuario.Rows[j]["plan"].ToString();
                        pactual.valor = Convert.ToDouble(dtPlanesUsuario.Rows[j]["valor"].ToString());
                        pactual.idsucursal = Convert.ToInt32(dtPlanesUsuario.Rows[j]["idsucursal"].ToString());
                        pactual.iddian = Convert.ToInt32(dtPlanesUsuario.Rows[j]["iddian"].ToString());
                        // Debito holds the invoice id, parsed to an int and back to text, so
                        // "0042" becomes "42".
                        pactual.Debito = Convert.ToInt32(dtPlanesUsuario.Rows[j]["facturaid"].ToString()).ToString();
                        // The gym code and currency symbol come from the session, not from the
                        // row.
                        pactual.cdgimnasio = ObjSesion.cdgimnasio;
                        pactual.simboloMoneda = ObjSesion.strSimboloMoneda;
                        planactual.Add(pactual);
                    }
                }
                else
                {
                    return null;
                }            
            }
            else
            {
                return null;
            }

            // Sorting happens after mapping, by purchase date, newest first.
            List<PlanActual> planactual2 = planactual.OrderByDescending(o => o.fecha_compra).ToList();
            return planactual2;
        }
        /// <summary>
        /// Returns the client's class bookings for the session's gym, latest class date first. Null
        /// from the business layer is passed on as null, and an empty list comes back empty.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<vw_ListaMisReservas> ConsultaReservaClases(string identificacion)
        {

            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            ReservasBll _Reservas = new ReservasBll(ObjSesion.cdgimnasio);
            List<vw_ListaMisReservas> listreserva = new List<vw_ListaMisReservas>();

            listreserva = _Reservas.GetMisReservas(identificacion, ObjSesion.cdgimnasio);

            if (listreserva == null)
            {
                return null;
            }
            else
            {
                List<vw_ListaMisReservas> listreservaordenada = listreserva.OrderByDescending(o => o.fecha_clase).ToList();
                return listreservaordenada;
            }
        }

        /// <summary>
        /// Returns the client's gym entries between the two dates, newest entry first. Blank dates
        /// default to now, as in ConsultaCortesiasCliente, and the fixed 20 is passed unchanged to
        /// EntradasUsuarioFecha.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<global::NorriVo.Core.DAL.gim_entradas_usuarios> ConsultaEntradas(string identificacion, string fechadesde, string fechahasta)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            
            DateTime fechacorte = DateTime.Now;
            DateTime fechavence = DateTime.Now;
            if (fechadesde.Trim() != string.Empty)
            {
                fechacorte = Convert.ToDateTime(fechadesde);
            }
            if (fechahasta.Trim() != string.Empty)
            {
                fechavence = Convert.ToDateTime(fechahasta);
            }

            EntradasUsuarioBll _entradasUsuario = new EntradasUsuarioBll(ObjSesion.cdgimnasio);
            List<global::NorriVo.Core.DAL.gim_entradas_usuarios> lstentradas = new List<gim_entradas_usuarios>();

            lstentradas = _entradasUsuario.EntradasUsuarioFecha(ObjSesion.cdgimnasio, identificacion, fechacorte, fechavence, 20);
            if (lstentradas == null)
            {
                return null;
            }
            else
            {
                List<global::NorriVo.Core.DAL.gim_entradas_usuarios> listentradasordenada = lstentradas.OrderByDescending(o => o.enusu_fecha_entrada).ToList();
                return listentradasordenada;
            }
        }

        /// <summary>
        /// Builds the client's appointment history with a readable time range and a derived status,
        /// and returns it newest date first. A table with no rows gives null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<historialCitas> ConsultaCitasreservas(string identificacion)
        {

            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            var citaBll = new CitasBll(ObjSesion.cdgimnasio);
            DataTable tblHistorialCitas = new DataTable();
            List<historialCitas> lstHistorialCitas = new List<historialCitas>();


            tblHistorialCitas = citaBll.ConsultarCitasCliente(ObjSesion.cdgimnasio, identificacion);

            if (tblHistorialCitas.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                bool Cancelada = false;
                bool Atendida = false;
                foreach (DataRow row in tblHistorialCitas.Rows)
                {
                    var historial = new historialCitas();
                    // Start and end are stored as time of day. Adding them to today's date only
                    // serves to format them in 12-hour form, so 14:30:00 becomes 02:30 followed by
                    // the culture's PM designator.
                    TimeSpan hi = TimeSpan.Parse(row["timHoraInicialCita"].ToString());
                    DateTime dthi = DateTime.Today.Add(hi);
                    string inicio = dthi.ToString("hh:mm tt");

                    TimeSpan hf = TimeSpan.Parse(row["timHoraFinalCita"].ToString());
                    DateTime dthf = DateTime.Today.Add(hf);
                    string final = dthf.ToString("hh:mm tt");

                    historial.idCita = Convert.ToInt32(row["intPkCita"]);
                    historial.idPaciente = row["strIdentificacionPaciente"].ToString();
                    historial.nombrePaciente = row["cli_nombres"].ToString() + " " + row["cli_primer_apellido"].ToString() + " " + row["cli_segundo_apellido"].ToString();
                    historial.nombreProfesional = row["PROFESIONAL"].ToString();
                    historial.especialidad = row["ESPECIALIDAD"].ToString();
                    // The date is kept as dd/MM/yyyy text for display, which is why the final sort
                    // has to parse it back.
                    historial.fechaCita = Convert.ToDateTime(row["datFechaCita"].ToString()).ToString("dd/MM/yyyy");
                    DateTime fechacitadt = Convert.ToDateTime(row["datFechaCita"].ToString());
                    historial.horaCita = inicio + " - " + final;

                    // Convert.ToBoolean on the raw column throws InvalidCastException when the
                    // column holds DBNull.
                    Cancelada = Convert.ToBoolean(row["bitCancelada"]);
                    Atendida = Convert.ToBoolean(row["bitAtendida"]);
                    DateTime fecha = Convert.ToDateTime(row["datFechaCita"].ToString()).AddHours(23);

                    string estado = historial.estado;
                    DateTime ahorafecha = DateTime.Now;

                    // Status is checked in order: attended and not cancelled, then cancelled and
                    // not attended, then pending while the appointment date plus 20 hours is now
                    // or later, and otherwise the no-show text. For an appointment date of
                    // midnight with the time now 19:00 that day, 20:00 >= 19:00 gives pending,
                    // while at 21:00 it is a no-show. A row flagged both attended and cancelled
                    // falls through to the time rule.
                    if (Atendida == true && Cancelada == false)
                    {
                        historial.estado = "Atendida";
                    }
                    else if (Cancelada == true && Atendida == false)
                    {
                        historial.estado = "Cancelada";
                    }
                    else if ((fechacitadt.AddHours(20) >= (DateTime.Now)))
                    {
                        historial.estado = "Pendiente por atención";
                    }
                    else
                    {
                        historial.estado = "No Asisitio";
                    }
                    historial.sucursal = row["Sucursal"].ToString();
                    
                    lstHistorialCitas.Add(historial);

                }


                if (lstHistorialCitas == null)
                {
                    return null;
                }
                else
                {
                    // The sort key is the date alone, parsed with the same dd/MM/yyyy pattern used
                    // to write it. Appointments on the same day keep the order the table returned,
                    // because OrderByDescending is stable.
                    List<historialCitas> listcitasordenada = lstHistorialCitas.OrderByDescending(o => DateTime.ParseExact(o.fechaCita, "dd/MM/yyyy", null)).ToList();
                    return listcitasordenada;
                }


            }
        }

        /// <summary>
        /// Hands chart building to ListaGraficas with the session's gym code and returns its list
        /// as it comes.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Grafica> cargarGraficas(string identificacion)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            List<Grafica> listGraficas = new List<Grafica>();
            listGraficas = ListaGraficas(ObjSesion.cdgimnasio, identificacion);

            return listGraficas;
        }

        /// <summary>
        /// Returns only the session's gym code; no plan is read here.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static int ConsultadePlanEntrenamiento()
        {

            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            return ObjSesion.cdgimnasio;
        }

        /// <summary>
        /// Returns true only when the session's gym and branch have an ingress configuration whose
        /// biometric-consent flag is set. No configuration, or a null flag, gives false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidarConsentimientoBiometrico()
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            ConfiguracionIngresoBll _ConfiguracionIngreso = new ConfiguracionIngresoBll(ObjSesion.cdgimnasio);
            gim_configuracion_ingreso _configuracion = new gim_configuracion_ingreso();

            _configuracion = _ConfiguracionIngreso.GetConfigurationById(ObjSesion.cdgimnasio, ObjSesion.IdSucursal);

            if (_configuracion == null)
            {
                return false;
            }
            else 
            {
                // Verifica si la configuración de la sucursal tiene activa la validación de datos biométricos
                bool Active = (_configuracion.bitConsentimientoDatosBiometricos.HasValue 
                    && Convert.ToBoolean(_configuracion.bitConsentimientoDatosBiometricos));
                return Active;
            }
        }

        /// <summary>
        /// Reports whether ConsultaContratoCliente finds a contract detail for the trimmed
        /// identification, looked up with the fixed value 5. A null or empty identification throws
        /// instead of returning false.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidarFirmadeConsentimientoBiometrico(string identificacion)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            if (!String.IsNullOrEmpty(identificacion))
            {
                ContratoBll _ContratoBll = new ContratoBll(ObjSesion.cdgimnasio);
                gim_detalle_contrato _DetalleContrato = new gim_detalle_contrato();

                _DetalleContrato = _ContratoBll.ConsultaContratoCliente(ObjSesion.cdgimnasio, identificacion.Trim(), 5);

                if (_DetalleContrato == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                throw new System.Exception("No se encontro la identificación del cliente.");
            }
        }

        /// <summary>
        /// Reads the gym-wide allowChangeBranch setting. It returns the value when set and false
        /// when null, and throws when the gym has no configuration row.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidarCambiodesucursal()
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            tblConfiguracion _configuracion = new tblConfiguracion();
            ConfiguracionBll _ConfiguracionBll = new ConfiguracionBll(ObjSesion.cdgimnasio);

            _configuracion = _ConfiguracionBll.GetConfiguration(ObjSesion.cdgimnasio);

            if (_configuracion != null)
            {

                if (_configuracion.allowChangeBranch.HasValue)
                {
                    return _configuracion.allowChangeBranch.Value;
                }
                else
                {
                    return false;
                }
               
            }
            else
            {
                throw new System.Exception("No se encontró configuraciones.");
            }
           
        }

        /// <summary>
        /// Lists the branches for the client's active plan, but only while the client is still
        /// under the gym's branch-change limit. Otherwise it throws with a message meant for the
        /// user.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Branch> SucursalesIngreso(string identificacion)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            tblConfiguracion _configuracion = new tblConfiguracion();
            ConfiguracionBll _ConfiguracionBll = new ConfiguracionBll(ObjSesion.cdgimnasio);

            _configuracion = _ConfiguracionBll.GetConfiguration(ObjSesion.cdgimnasio);


            // A null numberOfAllowedChanges counts as a limit of zero. With zero, no change is
            // ever allowed, because no count is below 0.
            int numerovecesdecambio = 0;
            if (_configuracion != null)
            {

                if (_configuracion.numberOfAllowedChanges.HasValue)
                {
                    numerovecesdecambio = (int)_configuracion.numberOfAllowedChanges.Value;
                }
                else
                {
                    numerovecesdecambio = 0;
                }

            }
            else
            {
                throw new System.Exception("No se encontró configuraciones.");
            }

            CambioSucursalBll _CambioSucursalBll = new CambioSucursalBll(ObjSesion.cdgimnasio);
            List<gim_cambio_sucursal> _ListCambioSucursal = new List<gim_cambio_sucursal>();
            _ListCambioSucursal = _CambioSucursalBll.listchangebranch(ObjSesion.cdgimnasio, identificacion);
            // The empty branch means carry on. With a limit of 2, one recorded change lets the
            // call continue and two changes throw.
            if (_ListCambioSucursal.Count < numerovecesdecambio)
            {
                
            }
            else
            {
                throw new System.Exception("El cliente ya superó el número de veces permitido para realizar cambio de sucursal.");
            }


            SucursalesBll _Sucursales = new SucursalesBll(ObjSesion.cdgimnasio);
            List<Branch> sucursales = new List<Branch>();
            // The trimmed identification is used here, while the change-count lookup above uses it
            // untrimmed.
            sucursales = _Sucursales.BranchByPlanClientActive2(identificacion.Trim(), ObjSesion.cdgimnasio);
            return sucursales;
        }
        /// <summary>
        /// Moves the client's plan to another branch after the same change-limit check as
        /// SucursalesIngreso, and returns the business layer's result.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool changeplanbranch(string identificacion, int idsucursal)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            tblConfiguracion _configuracion = new tblConfiguracion();
            ConfiguracionBll _ConfiguracionBll = new ConfiguracionBll(ObjSesion.cdgimnasio);

            _configuracion = _ConfiguracionBll.GetConfiguration(ObjSesion.cdgimnasio);


            // Same rule as in SucursalesIngreso: a missing limit means zero, and with zero every
            // request throws below.
            int numerovecesdecambio = 0;
            if (_configuracion != null)
            {

                if (_configuracion.numberOfAllowedChanges.HasValue)
                {
                    numerovecesdecambio = (int)_configuracion.numberOfAllowedChanges.Value;
                }
                else
                {
                    numerovecesdecambio = 0;
                }

            }
            else
            {
               throw new System.Exception("No se encontró configuraciones.");
            }

            
            CambioSucursalBll _CambioSucursalBll = new CambioSucursalBll(ObjSesion.cdgimnasio);
            List<gim_cambio_sucursal> _ListCambioSucursal = new List<gim_cambio_sucursal>();
            _ListCambioSucursal = _CambioSucursalBll.listchangebranch(ObjSesion.cdgimnasio,identificacion);
            if (_ListCambioSucursal.Count < numerovecesdecambio)
            {

            }
            else
            {
                throw new System.Exception("El cliente ya superó el número de veces permitido para realizar cambio de sucursal.");
            }

            // Reached only when the limit check passed; the branch id is passed on exactly as the
            // caller sent it.
            PlanesUsuarioBll _PlanesUsuario = new PlanesUsuarioBll(ObjSesion.cdgimnasio);
            return _PlanesUsuario.changeplanbranch(identificacion, ObjSesion.cdgimnasio, idsucursal);
        }

        /// <summary>
        /// Passes a gim_bloqueo_citas holding only the client identification and the gym code to
        /// BloquearCitasBll.Update, and returns its outcome.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool DesbloquearReservas(string identificacion)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            
            bool Response = false;

            BloquearCitasBll _block = new BloquearCitasBll(ObjSesion.cdgimnasio);
            gim_bloqueo_citas _gim_bloqueo = new gim_bloqueo_citas();
            _gim_bloqueo.identidicacion = identificacion;
            _gim_bloqueo.cdgimnasio = ObjSesion.cdgimnasio;
            Response = _block.Update(_gim_bloqueo);
            return Response;
        }

        /// <summary>
        /// Returns retirement data for a client. The data is fetched when the client exists and is
        /// not yet retired, and also when no client record is found. An already retired client gets
        /// a new, empty eRetireClient, and an empty identification throws.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRetireClient ValidateTermPlanClientRetired(string clientId, string Motivocancelacion)
        {
            var Motivocancelacion1 = Motivocancelacion;
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            eRetireClient _ClientRetireInfo = new eRetireClient();
            ClientesBll _ClientesBll = new ClientesBll(ObjSesion.cdgimnasio);
            gim_clientes _ClientesDAL = new gim_clientes();

            if (!String.IsNullOrEmpty(clientId))
            {
                _ClientesDAL = _ClientesBll.GetClienteByIdentificacion(clientId, ObjSesion.cdgimnasio);

                if (_ClientesDAL != null)
                {
                    if (!_ClientesDAL.cli_bitRetired)
                    {
                        _ClientRetireInfo = _ClientesBll.GetRetireClientData(ObjSesion.cdgimnasio, clientId);
                    }
                    else
                    {
                        //cliente ya retirado
                    }
                }
                else
                {
                    _ClientRetireInfo = _ClientesBll.GetRetireClientData(ObjSesion.cdgimnasio, clientId);
                }
                return _ClientRetireInfo;
            }
            else
            {
                throw new System.Exception("La identificación del cliente no fue enviada de forma correcta.");
            }
        }

        /// <summary>
        /// Marks the client as retired with the given reason, cancels their recurrence and mails
        /// them a notice. Returns true on success or when the client was already retired, and false
        /// when the client is missing or the update fails.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool RetireClient(string clientId, int planId, string MotivoCancelacion)
        {
            Solnotra.NorriVo.AppCode.EnvioMail _envioMail = new Solnotra.NorriVo.AppCode.EnvioMail();
            ObjSession ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }
            ClientesBll _ClientesBll = new ClientesBll(ObjSesion.cdgimnasio);
            gim_clientes _ClientesDAL = new gim_clientes();
            PlanesBll _PlanesBll = new PlanesBll(ObjSesion.cdgimnasio);
            gim_planes _PlanesDAL = new gim_planes();
            gim_planes_usuario _PlanUsuarioDAL = new gim_planes_usuario();
            PlanesUsuarioBll _PlanUsuarioBll = new PlanesUsuarioBll(ObjSesion.cdgimnasio);

            // Reads the same session entry a second time and checks it again, after the business
            // objects were built with the gym code from the first read.
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            bool Response = false;
            string clientName = string.Empty;
            string branchName = string.Empty;
            string gymName = string.Empty;
            string planName = string.Empty;

            if (ObjSesion == null)
            {
                throw new Exception("DeadSession");
            }

            branchName = ObjSesion.NombreSucursal;
            gymName = ObjSesion.NombreGimnasio;

            // Finds the plan name for the mail. A positive planId is looked up directly; otherwise
            // the client's last plan supplies the id, and a null plan code leaves the id at 0 with
            // no lookup.
            if (planId > 0)
            {
                _PlanesDAL = _PlanesBll.GetPlanByIdPlan(planId, ObjSesion.cdgimnasio);
            }
            else
            {
                _PlanUsuarioDAL = _PlanUsuarioBll.GetUltimoPlanDelCliente(clientId, ObjSesion.cdgimnasio);

                if (_PlanUsuarioDAL != null)
                {
                    planId = _PlanUsuarioDAL.plusu_codigo_plan == null ? 0 : Convert.ToInt32(_PlanUsuarioDAL.plusu_codigo_plan);

                    if (planId > 0)
                    {
                        _PlanesDAL = _PlanesBll.GetPlanByIdPlan(planId, ObjSesion.cdgimnasio);
                    }
                }
            }

            // A plan with pla_codigo of 0 or below counts as not found, so the mail then carries
            // an empty plan name.
            if (_PlanesDAL != null && _PlanesDAL.pla_codigo > 0)
            {
                planName = _PlanesDAL.pla_descripc;
            }

            if (!String.IsNullOrEmpty(clientId))
            {
                _ClientesDAL = _ClientesBll.GetClienteByIdentificacion(clientId, ObjSesion.cdgimnasio);

                if (_ClientesDAL != null)
                {
                    // Null name parts become empty strings, so a client with no second surname
                    // still gets a name, ending in a space.
                    clientName = (_ClientesDAL.cli_nombres == null ? "" : _ClientesDAL.cli_nombres) + " " + (_ClientesDAL.cli_primer_apellido == null ? "" : _ClientesDAL.cli_primer_apellido) + " " + (_ClientesDAL.cli_segundo_apellido == null ? "" : _ClientesDAL.cli_segundo_apellido);
                    if (!_ClientesDAL.cli_bitRetired)
                    {
                        // MotivoCancelacion must be numeric text, since Convert.ToInt32 throws
                        // FormatException otherwise, and it does so before anything is saved.
                        _ClientesDAL.intMotivoRetiroCliente = Convert.ToInt32(MotivoCancelacion);
                        _ClientesDAL.cli_bitRetired = true;
                        _ClientesDAL.FechaRetiroCliente = DateTime.Now;
                        if (_ClientesBll.UpdateCliente(_ClientesDAL))
                        {
                            // The order matters: the client update is saved first. If
                            // CancelRecurrence then fails, the client stays retired and the
                            // exception asks the user to check the recurrence.
                            if (CancelRecurrence(clientId, ObjSesion.cdgimnasio, ObjSesion.IdentificacionUsuario))
                            {
                                Response = true;
                            }
                            else
                            {
                                throw new System.Exception("El cliente se retiró correctamente pero no fue posible cancelar la recurrencia de este, por favor validar.");
                            }
                        }
                        else
                        {
                            Response = false;
                        }
                    }
                    else
                    {
                        // An already retired client is not updated again but still counts as
                        // success, so the mail below is still sent.
                        Response = true;
                    }
                }
                else
                {
                    Response = false;
                }
            }
            else
            {
                throw new System.Exception("La identificación del cliente no fue enviada de forma correcta.");
            }

            // Mail goes out only on success and only when the client has an e-mail address; the
            // result of the send does not change the return value.
            if (Response)
            {
                if (_ClientesDAL != null &&  !String.IsNullOrEmpty(_ClientesDAL.cli_mail))
                {
                    _envioMail.Enviar_Correo_Desde_Gimnasio(ObjSesion.cdgimnasio, _ClientesDAL.cli_mail, ObjSesion.NombreGimnasio + " - Retiro del cliente", _envioMail.BodyRetireClient(ObjSesion.cdgimnasio, clientName, _ClientesDAL.cli_mail, branchName, gymName, planName));
                }
            }

            return Response;
        }

        /// <summary>
        /// Static entry point for the private sendCodeValidateMail, reached through a new page
        /// instance. Returns 1 when the code mail was sent and 0 when it was not.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static int sendCodeValidateMailServer(string mail, string clientName)
        {
            ObjSession ObjSesion = new ObjSession();
            ObjSesion = (ObjSession)HttpContext.Current.Session["Empleado"];
            Empleado_Modulo_ClientesRespaldo obj = new Empleado_Modulo_ClientesRespaldo();
            return obj.sendCodeValidateMail(ObjSesion.cdgimnasio, mail, clientName);

        }

        // The code typed back, checked against the one mailed to that address, which the session keeps.
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static bool validateCodeMailServer(string mail, int code)
        {
            // The session value and the argument are compared as mail:code text, so the right code
            // typed for a different address fails. With no code stored, the session value is null
            // and the result is false.
            return Equals(HttpContext.Current.Session["CodeValidateMail"], mail + ":" + code);
        }

        /// <summary>
        /// Creates a random code, mails it from the gym to the given address and, only on a
        /// successful send, stores the address and code together in the session.
        /// </summary>
        private int sendCodeValidateMail(int gymId, string mail, string clientName)
        {
            byte[] randomBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(randomBytes);
            }
            // Four random bytes form an unsigned int. Taking it modulo 899999 gives 0 to 899998,
            // and adding 100000 gives a six-digit code from 100000 to 999998; for example 1000000
            // % 899999 = 100001, which gives 200001.
            int secretCode = 100000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 899999);


            GimnasioBll _GimnasioBll = new GimnasioBll(gymId);
            gim_gimnasio _Gimnasio = _GimnasioBll.GetGymById(gymId);
            Solnotra.NorriVo.AppCode.EnvioMail _envioMail = new Solnotra.NorriVo.AppCode.EnvioMail();


            // The gym name from GetGymById titles the subject and goes to the body builder along
            // with the client name and code. The session is written only when
            // Enviar_Correo_Desde_Gimnasio reports success.
            if (_envioMail.Enviar_Correo_Desde_Gimnasio(gymId, mail, _Gimnasio.gim_nombre_gimnasio + " - Validación de cuenta de email", _envioMail.Body_Mail_ValidateMailClient(clientName, _Gimnasio.gim_nombre_gimnasio, secretCode, gymId)))
            {
                // The code stays in the session; the caller learns only that it was sent.
                HttpContext.Current.Session["CodeValidateMail"] = mail + ":" + secretCode;
                // Each successful send overwrites the previous entry, so only the latest address
                // and code pass validateCodeMailServer.
                return 1;
            }
            else return 0;

        }





    }
}
