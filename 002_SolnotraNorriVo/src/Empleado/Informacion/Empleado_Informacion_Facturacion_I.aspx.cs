/*
 * Private static helpers of this page work out the start and end dates of a plan being sold to a
 * client, check whether an invoice may be frozen again, and load invoice header and line data into
 * DatosFechas, DatosFactura and DatosFacturaDet objects. The two date helpers read the client's
 * latest regular and special plans and use the later expiry as the anchor. From that anchor, or
 * from today, they extend the period by the plan's days, months or validity. Several helpers call
 * dian() for the billing resolution record, which supplies the current invoice number, the
 * resolution code and the VAT settings. Every helper catches and rethrows, so a failure reaches
 * the caller, including the Spanish messages for a missing plan, resolution or invoice, or an
 * exceeded freeze limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Web.Services;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Returns a one-item list holding the new period for plan getidplan sold to client
        /// getidentificacion at gym cdgimnasio, with the plan's counts multiplied by cantidadVent.
        /// getidplan must be integer text and getfechainicio must be date text, or the conversions
        /// below throw. If the plan id is 0 or less, no calculation runs: both dates are today and
        /// diasVigencia is 0.
        /// </summary>
        private static List<DatosFechas> ListaFechaFinIni(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadVent)
        {
            try
            {
                // The resolution is checked before any plan lookup, because its current number is
                // copied into the result at the end. A null from dian() stops the method with the
                // resolution message.
                global::NorriVo.Core.DAL.gim_dian obj2 = new global::NorriVo.Core.DAL.gim_dian();
                obj2 = dian();
                if (obj2 == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                string txt_buscarEmpleado = Convert.ToString(getidentificacion);
                int idPlan = Convert.ToInt32(getidplan);
                int idPlan_ = 0;
                string tipo_ = string.Empty, tipoM_ = string.Empty;
                int Cantiudad_ = 0, vigencia_ = 0;
                bool boolEsquema_ = false;
                int ptos_ = 0, facturasP_ = 0;
                string cliente_ = string.Empty;
                int diasVigencia = 0;
                DateTime datetimeMayor_now = DateTime.Now;
                List<DatosFechas> ListaFechas = new List<DatosFechas>();
                global::NorriVo.Core.BLL.PlanesBll objplanes = new global::NorriVo.Core.BLL.PlanesBll();
                global::NorriVo.Core.DAL.gim_planes objPlans = new global::NorriVo.Core.DAL.gim_planes();
                global::NorriVo.Core.BLL.PlanesUsuarioBll objbsUsuario = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                global::NorriVo.Core.DAL.gim_planes_usuario objPlanUsuario = new global::NorriVo.Core.DAL.gim_planes_usuario();
                // Latest regular plan of the client at this gym. It may be null, and together with
                // the special plan below it decides between the no-plan, renewal and lapsed
                // branches.
                objPlanUsuario = objbsUsuario.GetUltimoPlanDelCliente(txt_buscarEmpleado, cdgimnasio);
                global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll objbsUsuario_Esp = new global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll();
                global::NorriVo.Core.DAL.gim_planes_usuario_especiales objPlanUsuario_Esp = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();
                // Latest special plan of the same client. It is weighed against the regular plan
                // only by expiry date.
                objPlanUsuario_Esp = objbsUsuario_Esp.GetUltimoPlanDelCliente(txt_buscarEmpleado, cdgimnasio);

                idPlan_ = idPlan;
                // VALIDACIÓN RENOVACION
                if (objPlanUsuario != null && objPlanUsuario_Esp != null)
                {
                    // When both plans exist, the later expiry, at midnight, becomes the anchor. On
                    // equal dates both ifs run and assign the same value. Example: a regular plan
                    // expiring 10 May and a special plan expiring 3 May give 10 May.
                    DateTime fechaUsu = Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto);
                    DateTime fechaUsuEsp = Convert.ToDateTime(objPlanUsuario_Esp.plusu_fecha_vcto);
                    if (fechaUsu.Date >= fechaUsuEsp.Date)
                    {
                        datetimeMayor_now = fechaUsu.Date;
                    }
                    if (fechaUsuEsp.Date >= fechaUsu.Date)
                    {
                        datetimeMayor_now = fechaUsuEsp.Date;
                    }
                }
                // With only one of the two plans, its expiry is the anchor. With neither,
                // datetimeMayor_now keeps the current moment, but it is not read, because every
                // calculation branch tests the no-plan case first.
                if (objPlanUsuario != null && objPlanUsuario_Esp == null)
                {
                    DateTime fechaUsu = Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto);
                    datetimeMayor_now = fechaUsu.Date;
                }
                if (objPlanUsuario == null && objPlanUsuario_Esp != null)
                {
                    DateTime fechaUsuEsp = Convert.ToDateTime(objPlanUsuario_Esp.plusu_fecha_vcto);
                    datetimeMayor_now = fechaUsuEsp.Date;
                }

                // dt_req (start) and dt_res (end) begin as the current moment, time of day
                // included. They are returned unchanged when the plan type matches none of the
                // branches below.
                DateTime dt_req = DateTime.Now;
                DateTime dt_res = DateTime.Now;
                DateTime datIni = DateTime.Now;
                DateTime datResu = DateTime.Now;
                DateTime datResuKM = DateTime.Now;
                DateTime datIniKM = Convert.ToDateTime(getfechainicio);
                DateTime requestDate = DateTime.Now;
                // A plan id of 0 or less skips the whole calculation, so only a positive id can
                // raise "El plan no existe".
                if (idPlan_ > 0)
                {
                    objPlans = objplanes.GetPlanByIdPlan(idPlan_, cdgimnasio);
                    if (objPlans != null)
                    {
                        tipo_ = objPlans.pla_tipo;
                        tipoM_ = objPlans.pla_tipoMensualidad; //M: MES || D: DIA
                        // Each numeric plan field is converted through its text. Empty text gives
                        // 0, and anything else must parse as an integer or the conversion throws.
                        Cantiudad_ = (objPlans.pla_cantidad.ToString() == null) ? 0 : (objPlans.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_cantidad.ToString());
                        vigencia_ = (objPlans.pla_vigencia.ToString() == null) ? 0 : (objPlans.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_vigencia.ToString());
                        boolEsquema_ = (objPlans.pla_boolesquemapuntos.ToString() != null) && (objPlans.pla_boolesquemapuntos.ToString() != "") ? Convert.ToBoolean(objPlans.pla_boolesquemapuntos.ToString()) : false;
                        ptos_ = (objPlans.pla_intpuntos.ToString() == null) ? 0 : (objPlans.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_intpuntos.ToString());
                        facturasP_ = (objPlans.pla_can_tiq_spi.ToString() == null) ? 0 : (objPlans.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_can_tiq_spi.ToString());
                        // Counts scale with the units sold. A 30-day plan sold with cantidadVent 3
                        // becomes 90 days, and cantidadVent 0 makes both counts 0.
                        Cantiudad_ = (Cantiudad_ * cantidadVent);
                        vigencia_ = (vigencia_ * cantidadVent);
                        if (tipo_ != string.Empty)
                        {
                            // Plan type "M" uses pla_tipoMensualidad to choose between days ("D")
                            // and calendar months ("M"). Type "T" uses pla_vigencia as days. Any
                            // other text leaves both dates at today.
                            if (tipo_.Trim() == "M")
                            {
                                if (tipoM_.Trim() == "D")
                                {
                                    // Day plans count the start day itself, so diasVigencia - 1
                                    // days are added. For example, 30 days starting 1 June end on
                                    // 30 June.
                                    diasVigencia = Cantiudad_;
                                    if (objPlanUsuario == null && objPlanUsuario_Esp == null)
                                    {
                                        // SIN PLAN
                                        dt_res = dt_req.AddDays(diasVigencia - 1);
                                        TimeSpan dias = dt_res - dt_req;
                                    }
                                    else if (datetimeMayor_now.Date >= DateTime.Now.Date)
                                    {
                                        // CON PLAN RENOVACION O PENDIENTE
                                        DateTime dtres = datetimeMayor_now;
                                        // When the anchor is today or later, the new period starts
                                        // on the anchor date itself. An anchor of 15 July with 10
                                        // days gives 15 July to 24 July. The start moves to the
                                        // anchor, which carries no time of day.
                                        dt_res = dtres.AddDays(diasVigencia - 1);
                                        dt_req = dtres;
                                    }
                                    else
                                    {
                                        // CON PLAN VIGENTE
                                        dt_res = dt_req.AddDays(diasVigencia - 1);
                                    }
                                }
                                // Month plans add whole calendar months with no minus one, so the
                                // end falls on the same day of the month. AddMonths clamps to the
                                // last valid day, so 31 January plus one month ends 28 or 29
                                // February. diasVigencia stays 0 for these plans.
                                if (tipoM_.Trim() == "M")
                                {
                                    if (objPlanUsuario == null && objPlanUsuario_Esp == null)
                                    {
                                        // SIN PLAN
                                        dt_res = dt_req.AddMonths(Cantiudad_);
                                        TimeSpan dias = dt_res - dt_req;
                                    }
                                    else if (datetimeMayor_now.Date >= DateTime.Now.Date)
                                    {
                                        // CON PLAN RENOVACION O PENDIENTE
                                        DateTime dtres = datetimeMayor_now;
                                        // For a renewal the months are counted from the anchor. An
                                        // anchor of 20 March with 2 months gives 20 May, and the
                                        // start becomes 20 March.
                                        dt_res = dtres.AddMonths(Cantiudad_);
                                        TimeSpan dias = dt_res - dtres;
                                        dt_req = dtres;
                                    }
                                    else
                                    {
                                        // CON PLAN VIGENTE
                                        dt_res = dt_req.AddMonths(Cantiudad_);
                                        TimeSpan dias = dt_res - dt_req;
                                    }
                                }
                            }
                            else if (tipo_.Trim() == "T")
                            {
                                // Type "T" takes pla_vigencia, already multiplied by cantidadVent,
                                // as an inclusive day count. It goes through the same three start
                                // rules as day-based monthly plans.
                                diasVigencia = vigencia_;
                                if (objPlanUsuario == null && objPlanUsuario_Esp == null)
                                {
                                    //SIN PLAN
                                    dt_res = dt_req.AddDays(diasVigencia - 1);
                                    TimeSpan dias = dt_res - dt_req;
                                }
                                else if (datetimeMayor_now.Date >= DateTime.Now.Date)
                                {
                                    // CON PLAN RENOVACION O PENDIENTE
                                    DateTime dtres = datetimeMayor_now;
                                    dt_res = dtres.AddDays(diasVigencia - 1);
                                    dt_req = dtres;
                                }
                                else
                                {
                                    // CON PLAN VIGENTE
                                    dt_res = dt_req.AddDays(diasVigencia - 1);
                                }
                            }
                        }
                        else
                        {
                            // An empty plan type is reported with the same message as a plan that
                            // was not found.
                            throw new Exception("El plan no existe");
                        }
                    }
                    else
                    {
                        // GetPlanByIdPlan returned null for this id and gym.
                        throw new Exception("El plan no existe");
                    }
                }

                // Dates are written as dd/MM/yyyy text. The cliente field is always sent empty.
                DatosFechas varNew = new DatosFechas();
                varNew.cc = txt_buscarEmpleado;
                varNew.cliente = "";
                varNew.fechafin = dt_res.ToString("dd/MM/yyyy");
                varNew.fechainicio = dt_req.ToString("dd/MM/yyyy");
                // diasvence counts whole days from this instant to the end date. TimeSpan.Days
                // drops the fractional day and truncates toward zero, so an end a few hours away
                // counts as 0.
                var diasvence = (dt_res) - (DateTime.Now);
                double total = diasvence.Days;
                varNew.diasVigencia = diasVigencia;
                varNew.diasvence = total.ToString();
                // fact receives the resolution's dia_numero_actual, and the three fields below are
                // set to that same value.
                varNew.fact = obj2.dia_numero_actual.ToString();
                varNew.plandias = obj2.dia_numero_actual.ToString();
                varNew.plantipodePlan = obj2.dia_numero_actual.ToString();
                varNew.plantiquetes = obj2.dia_numero_actual.ToString();
                ListaFechas.Add(varNew);
                return ListaFechas;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Runs the same period calculation as ListaFechaFinIni, with two differences: plan counts
        /// are not multiplied by a quantity, and month plans report their real length in days in
        /// diasVigencia. Only fact is taken from the resolution.
        /// </summary>
        private static List<DatosFechas> ListaFechaFinIni_Esp(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio)
        {
            try
            {
                // As in ListaFechaFinIni, a missing resolution stops the method before any lookup.
                global::NorriVo.Core.DAL.gim_dian obj2 = new global::NorriVo.Core.DAL.gim_dian();
                obj2 = dian();
                if (obj2 == null)
                {
                    throw new Exception("No se encontró resolución de facturación configurada");
                }
                DateTime datetimeMayor_now = DateTime.Now;
                string txt_buscarEmpleado = Convert.ToString(getidentificacion);
                int idPlan = Convert.ToInt32(getidplan);
                int idPlan_ = 0;
                string tipo_ = string.Empty, tipoM_ = string.Empty;
                int Cantiudad_ = 0, vigencia_ = 0;
                bool boolEsquema_ = false;
                int ptos_ = 0, facturasP_ = 0;
                string cliente_ = string.Empty;
                int diasVigencia = 0;
                List<DatosFechas> ListaFechas = new List<DatosFechas>();
                global::NorriVo.Core.BLL.PlanesBll objplanes = new global::NorriVo.Core.BLL.PlanesBll();
                global::NorriVo.Core.DAL.gim_planes objPlans = new global::NorriVo.Core.DAL.gim_planes();
                global::NorriVo.Core.BLL.PlanesUsuarioBll objbsUsuario = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                global::NorriVo.Core.DAL.gim_planes_usuario objPlanUsuario = new global::NorriVo.Core.DAL.gim_planes_usuario();
                objPlanUsuario = objbsUsuario.GetUltimoPlanDelCliente(txt_buscarEmpleado, cdgimnasio);
                global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll objbsUsuario_Esp = new global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll();
                global::NorriVo.Core.DAL.gim_planes_usuario_especiales objPlanUsuario_Esp = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();
                objPlanUsuario_Esp = objbsUsuario_Esp.GetUltimoPlanDelCliente(txt_buscarEmpleado, cdgimnasio);

                idPlan_ = idPlan;
                // FECHAS RENOVACION
                if (objPlanUsuario != null && objPlanUsuario_Esp != null)
                {
                    // Same anchor rule: the later of the two expiry dates, at midnight. If neither
                    // plan exists, the anchor is never read.
                    DateTime fechaUsu = Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto);
                    DateTime fechaUsuEsp = Convert.ToDateTime(objPlanUsuario_Esp.plusu_fecha_vcto);
                    if (fechaUsu.Date >= fechaUsuEsp.Date)
                    {
                        datetimeMayor_now = fechaUsu.Date;
                    }
                    if (fechaUsuEsp.Date >= fechaUsu.Date)
                    {
                        datetimeMayor_now = fechaUsuEsp.Date;
                    }
                }
                if (objPlanUsuario != null && objPlanUsuario_Esp == null)
                {
                    DateTime fechaUsu = Convert.ToDateTime(objPlanUsuario.plusu_fecha_vcto);
                    datetimeMayor_now = fechaUsu.Date;
                }
                if (objPlanUsuario == null && objPlanUsuario_Esp != null)
                {
                    DateTime fechaUsuEsp = Convert.ToDateTime(objPlanUsuario_Esp.plusu_fecha_vcto);
                    datetimeMayor_now = fechaUsuEsp.Date;
                }

                // Both dates start at the current moment and stay there if the plan type matches
                // no branch.
                DateTime dt_req = DateTime.Now;
                DateTime dt_res = DateTime.Now;
                DateTime datIni = DateTime.Now;
                DateTime datResu = DateTime.Now;
                DateTime datResuKM = DateTime.Now;
                DateTime datIniKM = Convert.ToDateTime(getfechainicio);
                DateTime requestDate = DateTime.Now;
                // A plan id of 0 or less returns today for both dates and 0 days.
                if (idPlan_ > 0)
                {
                    objPlans = objplanes.GetPlanByIdPlan(idPlan_, cdgimnasio);
                    if (objPlans != null)
                    {
                        tipo_ = objPlans.pla_tipo;
                        tipoM_ = objPlans.pla_tipoMensualidad; //M: MES || D: DIA
                        // Counts are used as stored for a single unit. Empty text gives 0, and
                        // other text must parse as an integer.
                        Cantiudad_ = (objPlans.pla_cantidad.ToString() == null) ? 0 : (objPlans.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_cantidad.ToString());
                        vigencia_ = (objPlans.pla_vigencia.ToString() == null) ? 0 : (objPlans.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_vigencia.ToString());
                        boolEsquema_ = (objPlans.pla_boolesquemapuntos.ToString() != null) && (objPlans.pla_boolesquemapuntos.ToString() != "") ? Convert.ToBoolean(objPlans.pla_boolesquemapuntos.ToString()) : false;
                        ptos_ = (objPlans.pla_intpuntos.ToString() == null) ? 0 : (objPlans.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_intpuntos.ToString());
                        facturasP_ = (objPlans.pla_can_tiq_spi.ToString() == null) ? 0 : (objPlans.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(objPlans.pla_can_tiq_spi.ToString());
                        if (tipo_ != string.Empty)
                        {
                            if (tipo_.Trim() == "M")
                            {
                                if (tipoM_.Trim() == "D")
                                {
                                    // The day count is inclusive of the start day, so the end is
                                    // diasVigencia - 1 days after the start.
                                    diasVigencia = Cantiudad_;
                                    if (objPlanUsuario == null && objPlanUsuario_Esp == null)
                                    {
                                        // SIN PLAN
                                        dt_res = dt_req.AddDays(diasVigencia - 1);
                                        TimeSpan dias = dt_res - dt_req;
                                    }
                                    else if (datetimeMayor_now.Date >= DateTime.Now.Date)
                                    {
                                        // CON PLAN RENOVACION O PENDIENTE
                                        DateTime dtres = datetimeMayor_now;
                                        dt_res = dtres.AddDays(diasVigencia - 1);
                                        dt_req = dtres;
                                    }
                                    else
                                    {
                                        // CON PLAN VIGENTE
                                        dt_res = dt_req.AddDays(diasVigencia - 1);
                                    }
                                }
                                // Month plans measure their own length after adding months. For
                                // example, 15 January plus 1 month gives 15 February and
                                // diasVigencia 31, while 15 February plus 1 month in a non-leap
                                // year gives 28.
                                if (tipoM_.Trim() == "M")
                                {
                                    if (objPlanUsuario == null && objPlanUsuario_Esp == null)
                                    {
                                        // SIN PLAN
                                        dt_res = dt_req.AddMonths(Cantiudad_);
                                        // The subtraction runs on full date-times taken from the
                                        // same dt_req, so the time of day cancels out and Days is
                                        // exact.
                                        diasVigencia = (dt_res - dt_req).Days;
                                    }
                                    else if (datetimeMayor_now.Date >= DateTime.Now.Date)
                                    {
                                        // CON PLAN RENOVACION O PENDIENTE
                                        DateTime dtres = datetimeMayor_now;
                                        dt_res = dtres.AddMonths(Cantiudad_);
                                        // Renewal from the anchor: 20 March plus 2 months gives 20
                                        // May, so diasVigencia is 31 + 30 = 61 and the start
                                        // becomes 20 March.
                                        diasVigencia = (dt_res - dtres).Days;
                                        dt_req = dtres;
                                    }
                                    else
                                    {
                                        // CON PLAN VIGENTE
                                        dt_res = dt_req.AddMonths(Cantiudad_);
                                        // A lapsed plan restarts today, and the length is measured
                                        // the same way as for a client with no plan.
                                        diasVigencia = (dt_res - dt_req).Days;
                                    }
                                }
                            }
                            else if (tipo_.Trim() == "T")
                            {
                                // Type "T" uses pla_vigencia directly as inclusive days, with no
                                // quantity factor.
                                diasVigencia = vigencia_;
                                if (objPlanUsuario == null && objPlanUsuario_Esp == null)
                                {
                                    //SIN PLAN
                                    dt_res = dt_req.AddDays(diasVigencia - 1);
                                    TimeSpan dias = dt_res - dt_req;
                                }
                                else if (datetimeMayor_now.Date >= DateTime.Now.Date)
                                {
                                    // CON PLAN RENOVACION O PENDIENTE
                                    DateTime dtres = datetimeMayor_now;
                                    dt_res = dtres.AddDays(diasVigencia - 1);
                                    dt_req = dtres;
                                }
                                else
                                {
                                    // CON PLAN VIGENTE
                                    dt_res = dt_req.AddDays(diasVigencia - 1);
                                }
                            }
                        }
                        else
                        {
                            // An empty plan type gives the same message as an unknown plan.
                            throw new Exception("El plan no existe");
                        }
                    }
                    else
                    {
                        // Reached when GetPlanByIdPlan finds no plan for this id and gym.
                        throw new Exception("El plan no existe");
                    }
                }

                DatosFechas varNew = new DatosFechas();
                varNew.cc = txt_buscarEmpleado;
                varNew.cliente = "";
                varNew.fechafin = dt_res.ToString("dd/MM/yyyy");
                varNew.fechainicio = dt_req.ToString("dd/MM/yyyy");
                // diasvence is the whole days from now to the end, truncated toward zero.
                var diasvence = (dt_res) - (DateTime.Now);
                double total = diasvence.Days;
                varNew.diasVigencia = diasVigencia;
                varNew.diasvence = total.ToString();
                // Only fact carries the resolution's current number in this variant.
                varNew.fact = obj2.dia_numero_actual.ToString();
                ListaFechas.Add(varNew);
                return ListaFechas;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Returns true when invoice factura may take another freeze under its plan's limit. It
        /// throws otherwise, so a caller never receives false. The plan comes from getidplan when
        /// that is positive, else from the client's latest regular plan.
        /// </summary>
        private static bool ConsultadeCongelaciones(int cdgimnasio, string getidplan, string getidentificacion, int factura, int sucursal)
        {
            try
            {
                bool IsSuccess = false;
                string txt_buscarEmpleado = Convert.ToString(getidentificacion);
                int idPlan = Convert.ToInt32(getidplan);
                int idPlan_ = 0;

                var obj2 = new global::NorriVo.Core.DAL.gim_dian();
                obj2 = dian();

                List<DatosGenCliente> ListaDatosCliente = new List<DatosGenCliente>();

                global::NorriVo.Core.BLL.PlanesBll objplanes = new global::NorriVo.Core.BLL.PlanesBll();
                global::NorriVo.Core.DAL.gim_planes objPlans = new global::NorriVo.Core.DAL.gim_planes();
                global::NorriVo.Core.BLL.PlanesUsuarioBll objbsst = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                global::NorriVo.Core.DAL.gim_planes_usuario objPlanUsuario = new global::NorriVo.Core.DAL.gim_planes_usuario();
                objPlanUsuario = objbsst.GetUltimoPlanDelCliente(txt_buscarEmpleado, cdgimnasio);

                // An explicit plan id wins over the client's last plan. When neither gives one,
                // idPlan_ stays 0 and the lookup still runs with 0.
                if (idPlan > 0)
                {
                    idPlan_ = idPlan;
                }
                else
                {
                    if (objPlanUsuario != null)
                    {
                        idPlan_ = Convert.ToInt32(objPlanUsuario.plusu_codigo_plan);
                    }
                }

                objPlans = objplanes.GetPlanByIdPlan(idPlan_, cdgimnasio);

                // pla_nummax_congela is the plan's maximum number of freezes. It is converted to
                // an integer for the comparison below.
                int numMaxCongelaciones = Convert.ToInt32(objPlans.pla_nummax_congela);

                global::NorriVo.Core.BLL.CongelacionesBLL objbsCongelaciones = new global::NorriVo.Core.BLL.CongelacionesBLL(cdgimnasio);
                List<global::NorriVo.Core.DAL.gim_con_fac> ListCont = new List<global::NorriVo.Core.DAL.gim_con_fac>();
                // Existing freezes of this invoice are filtered by gym and by the dia_codigo
                // resolution code returned by dian().
                ListCont = objbsCongelaciones.ListaDeCongelaciones(factura, cdgimnasio, obj2.dia_codigo);

                int cantidadCongelas = 0;
                // The loop only counts the returned freeze records, so cantidadCongelas equals the
                // list length.
                foreach (global::NorriVo.Core.DAL.gim_con_fac item in ListCont)
                {
                    cantidadCongelas = cantidadCongelas + 1;
                }

                // The comparison is strict. With a limit of 2, one existing freeze passes and two
                // throw. A limit of 0 throws on every call.
                if (cantidadCongelas < numMaxCongelaciones)
                {
                    IsSuccess = true;
                }
                else
                {
                    IsSuccess = false;
                    throw new Exception("No se puede congelar. Se superó el número de congelaciones configuradas en el plan");
                }
                return IsSuccess;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Loads the header of invoice fact under resolution iddian for client getidentificacion
        /// through a stored procedure. Each returned row becomes a DatosFactura with its freeze
        /// state, total with IVA, discount percentage and period length. No rows raises the "No se
        /// pudo encontrar" error.
        /// </summary>
        private static List<DatosFactura> listadatosFactura(int cdgimnasio, string getidentificacion, string fact, string iddian)
        {
            try
            {
                var contextEm = new global::NorriVo.Core.DAL.AbstractEntityDataContext();
                string txt_buscarEmpleado = Convert.ToString(getidentificacion);
                // fact and iddian must be integer text. A non-number throws here, before the
                // database is opened.
                int factura = Convert.ToInt32(fact);
                int coddian = Convert.ToInt32(iddian);
                List<DatosFactura> MiListaXS = new List<DatosFactura>();

                global::NorriVo.Core.BLL.PlanesUsuarioBll objbsl = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                DataTable dt = new DataTable();
                // The data context is used only for its connection string, and the procedure is
                // run directly through ADO.NET.
                var connectionString = contextEm.Connection.ConnectionString;
                var con = new System.Data.SqlClient.SqlConnection(connectionString);
                con.Open();
                var cmd = new System.Data.SqlClient.SqlCommand("[spFacturas_EncabezadoP]", con);
                cmd.CommandType = CommandType.StoredProcedure;
                // In ADO.NET a CommandTimeout of 0 means the command waits without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                // @fact receives the caller's text unchanged, not the parsed integer.
                cmd.Parameters.AddWithValue("@fact", fact);
                cmd.Parameters.AddWithValue("@coddian", coddian);
                cmd.Parameters.AddWithValue("@Cedula", txt_buscarEmpleado);
                var da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                // Fill loads all rows into dt, and the connection is closed once the rows are in
                // memory.
                da.Fill(dt);
                con.Close();

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DatosFactura FD = new DatosFactura();

                        // Every column is read by name and stored as text. A column missing from
                        // the procedure's result makes the DataRow indexer throw.
                        FD.identificacion = dt.Rows[i]["identificacion"].ToString();
                        FD.mail = dt.Rows[i]["mail"].ToString();
                        FD.nombre_cliente = dt.Rows[i]["nombre_cliente"].ToString();
                        FD.telefono = dt.Rows[i]["telefono"].ToString();
                        FD.correo = dt.Rows[i]["correo"].ToString();
                        FD.grupof = dt.Rows[i]["grupof"].ToString();
                        FD.grupo = dt.Rows[i]["grupo"].ToString();
                        FD.subgrupo = dt.Rows[i]["subgrupo"].ToString();
                        FD.subgrupodescuento = dt.Rows[i]["subgrupodescuento"].ToString();
                        FD.factura = dt.Rows[i]["factura"].ToString();
                        FD.codplan = dt.Rows[i]["codplan"].ToString();
                        FD.ivaplan = dt.Rows[i]["ivaplan"].ToString();
                        FD.tipo = dt.Rows[i]["tipo"].ToString();
                        FD.factotal = dt.Rows[i]["factotal"].ToString();
                        FD.factiva = dt.Rows[i]["factiva"].ToString();
                        FD.factdesc = dt.Rows[i]["factdesc"].ToString();
                        FD.factcant = dt.Rows[i]["factcant"].ToString();
                        FD.factsucursalven = dt.Rows[i]["factsucursalven"].ToString();
                        FD.factsucurplan = dt.Rows[i]["factsucurplan"].ToString();
                        FD.factEAnulada = dt.Rows[i]["factEAnulada"].ToString();
                        FD.factdescripcion = dt.Rows[i]["factdescripcion"].ToString();
                        FD.factEcopia = dt.Rows[i]["factEcopia"].ToString();
                        FD.factEAvisado = dt.Rows[i]["factEAvisado"].ToString();
                        FD.factEImpresa = dt.Rows[i]["factEImpresa"].ToString();
                        FD.bitfechaini = dt.Rows[i]["bitfechaini"].ToString();
                        FD.bitfechaven = dt.Rows[i]["bitfechaven"].ToString();
                        FD.bitweb = dt.Rows[i]["bitweb"].ToString();
                        FD.cantidadVent = dt.Rows[i]["cantidadVent"].ToString();

                        global::NorriVo.Core.DAL.gim_con_fac objdatosCon = new global::NorriVo.Core.DAL.gim_con_fac();

                        global::NorriVo.Core.BLL.CongelacionesBLL objbsDAT_CON = new global::NorriVo.Core.BLL.CongelacionesBLL(cdgimnasio);
                        // Looks up the freeze state of this row's invoice by invoice number and
                        // resolucioncod, and both must parse as integers. The rules below set
                        // CongelacionH to true whenever any freeze record exists. Congelacion
                        // keeps the row's value only while a freeze is still running.
                        objdatosCon = objbsDAT_CON.GetCongelacionesEstado(Convert.ToInt32(dt.Rows[i]["factura"].ToString()), cdgimnasio, Convert.ToInt32(dt.Rows[i]["resolucioncod"].ToString()));
                        if (objdatosCon != null)
                        {
                            // With a freeze record and a non-empty Congelacion column, the end
                            // date fec_ter_con decides whether that value is shown or replaced by
                            // "0".
                            if (dt.Rows[i]["Congelacion"].ToString() != "")
                            {
                                DateTime FechaCon_ = Convert.ToDateTime(objdatosCon.fec_ter_con);

                                // The end date is inclusive, so a freeze ending today still counts
                                // as active.
                                if (DateTime.Now.Date <= FechaCon_.Date)
                                {
                                    FD.CongelacionH = true;
                                    FD.Congelacion = dt.Rows[i]["Congelacion"].ToString();
                                }
                                else
                                {
                                    FD.CongelacionH = true;
                                    FD.Congelacion = "0";
                                }
                            }
                            else
                            {
                                // A freeze record exists but the row reports no freeze, so the
                                // flag is off.
                                FD.CongelacionH = false;
                                FD.Congelacion = "0";
                            }
                        }
                        else
                        {
                            // With no record from GetCongelacionesEstado, the wider
                            // GetCongelacionesEstadoAll query decides the flag. Congelacion is "0"
                            // in both outcomes.
                            objdatosCon = objbsDAT_CON.GetCongelacionesEstadoAll(Convert.ToInt32(dt.Rows[i]["factura"].ToString()), cdgimnasio, Convert.ToInt32(dt.Rows[i]["resolucioncod"].ToString()));
                            if (objdatosCon != null)
                            {
                                FD.CongelacionH = true;
                                FD.Congelacion = "0";
                            }
                            else
                            {
                                FD.CongelacionH = false;
                                FD.Congelacion = "0";
                            }
                        }

                        // fechaini and fechafin must parse as dates. They are written back with
                        // ToShortDateString, which follows the current culture's short date
                        // format.
                        FD.fechaini = Convert.ToDateTime(dt.Rows[i]["fechaini"].ToString()).ToShortDateString();
                        FD.fechafin = Convert.ToDateTime(dt.Rows[i]["fechafin"].ToString()).ToShortDateString();

                        // Total, IVA and discount fall back to 0 when their text cannot be parsed,
                        // instead of failing the whole invoice.
                        double Total = 0, Iva = 0, Desc = 0;
                        try
                        {
                            Total = Convert.ToDouble(dt.Rows[i]["factotal"].ToString());
                        }
                        catch
                        {
                            Total = 0;
                        }

                        try
                        {
                            Iva = Convert.ToDouble(dt.Rows[i]["factiva"].ToString());
                        }
                        catch
                        {
                            Iva = 0;
                        }

                        try
                        {
                            Desc = Convert.ToDouble(dt.Rows[i]["factdesc"].ToString());
                        }
                        catch
                        {
                            Desc = 0;
                        }
                        FD.resolucion = dt.Rows[i]["resolucioncod"].ToString();


                        // The invoice total adds IVA to factotal. For example, 180 + 20 gives 200.
                        double total = Total + Iva; // total factura
                        FD.planTipo = dt.Rows[i]["planTipo"].ToString();
                        // Plan type "M" shows a days label with an empty ticket field. Any other
                        // type shows the tickets label and copies facttiquetesentradas.
                        if (dt.Rows[i]["planTipo"].ToString() == "M")
                        {
                            FD.planTipoPlan = "Días disponibles:";
                            FD.facttiquetesentradas = "";
                        }
                        else
                        {
                            FD.planTipoPlan = "Tiquetes entradas disponibles:";
                            FD.facttiquetesentradas = dt.Rows[i]["facttiquetesentradas"].ToString();
                        }
                        FD.factTiquetesDisp = dt.Rows[i]["factTiquetesDisp"].ToString();
                        FD.factFechaAnu = dt.Rows[i]["factFechaAnu"].ToString();
                        FD.fechagen = dt.Rows[i]["fechagen"].ToString();
                        FD.factTotalF = total.ToString();

                        // The discount is expressed as a percentage of the total with IVA. For
                        // example, factdesc 30 with a total of 200 gives 30 / 2 = 15. This
                        // conversion parses factdesc again, so text that cannot be parsed throws
                        // here.
                        var porcentaje = Convert.ToDouble(dt.Rows[i]["factdesc"].ToString()) / (total / 100);

                        // Math.Round with no mode rounds halves to the nearest even number, so
                        // 12.5 becomes "12" and 13.5 becomes "14".
                        FD.factPocentaje = Math.Round(porcentaje, 0).ToString();

                        DateTime dtini = Convert.ToDateTime(dt.Rows[i]["fechaini"].ToString());
                        DateTime dtfin = Convert.ToDateTime(dt.Rows[i]["fechafin"].ToString());
                        TimeSpan resr = dtfin - dtini;

                        // DIAS RESTANTES:
                        double dia = 0;
                        // dias_v is the full span from start to end, not the remainder from today.
                        // For example, 1 March to 31 March gives 30 on any day up to 31 March,
                        // including days before the start.
                        if (DateTime.Now.Date >= dtini.Date && DateTime.Now.Date <= dtfin.Date)
                        {
                            resr = dtfin.Date - dtini.Date;
                            dia = resr.Days;
                        }
                        else if (DateTime.Now.Date < dtini.Date && DateTime.Now.Date <= dtfin.Date)
                        {
                            resr = dtfin.Date - dtini.Date;
                            dia = resr.Days;
                        }
                        else if (DateTime.Now.Date > dtfin.Date)
                        {
                            // After the end date, no days remain.
                            dia = 0;

                        }
                        else
                        {
                            dia = 0;
                        }

                        // A fechafin earlier than fechaini gives a negative span, which is clamped
                        // to 0.
                        if (dia < 0)
                        {
                            dia = 0;
                        }

                        FD.dias_v = dia;

                        MiListaXS.Add(FD);
                    }
                }
                else
                {
                    throw new Exception("Error, No se pudo encontrar los datos de esta factura ");
                }
                return MiListaXS;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Builds the line items of invoice fact under resolution iddian at branch idsucursal.
        /// Detail lines come first and plan lines after them, each with its VAT rate, tax, line
        /// total and net unit price. When both queries return no rows, it returns an empty list
        /// rather than throwing.
        /// </summary>
        private static List<DatosFacturaDet> listadatosFacturaDet(int cdgimnasio, string fact, string iddian, int idsucursal)
        {
            try
            {
                int factura = Convert.ToInt32(fact);
                int coddian = Convert.ToInt32(iddian);
                List<DatosFacturaDet> MiListaXS = new List<DatosFacturaDet>();

                global::NorriVo.Core.BLL.PlanesUsuarioBll objbsl = new global::NorriVo.Core.BLL.PlanesUsuarioBll();
                DataTable dt = new DataTable();
                // Detail rows and plan rows come from two separate queries that take the same
                // keys.
                dt = objbsl.consultaFacturaDet(cdgimnasio, factura, coddian, idsucursal);

                DataTable dtPlan = new DataTable();
                dtPlan = objbsl.consultaFacturaDetPlan(cdgimnasio, factura, coddian, idsucursal);


                global::NorriVo.Core.DAL.gim_dian objbdian = new global::NorriVo.Core.DAL.gim_dian();
                // The resolution supplies the default VAT rate and the included-or-added VAT mode.
                // Without it, the rate falls back to 0 and VAT is treated as added on top.
                objbdian = dian();

                bool ivaIncluido = false;
                if (objbdian != null)
                {
                    ivaIncluido = objbdian.dia_iva_incluido;
                }


                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DatosFacturaDet FD = new DatosFacturaDet();

                        FD.id = dt.Rows[i]["id"].ToString();
                        FD.detalle = dt.Rows[i]["detalle"].ToString();
                        double impuesto = 0;
                        double totalLinea = 0;
                        double valHita = 0;
                        double valImpuesto = 0;
                        // The VAT rate is chosen in order: the row's poriva unless it is "0" or
                        // empty, then the resolution's dia_iva_por, then 0.
                        if (dt.Rows[i]["poriva"].ToString() != "0" && dt.Rows[i]["poriva"].ToString() != "")
                        {
                            FD.poriva = dt.Rows[i]["poriva"].ToString();
                            impuesto = Convert.ToDouble(dt.Rows[i]["poriva"].ToString());
                        }
                        else
                        {
                            if (objbdian != null)
                            {
                                FD.poriva = objbdian.dia_iva_por.ToString();
                                impuesto = Convert.ToDouble(objbdian.dia_iva_por.ToString());
                            }
                            else
                            {
                                FD.poriva = "0";
                                impuesto = 0;
                            }
                        }


                        if (objbdian != null)
                        {
                            // When VAT is included, the line total is the unit price times
                            // quantity, and the tax is the part of that total above its net
                            // value. For example, a unit price of 119 with qty 2 at 19% gives tax
                            // 38, total 238, and valHita 100.
                            if (objbdian.dia_iva_incluido == true)
                            {
                                // iva incluido
                                double valoruni = Convert.ToDouble(dt.Rows[i]["valoruni"].ToString());
                                double cantidad = Convert.ToDouble(dt.Rows[i]["cantidad"].ToString());
                                valHita = valoruni / (1 + (impuesto / 100));
                                valImpuesto = Convert.ToDouble(valoruni * cantidad) - (Convert.ToDouble(valoruni * cantidad) / (1 + (impuesto / 100)));
                                totalLinea = Convert.ToDouble(valoruni * cantidad);
                            }
                            else
                            {
                                // iva no incluido
                                double valoruni = Convert.ToDouble(dt.Rows[i]["valoruni"].ToString());
                                double cantidad = Convert.ToDouble(dt.Rows[i]["cantidad"].ToString());

                                // When VAT is added on top, the unit price is already net. For
                                // example, a unit price of 100 with quantity 2 at 19% gives tax
                                // 38, a total of 238 and a unit price of 100.
                                valHita = valoruni;
                                valImpuesto = Convert.ToDouble(valoruni * cantidad) * (impuesto / 100);
                                totalLinea = Convert.ToDouble(valoruni * cantidad) + valImpuesto;
                            }
                        }
                        else
                        {
                            // With no resolution, the add-on formula is used with the row's rate
                            // or 0.
                            double valoruni = Convert.ToDouble(dt.Rows[i]["valoruni"].ToString());
                            double cantidad = Convert.ToDouble(dt.Rows[i]["cantidad"].ToString());

                            valHita = valoruni;
                            valImpuesto = Convert.ToDouble(valoruni * cantidad) * (impuesto / 100);
                            totalLinea = Convert.ToDouble(valoruni * cantidad) + valImpuesto;
                        }

                        // All computed amounts are sent as text made by double.ToString, with no
                        // rounding applied.
                        FD.tipo = dt.Rows[i]["tipo"].ToString();
                        FD.valoriva = valImpuesto.ToString();
                        FD.valortotal = totalLinea.ToString();
                        FD.valoruni = valHita.ToString();
                        FD.cantidad = dt.Rows[i]["cantidad"].ToString();

                        MiListaXS.Add(FD);
                    }
                }

                // Plan lines are appended after all detail lines, so the returned list keeps that
                // order.
                if (dtPlan.Rows.Count > 0)
                {
                    for (int i = 0; i < dtPlan.Rows.Count; i++)
                    {
                        // A plan row with id "999" is left out of the line items.
                        if (dtPlan.Rows[i]["id"].ToString() != "999")
                        {
                            DatosFacturaDet FD = new DatosFacturaDet();

                            FD.id = dtPlan.Rows[i]["id"].ToString();
                            FD.detalle = dtPlan.Rows[i]["detalle"].ToString();
                            // This poriva is replaced by the rate chosen just below, which follows
                            // the same order as for detail lines.
                            FD.poriva = dtPlan.Rows[i]["poriva"].ToString();
                            FD.tipo = dtPlan.Rows[i]["tipo"].ToString();

                            double impuesto = 0;
                            double totalLinea = 0;
                            double valHita = 0;
                            double valImpuesto = 0;
                            if (dtPlan.Rows[i]["poriva"].ToString() != "0" && dtPlan.Rows[i]["poriva"].ToString() != "")
                            {
                                FD.poriva = dtPlan.Rows[i]["poriva"].ToString();
                                impuesto = Convert.ToDouble(dtPlan.Rows[i]["poriva"].ToString());
                            }
                            else
                            {
                                if (objbdian != null)
                                {
                                    FD.poriva = objbdian.dia_iva_por.ToString();
                                    impuesto = Convert.ToDouble(objbdian.dia_iva_por.ToString());
                                }
                                else
                                {
                                    FD.poriva = "0";
                                    impuesto = 0;
                                }
                            }


                            if (objbdian != null)
                            {
                                // Same VAT split as for detail lines. With VAT included, valoruni
                                // * cantidad is the line total and the tax is the part above its
                                // net value.
                                if (objbdian.dia_iva_incluido == true)
                                {
                                    // iva incluido
                                    double valoruni = Convert.ToDouble(dtPlan.Rows[i]["valoruni"].ToString());
                                    double cantidad = Convert.ToDouble(dtPlan.Rows[i]["cantidad"].ToString());
                                    valHita = valoruni / (1 + (impuesto / 100));
                                    valImpuesto = Convert.ToDouble(valoruni * cantidad) - (Convert.ToDouble(valoruni * cantidad) / (1 + (impuesto / 100)));
                                    totalLinea = Convert.ToDouble(valoruni * cantidad);
                                }
                                else
                                {
                                    // iva no incluido
                                    double valoruni = Convert.ToDouble(dtPlan.Rows[i]["valoruni"].ToString());
                                    double cantidad = Convert.ToDouble(dtPlan.Rows[i]["cantidad"].ToString());

                                    valHita = valoruni;
                                    valImpuesto = Convert.ToDouble(valoruni * cantidad) * (impuesto / 100);
                                    totalLinea = Convert.ToDouble(valoruni * cantidad) + valImpuesto;
                                }
                            }
                            else
                            {
                                // Without a resolution, VAT is added to the line amount using the
                                // row's rate or 0.
                                double valoruni = Convert.ToDouble(dtPlan.Rows[i]["valoruni"].ToString());
                                double cantidad = Convert.ToDouble(dtPlan.Rows[i]["cantidad"].ToString());

                                valHita = valoruni;
                                valImpuesto = Convert.ToDouble(valoruni * cantidad) * (impuesto / 100);
                                totalLinea = Convert.ToDouble(valoruni * cantidad) + valImpuesto;
                            }

                            FD.valortotal = totalLinea.ToString();
                            FD.valoruni = valHita.ToString();
                            FD.cantidad = dtPlan.Rows[i]["cantidad"].ToString();
                            FD.valoriva = valImpuesto.ToString();
                            MiListaXS.Add(FD);
                        }
                    }
                }
                // The list may be empty when neither query returned rows.
                return MiListaXS;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
