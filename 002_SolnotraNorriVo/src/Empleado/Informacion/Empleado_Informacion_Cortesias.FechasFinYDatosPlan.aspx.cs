/*
 * Works out plan start and end dates for a gym client and hands plan data to the page's script
 * through static WebMethods. Helpers read a plan through PlanesBll and look up the client's latest
 * regular and special plans to choose where a new plan may start. They then turn the plan type
 * into an end date: "M" with a monthly type of "D" or "M", or "T". The WebMethods read the
 * ObjSession stored under the "Empleado" session key for the gym code and branch. They answer with
 * pipe-separated strings, so a caller must read each field by its position. Freeze data is
 * returned as DataTables, either from a stored procedure or from CongelacionesBLL.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Runs the stored procedure spFacturas_Est_Esp for one gym and returns its rows. The
        /// connection string is taken from the gym's AbstractEntityDataContext, and a separate
        /// SqlConnection is opened with it so a plain SqlCommand can be used.
        /// </summary>
        public static DataTable ConsultaAccionesCong(String strTipoAccionUpd, int cdgimnasio, int plusu_fkdia_codigo, DateTime plusu_fecha_inicio, DateTime plusu_fecha_vcto)
        {
            using (var con = new AbstractEntityDataContext(cdgimnasio))
            {
                // The LINQ DataContext is used only to find out which database belongs to this gym
                // code; no query runs through it.
                var stringConnection = ((System.Data.Linq.DataContext)con).Connection.ConnectionString;
                using (var conSql = new System.Data.SqlClient.SqlConnection(stringConnection))
                {
                    using (var stc = new System.Data.SqlClient.SqlCommand("[spFacturas_Est_Esp]", conSql))
                    {
                        stc.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run with no time limit, so a slow
                        // report never ends in a timeout here.
                        stc.CommandTimeout = 0;

                        stc.Parameters.AddWithValue("@strTipoAccionUpd", strTipoAccionUpd);
                        // Both dates go to the procedure as "yyyy/MM/dd" text, so the time of day
                        // is dropped and the procedure receives strings, not date values.
                        stc.Parameters.AddWithValue("@plusu_fecha_inicio", plusu_fecha_inicio.ToString("yyyy/MM/dd"));
                        stc.Parameters.AddWithValue("@plusu_fecha_vcto", plusu_fecha_vcto.ToString("yyyy/MM/dd"));
                        stc.Parameters.AddWithValue("@plusu_fkdia_codigo", plusu_fkdia_codigo);
                        stc.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        var dt = new DataTable("XD");
                        // Fill opens the closed connection itself, reads every result row into dt,
                        // and closes it again, so no explicit Open is needed.
                        new System.Data.SqlClient.SqlDataAdapter(stc).Fill(dt);
                        conSql.Close();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the freeze history for one invoice and branch of a gym, as a DataTable from
        /// CongelacionesBLL.ConsultaHistoricoCongelacionEsp. The empty table built first is
        /// replaced by that result.
        /// </summary>
        private static DataTable HistoricoCongelacion(int cdgimnasio, int factura, int intsucursal)
        {
            DataTable dt = new DataTable("XD");
            CongelacionesBLL congelacionBll = new CongelacionesBLL();
            dt = congelacionBll.ConsultaHistoricoCongelacionEsp(cdgimnasio, factura, intsucursal);
            return dt;
        }

        /// <summary>
        /// Returns the end date of a plan sold cantidadvend times, starting at getfechainicio. The
        /// day or month count is multiplied by the quantity sold. If the id is 0 or less, or the
        /// type or monthly type matches no branch, the result is the current time. A missing plan
        /// throws "El plan no existe".
        /// </summary>
        public static DateTime FechasFinAsign(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadvend)
        {
            gim_dian gd = new gim_dian();

            string cc = Convert.ToString(getidentificacion);
            int idplan = Convert.ToInt32(getidplan);
            int idpaquete = 0;
            string tipoplan = string.Empty;
            string tipoDias = string.Empty;
            int cantidad = 0;
            int vigencia = 0;
            bool p_boolesquemapuntos = false;
            int p_intpuntos = 0;
            int can_tiq_spi = 0;
            string cuentacontab = string.Empty;


            PlanesBll planesBll = new PlanesBll(cdgimnasio);
            gim_planes planes = new gim_planes();
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);

            idpaquete = idplan;
            DateTime fechafina = DateTime.Now;
            DateTime fechavence = DateTime.Now;
            DateTime fechasesion = DateTime.Now;
            DateTime fechaini = Convert.ToDateTime(getfechainicio);
            DateTime gd_FechaVencePlan = DateTime.Now;
            DateTime fechaVenceSistema = fechaini;

            if (idpaquete > 0)
            {
                planes = planesBll.GetPlanByIdPlan(idpaquete, cdgimnasio);

                if (planes != null)
                {
                    tipoplan = planes.pla_tipo;
                    tipoDias = planes.pla_tipoMensualidad;
                    // A plan field whose text is empty counts as 0; any other text must parse as
                    // an integer, or Convert throws. The same rule is used for vigencia, points
                    // and tickets just below.
                    cantidad = planes.pla_cantidad.ToString() == null ? 0 : planes.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_cantidad.ToString());
                    vigencia = planes.pla_vigencia.ToString() == null ? 0 : planes.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_vigencia.ToString());
                    p_boolesquemapuntos = (planes.pla_boolesquemapuntos.ToString() != null && planes.pla_boolesquemapuntos.ToString() != "" && Convert.ToBoolean(planes.pla_boolesquemapuntos.ToString()));
                    p_intpuntos = planes.pla_intpuntos.ToString() == null ? 0 : planes.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_intpuntos.ToString());
                    can_tiq_spi = planes.pla_can_tiq_spi.ToString() == null ? 0 : planes.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_can_tiq_spi.ToString());

                    var cantidadDias = 0;

                    // Quantity sold scales the unit count, e.g. a 30-unit plan sold 2 times gives
                    // 60.
                    cantidadDias = cantidad * cantidadvend;

                    if (tipoplan != string.Empty)
                    {
                        if (tipoplan.Trim() == "M") // Mensualidad
                        {
                            if (tipoDias.Trim() == "D") //Dias
                            {
                                // Day plans end inclusively: 60 days from a start on day 1 ends on
                                // day 60, which is why 1 is taken off.
                                fechafina = fechaini.AddDays(cantidadDias - 1);
                                cantidadDias = (fechafina - fechaini).Days;
                            }

                            if (tipoDias.Trim() == "M")
                            {
                                // Here the count means months, e.g. cantidad 1 sold 3 times adds 3
                                // months. AddMonths moves a start on the 31st to the last day of a
                                // shorter target month.
                                fechafina = fechaini.AddMonths(cantidadDias);
                                cantidadDias = (fechafina - fechaini).Days;
                            }
                        }
                        else if (tipoplan.Trim() == "T")
                        {
                            // Type "T" measures length by vigencia, not cantidad: vigencia 10 sold
                            // 2 times gives 20 days, ending on the 20th day counted from the
                            // start.
                            cantidadDias = vigencia * cantidadvend;
                            fechafina = fechaini.AddDays(cantidadDias - 1);
                            cantidadDias = (fechafina - fechaini).Days;
                        }
                    }
                    else
                    {
                        throw new Exception("El plan no existe");
                    }

                }
                else
                {
                    throw new Exception("El plan no existe");
                }

            }
            // Only the end date is returned; the recomputed day counts stay inside the method.
            return fechafina;
        }

        /// <summary>
        /// Builds a one-item list with the start, end, day count and days left for a new plan. When
        /// plans may not overlap, the new plan starts on the later due date of the client's latest
        /// regular or special plan, if that date is today or later. In every other case it starts
        /// at the current time.
        /// </summary>
        private static List<DatosFechas> ListaFechaFinIni_Esp(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, bool bitPermitirPlanessimultaneos)
        {
            DateTime fechaiDB = DateTime.Now;
            string cc = Convert.ToString(getidentificacion);
            int idplan = Convert.ToInt32(getidplan);
            int idpaquete = 0;
            string tipoplan = string.Empty;
            string tipoDias = string.Empty;
            int cantidad = 0;
            int vigencia = 0;
            bool p_boolesquemapuntos = false;
            int p_intpuntos = 0;
            int can_tiq_spi = 0;
            string cuentacontab = string.Empty;
            int cantidadDias = 0;

            List<DatosFechas> d = new List<DatosFechas>();


            PlanesBll planesBll = new PlanesBll(cdgimnasio);
            gim_planes planes = new gim_planes();
            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario obj = new gim_planes_usuario();
            // The latest-plan lookups run only when simultaneous plans are not allowed. Otherwise
            // obj and objEspecial keep the new, empty instances created just above.
            if (!bitPermitirPlanessimultaneos) { obj = planesUsuarioBll.GetUltimoPlanDelCliente(cc, cdgimnasio); }

            PlanesUsuarioEspecialBll planesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales objEspecial = new gim_planes_usuario_especiales();
            if (!bitPermitirPlanessimultaneos) { objEspecial = planesUsuarioEspecialBll.GetUltimoPlanDelCliente(cc, cdgimnasio); }

            idpaquete = idplan;
            // With both plans present, the later of the two due dates becomes fechaiDB. When they
            // are equal, either assignment gives the same value.
            if (obj != null && objEspecial != null)
            {
                DateTime fecha1 = Convert.ToDateTime(obj.plusu_fecha_vcto);
                DateTime fecha2 = Convert.ToDateTime(objEspecial.plusu_fecha_vcto);
                if (fecha1.Date >= fecha2.Date) { fechaiDB = fecha1.Date; }
                if (fecha2.Date >= fecha1.Date) { fechaiDB = fecha2.Date; }
            }

            // With only one of the two plans present, its due date is used; with neither, fechaiDB
            // stays at the current time.
            if (obj != null && objEspecial == null) { fechaiDB = Convert.ToDateTime(obj.plusu_fecha_vcto).Date; }
            if (obj == null && objEspecial != null) { fechaiDB = Convert.ToDateTime(objEspecial.plusu_fecha_vcto).Date; }
            DateTime fechafina = DateTime.Now;
            DateTime fechavence = DateTime.Now;
            DateTime fechasesion = DateTime.Now;
            DateTime fechaini = DateTime.Now;
            DateTime gd_FechaVencePlan = DateTime.Now;
            DateTime fechaini1 = Convert.ToDateTime(getfechainicio);
            DateTime fechaVenceSistema = DateTime.Now;

            // The plan is loaded only for a positive id; otherwise the current time is used for
            // both dates, and cantidadDias stays 0.
            if (idpaquete > 0)
            {
                planes = planesBll.GetPlanByIdPlan(idpaquete, cdgimnasio);
                if (planes != null)
                {
                    tipoplan = planes.pla_tipo;
                    tipoDias = planes.pla_tipoMensualidad;
                    cantidad = planes.pla_cantidad.ToString() == null ? 0 : planes.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_cantidad.ToString());
                    vigencia = planes.pla_vigencia.ToString() == null ? 0 : planes.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_vigencia.ToString());
                    p_boolesquemapuntos = (planes.pla_boolesquemapuntos.ToString() != null && planes.pla_boolesquemapuntos.ToString() != "" && Convert.ToBoolean(planes.pla_boolesquemapuntos.ToString()));
                    p_intpuntos = planes.pla_intpuntos.ToString() == null ? 0 : planes.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_intpuntos.ToString());
                    can_tiq_spi = planes.pla_can_tiq_spi.ToString() == null ? 0 : planes.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(planes.pla_can_tiq_spi.ToString());


                    // For day plans cantidadDias stays equal to cantidad, so diasVigencia reports
                    // the plan's own count, e.g. 30, and not the span minus one.
                    cantidadDias = cantidad;

                    if (tipoplan != string.Empty)
                    {
                        if (tipoplan.Trim() == "M") // Mensualidad
                        {

                            cantidadDias = cantidad;
                            if (tipoDias.Trim() == "D") //Dias
                            {
                                if (obj == null && objEspecial == null)
                                {
                                    fechafina = fechaini.AddDays(cantidadDias - 1);

                                    TimeSpan cantidadDias1 = fechafina - fechaini;
                                }
                                else
                                {
                                    // A due date of today or later means the client is still
                                    // covered. The new plan then starts on that due date and ends
                                    // cantidad − 1 days after it: for a due date 5 days ahead and
                                    // 30 days, the end is 34 days from today.
                                    if (fechaiDB.Date >= System.DateTime.Now.Date)
                                    {
                                        DateTime fechbd = fechaiDB;
                                        fechafina = fechbd.AddDays(cantidadDias - 1);
                                        fechaini = fechbd;
                                    }
                                    else
                                    {
                                        fechafina = fechaini.AddDays(cantidadDias - 1);
                                    }
                                }
                            }
                            // For month plans cantidadDias is recomputed as the real number of
                            // days in the month span, e.g. one month from the 15th of a 30-day
                            // month gives 30.
                            if (tipoDias.Trim() == "M")
                            {
                                if (obj == null && objEspecial == null)
                                {
                                    fechafina = fechaini.AddMonths(cantidadDias);
                                    cantidadDias = (fechafina - fechaini).Days;
                                }
                                else
                                {
                                    // The start moves to a future or same-day due date, as in the
                                    // day case. A due date already in the past leaves the start at
                                    // the current time.
                                    if (fechaiDB.Date >= System.DateTime.Now.Date)
                                    {
                                        DateTime fec1 = fechaiDB;
                                        fechafina = fec1.AddMonths(cantidadDias);
                                        cantidadDias = (fechafina - fec1).Days;
                                        fechaini = fec1;
                                    }
                                    else
                                    {
                                        fechafina = fechaini.AddMonths(cantidad);
                                        cantidadDias = (fechafina - fechaini).Days;
                                    }
                                }
                            }
                        }
                        else if (tipoplan.Trim() == "T")
                        {
                            // "T" plans use vigencia as their length in days, with the same
                            // inclusive end and the same choice of start as day plans.
                            cantidadDias = vigencia;
                            if (obj == null && objEspecial == null)
                            {
                                fechafina = fechaini.AddDays(cantidadDias - 1);
                                TimeSpan cantidadDias1 = fechafina - fechaini;
                            }
                            else
                            {
                                if (fechaiDB.Date >= System.DateTime.Now.Date)
                                {
                                    DateTime fec1 = fechaiDB;
                                    fechafina = fec1.AddDays(cantidadDias - 1);
                                    fechaini = fec1;
                                }
                                else
                                {
                                    fechafina = fechaini.AddDays(cantidadDias - 1);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("El plan no existe");
                    }

                }
                else
                {
                    throw new Exception("El plan no existe");
                }

            }

            // The client name is left empty, and the identification is echoed back.
            DatosFechas dc = new DatosFechas();
            dc.cc = cc;
            dc.cliente = "";
            dc.fechafin = fechafina;
            dc.fechainicio = fechaini;
            // Days left are the whole days from now to the end date; TimeSpan.Days drops the
            // fraction, so an end 36 hours away counts as 1.
            var dias = fechafina - DateTime.Now;
            Double diastotales = dias.Days;
            // diasVigencia holds whichever count the chosen branch left: cantidad, vigencia, or
            // the recomputed days of a month span.
            dc.diasVigencia = cantidadDias;
            dc.diasvence = diastotales.ToString();
            d.Add(dc);

            return d;
        }

        /// <summary>
        /// Looks up the billing resolution (gim_dian) for the employee's current branch. It reads
        /// the "Empleado" session, loads the branch by IdSucursal, then loads the gim_dian record
        /// whose id is the branch's suc_intfkCodigoDianWeb.
        /// </summary>
        public static gim_dian dian()
        {
            ObjSession obj = new ObjSession();
            obj = (ObjSession)HttpContext.Current.Session["Empleado"];

            SucursalesBll SucursalesBll = new SucursalesBll(obj.cdgimnasio);
            gim_sucursales s = new gim_sucursales();
            s = SucursalesBll.GetSucursalById(obj.IdSucursal, obj.cdgimnasio);

            DianBll dianBll = new DianBll(obj.cdgimnasio);
            gim_dian dian = new gim_dian();
            // The branch field is converted to int before the lookup; an empty branch field makes
            // Convert.ToInt32 return 0.
            dian = dianBll.GetDianByIdDian(Convert.ToInt32(s.suc_intfkCodigoDianWeb), obj.cdgimnasio);

            return dian;
        }

        #region ClientesGenerales
        /// <summary>
        /// Lists the clients returned by ConsultarClienteGruposSpVigente for an identification,
        /// with id, name and current plan.
        /// </summary>
        private static List<ClienteGen> listaClientesNuevos(int cdgimnasio, string cc)
        {
            List<ClienteGen> listacliente = new List<ClienteGen>();
            var clienteBll = new ClientesBll(cdgimnasio);
            DataTable dt = new DataTable("XD");
            dt = clienteBll.ConsultarClienteGruposSpVigente(cc.Trim(), cdgimnasio);
            // With no rows the method returns null rather than an empty list, so callers must
            // check for null before iterating.
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow r in dt.Rows)
            {
                var cliente = new ClienteGen();
                cliente.Id = r["identificacion"].ToString();
                cliente.Nombre = r["nombre_cliente"].ToString();
                cliente.planvigente = r["Planvigente"].ToString();
                listacliente.Add(cliente);
            }
            return listacliente;
        }


        #endregion

        #region Cortesias

        /// <summary>
        /// Returns the gym's courtesy list through listCortesias, using the gym code from the
        /// employee session.
        /// </summary>
        [WebMethod]
        public static List<Cortesias> cargarCortesias()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // With no employee in session the call fails with the message "DeadSession", so the
            // caller can tell an expired session from other errors.
            if (objSession == null) { throw new Exception("DeadSession"); }
            return listCortesias(objSession.cdgimnasio);
        }

        /// <summary>
        /// Builds the pipe string the page uses to price and date a courtesy plan for client CC.
        /// The start is today, or the later due date of the client's latest regular or special plan
        /// when that date is still ahead. The end and ticket count follow from the plan type.
        /// </summary>
        [WebMethod]
        public static string cargarDatosPlan(int idPlan,string CC)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) { throw new Exception("DeadSession"); }

            // Starts at today's date with no time part; with an empty CC this stays the start.
            DateTime fechaini  = DateTime.Now.Date;

                if (CC.Trim() != string.Empty)
                {
                    PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(objSession.cdgimnasio);
                    global::NorriVo.Core.DAL.gim_planes_usuario obj = new global::NorriVo.Core.DAL.gim_planes_usuario();
                    obj = planesUsuarioBll.GetUltimoPlanDelCliente(CC, objSession.cdgimnasio);

                    PlanesUsuarioEspecialBll planesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);
                    gim_planes_usuario_especiales objEspecial = new gim_planes_usuario_especiales();
                    objEspecial = planesUsuarioEspecialBll.GetUltimoPlanDelCliente(CC, objSession.cdgimnasio);

                    // Picks the later due date of the two latest plans. With only one plan
                    // present, that plan's due date is used.
                    if (obj != null && objEspecial != null)
                    {
                        DateTime fecha1 = Convert.ToDateTime(obj.plusu_fecha_vcto);
                        DateTime fecha2 = Convert.ToDateTime(objEspecial.plusu_fecha_vcto);
                        if (fecha1.Date >= fecha2.Date) { fechaini = fecha1.Date; }
                        if (fecha2.Date >= fecha1.Date) { fechaini = fecha2.Date; }
                    }
                    if (obj != null && objEspecial == null) { fechaini = Convert.ToDateTime(obj.plusu_fecha_vcto).Date; }
                    if (obj == null && objEspecial != null) { fechaini = Convert.ToDateTime(objEspecial.plusu_fecha_vcto).Date; }
                    // Repeats the comparison when both plans exist; the result is again the later
                    // due date.
                    if (obj != null && objEspecial != null)
                    {
                        DateTime gd_FechaVencePlan = Convert.ToDateTime(obj.plusu_fecha_vcto);
                        DateTime gd_FechaVencePlanEsp = Convert.ToDateTime(objEspecial.plusu_fecha_vcto);
                        if (gd_FechaVencePlan.Date >= gd_FechaVencePlanEsp.Date)
                        {
                            fechaini = gd_FechaVencePlan;
                        }
                        else
                        {
                            fechaini = gd_FechaVencePlanEsp.Date;
                        }
                    }

                    // A due date of today or earlier means the client is no longer covered, so the
                    // new plan starts today; only a future due date is kept.
                    if (fechaini.Date <= DateTime.Now.Date) {

                        fechaini = DateTime.Now.Date;
                    }
                }
            
            var retorno = "";
            var planesBLL = new PlanesBll(objSession.cdgimnasio);
            // The plan is read with GetPlanByIdPlanSinPaquetes; if it is not found, the method
            // returns an empty string.
            var plan = planesBLL.GetPlanByIdPlanSinPaquetes(idPlan, objSession.cdgimnasio);
            if (plan != null)
            {
                DateTime fechaVence = DateTime.Now;

                var cantidadTiquetes = 0;
                if (plan.pla_tipo == "M")
                {
                    // Month plans add cantidad months, and the ticket count becomes the days in
                    // that span, e.g. 30 or 31 for one month.
                    if (plan.pla_tipoMensualidad == "M")
                    {
                        fechaVence = fechaini.AddMonths(int.Parse(plan.pla_cantidad.ToString()));
                        TimeSpan cantidadDias1 = fechaVence - fechaini;
                        cantidadTiquetes = cantidadDias1.Days;
                    }
                    else
                    {
                        // Day plans end inclusively at cantidad − 1 days after the start, and the
                        // ticket count equals cantidad, e.g. 15 days from today ends 14 days ahead
                        // with 15 tickets.
                        fechaVence = fechaini.AddDays(double.Parse(plan.pla_cantidad.ToString()) - 1);
                        cantidadTiquetes =int.Parse(plan.pla_cantidad.ToString());
                    }
                }
                else
                {
                    // Any other type ends vigencia days after the start with no day taken off,
                    // while the ticket count comes from cantidad.
                    fechaVence = fechaini.AddDays(double.Parse(plan.pla_vigencia.ToString()));
                    cantidadTiquetes = int.Parse(plan.pla_cantidad.ToString());
                }

                var dian = new global::NorriVo.Core.DAL.gim_dian();
                dian = Empleado_Informacion_Cortesias.dian();

                var iva = "NO";
                var porcentajeiva = 0;
                // The included-tax flag comes only from the resolution. The rate is the plan's own
                // pla_por_iva when above 0, else the resolution's dia_iva_por: a plan at 0 under a
                // 19 resolution reports 19.
                if (dian != null)
                {

                    if (dian.dia_iva_incluido) { iva = "SI"; } else { iva = "NO"; }
                    if (plan.pla_por_iva > 0)
                    {
                        porcentajeiva = plan.pla_por_iva.Value;
                    }
                    else
                    {
                        porcentajeiva = dian.dia_iva_por;
                    }
                }
                else
                {
                    // With no resolution, the plan's rate is used as it stands, and the flag stays
                    // "NO".
                    porcentajeiva = plan.pla_por_iva.Value;
                }

                // Eight fields in fixed order: today, start, end, plan type, tickets, value, tax
                // rate, SI/NO flag. Dates use the server culture's short date format.
                retorno = retorno + System.DateTime.Now.Date.ToShortDateString() + "|" + fechaini.ToShortDateString() + "|" + fechaVence.ToShortDateString() + "|" + plan.pla_tipo + "|" + cantidadTiquetes + "|" + plan.pla_valor + "|" + porcentajeiva.ToString() + "|" + iva.ToString();

            }

            return retorno;
        }


        /// <summary>
        /// Returns every field of one plan as a single pipe-separated string for the edit form. Any
        /// exception, including "DeadSession", is caught and returned as text starting with
        /// "Error," instead of being thrown.
        /// </summary>
        [WebMethod]
        public static string cargarEditarPlanes(int id)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null) { throw new Exception("DeadSession"); }

                string eventoHtml = "";
                PlanesBll planesBll = new PlanesBll(objSession.cdgimnasio);
                gim_planes planes = planesBll.GetPlanByIdPlan(id, objSession.cdgimnasio);
                if (planes != null)
                {
                    // Empty dates stay empty; any other value is reparsed and written in the short
                    // date format of the server culture.
                    var fechaFinVenta = planes.pla_fecha_fin_venta.ToString() == "" ? "" : DateTime.Parse(planes.pla_fecha_fin_venta.ToString()).ToShortDateString();
                    var fechaVcto = planes.pla_fecha_vcto.ToString() == "" ? "" : DateTime.Parse(planes.pla_fecha_vcto.ToString()).ToShortDateString();

                    // Field order is the contract with whoever splits this string: adding,
                    // removing or moving a field shifts the index of every later field.
                    eventoHtml = planes.cdplan + "|" +
                      planes.cdgimnasio + "|" +
                       planes.pla_codigo + "|" + planes.pla_descripc + "|" +
                      planes.pla_tipo + "|" +
                      planes.pla_cantidad + "|" +
                       planes.pla_vigencia + "|" +
                       planes.pla_valor + "|" +
                       planes.pla_desde_hora + "|" +
                       planes.pla_hasta_hora + "|" +

                       planes.pla_domingo + "|" +
                       planes.pla_lunes + "|" +
                       planes.pla_martes + "|" +
                       planes.pla_miercoles + "|" +
                       planes.pla_jueves + "|" +
                       planes.pla_viernes + "|" +
                       planes.pla_sabado + "|" +
                       planes.pla_festivo + "|" +
                       planes.pla_sucursal + "|" +

                        planes.pla_adicionales.ToString() + "|" +
                        planes.pla_solo_cobro.ToString() + "|" +
                        planes.pla_reconocer_fecha.ToString() + "|" +
                        fechaVcto + "|" +

                        planes.pla_desactivado.ToString() + "|" +
                           planes.pla_min_desde + "|" +
                        planes.pla_min_hasta + "|" +

                         planes.pla_cantidad_personas + "|" +
                        planes.pla_por_iva + "|" +
                         planes.pla_can_tiq_spi + "|" +
                        planes.pla_mensual + "|" +
                              planes.pla_bitActivaValidarEdad + "|" +
                              planes.pla_intEdadInicial + "|" +
                         planes.pla_intEdadFinal + "|" +
                         planes.pla_intfkClasificacion + "|" +
                              planes.pla_bitVenderEnOtrasSucursales + "|" +
                              planes.bool_modificado_replica + "|" +
                              planes.pla_boolesquemapuntos + "|" +
                              planes.pla_intpuntos + "|" +
                              planes.pla_tarifa + "|" +
                              planes.bitCambioTarifa + "|" +
                              planes.pla_codmultamora + "|" +
                              planes.pla_planprerrequisito + "|" +
                              planes.pla_nummax_congela + "|" +
                              fechaFinVenta + "|" +
                              planes.pla_reconocer_f_fin_venta + "|" +
                              planes.pla_tipoplan + "|" +
                              planes.pla_CortxIngs + "|" +
                              planes.pla_DescuentoTiqVideo + "|" +
                              planes.pla_DescuentoTiqSauna + "|" +
                              planes.pla_PrecioPlanesxEdad_Op1 + "|" +
                              planes.pla_PrecioPlanesxEdad_Op2 + "|" +
                              planes.pla_PrecioPlanesxEdad_Op3 + "|" +
                              planes.pla_PrecioPlanesxEdad_Op4 + "|" +
                              planes.pla_puntos_referido + "|" +
                              planes.pla_cuenta_contab + "|" +
                              planes.pla_tipoMensualidad + "|" +
                              planes.pla_planinscripcion + "|" +
                              planes.pla_diasinscripcion + "|" +
                              planes.pla_compartido + "|" +
                              planes.pla_bitventaonline + "|" +
                              planes.bits_replica + "|" + planes.pla_PlantContrato + "|" + planes.pla_intOrden;

                }
                // An unknown plan id gives an empty string, which the caller must tell apart from
                // the "Error," prefix.
                return eventoHtml;
            }
            catch (Exception ex) { return "Error," + ex.Message; }
        }

        //Cortesias
        #endregion


    }
}
