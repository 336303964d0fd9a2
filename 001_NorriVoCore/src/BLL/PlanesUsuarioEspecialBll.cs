/*
 * Reads, reports and writes the per-client plan records in gim_planes_usuario_especiales, which
 * the code calls courtesies, with plusu_bitAbonado marking subscriber records. Every method opens
 * its own AbstractEntityDataContext through instanciaOBJCn and disposes it before returning. The
 * gym code given to the constructor only picks the connection; each method still filters by its
 * own gym argument. Client lookups filter by trimmed identification and gym and pick one record by
 * expiry date, while reports either project LINQ results into a DataTable or run stored procedures
 * on a separate SqlConnection built from the context's connection string. Writes use LINQ to SQL
 * SubmitChanges or stored procedures, and the InsertPlanUsuarioEsp methods take the next invoice
 * number from getConsecutivo and log a movement holding the record as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.Common;
using System.Data.SqlClient;
using Errores;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds no state but the gym code that instanciaOBJCn uses to choose a connection. The gym
    /// arguments the methods take are separate query filters, so the instance's gym and the
    /// filtered gym are not required to be the same.
    /// </summary>
    public class PlanesUsuarioEspecialBll
    {
        /// <summary>
        /// 0 selects the default connection. Any other value is passed to the
        /// AbstractEntityDataContext constructor to open that gym's context.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Passing 0 here behaves exactly like the parameterless constructor, because
        /// instanciaOBJCn tests only for zero.
        /// </summary>
        public PlanesUsuarioEspecialBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Keeps the gym code at zero, so every context this instance opens comes from the default
        /// AbstractEntityDataContext constructor.
        /// </summary>
        public PlanesUsuarioEspecialBll()
        {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Returns the client's record with the latest expiry date, or null when none qualifies.
        /// Records must not be annulled, must not have plan code 999, and must not start and end on
        /// the same day. Unlike GetPlanActualDelCliente there is no expiry-against-now condition,
        /// so an expired record can be returned.
        /// </summary>
        public gim_planes_usuario_especiales GetUltimaCortesiaDelCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Both sides of the identification are trimmed, so stored values padded with
                // spaces still match. The same-day condition compares only calendar dates: a
                // record bought on day D and expiring on day D is skipped whatever the times.
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date).OrderByDescending(pu => pu.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// With filtrarFechas, purchase dates must lie between fechaFiltroDesde and
        /// fechaFiltroHasta, both days included because only the date part is compared. Without it,
        /// fechaFiltroHasta plays no part and the window is the three months ending on
        /// fechaFiltroDesde.
        /// </summary>
        public DataTable consultaCortesiaUsuariosGymComp(int cdGimnasio, bool filtrarFechas, DateTime fechaFiltroDesde, DateTime fechaFiltroHasta)
        {
            // Helper that turns the view rows into a DataTable.
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // A CommandTimeout of 0 removes the time limit for the queries run on this
                // context.
                context.CommandTimeout = 0;
                List<vw_consultadeCortesia> listCortesiaUnaSucursal = new List<vw_consultadeCortesia>();
                DataTable dtCortesiaUnaSucursal = new DataTable();
                if (filtrarFechas)
                {
                    // ToList runs the view query at once while the context is open; the
                    // LINQToDataTable call then works on plain objects.
                    listCortesiaUnaSucursal = context.vw_consultadeCortesia.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= fechaFiltroDesde.Date && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= fechaFiltroHasta.Date).ToList();
                    dtCortesiaUnaSucursal = fg.LINQToDataTable<vw_consultadeCortesia>(listCortesiaUnaSucursal);
                    // The table name tells the caller which filter produced the rows:
                    // dtCortesiaFecha for an explicit range, dtCortesia for the default window.
                    dtCortesiaUnaSucursal.TableName = "dtCortesiaFecha";
                }
                else
                {
                    // Default window: day D gives D minus three months through D. AsEnumerable
                    // keeps the query deferred, and it executes when LINQToDataTable enumerates
                    // it. That happens inside the using block, so the context is still open.
                    IEnumerable<vw_consultadeCortesia> listConsultaCortesiaUnaSucursal = context.vw_consultadeCortesia.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= fechaFiltroDesde.AddMonths(-3).Date && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= fechaFiltroDesde.Date).AsEnumerable();
                    dtCortesiaUnaSucursal = fg.LINQToDataTable<vw_consultadeCortesia>(listConsultaCortesiaUnaSucursal);
                    dtCortesiaUnaSucursal.TableName = "dtCortesia";
                }
                return dtCortesiaUnaSucursal;
            }
        }

        /// <summary>
        /// Applies the same date rules as consultaCortesiaUsuariosGymComp, but lets tipo choose the
        /// view. The table names dtCortesiaFecha and dtCortesia carry the same meaning as there.
        /// </summary>
        public DataTable consultaCortesiaUsuariosGymComp2(int cdGimnasio, bool filtrarFechas, DateTime fechaFiltroDesde, DateTime fechaFiltroHasta, int tipo)
        {
            FuncionesGenerales fg = new FuncionesGenerales();

            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Same unlimited command time as consultaCortesiaUsuariosGymComp.
                context.CommandTimeout = 0;

                DataTable dt = new DataTable();
                // Only tipo 1 reads vw_consultadeCortesia2. Every other value, 0 and negatives
                // included, falls through to vw_consultadeCortesia, so the columns of the returned
                // table depend on tipo.
                if (tipo == 1)
                {
                    if (filtrarFechas)
                    {
                        List<vw_consultadeCortesia2> list = context.vw_consultadeCortesia2.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= fechaFiltroDesde.Date && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= fechaFiltroHasta.Date).ToList();
                        dt = fg.LINQToDataTable<vw_consultadeCortesia2>(list);
                        dt.TableName = "dtCortesiaFecha";
                    }
                    else
                    {
                        // Three months back from fechaFiltroDesde through that day.
                        // fechaFiltroHasta is not used on this branch.
                        IEnumerable<vw_consultadeCortesia2> lista = context.vw_consultadeCortesia2.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= fechaFiltroDesde.AddMonths(-3).Date && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= fechaFiltroDesde.Date).AsEnumerable();
                        dt = fg.LINQToDataTable<vw_consultadeCortesia2>(lista);
                        dt.TableName = "dtCortesia";
                    }
                }
                else
                {
                    if (filtrarFechas)
                    {
                        List<vw_consultadeCortesia> list = context.vw_consultadeCortesia.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= fechaFiltroDesde.Date && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= fechaFiltroHasta.Date).ToList();
                        dt = fg.LINQToDataTable<vw_consultadeCortesia>(list);
                        dt.TableName = "dtCortesiaFecha";
                    }
                    else
                    {
                        // Same default window as the tipo 1 branch, applied to the other view.
                        IEnumerable<vw_consultadeCortesia> lista = context.vw_consultadeCortesia.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= fechaFiltroDesde.AddMonths(-3).Date && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= fechaFiltroDesde.Date).AsEnumerable();
                        dt = fg.LINQToDataTable<vw_consultadeCortesia>(lista);
                        dt.TableName = "dtCortesia";
                    }
                }                

                return dt;
            }
        }

        /// <summary>
        /// The client's records for one branch joined to their plan, oldest purchase first.
        /// Annulled records and plan 999 are not excluded here, unlike the single-record lookups
        /// below.
        /// </summary>
        public List<object> GetHistorialPlanes(string Identificacion, int cdgimnasio, int IdSucursal)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // The two from clauses form a cross join, and the where clause narrows it to the
                // plan with the record's code in the same gym. A record whose plan code has no
                // plan in that gym drops out of the list.
                var listaHistorialPlanes = (from plusuesp in db.gim_planes_usuario_especiales
                                            from plan in db.gim_planes
                                            where plusuesp.plusu_identifi_cliente.Trim() == Identificacion.Trim() && plusuesp.cdgimnasio == cdgimnasio
                                            && plusuesp.plusu_sucursal == IdSucursal && plan.pla_codigo == plusuesp.plusu_codigo_plan && plan.cdgimnasio == cdgimnasio
                                            orderby plusuesp.plusu_fecha_compra
                                            select new
                                                {
                                                    // Only a true online-registration flag gives COMPRA
                                                    // ONLINE; false or null give COMPRA PRESENCIAL.
                                                    NombrePlan = plan.pla_descripc,
                                                    FechaCompra = plusuesp.plusu_fecha_compra,
                                                    FechaInicio = plusuesp.plusu_fecha_inicio,
                                                    FechaVencimiento = plusuesp.plusu_fecha_vcto,
                                                    Valor = plusuesp.plusu_valor,
                                                    NumFactura = plusuesp.plusu_numero_fact,
                                                    TipoCompra = (Convert.ToBoolean(plusuesp.plusu_bitregistroonline) == true ? "COMPRA ONLINE" : "COMPRA PRESENCIAL")
                                                }).ToList<object>();
                // ToList<object> boxes the anonymous rows, so callers can reach the fields only
                // through reflection or data binding.
                return listaHistorialPlanes;
            }
        }

        /// <summary>
        /// Picks the client's current plan. From the valid records (not annulled, not plan 999, not
        /// starting and ending on the same day) still unexpired at this moment, it takes the one
        /// that expires soonest. Null when nothing is in force or upcoming.
        /// </summary>
        public gim_planes_usuario_especiales GetPlanActualDelCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // The test against DateTime.Now includes the clock time. A record expiring at
                // midnight starting day D stops matching as soon as day D begins, unlike
                // GetListaPlanesUsuariosEspecialesVigentesAPI. There is no start-date condition,
                // so a plan that starts later can be returned if it expires soonest.
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pue.plusu_fecha_compra).Date != Convert.ToDateTime(pue.plusu_fecha_vcto).Date
                        && pue.plusu_fecha_vcto >= DateTime.Now)
                    .OrderBy(pue => pue.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Latest-expiring record that is not annulled, not plan 999 and not flagged avisado. There
        /// is no date or same-day condition, so an expired record can come back.
        /// </summary>
        public gim_planes_usuario_especiales GetUltimoPlanDelCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && pue.plusu_avisado != true)
                    .OrderByDescending(pue => pue.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Adds three conditions to the GetUltimoPlanDelCliente filter: the record is not a
        /// subscriber record, and its annulment description contains EXTRA, TRASLADO or GRUPO
        /// FAMILIAR.
        /// </summary>
        public gim_planes_usuario_especiales GetUltimoPlanDelClienteCortesiaCompartida(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // The description test ignores letter case because of ToUpper; for example,
                // 'Traslado de sede' matches TRASLADO. The latest expiry date wins among the
                // matches.
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && pue.plusu_avisado != true
                        && pue.plusu_bitAbonado != true
                        && ((pue.plusu_descripc_anulada.ToUpper().Contains("EXTRA"))
                        || (pue.plusu_descripc_anulada.ToUpper().Contains("TRASLADO"))
                        || (pue.plusu_descripc_anulada.ToUpper().Contains("GRUPO FAMILIAR"))))
                    .OrderByDescending(pue => pue.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Same filter as GetUltimoPlanDelCliente, restricted to records whose plusu_bitAbonado is
        /// true. Null when the client has no such record.
        /// </summary>
        public gim_planes_usuario_especiales GetUltimoPlanDelClienteAbonado(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && pue.plusu_avisado != true
                        && pue.plusu_bitAbonado == true)
                    .OrderByDescending(pue => pue.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Latest-expiring record that is not annulled and not flagged avisado, whose
        /// codPlanPaquete equals cdPlanPaquete.
        /// </summary>
        public gim_planes_usuario_especiales GetUltimoPlanDelClientebyPlan(string Identificacion, int cdgimnasio, int cdPlan, int cdPlanPaquete)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && pue.plusu_avisado != true
                        && pue.codPlanPaquete == cdPlanPaquete)
                    .OrderByDescending(pue => pue.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Record in force today: its start is on or before today and its expiry on or after today,
        /// both compared by date only. A plan expiring on day D therefore still counts all through
        /// day D. When several records overlap, the one with the latest expiry wins.
        /// </summary>
        public gim_planes_usuario_especiales GetUltimoPlanDelClienteVigente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pue.plusu_fecha_inicio).Date <= DateTime.Now.Date
                        && Convert.ToDateTime(pue.plusu_fecha_vcto).Date >= DateTime.Now.Date)
                    .OrderByDescending(pue => pue.plusu_fecha_vcto).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Looks up by cdplusuesp alone, with no gym condition, in the database of the context's
        /// connection. Null when absent.
        /// </summary>
        public gim_planes_usuario_especiales GetPlanUsuarioEspecialByCdplusu(int cdplusuesp)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // FirstOrDefault gives null instead of throwing when no row has this cdplusuesp.
                gim_planes_usuario_especiales plusuesp = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.cdplusuesp == cdplusuesp);
                return plusuesp;
            }
        }

        /// <summary>
        /// Invoice numbers are assigned per gym by getConsecutivo, so the gym is part of the match.
        /// If the gym holds several rows with this number, an unspecified one of them is returned,
        /// since no ordering is applied.
        /// </summary>
        public gim_planes_usuario_especiales GetPlanByNumFactura(double NumeroFactura, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura
                    && p.cdgimnasio == cdgimnasio);
                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Same key as GetPlanUsuarioEspecialByCdplusu plus the gym, so an id that belongs to
        /// another gym yields null.
        /// </summary>
        public gim_planes_usuario_especiales GetPlanById(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.cdplusuesp == id
                    && p.cdgimnasio == cdgimnasio);
                return planUsuEspeciales;
            }
        }

        /// <summary>
        /// Existence test: true when any record in the gym carries this invoice number.
        /// </summary>
        public bool GetPlanByNumFacturaRest(long NumeroFactura, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = new gim_planes_usuario_especiales();

                planUsuEspeciales = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura
                    && p.cdgimnasio == cdgimnasio);

                // Only existence matters here; the record that was found is not returned.
                if (planUsuEspeciales == null)
                { return false; }
                else
                { return true; }
            }
        }

        /// <summary>
        /// Collects the gym's rows with plusu_modificado equal to 1.
        /// CambiarEstadoPlanesUsuarioEspecialWEBtoNET and both Guardar methods write 0 to that
        /// flag, which takes a row out of this result.
        /// </summary>
        public DataTable getPlanesUsuarioEspecialesModificados(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dtPlanesUsuarioEspecial = new DataTable();

                List<gim_planes_usuario_especiales> plusuesp = context.gim_planes_usuario_especiales.Where(p => p.plusu_modificado == 1 && p.cdgimnasio == cdgimnasio).ToList();
                if (plusuesp != null)
                {
                    // Tools.LINQToDataTable converts the entity list, and the table is named after
                    // the database table.
                    dtPlanesUsuarioEspecial = Tools.LINQToDataTable(plusuesp);
                    dtPlanesUsuarioEspecial.TableName = "gim_planes_usuario_especiales";
                    return dtPlanesUsuarioEspecial;
                }
                return new DataTable();
            }
        }

        /// <summary>
        /// Every valid record of the client that has not expired at this moment and has a positive
        /// total ticket count, soonest expiry first. The ticket condition also drops rows whose
        /// count is null or zero.
        /// </summary>
        public List<gim_planes_usuario_especiales> GetListaPlanesUsuariosEspecialesVigentes(string identificacion, int cdgimnasio)
        {
            List<gim_planes_usuario_especiales> lista = new List<gim_planes_usuario_especiales>();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                List<gim_planes_usuario_especiales> plus = context.gim_planes_usuario_especiales
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now
                        && pu.plusu_intcantidadtotaltiquetes > 0).OrderBy(pu => pu.plusu_fecha_vcto).ToList();
                lista = plus;
                return lista;
            }
        }

        //Este busca por plusu_fecha_vcto >= DateTime.Now.Date solo para el API
        public List<gim_planes_usuario_especiales> GetListaPlanesUsuariosEspecialesVigentesAPI(string identificacion, int cdgimnasio)
        {
            // Differs from GetListaPlanesUsuariosEspecialesVigentes in two ways. It has no
            // ticket-count condition, and it compares against today's midnight instead of the
            // current moment. A record whose expiry is day D 00:00 therefore passes here on day D
            // but fails the other method.
            List<gim_planes_usuario_especiales> lista = new List<gim_planes_usuario_especiales>();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                List<gim_planes_usuario_especiales> plus = context.gim_planes_usuario_especiales
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now.Date).OrderBy(pu => pu.plusu_fecha_vcto).ToList();
                lista = plus;
                return lista;
            }
        }

        /// <summary>
        /// Same conditions as GetListaPlanesUsuariosEspecialesVigentes, but with no gym filter, so
        /// the result covers every gym in the connected database.
        /// </summary>
        public List<gim_planes_usuario_especiales> GetListaPlanesUsuariosEspecialesVigentesbyId(string identificacion)
        {
            List<gim_planes_usuario_especiales> lista = new List<gim_planes_usuario_especiales>();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                List<gim_planes_usuario_especiales> plus = context.gim_planes_usuario_especiales
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == identificacion.Trim()
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now
                        && pu.plusu_intcantidadtotaltiquetes > 0).OrderBy(pu => pu.plusu_fecha_vcto).ToList();
                lista = plus;
                return lista;
            }
        }

        /// <summary>
        /// Like GetListaPlanesUsuariosEspecialesVigentes without the ticket condition, and
        /// excluding records flagged avisado. Soonest expiry first.
        /// </summary>
        public List<gim_planes_usuario_especiales> GetListaPlanesUsuariosEspecialesVigentesNoAvisadas(string identificacion, int cdgimnasio)
        {
            List<gim_planes_usuario_especiales> lista = new List<gim_planes_usuario_especiales>();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                List<gim_planes_usuario_especiales> plus = context.gim_planes_usuario_especiales
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now
                        && pu.plusu_avisado != true).OrderBy(pu => pu.plusu_fecha_vcto).ToList();
                lista = plus;
                return lista;
            }
        }

        /// <summary>
        /// Next invoice number for the gym: the highest plusu_numero_fact plus one, or 1 when the
        /// gym has no records. For example, numbers 1, 2 and 7 give 8. It loads all of the gym's
        /// records through ListaDePlanesUsuarioEspByGym and takes the maximum in memory.
        /// </summary>
        private double getConsecutivo(int cdgimnasio)
        {
            List<gim_planes_usuario_especiales> _planesUsuarioEspList = new List<gim_planes_usuario_especiales>();
            _planesUsuarioEspList = ListaDePlanesUsuarioEspByGym(cdgimnasio);
            double NroConsecutivo = 1;
            if (_planesUsuarioEspList != null && _planesUsuarioEspList.Count > 0)
            {
                // Annulled records are included, so their numbers are never reissued.
                NroConsecutivo = _planesUsuarioEspList.Max(p => p.plusu_numero_fact) + 1;
            }

            return NroConsecutivo;
        }

        /// <summary>
        /// Public counterpart with the same rule as getConsecutivo. An empty gym gives 1, and a gym
        /// whose highest number is 40 gives 41.
        /// </summary>
        public double getConsecutivoCortesia(int cdgimnasio)
        {
            List<gim_planes_usuario_especiales> _planesUsuarioEspList = new List<gim_planes_usuario_especiales>();
            _planesUsuarioEspList = ListaDePlanesUsuarioEspByGym(cdgimnasio);
            double NroConsecutivo = 1;
            if (_planesUsuarioEspList != null && _planesUsuarioEspList.Count > 0)
            {
                NroConsecutivo = _planesUsuarioEspList.Max(p => p.plusu_numero_fact) + 1;
            }

            return NroConsecutivo;
        }

        /// <summary>
        /// Every record of the gym, ascending by invoice number, annulled ones included. The
        /// numbering methods read the maximum from this list.
        /// </summary>
        public List<gim_planes_usuario_especiales> ListaDePlanesUsuarioEspByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                List<gim_planes_usuario_especiales> listCourtesy = context.gim_planes_usuario_especiales.Where(planesUsuEsp => planesUsuEsp.cdgimnasio == cdgimnasio).OrderBy(planesUsuEsp => planesUsuEsp.plusu_numero_fact).ToList();

                return listCourtesy;
            }
        }

        /// <summary>
        /// The client's non-annulled records in the gym, newest purchase first, with the plan
        /// description. valor adds base and tax, so 100000 and 19000 give 119000; if either is null
        /// the sum is null. The inner join drops records whose plan code has no plan in the gym.
        /// </summary>
        public DataTable dtCortesiasAllClients(string Identificacion, int cdgimnasio)
        {
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                var listaHistorialPlanes = from pu in context.gim_planes_usuario_especiales
                                           join plan in context.gim_planes on pu.plusu_codigo_plan equals plan.pla_codigo
                                           where pu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && pu.cdgimnasio == cdgimnasio
                                           && plan.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true
                                           && pu.plusu_codigo_plan != 999
                                           orderby pu.plusu_fecha_compra descending
                                           select new
                                           {
                                               plan = plan.pla_descripc,
                                               factura = pu.plusu_numero_fact,
                                               facturaid = pu.cdplusuesp,
                                               fecha_ini = pu.plusu_fecha_inicio,
                                               fecha_venc = pu.plusu_fecha_vcto,
                                               fecha_compra = pu.plusu_fecha_compra,
                                               valor = (pu.plusu_valor + pu.plusu_valor_iva),
                                               idsucursal = pu.plusu_sucursal,
                                               iddian = pu.plusu_fkdia_codigo

                                           };

                DataTable dt = new DataTable();
                // ToList runs the join while the context is open; the converter then receives
                // plain anonymous objects.
                dt = fg.LINQToDataTable(listaHistorialPlanes.ToList());
                dt.TableName = "tbl";
                return dt;
            }
        }

        /// <summary>
        /// Integer-argument variant of GetPlanByNumFactura. The number is compared to the double
        /// invoice column, and null is returned when no row matches.
        /// </summary>
        public gim_planes_usuario_especiales GetPlanByNumFacturaGym(int NumeroFactura, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = new gim_planes_usuario_especiales();
                planUsuEspeciales = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura
                    && p.cdgimnasio == cdgimnasio);

                return planUsuEspeciales;
            }
        }

        public DataTable abonadosFactura(int cdgimnasio, int dian, int idFactura, int sucursal)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                // The context is used only for its connection string; the procedure runs on its
                // own SqlConnection.
                string strCnxGimnasio = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strCnxGimnasio))
                using (SqlCommand cmd = new SqlCommand("spConsultaAbonadosFactura", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 lets the procedure run with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@SUCURSAL", sucursal);
                    cmd.Parameters.AddWithValue("@idFactura", idFactura);
                    cmd.Parameters.AddWithValue("@dian", dian);

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    // Fill opens the closed connection itself and closes it afterwards, which is
                    // why there is no explicit Open.
                    da.Fill(dt);

                    cn.Close();
                    dt.TableName = "tblFacturaAbonados";

                    return dt;
                }
            }
        }

        /// <summary>
        /// Date text is parsed with the current culture and passed to spAbonoModulo as yyyy/MM/dd
        /// strings, where the slash becomes the culture's date separator. A missing date is sent as
        /// an empty string unless no other filter is set, in which case it defaults to today or
        /// tomorrow.
        /// </summary>
        public DataTable ConsultaAbonadosModulo(int cdgimnasio, int sucursal, string fechadesde, string fechahasta, int numerofactura, string identificacion, string comercial, string plan)
        {
            string strfechadesde = string.Empty;
            string strfechahasta = string.Empty;

            DateTime dtDesde = DateTime.Now;
            DateTime dtHasta = DateTime.Now;

            // Convert.ToDateTime throws FormatException on unparseable text. Both date arguments
            // must be non-null, because Trim is called on them.
            if (fechadesde.Trim() != "")
            {
                dtDesde = Convert.ToDateTime(fechadesde);
                strfechadesde = dtDesde.ToString("yyyy/MM/dd");
            }
            else
            {
                // The empty values of the other filters are invoice 0 and the text "0". When all
                // of them are empty, the start becomes today; otherwise the start stays an empty
                // string.
                if ((numerofactura == 0) && (identificacion == "0") && (comercial == "0") && (plan == "0"))
                {
                    strfechadesde = dtDesde.ToString("yyyy/MM/dd");
                }
            }

            if (fechahasta.Trim() != "")
            {
                dtHasta = Convert.ToDateTime(fechahasta);
                strfechahasta = dtHasta.ToString("yyyy/MM/dd");
            }
            else
            {
                // Same all-filters-empty rule for the end date.
                if ((numerofactura == 0) && (identificacion == "0") && (comercial == "0") && (plan == "0"))
                {
                    // The default end is one day after today: on day D, with no dates and no
                    // filters, the procedure receives start D and end D+1.
                    strfechahasta = dtHasta.AddDays(1).ToString("yyyy/MM/dd");
                }
            }

            // Checked only when a start date was given. With no end date, dtHasta is still the
            // current moment, so on day D a start of D+1 with an empty end throws.
            if (fechadesde.Trim() != "")
            {
                if (dtDesde.Date > dtHasta.Date)
                    throw new Exception("La fecha desde no puede ser mayor de la fecha hasta");
            }

            // The context supplies only the connection string for the procedure's SqlConnection.
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                string strCnxGimnasio = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strCnxGimnasio))
                using (SqlCommand cmd = new SqlCommand("spAbonoModulo", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    // Parameter types are inferred from the values: the dates and the plan,
                    // identification and commercial filters go as strings, the gym, branch and
                    // invoice number as int.
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@SUCURSAL", sucursal);
                    cmd.Parameters.AddWithValue("@plan", plan);
                    cmd.Parameters.AddWithValue("@fechadesde", strfechadesde);
                    cmd.Parameters.AddWithValue("@fechahasta", strfechahasta);
                    cmd.Parameters.AddWithValue("@numerofactura", numerofactura);
                    cmd.Parameters.AddWithValue("@identificacion", identificacion);
                    cmd.Parameters.AddWithValue("@comercial", comercial);

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);

                    cn.Close();
                    // The table is named tblFactura for the caller.
                    dt.TableName = "tblFactura";

                    return dt;
                }
            }
        }

        /// <summary>
        /// Same date defaults and validation as ConsultaAbonadosModulo, sent to spCortesiaModulo
        /// with the same parameter set.
        /// </summary>
        public DataTable ConsultaCortesiaModulo(int cdgimnasio, int sucursal, string fechadesde, string fechahasta, int numerofactura, string identificacion, string comercial, string plan)
        {
            string strfechadesde = string.Empty;
            string strfechahasta = string.Empty;

            DateTime dtDesde = DateTime.Now;
            DateTime dtHasta = DateTime.Now;

            if (fechadesde.Trim() != "")
            {
                dtDesde = Convert.ToDateTime(fechadesde);
                strfechadesde = dtDesde.ToString("yyyy/MM/dd");
            }
            else
            {
                // The start defaults to today only when invoice, identification, commercial and
                // plan are all at their empty values.
                if ((numerofactura == 0) && (identificacion == "0") && (comercial == "0") && (plan == "0"))
                {
                    strfechadesde = dtDesde.ToString("yyyy/MM/dd");
                }
            }

            if (fechahasta.Trim() != "")
            {
                dtHasta = Convert.ToDateTime(fechahasta);
                strfechahasta = dtHasta.ToString("yyyy/MM/dd");
            }
            else
            {
                if ((numerofactura == 0) && (identificacion == "0") && (comercial == "0") && (plan == "0"))
                {
                    // The default end is tomorrow, as in ConsultaAbonadosModulo.
                    strfechahasta = dtHasta.AddDays(1).ToString("yyyy/MM/dd");
                }
            }

            if (fechadesde.Trim() != "")
            {
                // On day D, a start after today with an empty end throws, just as in
                // ConsultaAbonadosModulo.
                if (dtDesde.Date > dtHasta.Date)
                    throw new Exception("La fecha desde no puede ser mayor de la fecha hasta");
            }

            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                string strCnxGimnasio = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strCnxGimnasio))
                using (SqlCommand cmd = new SqlCommand("spCortesiaModulo", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@SUCURSAL", sucursal);
                    cmd.Parameters.AddWithValue("@plan", plan);
                    cmd.Parameters.AddWithValue("@fechadesde", strfechadesde);
                    cmd.Parameters.AddWithValue("@fechahasta", strfechahasta);
                    cmd.Parameters.AddWithValue("@numerofactura", numerofactura);
                    cmd.Parameters.AddWithValue("@identificacion", identificacion);
                    cmd.Parameters.AddWithValue("@comercial", comercial);

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);

                    cn.Close();
                    // ConsultaAbonadosModulo uses the same table name, so both results can be read
                    // the same way.
                    dt.TableName = "tblFactura";

                    return dt;
                }
            }
        }

        /// <summary>
        /// Runs spDetalleAbonado for one gym and idAbonado. The adapter opens and closes the
        /// connection.
        /// </summary>
        public DataTable obtenerDetalleAbonado(int cdGym, int idAbonado)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                string strCnxGimnasio = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strCnxGimnasio))
                using (SqlCommand cmd = new SqlCommand("spDetalleAbonado", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@cdGimnasio", cdGym);
                    cmd.Parameters.AddWithValue("@idAbonado", idAbonado);

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);

                    cn.Close();
                    // Table name expected by readers of the detail.
                    dt.TableName = "tblDetalleAbonado";

                    return dt;
                }
            }
        }

        public DataTable obtenerDetalleCortesia(int cdGym, int idAbonado)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                string strCnxGimnasio = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strCnxGimnasio))
                using (SqlCommand cmd = new SqlCommand("spDetalleCortesia", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@cdGimnasio", cdGym);
                    cmd.Parameters.AddWithValue("@idAbonado", idAbonado);

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(dt);

                    cn.Close();
                    // The result carries the same table name as obtenerDetalleAbonado, so a reader
                    // of one detail can read the other.
                    dt.TableName = "tblDetalleAbonado";

                    return dt;
                }
            }
        }

        public DataTable subscriberReport(eSubscriberRptOptions options)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                string strConnectionString = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strConnectionString))
                using (SqlCommand cmd = new SqlCommand("spSubscriberReport", cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@dateFrom", options.dateFrom);
                    cmd.Parameters.AddWithValue("@dateTo", options.dateTo);
                    cmd.Parameters.AddWithValue("@bitMoneyBag", options.blnMoneyBag);
                    cmd.Parameters.AddWithValue("@cdgimnasio", options.cdgimnasio);
                    // -1 stands for no branch, and in that case the parameter is omitted.
                    if (options.idBranch != -1) cmd.Parameters.AddWithValue("@idBranch", options.idBranch);
                    if (!string.IsNullOrEmpty(options.idClient)) cmd.Parameters.AddWithValue("@idClient", options.idClient);
                    // @bitInvoiced carries blnInvoiced and is sent only when one of the two
                    // options is set. Unbilled alone sends false, invoiced sends true, and neither
                    // sends nothing.
                    if (options.blnInvoiced || options.blnUnbilled) cmd.Parameters.AddWithValue("@bitInvoiced", options.blnInvoiced);

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    // The returned table keeps the default empty name.
                    da.Fill(dt);
                    cn.Dispose();
                    cn.Close();
                    return dt;
                }
            }
        }

        /// <summary>
        /// Reloads the stored record by invoice number and gym in this method's own context and
        /// copies the incoming values onto it, so the argument can be a detached entity. Throws
        /// when no such record exists. Purchase date, bits_replica and codPlanPaquete are not
        /// copied and keep their stored values.
        /// </summary>
        public void Update(gim_planes_usuario_especiales planUsuEspeciales)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales plusuesp = new gim_planes_usuario_especiales();
                // The invoice number goes through its text to a long: 1520 becomes "1520" and then
                // 1520. A number with a fractional part would make long.Parse throw before the
                // query runs.
                plusuesp = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.plusu_numero_fact == long.Parse(planUsuEspeciales.plusu_numero_fact.ToString()) && p.cdgimnasio == planUsuEspeciales.cdgimnasio);

                // A missing record surfaces as an exception, never as a silent no-op.
                if (plusuesp == null)
                {
                    throw new Exception("No se puede actualizar la cortesia porque no existe. Por favor intente nuevamente");
                }

                plusuesp.plusu_identifi_cliente = planUsuEspeciales.plusu_identifi_cliente;
                plusuesp.plusu_codigo_plan = planUsuEspeciales.plusu_codigo_plan;
                plusuesp.plusu_tiq_disponible = planUsuEspeciales.plusu_tiq_disponible;
                plusuesp.plusu_fecha_vcto = planUsuEspeciales.plusu_fecha_vcto;
                plusuesp.plusu_descuento = planUsuEspeciales.plusu_descuento;
                plusuesp.plusu_identifi_desc = planUsuEspeciales.plusu_identifi_desc;
                plusuesp.plusu_usuario = planUsuEspeciales.plusu_usuario;
                plusuesp.plusu_est_impreso = planUsuEspeciales.plusu_est_impreso;
                plusuesp.plusu_est_copia = planUsuEspeciales.plusu_est_copia;
                plusuesp.plusu_est_anulada = planUsuEspeciales.plusu_est_anulada;
                plusuesp.plusu_descripc_anulada = planUsuEspeciales.plusu_descripc_anulada;
                plusuesp.plusu_fecha_anulada = planUsuEspeciales.plusu_fecha_anulada;
                plusuesp.plusu_usuario_anula = planUsuEspeciales.plusu_usuario_anula;
                plusuesp.plusu_avisado = planUsuEspeciales.plusu_avisado;
                plusuesp.plusu_valor = planUsuEspeciales.plusu_valor;
                plusuesp.plusu_forma_pago = planUsuEspeciales.plusu_forma_pago;
                plusuesp.plusu_identifi_beca = planUsuEspeciales.plusu_identifi_beca;
                plusuesp.plusu_sucursal = planUsuEspeciales.plusu_sucursal;
                plusuesp.plusu_nueva_factura = planUsuEspeciales.plusu_nueva_factura;
                plusuesp.plusu_valor_iva = planUsuEspeciales.plusu_valor_iva;
                plusuesp.plusu_fecha_inicio = planUsuEspeciales.plusu_fecha_inicio;
                plusuesp.plusu_cantidad = planUsuEspeciales.plusu_cantidad;
                plusuesp.plusu_dias_congelados = planUsuEspeciales.plusu_dias_congelados;
                plusuesp.plusu_motivo_descuento = planUsuEspeciales.plusu_motivo_descuento;
                plusuesp.plusu_modificado = planUsuEspeciales.plusu_modificado;
                plusuesp.plusu_sede = planUsuEspeciales.plusu_sede;
                plusuesp.plusu_numero_fact_titular = planUsuEspeciales.plusu_numero_fact_titular;
                plusuesp.plusu_intcantidadtotaltiquetes = planUsuEspeciales.plusu_intcantidadtotaltiquetes;
                plusuesp.plusu_bitEsConvenio = planUsuEspeciales.plusu_bitEsConvenio;
                plusuesp.plusu_bitCambioPlan = planUsuEspeciales.plusu_bitCambioPlan;
                plusuesp.plusu_intturno = planUsuEspeciales.plusu_intturno;
                plusuesp.plusu_intfkSucursalPlan = planUsuEspeciales.plusu_intfkSucursalPlan;
                plusuesp.plusu_fkdia_codigo = planUsuEspeciales.plusu_fkdia_codigo;
                plusuesp.plusu_bit_autoriza = planUsuEspeciales.plusu_bit_autoriza;
                plusuesp.plusu_fecha_autoriza = planUsuEspeciales.plusu_fecha_autoriza;
                plusuesp.plusu_emp_autoriza = planUsuEspeciales.plusu_emp_autoriza;
                plusuesp.plusu_bitregistroonline = planUsuEspeciales.plusu_bitregistroonline;
                plusuesp.plusu_bitAbonado = planUsuEspeciales.plusu_bitAbonado;
                plusuesp.plusu_bitBolsaDinero = planUsuEspeciales.plusu_bitBolsaDinero;
                plusuesp.plusu_comercial = planUsuEspeciales.plusu_comercial;
                plusuesp.plusu_strAutorizacion = planUsuEspeciales.plusu_strAutorizacion;
                plusuesp.plusu_empresasclientes = planUsuEspeciales.plusu_empresasclientes;
                plusuesp.plusu_com_numero = planUsuEspeciales.plusu_com_numero;
                plusuesp.bool_modificado_replica = planUsuEspeciales.bool_modificado_replica;
                plusuesp.plusu_puntosdisponibles = planUsuEspeciales.plusu_puntosdisponibles;
                // One SubmitChanges writes every copied value; LINQ to SQL sends only the columns
                // whose values changed.
                context.SubmitChanges();
            }
        }

        public void actualizarAbonadosEmpresa(int cdgimnasio, string strNit, int numFac, int numDian, int idSucursal)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                string strCnxGimnasio = context.Connection.ConnectionString;
                using (SqlConnection cn = new SqlConnection(strCnxGimnasio))
                {
                    // ExecuteNonQuery needs an open connection, and no adapter opens it here.
                    cn.Open();
                    using (SqlCommand cmd = new SqlCommand("spActualizarCuentaCobrarAbonado", cn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@numFac", numFac);
                        cmd.Parameters.AddWithValue("@numDian", numDian);
                        cmd.Parameters.AddWithValue("@nit", strNit);
                        cmd.Parameters.AddWithValue("@idSucursal", idSucursal);

                        cmd.ExecuteNonQuery();
                        cn.Dispose();
                        cn.Close();
                    }
                }
            }
        }

        public int InsertPlanUsuarioEspGF(gim_planes_usuario_especiales PlanUsuarioEsp)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEsp = new gim_planes_usuario_especiales();
                planUsuEsp = GetPlanByNumFactura(double.Parse(PlanUsuarioEsp.plusu_numero_fact.ToString()), PlanUsuarioEsp.cdgimnasio);

                // Set before serialization, so the logged JSON contains this value.
                PlanUsuarioEsp.bits_replica = "111111111111111111111111111111";

                #region logs
                MovementsBll movementBll = new MovementsBll(PlanUsuarioEsp.cdgimnasio);

                ConvertEntityToJSON<gim_planes_usuario_especiales> json = new ConvertEntityToJSON<gim_planes_usuario_especiales>();
                String jsonold = "";
                String jsonnew = json.GetJSONFromEntity(PlanUsuarioEsp);

                // Logs an insert (I) on gim_planes_usuario_especiales under the Cortesías module.
                // The old JSON is empty and the new JSON is the entity.
                movementBll.InsertMovement("gim_planes_usuario_especiales", "Cortesías", "I", PlanUsuarioEsp.cdgimnasio, jsonold, jsonnew);
                #endregion logs
                return PlanUsuarioEsp.cdplusuesp;
            }
        }

        //InsertaPlanUsuarioEspecial
        public bool InsertPlanUsuarioEsp(gim_planes_usuario_especiales PlanUsuarioEsp)
        {
            // Looks up the caller's invoice number in the gym, then overwrites it with the next
            // number from getConsecutivo, then throws if the lookup found a row. A caller passing
            // a number that is free, 0 for example, therefore always gets a fresh consecutive
            // number.
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEsp = new gim_planes_usuario_especiales();
                planUsuEsp = GetPlanByNumFactura(double.Parse(PlanUsuarioEsp.plusu_numero_fact.ToString()), PlanUsuarioEsp.cdgimnasio);

                // getConsecutivo opens its own context, so the number reflects only rows already
                // committed when this line runs.
                PlanUsuarioEsp.plusu_numero_fact = getConsecutivo(PlanUsuarioEsp.cdgimnasio);

                // The exception text includes the newly computed number held by the entity at this
                // point.
                if (planUsuEsp != null)
                {
                    throw new Exception("No se puede guardar la cortesia porque ya existe una cortesia con el código " + PlanUsuarioEsp.plusu_numero_fact + " en este gimnasio.");
                }

                PlanUsuarioEsp.bits_replica = "111111111111111111111111111111";

                // InsertOnSubmit queues the row and SubmitChanges writes it. The log below runs
                // only after that succeeds, so a failed insert leaves no movement.
                context.gim_planes_usuario_especiales.InsertOnSubmit(PlanUsuarioEsp);
                context.SubmitChanges();

                #region logs
                // The movement is recorded for the record's gym with an empty old JSON, marking
                // the operation as an insert.
                MovementsBll movementBll = new MovementsBll(PlanUsuarioEsp.cdgimnasio);

                ConvertEntityToJSON<gim_planes_usuario_especiales> json = new ConvertEntityToJSON<gim_planes_usuario_especiales>();
                String jsonold = "";
                String jsonnew = json.GetJSONFromEntity(PlanUsuarioEsp);

                movementBll.InsertMovement("gim_planes_usuario_especiales", "Cortesías", "I", PlanUsuarioEsp.cdgimnasio, jsonold, jsonnew);
                #endregion logs

                // Failures surface as exceptions, so a normal return is always true.
                return true;
            }
        }

        /// <summary>
        /// Performs the same numbering, insert and movement log as InsertPlanUsuarioEsp, then
        /// records registration step 6 for the client's e-mail unless the latest step is already 6.
        /// </summary>
        public bool InsertPlanUsuarioEsp2(gim_planes_usuario_especiales PlanUsuarioEsp)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Read before the insert; plusu_identifi_cliente must be non-null because ToString
                // is called on it.
                String id = PlanUsuarioEsp.plusu_identifi_cliente.ToString();
                int cdGimnasio = Convert.ToInt32(PlanUsuarioEsp.cdgimnasio);
                gim_planes_usuario_especiales planUsuEsp = new gim_planes_usuario_especiales();
                planUsuEsp = GetPlanByNumFactura(double.Parse(PlanUsuarioEsp.plusu_numero_fact.ToString()), PlanUsuarioEsp.cdgimnasio);

                // The duplicate check below uses the lookup made with the caller's number, before
                // this reassignment.
                PlanUsuarioEsp.plusu_numero_fact = getConsecutivo(PlanUsuarioEsp.cdgimnasio);

                if (planUsuEsp != null)
                {
                    throw new Exception("No se puede guardar la cortesia porque ya existe una cortesia con el código " + PlanUsuarioEsp.plusu_numero_fact + " en este gimnasio.");
                }

                PlanUsuarioEsp.bits_replica = "111111111111111111111111111111";

                context.gim_planes_usuario_especiales.InsertOnSubmit(PlanUsuarioEsp);
                context.SubmitChanges();

                #region logs
                MovementsBll movementBll = new MovementsBll(PlanUsuarioEsp.cdgimnasio);

                ConvertEntityToJSON<gim_planes_usuario_especiales> json = new ConvertEntityToJSON<gim_planes_usuario_especiales>();
                String jsonold = "";
                String jsonnew = json.GetJSONFromEntity(PlanUsuarioEsp);

                movementBll.InsertMovement("gim_planes_usuario_especiales", "Cortesías", "I", PlanUsuarioEsp.cdgimnasio, jsonold, jsonnew);
                #endregion logs

                //Paso de registro
                string email = "";
                ClientesBll clientesBll = new ClientesBll(cdGimnasio);
                gim_clientes cliente = new gim_clientes();
                // The client is found by trimmed identification in the same gym; the e-mail comes
                // from that client record.
                cliente = clientesBll.GetClienteByIdentificacion(id.Trim(), cdGimnasio);

                if (cliente != null)
                {
                    email = cliente.cli_mail;
                }
                // Errors while reading or writing the step are caught and ignored. The record
                // inserted above is already committed, and the method still returns true.
                try
                {
                    int numeroPaso = 0;
                    PasosRegistroBll pasosRegistroBll = new PasosRegistroBll(cdGimnasio);
                    gim_Pasos_Registro pasoActualDelUsuario = new gim_Pasos_Registro();

                    // The latest step for this e-mail in the gym; when none exists the step number
                    // counts as 0.
                    pasoActualDelUsuario = pasosRegistroBll.GetPasoActualByUsuarioYGymOtherRegister(email, cdGimnasio);
                    if (pasoActualDelUsuario != null)
                    {
                        numeroPaso = pasoActualDelUsuario.pr_int_Numero_Paso;
                    }
                    else
                    {
                        numeroPaso = 0;
                    }

                    // Step 6 is added only when the current step differs, so a repeated call after
                    // a successful one adds no second step 6.
                    if (numeroPaso != 6)
                    {
                        gim_Pasos_Registro pasoPago = new gim_Pasos_Registro();
                        // An application-relative URL that carries the gym id as the query value.
                        String urlPasoPago = "~/Cliente/Principal/Principal.aspx?id=" + cdGimnasio.ToString();

                        pasoPago.cdgimnasio = Convert.ToInt32(cdGimnasio);
                        pasoPago.pr_int_Numero_Paso = 6;
                        pasoPago.pr_modificado = 1;
                        pasoPago.pr_str_URL = urlPasoPago;
                        pasoPago.pr_Fecha = DateTime.Now;
                        pasoPago.pr_str_Usuario = email;
                        // pr_modificado 1 marks the new step as changed, the same flag convention
                        // this class uses for plusu_modificado.
                        pasosRegistroBll.Insert(pasoPago);
                    }

                }
                catch { }

                return true;
            }
        }

        /// <summary>
        /// Runs dbo.spInsertarCortesia on an explicitly opened connection and returns its first
        /// result set as a DataTable. Valor_CI is sent as both the value and the payment amount,
        /// and tax is Valor_CI minus Valor_SI, so 119000 and 100000 give 19000. IdSucursal fills
        /// the branch, plan-branch and sede parameters.
        /// </summary>
        public DataTable InsertFactura(int IdPlan, int IdSucursal, string Identificacion, string FormaPago, decimal Valor_SI, decimal Valor_CI, decimal ValorAdi_SI, decimal ValorAdi_CI, DateTime FechaInicio, string ReferenciaPagoWeb, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                using (SqlConnection conexionSql = new SqlConnection(context.Connection.ConnectionString.ToString()))
                {
                    try
                    {
                        conexionSql.Open();

                        using (SqlCommand cmd = conexionSql.CreateCommand())
                        {
                            cmd.CommandText = "dbo.spInsertarCortesia";
                            cmd.CommandType = CommandType.StoredProcedure;
                            DataTable dt = new DataTable();

                            //CAMPOS DE LA TABLA plan
                            double pplusu_numero_fact = 0;
                            // The invoice number parameter is always 0 from this method.
                            SqlParameter parapluE = new SqlParameter("@pplusu_numero_fact", SqlDbType.Int);
                            parapluE.Value = pplusu_numero_fact;
                            cmd.Parameters.Add(parapluE);

                            SqlParameter paracdgimnasio = new SqlParameter("@pcdgimnasio", SqlDbType.Int);
                            paracdgimnasio.Value = cdgimnasio;
                            cmd.Parameters.Add(paracdgimnasio);

                            // The parameter sizes apply to the text sent: an identification longer
                            // than 15 characters is truncated to 15 by SqlParameter, and the web
                            // reference is truncated at 32.
                            SqlParameter parapplusu_identifi_cliente = new SqlParameter("@pplusu_identifi_cliente", SqlDbType.VarChar, 15);
                            parapplusu_identifi_cliente.Value = Identificacion;
                            cmd.Parameters.Add(parapplusu_identifi_cliente);

                            SqlParameter parapplusu_codigo_plan = new SqlParameter("@pplusu_codigo_plan", SqlDbType.Int);
                            parapplusu_codigo_plan.Value = IdPlan;
                            cmd.Parameters.Add(parapplusu_codigo_plan);

                            SqlParameter parapplusu_usuario = new SqlParameter("@pplusu_usuario", SqlDbType.VarChar, 15);
                            // The user parameter is the fixed text 999999 for every invoice
                            // inserted by this method.
                            parapplusu_usuario.Value = "999999";
                            cmd.Parameters.Add(parapplusu_usuario);

                            SqlParameter parapplusu_valor = new SqlParameter("@pplusu_valor", SqlDbType.Float);
                            // Decimal amounts go into Float parameters, so they travel as
                            // double-precision values.
                            parapplusu_valor.Value = Valor_CI;//VALORES CON IMPUESTO
                            cmd.Parameters.Add(parapplusu_valor);

                            SqlParameter parapplusu_forma_pago = new SqlParameter("@pplusu_forma_pago", SqlDbType.NVarChar, 5);
                            parapplusu_forma_pago.Value = FormaPago;
                            cmd.Parameters.Add(parapplusu_forma_pago);

                            SqlParameter parapplusu_sucursal = new SqlParameter("@pplusu_sucursal", SqlDbType.Int);
                            parapplusu_sucursal.Value = IdSucursal;
                            cmd.Parameters.Add(parapplusu_sucursal);

                            SqlParameter parapplusu_intfkSucursalPlan = new SqlParameter("@pplusu_intfkSucursalPlan", SqlDbType.Int);
                            parapplusu_intfkSucursalPlan.Value = IdSucursal;
                            cmd.Parameters.Add(parapplusu_intfkSucursalPlan);

                            SqlParameter parapplusu_valor_iva = new SqlParameter("@pplusu_valor_iva", SqlDbType.Float);
                            // The decimal subtraction happens before conversion; the tax value is
                            // 0 when both amounts are equal.
                            parapplusu_valor_iva.Value = Valor_CI - Valor_SI;
                            cmd.Parameters.Add(parapplusu_valor_iva);

                            SqlParameter parapplusu_fecha_inicio = new SqlParameter("@pplusu_fecha_inicio", SqlDbType.DateTime);
                            parapplusu_fecha_inicio.Value = FechaInicio;
                            cmd.Parameters.Add(parapplusu_fecha_inicio);

                            SqlParameter parapplusu_sede = new SqlParameter("@pplusu_sede", SqlDbType.Int);
                            parapplusu_sede.Value = IdSucursal;
                            cmd.Parameters.Add(parapplusu_sede);

                            SqlParameter parapdet_valor_pago = new SqlParameter("@pdet_valor_pago", SqlDbType.Float);
                            parapdet_valor_pago.Value = Valor_CI;//VALORES CON IMPUESTO
                            cmd.Parameters.Add(parapdet_valor_pago);

                            SqlParameter parapdet_comprobante_fp = new SqlParameter("@pdet_comprobante_fp", SqlDbType.VarChar, 32);
                            parapdet_comprobante_fp.Value = ReferenciaPagoWeb;
                            cmd.Parameters.Add(parapdet_comprobante_fp);

                            SqlParameter parapValorAdi_CI = new SqlParameter("@pValorAdi_CI", SqlDbType.Float);
                            // The additional value is sent with tax included.
                            parapValorAdi_CI.Value = ValorAdi_CI;//VALORES CON IMPUESTO
                            cmd.Parameters.Add(parapValorAdi_CI);

                            SqlParameter parapplusu_empresasclientes = new SqlParameter("@pplusu_empresasclientes", SqlDbType.VarChar, 50);
                            // The companies-clients field is always the text "0" for invoices from
                            // here.
                            parapplusu_empresasclientes.Value = "0";
                            cmd.Parameters.Add(parapplusu_empresasclientes);

                            SqlDataReader rd = cmd.ExecuteReader();

                            // Carga en DataTable el resultado del DataReader 
                            dt.Load(rd);

                            conexionSql.Close();

                            return dt;
                        }

                    }
                    catch (Exception ex)
                    {
                        // The connection is closed if still open, the error is written through
                        // dLogs and then rethrown, so callers still see the failure.
                        if (conexionSql.State == ConnectionState.Open)
                            conexionSql.Close();
                        // Escribimos la exception 
                        dLogs log = new dLogs();
                        log.EscribirError(ex);
                        throw ex;
                    }

                }
            }
        }

        /// <summary>
        /// The courtesy invoice in the form the courtesy confirmation page calls it: the plan's value
        /// (pagoMinimo) is the invoice value with and without tax, the charge (cargo) the additional
        /// value, the generation date the start date and the logged user the web reference; it runs
        /// dbo.spInsertarCortesia through the form above. The debts take no part in that procedure.
        /// </summary>
        public DataTable InsertFactura(int IdPlan, int IdSucursal, string Identificacion, string cdusuario, decimal cargo, decimal pagoMinimo, decimal deuda_con_recargo, decimal deuda_real, decimal deuda, DateTime fechaGeneroFactura, string usuarioLogueado, int cdgimnasio)
        {
            // This forwards cdusuario as FormaPago and pagoMinimo as both amounts. For example,
            // pagoMinimo 50000 and cargo 5000 send value 50000, tax 50000 − 50000 = 0 and
            // additional value 5000.
            return InsertFactura(IdPlan, IdSucursal, Identificacion, cdusuario, pagoMinimo, pagoMinimo, cargo, cargo, fechaGeneroFactura, usuarioLogueado, cdgimnasio);
        }

        /// <summary>
        /// Matches each incoming record by invoice number, gym and branch. It calls the context's
        /// update procedure when a row exists and the insert procedure otherwise. Returns the
        /// invoice numbers in input order; if an exception occurs, the array is returned as filled
        /// so far.
        /// </summary>
        public double[] GuardarPlanesUsuariosEspeciales(List<gim_planes_usuario_especiales> listaPlusuEsp)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Sized to the input, so positions that were never reached keep the double default
                // 0.
                double[] listaRespuesta = new double[listaPlusuEsp.Count];
                try
                {
                    int i = 0;
                    int resultado = 0;
                    List<gim_planes_usuario_especiales> listaNueva = new List<gim_planes_usuario_especiales>();

                    foreach (gim_planes_usuario_especiales item in listaPlusuEsp)
                    {
                        gim_planes_usuario_especiales plusuesp = new gim_planes_usuario_especiales();
                        // Each lookup is a separate query, so a record inserted by an earlier item
                        // of this same list is found by later items with the same key.
                        plusuesp = context.gim_planes_usuario_especiales.Where(p => p.plusu_numero_fact == item.plusu_numero_fact && p.cdgimnasio == item.cdgimnasio && p.plusu_sucursal == item.plusu_sucursal).FirstOrDefault();

                        // Both procedures receive 0 for plusu_modificado.
                        item.plusu_modificado = 0;

                        if (plusuesp != null)
                        {
                            DateTime? fechaAnulada;
                            CultureInfo culture = CultureInfo.InvariantCulture;

                            resultado = context.spActualizarPlanesUsuarioEspecial(item.cdgimnasio, item.plusu_numero_fact, item.plusu_fecha_compra, item.plusu_identifi_cliente, item.plusu_codigo_plan,
                                item.plusu_tiq_disponible, item.plusu_fecha_vcto, item.plusu_descuento, item.plusu_identifi_desc, item.plusu_usuario, item.plusu_est_impreso,
                                item.plusu_est_copia, item.plusu_est_anulada, item.plusu_descripc_anulada, item.plusu_fecha_anulada, item.plusu_usuario_anula, item.plusu_avisado,
                                item.plusu_valor, item.plusu_forma_pago, item.plusu_identifi_beca, item.plusu_sucursal,
                                item.plusu_nueva_factura, item.plusu_valor_iva, item.plusu_fecha_inicio, item.plusu_cantidad, item.plusu_dias_congelados, item.plusu_motivo_descuento, item.plusu_modificado, item.plusu_sede,
                                item.plusu_numero_fact_titular, item.plusu_intcantidadtotaltiquetes, item.plusu_bitEsConvenio, item.plusu_bitCambioPlan,
                                item.plusu_intturno, item.plusu_intfkSucursalPlan, item.bool_modificado_replica, item.plusu_puntosdisponibles, item.plusu_com_numero,
                                item.plusu_empresasclientes, item.plusu_bitAbonado, item.plusu_bitBolsaDinero, item.plusu_comercial, item.plusu_strAutorizacion, item.plusu_bitregistroonline,
                                item.plusu_fecha_autoriza, item.plusu_emp_autoriza, item.plusu_bit_autoriza);

                            if (resultado == 1)
                            { fechaAnulada = item.plusu_fecha_anulada; }
                        }
                        else
                        {
                            listaNueva.Add(item);
                            resultado = context.spInsertarPlanesEspecialesRALTEROToSYLATO(item.cdgimnasio, item.plusu_numero_fact, item.plusu_fecha_compra, item.plusu_identifi_cliente, item.plusu_codigo_plan,
                            item.plusu_tiq_disponible, item.plusu_fecha_vcto, item.plusu_descuento, item.plusu_identifi_desc, item.plusu_usuario, item.plusu_est_impreso,
                            item.plusu_est_copia, item.plusu_est_anulada, item.plusu_descripc_anulada, item.plusu_fecha_anulada, item.plusu_usuario_anula, item.plusu_avisado,
                            item.plusu_valor, item.plusu_forma_pago, item.plusu_identifi_beca, item.plusu_sucursal,
                            item.plusu_nueva_factura, item.plusu_valor_iva, item.plusu_fecha_inicio, item.plusu_cantidad, item.plusu_dias_congelados, item.plusu_motivo_descuento, item.plusu_modificado, item.plusu_sede,
                            item.plusu_numero_fact_titular, item.plusu_intcantidadtotaltiquetes, item.plusu_bitEsConvenio, item.plusu_bitCambioPlan,
                            item.plusu_intturno, item.plusu_intfkSucursalPlan, item.bool_modificado_replica, item.plusu_puntosdisponibles, item.plusu_com_numero,
                                item.plusu_empresasclientes, item.plusu_bitAbonado, item.plusu_bitBolsaDinero, item.plusu_comercial, item.plusu_strAutorizacion, item.plusu_bitregistroonline,
                                item.plusu_fecha_autoriza, item.plusu_emp_autoriza, item.plusu_bit_autoriza, item.plusu_fkdia_codigo);
                            if (resultado == 1)
                                resultado = 0;

                            listaNueva.Clear();
                        }

                        // Recorded whether the row was updated or inserted. Inputs numbered 10, 11
                        // and 12 return [10, 11, 12].
                        listaRespuesta[i] = item.plusu_numero_fact;

                        i++;
                    }

                    return listaRespuesta;

                }
                catch (Exception ex)
                {
                    // On failure, the positions from the failing item onward stay 0, so a caller
                    // can tell how far the loop got.
                    return listaRespuesta;
                }
            }
        }

        /// <summary>
        /// Loads every row returned by dbo.spConsultarPlanesUsuarioEspecial once. For each incoming
        /// record it then chooses spUpdatePlanesUsuarioEspecial or the insert procedure, each on a
        /// new connection. Returns the processed records as a table named
        /// gim_planes_usuario_especiales, or an empty table when anything throws.
        /// </summary>
        public DataTable GuardarPlanesUsuariosEspecialesDT(List<gim_planes_usuario_especiales> listaPlusuEsp, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                try
                {
                    int i = 0;
                    int resultado = 0;

                    List<gim_planes_usuario_especiales> listaNueva = new List<gim_planes_usuario_especiales>();
                    //Obtenemos resultado de la consulta
                    DataTable dtPlanesUsuarioEspTemp = new DataTable();
                    using (SqlConnection conexionSql = new SqlConnection(context.Connection.ConnectionString.ToString()))
                    {
                        // The snapshot is taken once before the loop; matches below are decided
                        // against it, not against the live table.
                        conexionSql.Open();
                        using (SqlCommand cmd = conexionSql.CreateCommand())
                        {
                            cmd.CommandText = "dbo.spConsultarPlanesUsuarioEspecial";
                            cmd.CommandType = CommandType.StoredProcedure;
                            SqlDataReader rd = cmd.ExecuteReader();
                            dtPlanesUsuarioEspTemp.Load(rd);

                            conexionSql.Close();
                            dtPlanesUsuarioEspTemp.TableName = "gim_planes_usuario_especial";

                        }

                    }
                    //Recorremos los items de la lita entrante
                    foreach (gim_planes_usuario_especiales item in listaPlusuEsp)
                    {
                        // Because the snapshot is fixed, rows inserted by earlier iterations are
                        // not seen, so two incoming records with the same key both take the insert
                        // branch.
                        DataRow[] rows = dtPlanesUsuarioEspTemp.Select("plusu_numero_fact = " + item.plusu_numero_fact + "and cdgimnasio = " + item.cdgimnasio + " and plusu_sucursal = " + item.plusu_sucursal);
                        if (rows.Count() > 0)
                        {
                            using (SqlConnection cn = new SqlConnection(context.Connection.ConnectionString.ToString()))
                            using (SqlCommand cmd = new SqlCommand("spUpdatePlanesUsuarioEspecial", cn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@idgimnasio", SqlDbType.Int).Value = item.cdgimnasio;
                                cmd.Parameters.AddWithValue("@plusuNumeroFact", SqlDbType.Float).Value = item.plusu_numero_fact;
                                // A null date is replaced by the earliest value a SQL Server
                                // datetime accepts, so the procedure never receives null.
                                cmd.Parameters.AddWithValue("@plusuFechaCompra", SqlDbType.DateTime).Value = (item.plusu_fecha_compra == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_compra;
                                // Other nulls become empty text, 0 or false according to the
                                // parameter's type.
                                cmd.Parameters.AddWithValue("@plusuIdentifiCliente", SqlDbType.VarChar).Value = (item.plusu_identifi_cliente == null) ? "" : item.plusu_identifi_cliente;
                                cmd.Parameters.AddWithValue("@plusuCodigoPlan", SqlDbType.Int).Value = (item.plusu_codigo_plan == null) ? 0 : item.plusu_codigo_plan;
                                cmd.Parameters.AddWithValue("@plusuTiqDisponible", SqlDbType.Int).Value = (item.plusu_tiq_disponible == null) ? 0 : item.plusu_tiq_disponible;
                                cmd.Parameters.AddWithValue("@plusuFechaVcto", SqlDbType.DateTime).Value = (item.plusu_fecha_vcto == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_vcto;
                                cmd.Parameters.AddWithValue("@plusudescuento", SqlDbType.Int).Value = (item.plusu_descuento == null) ? 0 : item.plusu_descuento;
                                cmd.Parameters.AddWithValue("@plusuidentifidesc", SqlDbType.Float).Value = (item.plusu_identifi_desc == null) ? 0 : item.plusu_identifi_desc;
                                cmd.Parameters.AddWithValue("@plusuusuario", SqlDbType.VarChar).Value = (item.plusu_usuario == null) ? "" : item.plusu_usuario;
                                cmd.Parameters.AddWithValue("@plusuestimpreso", SqlDbType.Bit).Value = (item.plusu_est_impreso == null) ? false : item.plusu_est_impreso;
                                cmd.Parameters.AddWithValue("@plusuestcopia", SqlDbType.Bit).Value = (item.plusu_est_copia == null) ? false : item.plusu_est_copia;
                                cmd.Parameters.AddWithValue("@plusuestanulada", SqlDbType.Bit).Value = (item.plusu_est_anulada == null) ? false : item.plusu_est_anulada;
                                cmd.Parameters.AddWithValue("@plusudescripcanulada", SqlDbType.VarChar).Value = (item.plusu_descripc_anulada == null) ? "" : item.plusu_descripc_anulada;
                                cmd.Parameters.AddWithValue("@plusufechaanulada", SqlDbType.DateTime).Value = (item.plusu_fecha_anulada == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_anulada;
                                cmd.Parameters.AddWithValue("@plusuusuarioanula", SqlDbType.Float).Value = (item.plusu_usuario_anula == null) ? 0 : item.plusu_usuario_anula;
                                cmd.Parameters.AddWithValue("@plusuavisado", SqlDbType.Bit).Value = (item.plusu_avisado == null) ? false : item.plusu_avisado;
                                cmd.Parameters.AddWithValue("@plusuvalor", SqlDbType.Float).Value = (item.plusu_valor == null) ? 0 : item.plusu_valor;
                                cmd.Parameters.AddWithValue("@plusuformapago", SqlDbType.NVarChar).Value = (item.plusu_forma_pago == null) ? "" : item.plusu_forma_pago;
                                cmd.Parameters.AddWithValue("@plusuidentifibeca", SqlDbType.Float).Value = (item.plusu_identifi_beca == null) ? 0 : item.plusu_identifi_beca;
                                cmd.Parameters.AddWithValue("@plususucursal", SqlDbType.Int).Value = item.plusu_sucursal;
                                cmd.Parameters.AddWithValue("@plusunuevafactura", SqlDbType.Float).Value = (item.plusu_nueva_factura == null) ? 0 : item.plusu_nueva_factura;
                                cmd.Parameters.AddWithValue("@plusuvaloriva", SqlDbType.Float).Value = (item.plusu_valor_iva == null) ? 0 : item.plusu_valor_iva;
                                cmd.Parameters.AddWithValue("@plusufechainicio", SqlDbType.DateTime).Value = (item.plusu_fecha_inicio == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_inicio;
                                cmd.Parameters.AddWithValue("@plusucantidad", SqlDbType.Int).Value = (item.plusu_cantidad == null) ? 0 : item.plusu_cantidad;
                                cmd.Parameters.AddWithValue("@plusudiascongelados", SqlDbType.Int).Value = (item.plusu_dias_congelados == null) ? 0 : item.plusu_dias_congelados;
                                cmd.Parameters.AddWithValue("@plusumotivodescuento", SqlDbType.Int).Value = (item.plusu_motivo_descuento == null) ? 0 : item.plusu_motivo_descuento;
                                // The modified flag is always written as 0, whatever the incoming
                                // record holds.
                                cmd.Parameters.AddWithValue("@plusumodificado", SqlDbType.Int).Value = 0;
                                cmd.Parameters.AddWithValue("@plususede", SqlDbType.Int).Value = (item.plusu_sede == null) ? 0 : item.plusu_sede;
                                cmd.Parameters.AddWithValue("@plusunumerofacttitular", SqlDbType.Float).Value = (item.plusu_numero_fact_titular == null) ? 0 : item.plusu_numero_fact_titular;
                                cmd.Parameters.AddWithValue("@plusuintcantidadtotaltiquetes", SqlDbType.Int).Value = (item.plusu_intcantidadtotaltiquetes == null) ? 0 : item.plusu_intcantidadtotaltiquetes;
                                cmd.Parameters.AddWithValue("@plusubitEsConvenio", SqlDbType.Bit).Value = (item.plusu_bitEsConvenio == null) ? false : item.plusu_bitEsConvenio;
                                cmd.Parameters.AddWithValue("@plusubitCambioPlan", SqlDbType.Bit).Value = (item.plusu_bitCambioPlan == null) ? false : item.plusu_bitCambioPlan;
                                cmd.Parameters.AddWithValue("@plusuintturno", SqlDbType.SmallInt).Value = (item.plusu_intturno == null) ? 0 : item.plusu_intturno;
                                cmd.Parameters.AddWithValue("@plusuintfkSucursalPlan", SqlDbType.Int).Value = item.plusu_intfkSucursalPlan;
                                cmd.Parameters.AddWithValue("@boolmodificadoreplica", SqlDbType.Bit).Value = (item.bool_modificado_replica == null) ? false : item.bool_modificado_replica;
                                cmd.Parameters.AddWithValue("@plusupuntosdisponibles", SqlDbType.Int).Value = (item.plusu_puntosdisponibles == null) ? 0 : item.plusu_puntosdisponibles;
                                cmd.Parameters.AddWithValue("@plusucomnumero", SqlDbType.Int).Value = (item.plusu_com_numero == null) ? 0 : item.plusu_com_numero;
                                cmd.Parameters.AddWithValue("@plusuempresasclientes", SqlDbType.VarChar).Value = item.plusu_empresasclientes == null ? "" : item.plusu_empresasclientes;
                                cmd.Parameters.AddWithValue("@plusubitAbonado", SqlDbType.Bit).Value = item.plusu_bitAbonado == null ? false : item.plusu_bitAbonado;
                                cmd.Parameters.AddWithValue("@plusubitBolsaDinero", SqlDbType.Bit).Value = item.plusu_bitBolsaDinero == null ? false : item.plusu_bitBolsaDinero;
                                cmd.Parameters.AddWithValue("@plusucomercial", SqlDbType.Float).Value = item.plusu_comercial == null ? 0 : item.plusu_comercial;
                                cmd.Parameters.AddWithValue("@plusustrAutorizacion", SqlDbType.VarChar).Value = item.plusu_strAutorizacion == null ? "" : item.plusu_strAutorizacion;
                                cmd.Parameters.AddWithValue("@plusubitregistroonline", SqlDbType.Bit).Value = item.plusu_bitregistroonline == null ? false : item.plusu_bitregistroonline;
                                cmd.Parameters.AddWithValue("@plusufechaautoriza", SqlDbType.DateTime).Value = ((item.plusu_fecha_autoriza == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_autoriza);
                                cmd.Parameters.AddWithValue("@plusuempautoriza", SqlDbType.Float).Value = ((item.plusu_emp_autoriza == null) ? 0 : item.plusu_emp_autoriza);
                                cmd.Parameters.AddWithValue("@plusubitautoriza", SqlDbType.Bit).Value = ((item.plusu_bit_autoriza == null) ? false : item.plusu_bit_autoriza);
                                cmd.Parameters.AddWithValue("@plusufkdiacodigo", SqlDbType.Int).Value = ((item.plusu_fkdia_codigo == null) ? 0 : item.plusu_fkdia_codigo);
                                // Each record opens and closes its own connection, so a failure
                                // stops the loop after the rows already written.
                                cn.Open();
                                resultado = cmd.ExecuteNonQuery();
                                cn.Close();
                                // Only records whose procedure call returned reach the result
                                // list.
                                listaNueva.Add(item);
                            }
                        }
                        else
                        {
                            using (SqlConnection conexionSql = new SqlConnection(context.Connection.ConnectionString.ToString()))
                            using (SqlCommand cmd = new SqlCommand("spInsertarPlanesEspecialesRALTEROToSYLATO", conexionSql))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.Parameters.AddWithValue("@idgimnasio", SqlDbType.Int).Value = item.cdgimnasio;
                                cmd.Parameters.AddWithValue("@plusuNumeroFact", SqlDbType.Float).Value = item.plusu_numero_fact;
                                // Same null replacements as the update branch, passed to the
                                // insert procedure.
                                cmd.Parameters.AddWithValue("@plusuFechaCompra", SqlDbType.DateTime).Value = (item.plusu_fecha_compra == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_compra;
                                cmd.Parameters.AddWithValue("@plusuIdentifiCliente", SqlDbType.VarChar).Value = (item.plusu_identifi_cliente == null) ? "" : item.plusu_identifi_cliente;
                                cmd.Parameters.AddWithValue("@plusuCodigoPlan", SqlDbType.Int).Value = (item.plusu_codigo_plan == null) ? 0 : item.plusu_codigo_plan;
                                cmd.Parameters.AddWithValue("@plusuTiqDisponible", SqlDbType.Int).Value = (item.plusu_tiq_disponible == null) ? 0 : item.plusu_tiq_disponible;
                                cmd.Parameters.AddWithValue("@plusuFechaVcto", SqlDbType.DateTime).Value = (item.plusu_fecha_vcto == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_vcto;
                                cmd.Parameters.AddWithValue("@plusudescuento", SqlDbType.Int).Value = (item.plusu_descuento == null) ? 0 : item.plusu_descuento;
                                cmd.Parameters.AddWithValue("@plusuidentifidesc", SqlDbType.Float).Value = (item.plusu_identifi_desc == null) ? 0 : item.plusu_identifi_desc;
                                cmd.Parameters.AddWithValue("@plusuusuario", SqlDbType.VarChar).Value = (item.plusu_usuario == null) ? "" : item.plusu_usuario;
                                cmd.Parameters.AddWithValue("@plusuestimpreso", SqlDbType.Bit).Value = (item.plusu_est_impreso == null) ? false : item.plusu_est_impreso;
                                cmd.Parameters.AddWithValue("@plusuestcopia", SqlDbType.Bit).Value = (item.plusu_est_copia == null) ? false : item.plusu_est_copia;
                                cmd.Parameters.AddWithValue("@plusuestanulada", SqlDbType.Bit).Value = (item.plusu_est_anulada == null) ? false : item.plusu_est_anulada;
                                cmd.Parameters.AddWithValue("@plusudescripcanulada", SqlDbType.VarChar).Value = (item.plusu_descripc_anulada == null) ? "" : item.plusu_descripc_anulada;
                                cmd.Parameters.AddWithValue("@plusufechaanulada", SqlDbType.DateTime).Value = (item.plusu_fecha_anulada == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_anulada;
                                cmd.Parameters.AddWithValue("@plusuusuarioanula", SqlDbType.Float).Value = (item.plusu_usuario_anula == null) ? 0 : item.plusu_usuario_anula;
                                cmd.Parameters.AddWithValue("@plusuavisado", SqlDbType.Bit).Value = (item.plusu_avisado == null) ? false : item.plusu_avisado;
                                cmd.Parameters.AddWithValue("@plusuvalor", SqlDbType.Float).Value = (item.plusu_valor == null) ? 0 : item.plusu_valor;
                                cmd.Parameters.AddWithValue("@plusuformapago", SqlDbType.NVarChar).Value = (item.plusu_forma_pago == null) ? "" : item.plusu_forma_pago;
                                cmd.Parameters.AddWithValue("@plusuidentifibeca", SqlDbType.Float).Value = (item.plusu_identifi_beca == null) ? 0 : item.plusu_identifi_beca;
                                cmd.Parameters.AddWithValue("@plususucursal", SqlDbType.Int).Value = item.plusu_sucursal;
                                cmd.Parameters.AddWithValue("@plusunuevafactura", SqlDbType.Float).Value = (item.plusu_nueva_factura == null) ? 0 : item.plusu_nueva_factura;
                                cmd.Parameters.AddWithValue("@plusuvaloriva", SqlDbType.Float).Value = (item.plusu_valor_iva == null) ? 0 : item.plusu_valor_iva;
                                cmd.Parameters.AddWithValue("@plusufechainicio", SqlDbType.DateTime).Value = (item.plusu_fecha_inicio == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_inicio;
                                cmd.Parameters.AddWithValue("@plusucantidad", SqlDbType.Int).Value = (item.plusu_cantidad == null) ? 0 : item.plusu_cantidad;
                                cmd.Parameters.AddWithValue("@plusudiascongelados", SqlDbType.Int).Value = (item.plusu_dias_congelados == null) ? 0 : item.plusu_dias_congelados;
                                cmd.Parameters.AddWithValue("@plusumotivodescuento", SqlDbType.Int).Value = (item.plusu_motivo_descuento == null) ? 0 : item.plusu_motivo_descuento;
                                // Inserted rows are also stored with the modified flag at 0.
                                cmd.Parameters.AddWithValue("@plusumodificado", SqlDbType.Int).Value = 0;
                                cmd.Parameters.AddWithValue("@plususede", SqlDbType.Int).Value = (item.plusu_sede == null) ? 0 : item.plusu_sede;
                                cmd.Parameters.AddWithValue("@plusunumerofacttitular", SqlDbType.Float).Value = (item.plusu_numero_fact_titular == null) ? 0 : item.plusu_numero_fact_titular;
                                cmd.Parameters.AddWithValue("@plusuintcantidadtotaltiquetes", SqlDbType.Int).Value = (item.plusu_intcantidadtotaltiquetes == null) ? 0 : item.plusu_intcantidadtotaltiquetes;
                                cmd.Parameters.AddWithValue("@plusubitEsConvenio", SqlDbType.Bit).Value = (item.plusu_bitEsConvenio == null) ? false : item.plusu_bitEsConvenio;
                                cmd.Parameters.AddWithValue("@plusubitCambioPlan", SqlDbType.Bit).Value = (item.plusu_bitCambioPlan == null) ? false : item.plusu_bitCambioPlan;
                                cmd.Parameters.AddWithValue("@plusuintturno", SqlDbType.SmallInt).Value = (item.plusu_intturno == null) ? 0 : item.plusu_intturno;
                                cmd.Parameters.AddWithValue("@plusuintfkSucursalPlan", SqlDbType.Int).Value = item.plusu_intfkSucursalPlan;
                                cmd.Parameters.AddWithValue("@boolmodificadoreplica", SqlDbType.Bit).Value = (item.bool_modificado_replica == null) ? false : item.bool_modificado_replica;
                                cmd.Parameters.AddWithValue("@plusupuntosdisponibles", SqlDbType.Int).Value = (item.plusu_puntosdisponibles == null) ? 0 : item.plusu_puntosdisponibles;
                                cmd.Parameters.AddWithValue("@plusucomnumero", SqlDbType.Int).Value = (item.plusu_com_numero == null) ? 0 : item.plusu_com_numero;
                                cmd.Parameters.AddWithValue("@plusuempresasclientes", SqlDbType.VarChar).Value = item.plusu_empresasclientes == null ? "" : item.plusu_empresasclientes;
                                cmd.Parameters.AddWithValue("@plusubitAbonado", SqlDbType.Bit).Value = item.plusu_bitAbonado == null ? false : item.plusu_bitAbonado;
                                cmd.Parameters.AddWithValue("@plusubitBolsaDinero", SqlDbType.Bit).Value = item.plusu_bitBolsaDinero == null ? false : item.plusu_bitBolsaDinero;
                                cmd.Parameters.AddWithValue("@plusucomercial", SqlDbType.Float).Value = item.plusu_comercial == null ? 0 : item.plusu_comercial;
                                cmd.Parameters.AddWithValue("@plusustrAutorizacion", SqlDbType.VarChar).Value = item.plusu_strAutorizacion == null ? "" : item.plusu_strAutorizacion;
                                cmd.Parameters.AddWithValue("@plusubitregistroonline", SqlDbType.Bit).Value = item.plusu_bitregistroonline == null ? false : item.plusu_bitregistroonline;
                                cmd.Parameters.AddWithValue("@plusufechaautoriza", SqlDbType.DateTime).Value = ((item.plusu_fecha_autoriza == null) ? Convert.ToDateTime("1/1/1753 12:00:00 AM") : item.plusu_fecha_autoriza);
                                cmd.Parameters.AddWithValue("@plusuempautoriza", SqlDbType.Float).Value = ((item.plusu_emp_autoriza == null) ? 0 : item.plusu_emp_autoriza);
                                cmd.Parameters.AddWithValue("@plusubitautoriza", SqlDbType.Bit).Value = ((item.plusu_bit_autoriza == null) ? false : item.plusu_bit_autoriza);
                                cmd.Parameters.AddWithValue("@plusufkdiacodigo", SqlDbType.Int).Value = ((item.plusu_fkdia_codigo == null) ? 0 : item.plusu_fkdia_codigo);
                                conexionSql.Open();
                                resultado = cmd.ExecuteNonQuery();
                                conexionSql.Close();
                                // Both branches add the item, so the result lists every processed
                                // record, updated or inserted.
                                listaNueva.Add(item);
                            }
                        }

                        i++;
                    }

                    // The result is built from the incoming entities, not reread from the
                    // database.
                    dt = Tools.LINQToDataTable(listaNueva);
                    dt.TableName = "gim_planes_usuario_especiales";


                    return dt;

                }
                catch (Exception ex)
                {
                    // Returns the still-empty table; the exception itself is not passed on.
                    return dt;
                }
            }
        }

        /// <summary>
        /// Clears plusu_modificado on the record matched by invoice number, branch, gym and
        /// plusu_fkdia_codigo. Returns true whether or not a record matched.
        /// </summary>
        public bool CambiarEstadoPlanesUsuarioEspecialWEBtoNET(int NumeroFact, int IdSucursal, int cdgimnasio, int fkDian)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario_especiales planUsuEspeciales = new gim_planes_usuario_especiales();
                planUsuEspeciales = context.gim_planes_usuario_especiales.FirstOrDefault(p => p.plusu_numero_fact == NumeroFact && p.plusu_sucursal == IdSucursal && p.cdgimnasio == cdgimnasio && p.plusu_fkdia_codigo == fkDian);
                if (planUsuEspeciales != null)
                {
                    planUsuEspeciales.plusu_modificado = 0;
                    // Submitted only when a record was found; with no match nothing is written.
                    context.SubmitChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Number of non-annulled courtesies the client has had in the gym.
        /// </summary>
        public int GetNumHistorialPlanes(string Identificacion, int cdgimnasio)
        {
            // Counts across every branch and plan code, plan 999 included, and whether or not the
            // courtesy has expired.
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario_especiales.Count(pe => pe.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                    && pe.cdgimnasio == cdgimnasio && pe.plusu_est_anulada != true);
            }
        }

        /// <summary>
        /// The gym's courtesies (not the subscriber plans, plusu_bitAbonado) bought in the three months up to fechaFiltro (on that day alone when filtrarFechas), with
        /// the columns the courtesies page reads: the courtesy's, the client's names and the plan's description, joined
        /// as spCortesiasMigracionWeb joins them.
        /// </summary>
        public DataTable consultaCortesiasUsuariosGym(int cdGimnasio, bool filtrarFechas, DateTime fechaFiltro)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // On day D without filtrarFechas the range runs from D minus three months up to
                // D+1, end excluded; with filtrarFechas it runs from D to D+1. The excluded end
                // still covers every time of day D.
                DateTime desde = filtrarFechas ? fechaFiltro.Date : fechaFiltro.AddMonths(-3).Date;
                DateTime hasta = fechaFiltro.Date.AddDays(1);
                // Both joins are left joins, so courtesies without a client or plan row are kept.
                // The plan code is cast to int? on the plan side so both anonymous keys have the
                // same property types.
                var lista = (from pe in context.gim_planes_usuario_especiales
                             join cl in context.gim_clientes on new { id = pe.plusu_identifi_cliente, gym = pe.cdgimnasio } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                             from cl in clj.DefaultIfEmpty()
                             join pl in context.gim_planes on new { cod = pe.plusu_codigo_plan, gym = pe.cdgimnasio } equals new { cod = (int?)pl.pla_codigo, gym = pl.cdgimnasio } into plj
                             from pl in plj.DefaultIfEmpty()
                             where pe.cdgimnasio == cdGimnasio && pe.plusu_bitAbonado != true && pe.plusu_fecha_compra >= desde && pe.plusu_fecha_compra < hasta
                             orderby pe.plusu_fecha_compra descending, pe.plusu_numero_fact descending
                             select new
                             {
                                 // Missing client or plan fields become empty strings instead of
                                 // null.
                                 pe.cdplusuesp,
                                 pe.plusu_numero_fact,
                                 pe.plusu_codigo_plan,
                                 pla_descripc = pl == null ? "" : pl.pla_descripc,
                                 pe.plusu_identifi_cliente,
                                 cli_nombres = cl == null ? "" : cl.cli_nombres,
                                 cli_primer_apellido = cl == null ? "" : cl.cli_primer_apellido,
                                 cli_segundo_apellido = cl == null ? "" : cl.cli_segundo_apellido,
                                 pe.plusu_fecha_compra,
                                 pe.plusu_fecha_vcto,
                                 plusu_avisado = pe.plusu_avisado ?? false,
                                 pe.plusu_fecha_inicio,
                                 plusu_est_anulada = pe.plusu_est_anulada ?? false
                             }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "dtCortesia";
                return dt;
            }
        }

        #region Métodos instanciaOBJCn        
        /// <summary>
        /// Gives each method its context: the gym-specific one when the instance was built with a
        /// nonzero gym, the default one otherwise. The caller owns the returned context and
        /// disposes it through its using block.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        #endregion

        /// <summary>
        /// Sums produced by validarCuentaPorCobrar and validarCuentaPorCobrarDiaEspesifico for the
        /// grouped records.
        /// </summary>
        public class ValorCxc
        {
            /// <summary>
            /// Total of plusu_valor, or null when every summed value is null.
            /// </summary>
            public double? valor { get; set; }
            public double? valorIva { get; set; }
            /// <summary>
            /// Total quantity, with null quantities counted as 0.
            /// </summary>
            public int? cantidad { get; set; }
        }

        /// <summary>
        /// Sums the gym and branch records that carry one plusu_empresasclientes value and meet
        /// three conditions. plusu_bitBolsaDinero must be false, the record must not be annulled,
        /// and the titular invoice number must be null or 0. Records whose flags are null are left
        /// out, since null never equals false.
        /// </summary>
        public List<ValorCxc> validarCuentaPorCobrar(string empresasClientes, int idSucursal, int cdGimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Grouping by a single key that every row shares means at most one ValorCxc comes
                // back; the list is empty when nothing matches.
                var valor = (from PU in context.gim_planes_usuario_especiales
                             where
                                 PU.cdgimnasio == cdGimnasio &&
                                 PU.plusu_bitBolsaDinero == false &&
                                 PU.plusu_empresasclientes == empresasClientes &&
                                 (PU.plusu_numero_fact_titular == null || PU.plusu_numero_fact_titular == 0) &&
                                 PU.plusu_sucursal == idSucursal &&
                                 PU.plusu_est_anulada == false
                             group PU by new
                             {
                                 PU.plusu_empresasclientes,
                             }
                                 into g
                                 select new ValorCxc
                                 {
                                     valor = g.Sum(x => x.plusu_valor),
                                     valorIva = g.Sum(x => x.plusu_valor_iva),
                                     cantidad = (int?)g.Sum(x => (x.plusu_cantidad == null) ? 0 : x.plusu_cantidad)
                                 });
                return valor.ToList();
            }
        }

        /// <summary>
        /// Same as validarCuentaPorCobrar, restricted to purchases before today. A record bought on
        /// day D is left out until day D+1.
        /// </summary>
        public List<ValorCxc> validarCuentaPorCobrarDiaEspesifico(string empresasClientes, int idSucursal, int cdGimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Only the date part of the purchase is compared, so any time on an earlier day
                // qualifies.
                var valor = (from PU in context.gim_planes_usuario_especiales
                             where
                                 PU.cdgimnasio == cdGimnasio &&
                                 PU.plusu_bitBolsaDinero == false &&
                                 PU.plusu_empresasclientes == empresasClientes &&
                                 (PU.plusu_numero_fact_titular == null || PU.plusu_numero_fact_titular == 0) &&
                                 PU.plusu_sucursal == idSucursal &&
                                 PU.plusu_est_anulada == false &&
                                 Convert.ToDateTime(PU.plusu_fecha_compra).Date < DateTime.Now.Date
                             group PU by new
                             {
                                 PU.plusu_empresasclientes,
                             }
                                 into g
                                 select new ValorCxc
                                 {
                                     valor = g.Sum(x => x.plusu_valor),
                                     valorIva = g.Sum(x => x.plusu_valor_iva),
                                     cantidad = (int?)g.Sum(x => (x.plusu_cantidad == null)? 0 : x.plusu_cantidad)
                                 });
                return valor.ToList();                
            }
        }

        /// <summary>
        /// Writes the given titular invoice number onto every record that validarCuentaPorCobrar
        /// would sum, using the same filter and no date limit. Afterwards those records no longer
        /// match the filter, unless the number passed is 0.
        /// </summary>
        public void ActualizarCuentaPorCobrar(string empresasClientes, int idSucursal, int cdGimnasio, double plusu_numero_fact_titular)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                IQueryable<gim_planes_usuario_especiales> listCP;
                // The filter repeats validarCuentaPorCobrar's conditions, so the records updated
                // are the ones that were summed.
                listCP = context.gim_planes_usuario_especiales.Where(PU =>
                    PU.cdgimnasio == cdGimnasio &&
                    PU.plusu_bitBolsaDinero == false &&
                    PU.plusu_empresasclientes == empresasClientes &&
                    (PU.plusu_numero_fact_titular == null || PU.plusu_numero_fact_titular == 0) &&
                    PU.plusu_sucursal == idSucursal &&
                    PU.plusu_est_anulada == false);

                // Enumerating the query loads the rows as tracked entities, so the assignments
                // below are detected by SubmitChanges.
                foreach (var g in listCP)
                {
                    g.plusu_numero_fact_titular = plusu_numero_fact_titular;
                }
                // A single SubmitChanges writes every changed row.
                context.SubmitChanges();
            }
        }

        #region NEW

        /// <summary>
        /// Same selection as GetPlanActualDelCliente, but projected into eInvoiceOrCourtesy.
        /// Returns null when the client has nothing in force or upcoming.
        /// </summary>
        public eInvoiceOrCourtesy GetPlanEspecialActualDelClienteEntity(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // receiptType is A for records with plusu_bitAbonado true and C otherwise.
                // numeroFact is the invoice number cast to int, and resolution is always empty.
                eInvoiceOrCourtesy planUsuEspeciales = context.gim_planes_usuario_especiales
                    .Where(pue => pue.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pue.cdgimnasio == cdgimnasio
                        && pue.plusu_est_anulada != true
                        && pue.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pue.plusu_fecha_compra).Date != Convert.ToDateTime(pue.plusu_fecha_vcto).Date
                        && pue.plusu_fecha_vcto >= DateTime.Now)
                    .OrderBy(pue => pue.plusu_fecha_vcto).Select(pue => new eInvoiceOrCourtesy
                    {
                        invoiceId = pue.cdplusuesp,
                        numeroFact = (int)pue.plusu_numero_fact,
                        planCode = pue.plusu_codigo_plan,
                        datetimeInitialDate = (DateTime)pue.plusu_fecha_inicio,
                        datetimeFinalDate = (DateTime)pue.plusu_fecha_vcto,
                        dianCode = pue.plusu_fkdia_codigo,
                        resolution = "",
                        receiptType = (pue.plusu_bitAbonado == true) ? "A" : "C"
                    }).FirstOrDefault();

                return planUsuEspeciales;
            }
        }

        #endregion
    }
}
