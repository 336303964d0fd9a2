/*
 * Serves the employee client screen's web methods: a client's courtesy plans, class reservations,
 * entries, appointment history, charts, biometric consent checks, branch changes, retirement, and
 * an emailed code that confirms a client's address. Most methods first read the employee's
 * ObjSession from the session key Empleado and throw DeadSession when it is missing. The gym id in
 * that object then scopes every business-layer call. Email checking takes two calls in the same
 * session: sendCodeValidateMailServer mails a six-digit code and stores it with the address, and
 * validateCodeMailServer later compares what the user typed against that stored value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.IO;
using System.Web.Configuration;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using System.Data;
using ClosedXML.Excel;
using MercadoPago;
using Solnotra.NorriVo.AppCode;
using MercadoPago.DataStructures.Payment;
using System.Data.Linq;
using System.Web.Hosting;

using Microsoft.Reporting.WebForms;
using CKEditor.NET;
using System.Drawing.Imaging;
using System.Data.SqlClient;
using MSCaptcha;
using Newtonsoft.Json;
using Openpay;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Data.Common;
using System.Net.Http;
using System.Globalization;
using static NorriVo.Core.Entidades.modeloGimnasiosIntegracion;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        #region Citas
        /// <summary>
        /// Returns the client's courtesy plans for the date window, newest purchase first. When the
        /// query yields no table or no rows it returns null rather than an empty list, so callers
        /// must handle null.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaCortesiasCliente(string identificacion, string fechadesde, string fechahasta)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }
            // Blank date strings leave both bounds at the current moment. A non-blank string must
            // parse under the server culture, or Convert.ToDateTime throws before any query runs.
            DateTime fecha_desde = DateTime.Now;
            DateTime fecha_hasta = DateTime.Now;
            if (fechadesde.Trim() != string.Empty)
            {
                fecha_desde = Convert.ToDateTime(fechadesde);
            }

            if (fechahasta.Trim() != string.Empty)
            {
                fecha_hasta = Convert.ToDateTime(fechahasta);
            }

            List<PlanActual> plg = new List<PlanActual>();
            PlanesUsuarioBll planbll = new PlanesUsuarioBll(o.cdgimnasio);
            DataTable dt = new DataTable();
            dt = planbll.dtCortesiasCliente(identificacion, o.cdgimnasio, fecha_desde, fecha_hasta);

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // Every column is read by name and converted from its string form. A missing
                    // column, or a null in a numeric or date field, throws and aborts the whole
                    // list rather than skipping the row.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        PlanActual p = new PlanActual();
                        p.factura = dt.Rows[i]["factura"].ToString();
                        p.fecha_compra = Convert.ToDateTime(dt.Rows[i]["fecha_compra"].ToString());
                        p.fecha_inicio = Convert.ToDateTime(dt.Rows[i]["fecha_ini"].ToString());
                        p.fecha_venc = Convert.ToDateTime(dt.Rows[i]["fecha_venc"].ToString());
                        p.producto = dt.Rows[i]["plan"].ToString();
                        p.valor = Convert.ToDouble(dt.Rows[i]["valor"].ToString());
                        p.idsucursal = Convert.ToInt32(dt.Rows[i]["idsucursal"].ToString());
                        p.iddian = Convert.ToInt32(dt.Rows[i]["iddian"].ToString());
                        // facturaid is converted to an int and back to text, so a non-integer
                        // value throws here instead of being copied through.
                        p.Debito = Convert.ToInt32(dt.Rows[i]["facturaid"].ToString())+"";
                        p.cdgimnasio = o.cdgimnasio;
                        p.simboloMoneda = o.strSimboloMoneda;
                        plg.Add(p);
                    }
                }
                else
                {
                    return null;
                }

            }
            else { return null; }

            // Sorting is the only step done here after the query: rows are ordered by purchase
            // date, newest first.
            List<PlanActual> PlanListOrdered = plg.OrderByDescending(x => x.fecha_compra).ToList();

            return PlanListOrdered;
        }

        /// <summary>
        /// Returns the client's class reservations from GetMisReservas, ordered by class date with
        /// the latest first. A null result from the lookup is passed back as null.
        /// </summary>
        [WebMethod]
        public static List<vw_ListaMisReservas> ConsultaReservaClases(string identificacion)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }
            ReservasBll planbll = new ReservasBll(o.cdgimnasio);
            List<vw_ListaMisReservas> plg = new List<vw_ListaMisReservas>();
            plg = planbll.GetMisReservas(identificacion, o.cdgimnasio);

            if (plg == null)
            {
                return null;
            }

            List<vw_ListaMisReservas> PlanListOrdered = plg.OrderByDescending(x => x.fecha_clase).ToList();

            return PlanListOrdered;
        }


        /// <summary>
        /// Uses the same date defaults as the courtesy query, so empty bounds become the current
        /// moment. The entries from EntradasUsuarioFecha are reordered newest first, and a null
        /// result is returned as is.
        /// </summary>
        [WebMethod]
        public static List<gim_entradas_usuarios> ConsultaEntradas(string identificacion, string fechadesde, string fechahasta)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }
            DateTime fecha_desde = DateTime.Now;
            DateTime fecha_hasta = DateTime.Now;
            if (fechadesde.Trim() != string.Empty)
            {
                fecha_desde = Convert.ToDateTime(fechadesde);
            }

            if (fechahasta.Trim() != string.Empty)
            {
                fecha_hasta = Convert.ToDateTime(fechahasta);
            }

            EntradasUsuarioBll entradasbll = new EntradasUsuarioBll(o.cdgimnasio);
            List<gim_entradas_usuarios> plg = new List<gim_entradas_usuarios>();
            plg = entradasbll.EntradasUsuarioFecha(o.cdgimnasio, identificacion, fecha_desde, fecha_hasta, 20);

            if (plg == null)
            {
                return null;
            }

            List<gim_entradas_usuarios> PlanListOrdered = plg.OrderByDescending(x => x.enusu_fecha_entrada).ToList();

            return PlanListOrdered;
        }


        /// <summary>
        /// Builds the client's appointment history, with each time shown as a 12-hour range and a
        /// status derived from the attended and cancelled flags plus the appointment date.
        /// </summary>
        [WebMethod]
        public static List<historialCitas> ConsultaCitasreservas(string identificacion )
        {
            ///===================================================
            ///Obtenemos los datos del gimnasio y sucursal 
            ///===================================================
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            int idgimnasio = o.cdgimnasio;
            //===============================================

            CitasBll citasbll = new CitasBll(idgimnasio);
            DataTable dt = new DataTable();
            List<historialCitas>lst = new List<historialCitas>();
            dt = citasbll.ConsultarCitasCliente(idgimnasio , identificacion);
            // A result with no rows returns null instead of an empty list.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                bool bitCancelada = false;
                bool bitAlAtendida = false;
                foreach (DataRow item in dt.Rows)
                {
                    historialCitas cm = new historialCitas();
                    // The start and end columns are parsed as time spans and placed on today's
                    // date only so they can be formatted. For example, 14:30:00 becomes 02:30
                    // followed by the current culture's PM designator.
                    TimeSpan startTime = TimeSpan.Parse(item["timHoraInicialCita"].ToString());
                    DateTime today = DateTime.Today;
                    DateTime startTimeToday = today.Add(startTime);
                    string Hora = startTimeToday.ToString("hh:mm tt");
                    TimeSpan endTime = TimeSpan.Parse(item["timHoraFinalCita"].ToString());
                    DateTime endTimeToday = today.Add(endTime);
                    string HoraEnd = endTimeToday.ToString("hh:mm tt");


                    cm.idCita = Convert.ToInt32(item["intPkCita"]);
                    cm.idPaciente = item["strIdentificacionPaciente"].ToString();
                    cm.nombrePaciente = item["cli_nombres"].ToString() + " " + item["cli_primer_apellido"].ToString() + " "+ item["cli_segundo_apellido"].ToString();
                    cm.nombreProfesional = item["PROFESIONAL"].ToString();
                    cm.especialidad = item["ESPECIALIDAD"].ToString();
                    // fechaCita is kept as dd/MM/yyyy text, and the sort below parses it back with
                    // that same pattern, so the two must stay in step.
                    cm.fechaCita = Convert.ToDateTime(item["datFechaCita"].ToString()).ToString("dd/MM/yyyy");
                    DateTime Fechavalidacion = Convert.ToDateTime(item["datFechaCita"].ToString());
                    cm.horaCita = Hora + " - " + HoraEnd;
                    bitCancelada = Convert.ToBoolean(item["bitCancelada"]);
                    bitAlAtendida = Convert.ToBoolean(item["bitAtendida"]);
                    // When exactly one flag is set, that flag decides the status. When both or
                    // neither are set, the date decides: a date with no time part stays pending up
                    // to 20:00 that day. For example, an appointment on the 5th shows as pending
                    // until 20:00 on the 5th and as not attended afterwards.
                    if (bitAlAtendida == true && bitCancelada == false)
                    {
                        cm.estado = "Atendida";
                    }
                    else if (bitCancelada == true && bitAlAtendida == false)
                    {
                        cm.estado = "Cancelada";
                    }
                    else if (Fechavalidacion.AddHours(20) >= DateTime.Now)
                    {
                        cm.estado = "Pendiente por atención";
                    }
                    else
                    {
                        cm.estado = "No Asisitio";
                    }
                    cm.sucursal = item["Sucursal"].ToString();
                    lst.Add(cm);
                }

                if (lst == null)
                {
                    return null;
                }

                // Ordering uses only the date, newest first. OrderByDescending is stable, so
                // appointments on the same day keep the order in which the query returned them.
                List<historialCitas> ListOrdered = lst.OrderByDescending(x => DateTime.ParseExact(x.fechaCita, "dd/MM/yyyy", CultureInfo.CurrentCulture)).ToList();

                return ListOrdered;
            }
        }

        /// <summary>
        /// Resolves the gym from the session, passes the client id to ListaGraficas and returns its
        /// list unchanged.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.Grafica> cargarGraficas(string identificacion)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            List<global::NorriVo.Core.Entidades.Grafica> lstResult = new List<global::NorriVo.Core.Entidades.Grafica>();

            lstResult = ListaGraficas(o.cdgimnasio, identificacion);

            return lstResult;
        }

        /// <summary>
        /// Returns just the gym id held in the session; the DeadSession exception is its only other
        /// outcome.
        /// </summary>
        [WebMethod]
        public static int ConsultadePlanEntrenamiento()
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            return o.cdgimnasio;
        }

        /// <summary>
        /// Returns false when the branch has no entry configuration or the consent flag is null,
        /// and otherwise the flag's value. The lookup uses both the gym and the session's branch,
        /// so the answer can differ between branches of one gym.
        /// </summary>
        [WebMethod]
        public static bool ValidarConsentimientoBiometrico()
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            ConfiguracionIngresoBll bllConfig = new ConfiguracionIngresoBll(o.cdgimnasio);
            gim_configuracion_ingreso config = new gim_configuracion_ingreso();
            config = bllConfig.GetConfigurationById(o.cdgimnasio, o.IdSucursal);

            if (config == null)
            {
                return false;
            }
            else
            {
                bool consentimientoBiometrico = config.bitConsentimientoDatosBiometricos.HasValue && Convert.ToBoolean(config.bitConsentimientoDatosBiometricos);
                return consentimientoBiometrico;
            }
        }

        /// <summary>
        /// Returns true when ConsultaContratoCliente finds a contract record for the trimmed
        /// identification with the fixed type argument 5, and false when it returns null. An empty
        /// or null identification throws rather than returning false.
        /// </summary>
        [WebMethod]
        public static bool ValidarFirmadeConsentimientoBiometrico(string identificacion)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            if (!string.IsNullOrEmpty(identificacion))
            {
                ContratoBll Contratobll = new ContratoBll(o.cdgimnasio);
                gim_detalle_contrato DetalleCon = new gim_detalle_contrato();
                DetalleCon = Contratobll.ConsultaContratoCliente(o.cdgimnasio, identificacion.Trim(), 5);
                if (DetalleCon == null)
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
                throw new Exception("No se encontro la identificación del cliente.");
            }
        }

        /// <summary>
        /// Reads allowChangeBranch from the gym configuration. An unset value counts as not
        /// allowed, while a missing configuration row throws rather than returning false.
        /// </summary>
        [WebMethod]
        public static bool ValidarCambiodesucursal()
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            tblConfiguracion config = new tblConfiguracion();
            ConfiguracionBll Confbl = new ConfiguracionBll(o.cdgimnasio);
            config = Confbl.GetConfiguration(o.cdgimnasio);

            if (config != null)
            {
                if (config.allowChangeBranch.HasValue)
                {
                    return config.allowChangeBranch.Value;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                throw new Exception("No se encontró configuraciones.");
            }
        }

        /// <summary>
        /// Lists the branches a client may move to, but only after the gym configuration exists and
        /// the client's recorded branch changes are still under the configured limit.
        /// </summary>
        [WebMethod]
        public static List<Branch> SucursalesIngreso(string identificacion)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            tblConfiguracion config = new tblConfiguracion();
            ConfiguracionBll Confbl = new ConfiguracionBll(o.cdgimnasio);
            config = Confbl.GetConfiguration(o.cdgimnasio);

            // An unset numberOfAllowedChanges leaves the limit at 0. Because the check below is
            // strict, a limit of 0 refuses every client.
            int maxChangeBranch = 0;
            if (config != null)
            {
                if (config.numberOfAllowedChanges.HasValue)
                {
                    maxChangeBranch = config.numberOfAllowedChanges.Value;
                }
                else
                {
                    maxChangeBranch = 0;
                }
            }
            else
            {
                throw new Exception("No se encontró configuraciones.");
            }

            CambioSucursalBll Clientechangebll = new CambioSucursalBll(o.cdgimnasio);
            List<gim_cambio_sucursal> changes = new List<gim_cambio_sucursal>();
            changes = Clientechangebll.listchangebranch(o.cdgimnasio, identificacion);

            // The comparison is strict: with a limit of 2, clients with 0 or 1 recorded changes
            // pass and a client with 2 is refused.
            if (!(changes.Count < maxChangeBranch))
            {
                throw new Exception("El cliente ya superó el número de veces permitido para realizar cambio de sucursal.");
            }

            SucursalesBll Sucursalesbll = new SucursalesBll(o.cdgimnasio);
            List<Branch> lst = new List<Branch>();
            // This is reached only after the limit check passes; the branches come from
            // BranchByPlanClientActive2 for the trimmed identification.
            lst = Sucursalesbll.BranchByPlanClientActive2(identificacion.Trim(), o.cdgimnasio);

            return lst;
        }

        /// <summary>
        /// Repeats the configuration and change-limit checks of SucursalesIngreso, so the limit
        /// also holds when this method is called directly. The update itself and its boolean result
        /// come from PlanesUsuarioBll.changeplanbranch.
        /// </summary>
        [WebMethod]
        public static Boolean changeplanbranch(string identificacion, int idsucursal)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            tblConfiguracion config = new tblConfiguracion();
            ConfiguracionBll Confbl = new ConfiguracionBll(o.cdgimnasio);
            config = Confbl.GetConfiguration(o.cdgimnasio);

            int maxChangeBranch = 0;
            if (config != null)
            {
                if (config.numberOfAllowedChanges.HasValue)
                {
                    maxChangeBranch = config.numberOfAllowedChanges.Value;
                }
                else
                {
                    maxChangeBranch = 0;
                }
            }
            else
            {
                throw new Exception("No se encontró configuraciones.");
            }

            CambioSucursalBll Clientechangebll = new CambioSucursalBll(o.cdgimnasio);
            List<gim_cambio_sucursal> changes = new List<gim_cambio_sucursal>();
            changes = Clientechangebll.listchangebranch(o.cdgimnasio, identificacion);

            if (!(changes.Count < maxChangeBranch))
            {
                throw new Exception("El cliente ya superó el número de veces permitido para realizar cambio de sucursal.");
            }

            PlanesUsuarioBll plan = new PlanesUsuarioBll(o.cdgimnasio);
            return plan.changeplanbranch(identificacion, o.cdgimnasio, idsucursal);
        }

        /// <summary>
        /// Sends Update an entity filled with only the identification and the gym id, and passes
        /// the returned flag straight back.
        /// </summary>
        [WebMethod]
        public static Boolean DesbloquearReservas(string identificacion)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            BloquearCitasBll Bllcitas = new BloquearCitasBll(o.cdgimnasio);

            gim_bloqueo_citas Bloqueocitas = new gim_bloqueo_citas();
            Bloqueocitas.identidicacion = identificacion;
            Bloqueocitas.cdgimnasio = o.cdgimnasio;

            return Bllcitas.Update(Bloqueocitas);
        }

        #endregion Citas

        #region Retiro cliente
        /// <summary>
        /// Returns the client's retirement data, or the newly constructed empty eRetireClient when
        /// the client is found and already marked retired. An unknown identification still queries
        /// GetRetireClientData, so in that case the result depends on that method alone.
        /// </summary>
        [WebMethod]
        public static eRetireClient ValidateTermPlanClientRetired(string clientId, string Motivocancelacion)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            eRetireClient activePlan = new eRetireClient();
            ClientesBll clientbll = new ClientesBll(o.cdgimnasio);
            gim_clientes cliente = new gim_clientes();

            // A null or empty id throws before any lookup.
            if (!string.IsNullOrEmpty(clientId))
            {
                cliente = clientbll.GetClienteByIdentificacion(clientId, o.cdgimnasio);

                if (cliente != null)
                {
                    if (!cliente.cli_bitRetired)
                    {
                        activePlan = clientbll.GetRetireClientData(o.cdgimnasio, clientId);
                    }
                }
                else
                {
                    activePlan = clientbll.GetRetireClientData(o.cdgimnasio, clientId);
                }

                return activePlan;
            }
            else
            {
                throw new Exception("La identificación del cliente no fue enviada de forma correcta.");
            }
        }

        /// <summary>
        /// Marks a client retired, cancels their recurring charge and mails them a notice. It also
        /// returns true when the client was already retired, and in that case the notice is sent
        /// again.
        /// </summary>
        [WebMethod]
        public static Boolean RetireClient(string clientId, int planId, string MotivoCancelacion)
        {
            EnvioMail sendMail = new EnvioMail();

            ObjSession o = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (o == null) { throw new Exception("DeadSession"); }
            ClientesBll clientbll = new ClientesBll(o.cdgimnasio);
            gim_clientes cliente = new gim_clientes();

            PlanesBll planbll = new PlanesBll(o.cdgimnasio);
            gim_planes planEntity = new gim_planes();

            gim_planes_usuario planUsuarioEntity = new gim_planes_usuario();
            PlanesUsuarioBll planUsuariobll = new PlanesUsuarioBll(o.cdgimnasio);

            o = (ObjSession)HttpContext.Current.Session["Empleado"];


            Boolean retired = false;
            string ClienteNombre = string.Empty;
            string Sucursal_nombre = string.Empty;
            string Gimnasio_nombre = string.Empty;
            string PlanNombre = string.Empty;

            if (o == null)
            {
                throw new Exception("DeadSession");
            }

            Sucursal_nombre = o.NombreSucursal;
            Gimnasio_nombre = o.NombreGimnasio;

            // The plan name for the notice comes from planId when it is positive, and otherwise
            // from the client's latest plan. When neither resolves, PlanNombre stays empty and the
            // mail goes out without a plan name.
            if (planId > 0)
            {
                planEntity = planbll.GetPlanByIdPlan(planId, o.cdgimnasio);
            }
            else
            {
                planUsuarioEntity = planUsuariobll.GetUltimoPlanDelCliente(clientId, o.cdgimnasio);

                if (planUsuarioEntity != null)
                {
                    planId = planUsuarioEntity.plusu_codigo_plan == null ? 0 : Convert.ToInt32(planUsuarioEntity.plusu_codigo_plan);

                    if (planId > 0)
                    {
                        planEntity = planbll.GetPlanByIdPlan(planId, o.cdgimnasio);
                    }
                }
            }

            if (planEntity != null && planEntity.pla_codigo > 0)
            {
                PlanNombre = planEntity.pla_descripc;
            }

            if (!string.IsNullOrEmpty(clientId))
            {
                cliente = clientbll.GetClienteByIdentificacion(clientId, o.cdgimnasio);

                if (cliente != null)
                {
                    // Null name parts become empty strings while the spaces remain, so a client
                    // with no second surname gets a trailing space.
                    ClienteNombre = ((cliente.cli_nombres == null) ? "" : cliente.cli_nombres) + " " +
                                    ((cliente.cli_primer_apellido == null) ? "" : cliente.cli_primer_apellido) + " " +
                                    ((cliente.cli_segundo_apellido == null) ? "" : cliente.cli_segundo_apellido);

                    if (cliente.cli_bitRetired)
                    {
                        retired = true;
                    }
                    else
                    {
                        
                        // MotivoCancelacion must be numeric text: a value such as abc throws
                        // FormatException here, before anything is saved.
                        cliente.intMotivoRetiroCliente = Convert.ToInt32(MotivoCancelacion);
                        cliente.cli_bitRetired = true;
                        cliente.FechaRetiroCliente = DateTime.Now;

                        // The order matters: the client row is saved as retired first, then the
                        // recurrence is cancelled. If cancelling fails, the exception is thrown
                        // after the save, so the client stays retired and no mail is sent.
                        if (clientbll.UpdateCliente(cliente))
                        {
                            if (CancelRecurrence(clientId, o.cdgimnasio, o.IdentificacionUsuario))
                            {
                                retired = true;
                            }
                            else 
                            {
                                throw new Exception("El cliente se retiró correctamente pero no fue posible cancelar la recurrencia de este, por favor validar.");
                            }
                        }
                        else
                        {
                            retired = false;
                        }
                    }
                }
                else
                {
                    // An identification that matches no client returns false without touching any
                    // record.
                    retired = false;
                }
            }
            else
            {
                throw new Exception("La identificación del cliente no fue enviada de forma correcta.");
            }

            if (retired)
            {
                // Mail goes out only when the client is retired, whether just now or earlier, and
                // has an email address on file.
                if (cliente != null && !string.IsNullOrEmpty(cliente.cli_mail))
                {
                    sendMail.Enviar_Correo_Desde_Gimnasio(o.cdgimnasio, cliente.cli_mail, o.NombreGimnasio + " - Retiro del cliente", sendMail.BodyRetireClient(o.cdgimnasio, 
                        ClienteNombre, cliente.cli_mail, Sucursal_nombre, Gimnasio_nombre, PlanNombre));
                }
            }

            return retired;
        }

        /// <summary>
        /// Creates a page instance only to reach the instance method sendCodeValidateMail. Returns
        /// 1 when the mail was sent and 0 otherwise.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public static int sendCodeValidateMailServer(string mail, string clientName)
        {
            ObjSession o = new ObjSession();
            o = (ObjSession)HttpContext.Current.Session["Empleado"];

            Empleado_Modulo_Clientes TMP_Clients = new Empleado_Modulo_Clientes();
            return TMP_Clients.sendCodeValidateMail(o.cdgimnasio, mail, clientName);
        }

        // The code typed back, checked against the one mailed to that address, which the session keeps.
        [WebMethod(EnableSession = true)]
        public static bool validateCodeMailServer(string mail, int code)
        {
            // The static object.Equals uses string equality, so the match is by value. An empty
            // session slot gives false, and a code sent to one address does not validate another
            // address.
            return Equals(HttpContext.Current.Session["CodeValidateMail"], mail + ":" + code);
        }

        private int sendCodeValidateMail(int gymId, string mail, string clientName)
        {
            int ValidationCode;
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                random.GetBytes(bytes);
                // Four random bytes form a uint from 0 to 4294967295. The remainder by 899999 lies
                // in 0..899998, so the code lies in 100000..999998 and always has six digits. For
                // example, 1000000 gives remainder 100001 and code 200001.
                ValidationCode = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 899999);
            }

            // The gym's name is used in both the mail subject and the body.
            GimnasioBll GymBll = new GimnasioBll(gymId);
            gim_gimnasio Gym = GymBll.GetGymById(gymId);

            EnvioMail sendMail = new EnvioMail();

            // The session keeps one code at a time: a successful send replaces any earlier code,
            // so only the newest one validates. A failed send leaves the earlier code in place.
            if (sendMail.Enviar_Correo_Desde_Gimnasio(gymId, mail, Gym.gim_nombre_gimnasio + " - Validación de cuenta de email", sendMail.Body_Mail_ValidateMailClient(clientName, Gym.gim_nombre_gimnasio, ValidationCode, gymId)))
            {
                // The code stays in the session; the caller learns only that it was sent.
                HttpContext.Current.Session["CodeValidateMail"] = mail + ":" + ValidationCode;
                return 1;
            }
            return 0;
        }
        #endregion
    }
}
