/*
 * Manages the recurring charges (automatic debits) of a gym's clients in the PEL_CobrosRecurrentes
 * table. It covers lookups by client, plan, branch, id or token, and it creates, updates, re-dates
 * and cancels rows. Every method opens its own data context through instanciaOBJCn, which picks
 * the connection from the gym code given to the constructor, and disposes that context when its
 * using block ends. Writes are usually paired with a HistoricalRecurringCharges snapshot, and in
 * many methods with a MovementsBll entry holding JSON of the row before and after. Cancellation
 * never removes a row: it clears cr_bitEstado and records a gim_CancelacionPlan row, sometimes
 * with reason detail rows. Several variants differ only in which MovementsBll method logs the
 * change.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The only state is the gym code that chooses the data context. Each method otherwise works
    /// from its own arguments, so one instance can serve any number of calls. The cdgimnasio
    /// parameters filter rows on their own, apart from that stored code.
    /// </summary>
    public class PEL_CobrosRecurrentesBll
    {
        /// <summary>
        /// Zero selects the parameterless AbstractEntityDataContext in instanciaOBJCn, and any
        /// other value goes to the gym-specific constructor. Only the constructors assign it, so it
        /// holds one value for the life of the instance.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Binds every query of this instance to the context for the given gym. Passing 0 behaves
        /// exactly like the parameterless constructor.
        /// </summary>
        public PEL_CobrosRecurrentesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at 0, so every query runs on the default context and only the
        /// cdgimnasio arguments scope the rows.
        /// </summary>
        public PEL_CobrosRecurrentesBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns the client's active rows (cr_bitEstado true) in the given gym. Both the stored
        /// and the given identification are trimmed before comparing, so "123 " matches a stored
        /// "123". When nothing matches, the result is an empty list, not null.
        /// </summary>
        public List<PEL_CobrosRecurrentes> GetListCobrosByCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open. A deferred query returned
                // from here would execute only after the using block had disposed the context.
                return oCtx.PEL_CobrosRecurrentes.Where(cr => cr.cr_strIdentificacion.Trim() == Identificacion.Trim() && cr.cdgimnasio == cdgimnasio && cr.cr_bitEstado == true).ToList();
            }
        }

        /// <summary>
        /// Returns one row for the client, plan and branch in the gym, active or not, or null when
        /// none exists. Only the stored identification is trimmed, so callers must pass it without
        /// surrounding spaces: " 123" never matches a stored "123".
        /// </summary>
        public PEL_CobrosRecurrentes GetCobroByCliente(string Identificacion, int IdPlan, int IdSucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // Without an ordering, the row returned among several matches is not fixed, for
                // example an inactive old row and the active row that replaced it after a token
                // change.
                return oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion
                                                                      && p.cr_intIdPlan == IdPlan && p.cr_intIdSucursal == IdSucursal
                                                                      && p.cdgimnasio == cdgimnasio);
            }
        }

        public PEL_CobrosRecurrentes GetCobroByCliente(string Identificacion, int IdPlan, int IdSucursal, int cdgimnasio,string token)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                return oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion
                                                                      && p.cr_intIdPlan == IdPlan && p.cr_intIdSucursal == IdSucursal
                                                                      && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Obtiene un Débito por Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PEL_CobrosRecurrentes GetCobroByid(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // Both the id and the gym must match, so an id that belongs to another gym yields
                // null rather than that gym's row.
                return oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == id && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Looks up the row by id alone, whatever its state or gym. The only scoping is the
        /// database chosen by the constructor's gym code.
        /// </summary>
        public PEL_CobrosRecurrentes GetCobroByid(int id)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                return oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == id);
            }
        }

        /// <summary>
        /// Returns every row of the gym, active and inactive alike. deleteAllRecurrenceByGym relies
        /// on this list and applies its own cr_bitEstado test per item.
        /// </summary>
        public List<PEL_CobrosRecurrentes> GetCobrosByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // The list is materialised inside the using block, for the same reason as in
                // GetListCobrosByCliente.
                List<PEL_CobrosRecurrentes> Rcobros = oCtx.PEL_CobrosRecurrentes.Where(recu => recu.cdgimnasio == cdgimnasio).ToList();
                return Rcobros;
            }
        }

        /// <summary>
        /// Obtiene la informacion de un cobro recurrente activo, por identificaion del cliente
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <returns></returns>
        public PEL_CobrosRecurrentes GetCobroRecurrenteActivo(string Identificacion, int cdgimnasio)
        {
            // Unlike GetListCobrosByCliente, this compares the identification exactly, trimming
            // neither side, and it only considers active rows.
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // When the client has more than one active row in the gym, the one returned is
                // whichever the database yields first.
                return oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion == Identificacion
                                                                && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true);
            }
        }

        /// <summary>
        /// Same as GetListCobrosByCliente: the client's active recurring charges.
        /// </summary>
        public List<PEL_CobrosRecurrentes> GetListaCobrosByCliente(string Identificacion, int cdgimnasio)
        {
            return GetListCobrosByCliente(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// The client's active automatic debit (as GetCobroRecurrenteActivo) with its plan and
        /// branch names, payment gateway name and next charge date (dd/MM/yyyy); null when the
        /// client has none.
        /// </summary>
        public eDebAuto GetListaDebAutoActiveByCliente(string Identificacion, int cdgimnasio)
        {
            // The debit is loaded through GetCobroRecurrenteActivo, which opens and closes its own
            // context. The second context below only reads plan and branch names by the ids taken
            // from this row.
            PEL_CobrosRecurrentes cobro = GetCobroRecurrenteActivo(Identificacion, cdgimnasio);
            if (cobro == null)
                return null;
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // The plan name is looked up in gim_planes by pla_codigo within the same gym. A
                // missing plan gives null, which the initializer below turns into an empty string.
                string plan = oCtx.gim_planes.Where(p => p.cdgimnasio == cdgimnasio && p.pla_codigo == cobro.cr_intIdPlan).Select(p => p.pla_descripc).FirstOrDefault();
                // The branch name comes from gim_sucursales by suc_intpkIdentificacion within the
                // gym, with the same empty-string fallback.
                string sucursal = oCtx.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio && s.suc_intpkIdentificacion == cobro.cr_intIdSucursal).Select(s => s.suc_strNombre).FirstOrDefault();
                // The gateway is fetched through PaymentGatewayBll with the row's
                // cr_PaymentGatewayId. A null result leaves medioPago as an empty string instead
                // of failing.
                ePaymentGateway pasarela = new PaymentGatewayBll(cdgimnasio).getDataPaymentGateway(cobro.cr_PaymentGatewayId, cdgimnasio);
                // The next charge date uses the custom pattern dd/MM/yyyy, where '/' stands for
                // the current culture's date separator. Day 5 of month 3 becomes "05", the
                // separator, "03", the separator and the four-digit year.
                return new eDebAuto
                {
                    idDebitoAutomatico = cobro.cr_Id,
                    idPlan = cobro.cr_intIdPlan,
                    idSucursal = cobro.cr_intIdSucursal,
                    estado = cobro.cr_bitEstado,
                    token = cobro.FK_strTokenUtilizado,
                    fechaSiguienteCobro = cobro.cr_dtmFechaSiguientePago.ToString("dd/MM/yyyy"),
                    plan = plan ?? "",
                    sucursal = sucursal ?? "",
                    medioPago = pasarela == null ? "" : pasarela.name,
                    identificacion = cobro.cr_strIdentificacion
                };
            }
        }

        /// <summary>
        /// Applies the same exact, untrimmed identification rule as GetCobroRecurrenteActivo,
        /// narrowed to one plan. It returns null when the client has no active debit on that plan
        /// in the gym.
        /// </summary>
        public PEL_CobrosRecurrentes GetCobroRecurrenteActivoPlan(string Identificacion, int cdgimnasio, int idplan)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                return oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion == Identificacion
                                                                && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true && p.cr_intIdPlan == idplan);
            }
        }

        /// <summary>
        /// Returns true when the client has at least one active row in the gym, and false
        /// otherwise.
        /// </summary>
        public Boolean checkAutomaticDebit(int cdgimnasio, int idPlan, string idClient)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // Count() is translated into a single COUNT query in the database. The matching
                // rows themselves are never loaded.
                var oACD = oCtx.PEL_CobrosRecurrentes.Where(cr => cr.cdgimnasio == cdgimnasio && cr.cr_strIdentificacion == idClient && cr.cr_bitEstado == true);
                if (oACD.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Se inserta una solicitud de cobro recurrente
        /// </summary>
        /// <param name="CobroRecurrente">el entity object es el par metro</param>
        /// <returns>true o false dependiendo de si se pudo o no hacer la insercion</returns>
        public bool InsertCobroRecurrente(PEL_CobrosRecurrentes CobroRecurrente)
        {
            // Queues the new charge and a Created history row, then writes both with one
            // SubmitChanges. LINQ to SQL runs that call in a transaction, so either both rows are
            // saved or neither is. Exceptions from the submit reach the caller unchanged.
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                oCtx.PEL_CobrosRecurrentes.InsertOnSubmit(CobroRecurrente);
                HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                // The history row is built before the submit, so it has no link to the new row's
                // id and RecordID stays null. Every other field copies the incoming row, including
                // its own token.
                HisCargos.RecordID = null;
                HisCargos.TokenUsed = CobroRecurrente.FK_strTokenUtilizado;
                HisCargos.Identification = CobroRecurrente.cr_strIdentificacion;
                HisCargos.IdPlan = CobroRecurrente.cr_intIdPlan;
                HisCargos.BranchID = CobroRecurrente.cr_intIdSucursal;
                HisCargos.Retry = CobroRecurrente.cr_intReintentos;
                HisCargos.Status = CobroRecurrente.cr_bitEstado;
                HisCargos.DateLastRetry = CobroRecurrente.cr_dtmFechaUltimoReintento;
                HisCargos.DateNextPay = CobroRecurrente.cr_dtmFechaSiguientePago;
                HisCargos.GYMID = CobroRecurrente.cdgimnasio;
                HisCargos.PaymentGatewayId = CobroRecurrente.cr_PaymentGatewayId;
                // Creation paths label history rows "Created". Update uses "Modified", and the
                // date-change and cancellation paths use "Modify".
                HisCargos.Action = "Created";
                HisCargos.HistoricDate = DateTime.Now;
                oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                // Nothing is written to the database until this call. The movement below runs only
                // after both rows are stored.
                oCtx.SubmitChanges();
                //Insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                crdb = crdb.getEntityWithoutFK(CobroRecurrente);
                MovementsBll mvBll = new MovementsBll(CobroRecurrente.cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                // The before-state JSON stays empty because the row did not exist before this
                // call. The after-state JSON is taken from the saved row.
                string CrObjOld = string.Empty;
                crdb = crdb.getEntityWithoutFK(CobroRecurrente);
                string NewNewCr = cj.GetJSONFromEntity(crdb);
                // MovementsBll writes the movement on its own, after the submit. If it throws, the
                // exception reaches the caller even though the charge and its history are already
                // saved.
                mvBll.InsertMovement("PEL_CobrosRecurrentes", "Cobros recurrentes", "U", CobroRecurrente.cdgimnasio, CrObjOld, NewNewCr);
                //fin insertar movimiento
                return true;
            }
        }

        /// <summary>
        /// Runs the same steps as InsertCobroRecurrente, in the same order. The movement is logged
        /// through InsertMovement_cliente instead of InsertMovement.
        /// </summary>
        public bool InsertCobroRecurrente_SeisionCliente(PEL_CobrosRecurrentes CobroRecurrente)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                oCtx.PEL_CobrosRecurrentes.InsertOnSubmit(CobroRecurrente);
                HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                HisCargos.RecordID = null;
                HisCargos.TokenUsed = CobroRecurrente.FK_strTokenUtilizado;
                HisCargos.Identification = CobroRecurrente.cr_strIdentificacion;
                HisCargos.IdPlan = CobroRecurrente.cr_intIdPlan;
                HisCargos.BranchID = CobroRecurrente.cr_intIdSucursal;
                HisCargos.Retry = CobroRecurrente.cr_intReintentos;
                HisCargos.Status = CobroRecurrente.cr_bitEstado;
                HisCargos.DateLastRetry = CobroRecurrente.cr_dtmFechaUltimoReintento;
                HisCargos.DateNextPay = CobroRecurrente.cr_dtmFechaSiguientePago;
                HisCargos.GYMID = CobroRecurrente.cdgimnasio;
                HisCargos.PaymentGatewayId = CobroRecurrente.cr_PaymentGatewayId;
                HisCargos.Action = "Created";
                HisCargos.HistoricDate = DateTime.Now;
                oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                oCtx.SubmitChanges();
                //Insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                crdb = crdb.getEntityWithoutFK(CobroRecurrente);
                MovementsBll mvBll = new MovementsBll(CobroRecurrente.cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                string CrObjOld = string.Empty;
                crdb = crdb.getEntityWithoutFK(CobroRecurrente);
                string NewNewCr = cj.GetJSONFromEntity(crdb);
                // This is the only step that differs from InsertCobroRecurrente.
                mvBll.InsertMovement_cliente("PEL_CobrosRecurrentes", "Cobros recurrentes", "U", CobroRecurrente.cdgimnasio, CrObjOld, NewNewCr);
                //fin insertar movimiento
                return true;
            }
        }

        /// <summary>
        /// Saves the charge and a Created history row in one SubmitChanges, as
        /// InsertCobroRecurrente1 does. The history records tokenAux as the token used, not the
        /// row's FK_strTokenUtilizado. No movement is logged, and the method returns the very
        /// instance that was submitted.
        /// </summary>
        public PEL_CobrosRecurrentes InsertCobroRecurrente1MercadoPago(PEL_CobrosRecurrentes CobroRecurrente, string tokenAux)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    oCtx.PEL_CobrosRecurrentes.InsertOnSubmit(CobroRecurrente);
                    HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                    HisCargos.RecordID = null;
                    // tokenAux, not the row's own token field, is what the history keeps for this
                    // creation.
                    HisCargos.TokenUsed = tokenAux;
                    HisCargos.Identification = CobroRecurrente.cr_strIdentificacion;
                    HisCargos.IdPlan = CobroRecurrente.cr_intIdPlan;
                    HisCargos.BranchID = CobroRecurrente.cr_intIdSucursal;
                    HisCargos.Retry = CobroRecurrente.cr_intReintentos;
                    HisCargos.Status = CobroRecurrente.cr_bitEstado;
                    HisCargos.DateLastRetry = CobroRecurrente.cr_dtmFechaUltimoReintento;
                    HisCargos.DateNextPay = CobroRecurrente.cr_dtmFechaSiguientePago;
                    HisCargos.GYMID = CobroRecurrente.cdgimnasio;
                    HisCargos.PaymentGatewayId = CobroRecurrente.cr_PaymentGatewayId;
                    HisCargos.Action = "Created";
                    HisCargos.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                    // Both queued inserts are committed together here. A failure at this point
                    // leaves neither row stored.
                    oCtx.SubmitChanges();

                    return CobroRecurrente;
                }
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // so callers do not get the original exception type or its stack trace.
                throw new Exception(e.Message);
            }
            
        }

        /// <summary>
        /// Follows the same steps as InsertCobroRecurrente1MercadoPago. The history keeps tokenAux,
        /// no movement is logged, the submitted instance is returned, and failures are rethrown as
        /// a plain Exception with the message only.
        /// </summary>
        public PEL_CobrosRecurrentes InsertCobroRecurrente1Datafast(PEL_CobrosRecurrentes CobroRecurrente, string tokenAux)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    oCtx.PEL_CobrosRecurrentes.InsertOnSubmit(CobroRecurrente);
                    HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                    HisCargos.RecordID = null;
                    // As in the MercadoPago variant, the history token comes from tokenAux.
                    HisCargos.TokenUsed = tokenAux;
                    HisCargos.Identification = CobroRecurrente.cr_strIdentificacion;
                    HisCargos.IdPlan = CobroRecurrente.cr_intIdPlan;
                    HisCargos.BranchID = CobroRecurrente.cr_intIdSucursal;
                    HisCargos.Retry = CobroRecurrente.cr_intReintentos;
                    HisCargos.Status = CobroRecurrente.cr_bitEstado;
                    HisCargos.DateLastRetry = CobroRecurrente.cr_dtmFechaUltimoReintento;
                    HisCargos.DateNextPay = CobroRecurrente.cr_dtmFechaSiguientePago;
                    HisCargos.GYMID = CobroRecurrente.cdgimnasio;
                    HisCargos.PaymentGatewayId = CobroRecurrente.cr_PaymentGatewayId;
                    HisCargos.Action = "Created";
                    HisCargos.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                    oCtx.SubmitChanges();

                    return CobroRecurrente;
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Follows the same steps as the MercadoPago and Datafast variants: the history keeps
        /// tokenAux and the submitted instance is returned.
        /// </summary>
        public PEL_CobrosRecurrentes InsertCobroRecurrente1Wompi(PEL_CobrosRecurrentes CobroRecurrente, string tokenAux)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    oCtx.PEL_CobrosRecurrentes.InsertOnSubmit(CobroRecurrente);
                    HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                    HisCargos.RecordID = null;
                    HisCargos.TokenUsed = tokenAux;
                    HisCargos.Identification = CobroRecurrente.cr_strIdentificacion;
                    HisCargos.IdPlan = CobroRecurrente.cr_intIdPlan;
                    HisCargos.BranchID = CobroRecurrente.cr_intIdSucursal;
                    HisCargos.Retry = CobroRecurrente.cr_intReintentos;
                    HisCargos.Status = CobroRecurrente.cr_bitEstado;
                    HisCargos.DateLastRetry = CobroRecurrente.cr_dtmFechaUltimoReintento;
                    HisCargos.DateNextPay = CobroRecurrente.cr_dtmFechaSiguientePago;
                    HisCargos.GYMID = CobroRecurrente.cdgimnasio;
                    HisCargos.PaymentGatewayId = CobroRecurrente.cr_PaymentGatewayId;                    
                    HisCargos.Action = "Created";
                    HisCargos.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                    oCtx.SubmitChanges();

                    return CobroRecurrente;
                }
            }
            catch (Exception e)
            {
                // Failures reach the caller only as a message inside a new Exception.
                throw new Exception(e.Message);
            }

        }


        /// <summary>
        /// Works like InsertCobroRecurrente but logs no movement and returns the submitted instance
        /// instead of true. The history token is the row's own FK_strTokenUtilizado, and exceptions
        /// propagate unchanged.
        /// </summary>
        public PEL_CobrosRecurrentes InsertCobroRecurrente1(PEL_CobrosRecurrentes CobroRecurrente)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                oCtx.PEL_CobrosRecurrentes.InsertOnSubmit(CobroRecurrente);
                HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                HisCargos.RecordID = null;
                HisCargos.TokenUsed = CobroRecurrente.FK_strTokenUtilizado;
                HisCargos.Identification = CobroRecurrente.cr_strIdentificacion;
                HisCargos.IdPlan = CobroRecurrente.cr_intIdPlan;
                HisCargos.BranchID = CobroRecurrente.cr_intIdSucursal;
                HisCargos.Retry = CobroRecurrente.cr_intReintentos;
                HisCargos.Status = CobroRecurrente.cr_bitEstado;
                HisCargos.DateLastRetry = CobroRecurrente.cr_dtmFechaUltimoReintento;
                HisCargos.DateNextPay = CobroRecurrente.cr_dtmFechaSiguientePago;
                HisCargos.GYMID = CobroRecurrente.cdgimnasio;
                HisCargos.PaymentGatewayId = CobroRecurrente.cr_PaymentGatewayId;
                HisCargos.Action = "Created";
                HisCargos.HistoricDate = DateTime.Now;
                oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                oCtx.SubmitChanges();

                // The returned object is the one handed to InsertOnSubmit, so callers read
                // whatever values the context holds in it after the submit.
                return CobroRecurrente;
            }
        }

        /// <summary>
        /// Se Actualiza un cobro por Identificacion, id plan id sucursal y gimnasio
        /// </summary>
        /// <param name="cobro"></param>
        /// <returns></returns>
        public bool Update(PEL_CobrosRecurrentes cobro)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes OldCobro = new PEL_CobrosRecurrentes();
                // The stored row is found by cr_Id alone, without checking the gym. When it is
                // missing, the method throws, and the message lists the identification, plan and
                // branch of the incoming object.
                OldCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == cobro.cr_Id);
                if (OldCobro == null)
                    throw new Exception("No se puede actualizar el débito automático: " + cobro.cr_strIdentificacion + " " + cobro.cr_intIdPlan + " " + cobro.cr_intIdSucursal + " porque no existe");                
                //Insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                crdb = crdb.getEntityWithoutFK(OldCobro);
                MovementsBll mvBll = new MovementsBll(OldCobro.cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                string CrObjOld = string.Empty;
                // The before-state JSON is captured in a string before any field changes. It
                // therefore keeps the stored values whether or not getEntityWithoutFK returns a
                // separate object.
                CrObjOld = cj.GetJSONFromEntity(crdb);
                //fin insertar movimiento
                OldCobro.cr_bitEstado = cobro.cr_bitEstado;
                // Together with cr_bitEstado above, these assignments copy nine fields onto the
                // tracked row. cr_Id and cr_PaymentGatewayId are not copied, so the stored gateway
                // stays as it was.
                OldCobro.cr_dtmFechaSiguientePago = cobro.cr_dtmFechaSiguientePago;
                OldCobro.cr_dtmFechaUltimoReintento = cobro.cr_dtmFechaUltimoReintento;
                OldCobro.cr_intReintentos = cobro.cr_intReintentos;
                OldCobro.cr_intIdPlan = cobro.cr_intIdPlan;
                OldCobro.cr_intIdSucursal = cobro.cr_intIdSucursal;
                OldCobro.cr_strIdentificacion = cobro.cr_strIdentificacion;
                OldCobro.FK_strTokenUtilizado = cobro.FK_strTokenUtilizado;
                OldCobro.cdgimnasio = cobro.cdgimnasio;
                // The first submit saves the edited row. The history row below is submitted
                // separately, so the update stays saved even if that second write fails.
                oCtx.SubmitChanges();

                // The after-state JSON is built from the tracked row after the submit, so the
                // movement pairs the stored values from before and after this call.
                crdb = crdb.getEntityWithoutFK(OldCobro);
                string NewNewSu = cj.GetJSONFromEntity(crdb);

                mvBll.InsertMovement("PEL_CobrosRecurrentes", "Cobros recurrentes", "U", OldCobro.cdgimnasio, CrObjOld, NewNewSu);

                // The history is built from the incoming object rather than the stored row, so its
                // PaymentGatewayId is the caller's value even though that field was not copied
                // onto the row.
                HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                HisCargos.RecordID = cobro.cr_Id;
                HisCargos.TokenUsed = cobro.FK_strTokenUtilizado;
                HisCargos.Identification = cobro.cr_strIdentificacion;
                HisCargos.IdPlan = cobro.cr_intIdPlan;
                HisCargos.BranchID = cobro.cr_intIdSucursal;
                HisCargos.Retry = cobro.cr_intReintentos;
                HisCargos.Status = cobro.cr_bitEstado;
                HisCargos.DateLastRetry = cobro.cr_dtmFechaUltimoReintento;
                HisCargos.DateNextPay = cobro.cr_dtmFechaSiguientePago;
                HisCargos.GYMID = cobro.cdgimnasio;
                HisCargos.PaymentGatewayId = cobro.cr_PaymentGatewayId;
                HisCargos.Action = "Modified";
                HisCargos.HistoricDate = DateTime.Now;
                oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                // The second submit stores only the history row queued just above.
                oCtx.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Runs the same steps as Update: lookup by cr_Id, nine copied fields, before and after
        /// JSON, a movement, then a Modified history row in a second submit. The movement goes
        /// through InsertMovement_cliente.
        /// </summary>
        public bool Update_SesionCliente(PEL_CobrosRecurrentes cobro)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes OldCobro = new PEL_CobrosRecurrentes();
                OldCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == cobro.cr_Id);
                if (OldCobro == null)
                    throw new Exception("No se puede actualizar el débito automático: " + cobro.cr_strIdentificacion + " " + cobro.cr_intIdPlan + " " + cobro.cr_intIdSucursal + " porque no existe");
                //Insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                crdb = crdb.getEntityWithoutFK(OldCobro);
                MovementsBll mvBll = new MovementsBll(OldCobro.cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                string CrObjOld = string.Empty;
                CrObjOld = cj.GetJSONFromEntity(crdb);
                //fin insertar movimiento
                OldCobro.cr_bitEstado = cobro.cr_bitEstado;
                OldCobro.cr_dtmFechaSiguientePago = cobro.cr_dtmFechaSiguientePago;
                OldCobro.cr_dtmFechaUltimoReintento = cobro.cr_dtmFechaUltimoReintento;
                OldCobro.cr_intReintentos = cobro.cr_intReintentos;
                OldCobro.cr_intIdPlan = cobro.cr_intIdPlan;
                OldCobro.cr_intIdSucursal = cobro.cr_intIdSucursal;
                OldCobro.cr_strIdentificacion = cobro.cr_strIdentificacion;
                OldCobro.FK_strTokenUtilizado = cobro.FK_strTokenUtilizado;
                OldCobro.cdgimnasio = cobro.cdgimnasio;
                oCtx.SubmitChanges();

                crdb = crdb.getEntityWithoutFK(OldCobro);
                string NewNewSu = cj.GetJSONFromEntity(crdb);

                // This call is the only point where the method differs from Update.
                mvBll.InsertMovement_cliente("PEL_CobrosRecurrentes", "Cobros recurrentes", "U", OldCobro.cdgimnasio, CrObjOld, NewNewSu);

                HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                HisCargos.RecordID = cobro.cr_Id;
                HisCargos.TokenUsed = cobro.FK_strTokenUtilizado;
                HisCargos.Identification = cobro.cr_strIdentificacion;
                HisCargos.IdPlan = cobro.cr_intIdPlan;
                HisCargos.BranchID = cobro.cr_intIdSucursal;
                HisCargos.Retry = cobro.cr_intReintentos;
                HisCargos.Status = cobro.cr_bitEstado;
                HisCargos.DateLastRetry = cobro.cr_dtmFechaUltimoReintento;
                HisCargos.DateNextPay = cobro.cr_dtmFechaSiguientePago;
                HisCargos.GYMID = cobro.cdgimnasio;
                HisCargos.PaymentGatewayId = cobro.cr_PaymentGatewayId;
                HisCargos.Action = "Modified";
                HisCargos.HistoricDate = DateTime.Now;
                oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                oCtx.SubmitChanges();

                return true;
            }
        }
        /// <summary>
        /// Runs the same steps as Update, except that the movement is logged through
        /// InsertMovementAPI.
        /// </summary>
        public bool UpdateAPI(PEL_CobrosRecurrentes cobro)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes OldCobro = new PEL_CobrosRecurrentes();
                OldCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == cobro.cr_Id);
                if (OldCobro == null)
                    throw new Exception("No se puede actualizar el débito automático: " + cobro.cr_strIdentificacion + " " + cobro.cr_intIdPlan + " " + cobro.cr_intIdSucursal + " porque no existe");
                //Insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                crdb = crdb.getEntityWithoutFK(OldCobro);
                MovementsBll mvBll = new MovementsBll(OldCobro.cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                string CrObjOld = string.Empty;
                string NewNewSu = string.Empty;
                CrObjOld = cj.GetJSONFromEntity(crdb);
                //fin insertar movimiento
                OldCobro.cr_bitEstado = cobro.cr_bitEstado;
                OldCobro.cr_dtmFechaSiguientePago = cobro.cr_dtmFechaSiguientePago;
                OldCobro.cr_dtmFechaUltimoReintento = cobro.cr_dtmFechaUltimoReintento;
                OldCobro.cr_intReintentos = cobro.cr_intReintentos;
                OldCobro.cr_intIdPlan = cobro.cr_intIdPlan;
                OldCobro.cr_intIdSucursal = cobro.cr_intIdSucursal;
                OldCobro.cr_strIdentificacion = cobro.cr_strIdentificacion;
                OldCobro.FK_strTokenUtilizado = cobro.FK_strTokenUtilizado;
                OldCobro.cdgimnasio = cobro.cdgimnasio;
                oCtx.SubmitChanges();

                crdb = crdb.getEntityWithoutFK(OldCobro);
                NewNewSu = cj.GetJSONFromEntity(crdb);

                // This call is the only point where the method differs from Update.
                mvBll.InsertMovementAPI("PEL_CobrosRecurrentes", "Cobros recurrentes", "U", OldCobro.cdgimnasio, CrObjOld, NewNewSu);

                HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                HisCargos.RecordID = cobro.cr_Id;
                HisCargos.TokenUsed = cobro.FK_strTokenUtilizado;
                HisCargos.Identification = cobro.cr_strIdentificacion;
                HisCargos.IdPlan = cobro.cr_intIdPlan;
                HisCargos.BranchID = cobro.cr_intIdSucursal;
                HisCargos.Retry = cobro.cr_intReintentos;
                HisCargos.Status = cobro.cr_bitEstado;
                HisCargos.DateLastRetry = cobro.cr_dtmFechaUltimoReintento;
                HisCargos.DateNextPay = cobro.cr_dtmFechaSiguientePago;
                HisCargos.GYMID = cobro.cdgimnasio;
                HisCargos.PaymentGatewayId = cobro.cr_PaymentGatewayId;
                HisCargos.Action = "Modified";
                HisCargos.HistoricDate = DateTime.Now;
                oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);
                oCtx.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Se Actualiza la fecha de un cobro 
        /// </summary>
        /// <param name="cobro"></param>
        /// <returns></returns>
        public bool UpdateFecha(PEL_CobrosRecurrentes cobro)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes OldCobro = new PEL_CobrosRecurrentes();
                // Id and gym must both match, so an id belonging to another gym throws the
                // not-found exception.
                OldCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == cobro.cr_Id && p.cdgimnasio == cobro.cdgimnasio);
                if (OldCobro == null)
                    throw new Exception("No se puede actualizar el cobro recurrente: " + cobro.cr_strIdentificacion + " " + cobro.cr_intIdPlan + " " + cobro.cr_intIdSucursal + " porque no existe");
                //Insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                crdb = crdb.getEntityWithoutFK(OldCobro);
                MovementsBll mvBll = new MovementsBll(cobro.cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                string CrObjOld = string.Empty;
                CrObjOld = cj.GetJSONFromEntity(crdb);
                //fin insertar movimiento
                OldCobro.cr_bitEstado = cobro.cr_bitEstado;
                // Together with cr_bitEstado above, only four fields change: state, next payment
                // date, last retry date and retry count. Plan, branch, identification, token and
                // gym stay as stored.
                OldCobro.cr_dtmFechaSiguientePago = cobro.cr_dtmFechaSiguientePago;
                OldCobro.cr_dtmFechaUltimoReintento = cobro.cr_dtmFechaUltimoReintento;
                OldCobro.cr_intReintentos = cobro.cr_intReintentos;
                // Unlike Update, this path writes no HistoricalRecurringCharges row. Only the
                // movement labelled "Cambio fecha" records the change.
                oCtx.SubmitChanges();
                //Insertar movimiento
                crdb = crdb.getEntityWithoutFK(OldCobro);
                string NewNewSu = cj.GetJSONFromEntity(crdb);
                mvBll.InsertMovement("PEL_CobrosRecurrentes", "Cambio fecha", "U", cobro.cdgimnasio, CrObjOld, NewNewSu);
                //fin insertar movimiento
                return true;
            }
        }


        /// <summary>
        /// Se Actualiza un cobro por Identificacion, id plan id sucursal y gimnasio, se envia el nuevo token
        /// </summary>
        /// <param name="cobro"></param>
        /// <returns></returns>
        public void Update(PEL_CobrosRecurrentes cobro, string NewToken)
        {

            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes OldCobro = new PEL_CobrosRecurrentes();
                // The row is located by trimmed stored identification, plan, branch and gym,
                // whatever its state, rather than by cr_Id. The incoming identification itself is
                // not trimmed.
                OldCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == cobro.cr_strIdentificacion
                                                                        && p.cr_intIdPlan == cobro.cr_intIdPlan && p.cr_intIdSucursal == cobro.cr_intIdSucursal
                                                                        && p.cdgimnasio == cobro.cdgimnasio);
                if (OldCobro == null)
                    throw new Exception("No se puede actualizar el débito automático: " + cobro.cr_strIdentificacion + " " + cobro.cr_intIdPlan + " " + cobro.cr_intIdSucursal + " porque no existe");

                // The stored token is compared untrimmed with the trimmed new token. Stored "abc"
                // and NewToken " abc " count as equal and take the else branch, while a stored
                // "abc " never equals any trimmed token and always takes the replacement branch.
                if (OldCobro.FK_strTokenUtilizado != NewToken.Trim())
                {
                    PEL_TokenBll tkBll = new PEL_TokenBll();
                    PEL_Tokens tk = new PEL_Tokens();
                    // The new token must exist in the token table. Otherwise the method throws
                    // below and nothing is changed.
                    tk = tkBll.GetTokenByIdToken(NewToken.Trim());
                    if (tk != null)
                    {
                        // Replacing the token deactivates the active row through
                        // DeleteCobroRecurrente, which also records a cancellation with the reason
                        // "ACTUALIZACIÓN MEDIO DE PAGO". A new row is then inserted. Both calls
                        // open their own contexts and commit on their own rather than through
                        // oCtx.
                        DeleteCobroRecurrente(cobro.cr_strIdentificacion, cobro.cr_intIdPlan, cobro.cr_intIdSucursal, cobro.cdgimnasio, "ACTUALIZACIÓN MEDIO DE PAGO",cobro.cr_Id,null);
                        PEL_CobrosRecurrentes Ncobro = new PEL_CobrosRecurrentes();
                        Ncobro.cdgimnasio = cobro.cdgimnasio;
                        Ncobro.cr_bitEstado = cobro.cr_bitEstado;
                        Ncobro.cr_dtmFechaSiguientePago = cobro.cr_dtmFechaSiguientePago;
                        Ncobro.cr_dtmFechaUltimoReintento = cobro.cr_dtmFechaUltimoReintento;
                        Ncobro.cr_intIdPlan = cobro.cr_intIdPlan;
                        Ncobro.cr_intIdSucursal = cobro.cr_intIdSucursal;
                        Ncobro.cr_intReintentos = cobro.cr_intReintentos;
                        Ncobro.cr_strIdentificacion = cobro.cr_strIdentificacion;
                        Ncobro.FK_strTokenUtilizado = NewToken.Trim();
                        // The new row keeps the old row's gateway id. Dates, retries, plan, branch
                        // and identification come from cobro.
                        Ncobro.cr_PaymentGatewayId = OldCobro.cr_PaymentGatewayId;
                        // This overrides the state copied a few lines above, so the replacement
                        // row is always active whatever cobro says.
                        Ncobro.cr_bitEstado = true;
                        // InsertCobroRecurrente writes a Created history row and a movement for
                        // the replacement row.
                        InsertCobroRecurrente(Ncobro);
                    }
                    else
                        throw new Exception("No se puede modificar el Débito automático ya que el nuevo medio de pago no existe");
                }
                else
                {
                    // When the token is unchanged, only state, next date, last retry date and
                    // retry count change on the existing row. No history row or movement is
                    // written on this path.
                    OldCobro.cr_bitEstado = cobro.cr_bitEstado;
                    OldCobro.cr_dtmFechaSiguientePago = cobro.cr_dtmFechaSiguientePago;
                    OldCobro.cr_dtmFechaUltimoReintento = cobro.cr_dtmFechaUltimoReintento;
                    OldCobro.cr_intReintentos = cobro.cr_intReintentos;
                }

                // Persists only the else-branch edits. In the token branch oCtx holds no changes
                // of its own, because the deactivation and the insert ran through other contexts.
                oCtx.SubmitChanges();
            }
           }


        /// <summary>
        /// Cambia la fecha de recurrencia
        /// </summary>
        /// <param name="identificacion"></param>
        /// <param name="nuevaFecha"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public void CambiarFechaRecurrencia(string identificacion, DateTime nuevaFecha, int cdgimnasio)
        {

            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                // Takes the first active row of the client in the gym by exact identification.
                // When there is none, only the PEL_CobroRecuDebito table can change.
                PEL_CobrosRecurrentes oCobrosRecurrente = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(c => c.cr_strIdentificacion == identificacion && c.cdgimnasio == cdgimnasio && c.cr_bitEstado == true);

                //Insertar un registro en la tabla HistoricalRecurringCharges
                if (oCobrosRecurrente != null)
                {
                    // The snapshot is queued before the date changes, so DateNextPay records the
                    // previous date and Status the current state.
                    HistoricalRecurringCharges HisCargo = new HistoricalRecurringCharges();
                    HisCargo.RecordID = oCobrosRecurrente.cr_Id;
                    HisCargo.TokenUsed = oCobrosRecurrente.FK_strTokenUtilizado;
                    HisCargo.Identification = oCobrosRecurrente.cr_strIdentificacion;
                    HisCargo.IdPlan = oCobrosRecurrente.cr_intIdPlan;
                    HisCargo.BranchID = oCobrosRecurrente.cr_intIdSucursal;
                    HisCargo.Retry = oCobrosRecurrente.cr_intReintentos;
                    HisCargo.Status = oCobrosRecurrente.cr_bitEstado;
                    HisCargo.DateLastRetry = oCobrosRecurrente.cr_dtmFechaUltimoReintento;
                    HisCargo.DateNextPay = oCobrosRecurrente.cr_dtmFechaSiguientePago;
                    HisCargo.GYMID = oCobrosRecurrente.cdgimnasio;
                    HisCargo.PaymentGatewayId = oCobrosRecurrente.cr_PaymentGatewayId;
                    HisCargo.Action = "Modify";
                    HisCargo.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargo);
                }

                //Actualizar el entity de la recurrencia
                if (oCobrosRecurrente != null) oCobrosRecurrente.cr_dtmFechaSiguientePago = nuevaFecha;

                /* LOS DEBITOS AUTOMATICOS DE NEQUI SE SIGUEN HACIENDO EN LA VIEJA, POR LO TANTO, SU FECHA 
                 * A AFECTAR TIENE QUE SUER LA DE LA TABLA "PEL_CobroRecuDebito"*/

                //Cambiar la fecha de la recurrencia si es de Nequi, de la tabla no relacional
                PEL_CobroRecuDebito oCobroRecDebito = oCtx.PEL_CobroRecuDebito.FirstOrDefault(c => c.crd_strIdentificacion == identificacion && c.crd_cdgimnasio == cdgimnasio && c.crd_activa == true);

                //Guardar los datos en el entity
                if (oCobroRecDebito != null) oCobroRecDebito.crd_FechaSiguientePago = nuevaFecha;

                // One SubmitChanges commits the history row and both date changes together. When
                // neither row exists, nothing is written and no error is raised.
                oCtx.SubmitChanges();
            }

        }

        /// <summary>
        /// DeleteCobroRecurrente without a cancellation reason code.
        /// </summary>
        public bool DeleteCobroRecurrente(string Identificacion, int IdPlan, int IdSuc, int cdgimnasio, string Motivo, int IdRecurrencia)
        {
            // Forwards with a null reason id to the seven-parameter overload, which reports
            // failures as false instead of throwing.
            return DeleteCobroRecurrente(Identificacion, IdPlan, IdSuc, cdgimnasio, Motivo, IdRecurrencia, (int?)null);
        }

        /// <summary>
        /// Se Elimina el registro de un cobro teniendo en cuenta la identificacion del cliente el plan y la sucursal
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="IdPlan"></param>
        /// <param name="IdSuc"></param>
        /// <returns></returns>
        public bool DeleteCobroRecurrente(string Identificacion, int IdPlan, int IdSuc, int cdgimnasio, string Motivo, int IdRecurrencia, int? IdMotivoCancel)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                    // Only an active row matching the trimmed identification, plan, branch and gym
                    // is affected. The row is kept and only cr_bitEstado is cleared.
                    oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion.Trim() && p.cr_intIdPlan == IdPlan && p.cr_intIdSucursal == IdSuc && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true);
                    if (oActiveCobro != null)
                    {
                        // The history row is queued before cr_bitEstado is cleared, so it records
                        // Status true. It is saved by the same SubmitChanges as the deactivation.
                        HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                        HisCargos.RecordID = oActiveCobro.cr_Id;
                        HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                        HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                        HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                        HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                        HisCargos.Retry = oActiveCobro.cr_intReintentos;
                        HisCargos.Status = oActiveCobro.cr_bitEstado;
                        HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                        HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                        HisCargos.GYMID = oActiveCobro.cdgimnasio;
                        HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                        HisCargos.Action = "Modify";
                        HisCargos.HistoricDate = DateTime.Now;
                        oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                        oActiveCobro.cr_bitEstado = false;
                        oCtx.SubmitChanges();
                    }
                    //Insertar en la tabla Cancelacion plan

                    CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll();
                    // The cancellation record is written even when no active row was found.
                    // Calling this twice with the same arguments therefore leaves two cancellation
                    // rows but only one history row.
                    gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                    oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                    oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                    oCancelacionPlan.can_intIdSucursal = IdSuc;
                    oCancelacionPlan.can_strIdentificacionCliente = Identificacion;
                    // Motivo is trimmed here, so a null Motivo throws and the catch turns it into
                    // false. By then any deactivation above is already committed.
                    oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                    oCancelacionPlan.cdgimnasio = cdgimnasio;
                    oCancelacionPlan.can_id_recurrencia = IdRecurrencia;
                    oCancelacionPlan.can_intIdMotivoCancel = IdMotivoCancel;
                    oCancelacionPlan.can_intCancelationType = 2;      
                    // CancelacionPlanBll writes on its own. A failure here also returns false,
                    // with the charge already left inactive.
                    oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);

                    //fin insertar
                    return true;
                }
            }
            catch (Exception)
            {
                // Every exception, from the lookup or from either write, is swallowed and reported
                // as false.
                return false;
            }
        }



        /// <summary>
        /// Se Elimina el registro de un cobro teniendo en cuenta la identificacion del cliente el plan y la sucursal y el Motivo de cancelacion
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="IdPlan"></param>
        /// <param name="IdSuc"></param>
        /// <returns></returns>
        public bool DeleteCobroRecurrente(string Identificacion, int IdPlan, int IdSuc, int cdgimnasio, string Motivo, int IdRecurrencia,List<eMotivosCancel> motivos, string comentarios)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                // Uses the same match as the overload above. This overload has no try/catch, so
                // failures reach the caller.
                oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion.Trim() && p.cr_intIdPlan == IdPlan && p.cr_intIdSucursal == IdSuc && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true);
                if (oActiveCobro != null)
                {
                    HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                    HisCargos.RecordID = oActiveCobro.cr_Id;
                    HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                    HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                    HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                    HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                    HisCargos.Retry = oActiveCobro.cr_intReintentos;
                    HisCargos.Status = oActiveCobro.cr_bitEstado;
                    HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                    HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                    HisCargos.GYMID = oActiveCobro.cdgimnasio;
                    HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                    HisCargos.Action = "Modify";
                    HisCargos.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                    oActiveCobro.cr_bitEstado = false;
                    // The history row and the deactivation are committed together before the
                    // cancellation record is created.
                    oCtx.SubmitChanges();
                }
                //Insertar en la tabla Cancelacion plan
                CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll();
                gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                oCancelacionPlan.can_intIdSucursal = IdSuc;
                oCancelacionPlan.can_strIdentificacionCliente = Identificacion;
                oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                oCancelacionPlan.cdgimnasio = cdgimnasio;
                oCancelacionPlan.can_id_recurrencia = IdRecurrencia;
                // This overload always stores a null reason id and keeps the chosen reasons as
                // detail rows instead.
                oCancelacionPlan.can_intIdMotivoCancel = null;
                oCancelacionPlan.can_comentarios = comentarios;
                oCancelacionPlan.can_intCancelationType = 2;
                // The cancellation row is saved before the reason rows. A failure in the loop
                // below leaves the cancellation without some or all of its reasons.
                oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);

                //insertamos los motivos seleccionados al cancelar pausar el plan
                foreach (var motivo in motivos)
                {
                    MotivosCancelDetalleBll motivoBll = new MotivosCancelDetalleBll();
                    gim_motivos_cancel_det motivoEntity = new gim_motivos_cancel_det();
                    // can_IdCancelacion is read after InsertCancelacionPlan, so the link only
                    // holds if that call fills the generated id into this same object. An empty
                    // list adds no rows, and each value must convert with Convert.ToInt32.
                    motivoEntity.intFkIdCancelacion = oCancelacionPlan.can_IdCancelacion;
                    motivoEntity.intFkIdMotivo = Convert.ToInt32(motivo.value);
                    motivoEntity.strOtherDescription = motivo.description;
                    motivoBll.InsertMotivoCancel(motivoEntity);
                }
                //fin insertar
                return true;
            }
        }
        /// <summary>
        /// Se Elimina el registro de un cobro teniendo en cuenta la identificacion del cliente el plan y la sucursal y el Motivo de cancelacion
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="IdPlan"></param>
        /// <param name="IdSuc"></param>
        /// <returns></returns>
        public bool DeleteCobroRecurrente_SesionClientes(string Identificacion, int IdPlan, int IdSuc, int cdgimnasio, string Motivo, int IdRecurrencia, List<eMotivosCancel> motivos, string comentarios)
        {
            // Follows the same steps as the overload with reasons and comments just above. Neither
            // of them writes a movement entry.
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                // Only an active row matching the trimmed identification, plan, branch and gym is
                // deactivated.
                oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion.Trim() && p.cr_intIdPlan == IdPlan && p.cr_intIdSucursal == IdSuc && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true);
                if (oActiveCobro != null)
                {
                    HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                    HisCargos.RecordID = oActiveCobro.cr_Id;
                    HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                    HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                    HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                    HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                    HisCargos.Retry = oActiveCobro.cr_intReintentos;
                    HisCargos.Status = oActiveCobro.cr_bitEstado;
                    HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                    HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                    HisCargos.GYMID = oActiveCobro.cdgimnasio;
                    HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                    HisCargos.Action = "Modify";
                    HisCargos.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                    oActiveCobro.cr_bitEstado = false;
                    oCtx.SubmitChanges();
                }
                //Insertar en la tabla Cancelacion plan
                CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll();
                gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                oCancelacionPlan.can_intIdSucursal = IdSuc;
                oCancelacionPlan.can_strIdentificacionCliente = Identificacion;
                oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                oCancelacionPlan.cdgimnasio = cdgimnasio;
                oCancelacionPlan.can_id_recurrencia = IdRecurrencia;
                oCancelacionPlan.can_intIdMotivoCancel = null;
                oCancelacionPlan.can_comentarios = comentarios;
                oCancelacionPlan.can_intCancelationType = 2;
                oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);

                //insertamos los motivos seleccionados al cancelar pausar el plan
                foreach (var motivo in motivos)
                {
                    MotivosCancelDetalleBll motivoBll = new MotivosCancelDetalleBll();
                    gim_motivos_cancel_det motivoEntity = new gim_motivos_cancel_det();
                    // Each reason row links to the cancellation through the id read back after
                    // InsertCancelacionPlan.
                    motivoEntity.intFkIdCancelacion = oCancelacionPlan.can_IdCancelacion;
                    motivoEntity.intFkIdMotivo = Convert.ToInt32(motivo.value);
                    motivoEntity.strOtherDescription = motivo.description;
                    motivoBll.InsertMotivoCancel(motivoEntity);
                }
                //fin insertar
                return true;
            }
        }
        /// <summary>
        /// Se Elimina el registro de un cobro teniendo en cuenta la identificacion del cliente el plan y la sucursal, y el id de motivo cancel de la cancelacion
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <param name="IdPlan"></param>
        /// <param name="IdSuc"></param>
        /// <returns></returns>
        public bool DeleteCobroRecurrente(string Identificacion, int IdPlan, int IdSuc, int cdgimnasio, string Motivo, int IdRecurrencia, int? IdMotivoCancel, string comentarios)
        {
            using (AbstractEntityDataContext oCtx = instanciaOBJCn())
            {

                PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                // Uses the same active-row match as the other identification-based overloads, with
                // no try/catch around it.
                oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion.Trim() && p.cr_intIdPlan == IdPlan && p.cr_intIdSucursal == IdSuc && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true);
                //insertar movimiento
                ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                MovementsBll mvBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                // The before-state JSON is left empty, so the movement shows only the state after
                // cancellation.
                string CrObjOld = string.Empty;
                string NewNewSu = string.Empty;
                //fin insertar movimiento
                if (oActiveCobro != null)
                {
                    HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                    HisCargos.RecordID = oActiveCobro.cr_Id;
                    HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                    HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                    HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                    HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                    HisCargos.Retry = oActiveCobro.cr_intReintentos;
                    HisCargos.Status = oActiveCobro.cr_bitEstado;
                    HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                    HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                    HisCargos.GYMID = oActiveCobro.cdgimnasio;
                    HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                    HisCargos.Action = "Modify";
                    HisCargos.HistoricDate = DateTime.Now;
                    oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                    oActiveCobro.cr_bitEstado = false;
                    oCtx.SubmitChanges();
                }
                //Insertar movimiento
                if (oActiveCobro != null)
                {
                    // This JSON is built after the submit, so it shows cr_bitEstado false. No
                    // movement is written when no active row was found.
                    crdb = crdb.getEntityWithoutFK(oActiveCobro);
                    NewNewSu = cj.GetJSONFromEntity(crdb);
                    mvBll.InsertMovement("PEL_CobrosRecurrentes", "Cobros recurrentes", "U", oActiveCobro.cdgimnasio, CrObjOld, NewNewSu);
                }
                //Insertar en la tabla Cancelacion plan
                CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll();
                gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                oCancelacionPlan.can_intIdSucursal = IdSuc;
                oCancelacionPlan.can_strIdentificacionCliente = Identificacion;
                oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                oCancelacionPlan.cdgimnasio = cdgimnasio;
                oCancelacionPlan.can_id_recurrencia = IdRecurrencia;
                // The reason id is stored directly on the cancellation, and no detail rows are
                // written. deleteAllRecurrenceByGym calls this overload with a null reason id.
                oCancelacionPlan.can_intIdMotivoCancel = IdMotivoCancel;
                oCancelacionPlan.can_comentarios = comentarios;
                oCancelacionPlan.can_intCancelationType = 2;
                oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);
                //fin insertar
                return true;
            }
        }


        /// <summary> 
        /// Se Elimina el registro de un cobro teniendo en cuenta la identificacion del cliente  sucursal Plan costo
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <returns></returns>
        public bool DeleteCobroRecurrenteClienteCredito(string Identificacion, int cdgimnasio, string Motivo, int idRecurrencia)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                    // Cancels the client's first active row in the gym whatever its plan and
                    // branch. The plan and branch for the cancellation record are taken from that
                    // row.
                    oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_strIdentificacion.Trim() == Identificacion.Trim() && p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true);
                    int IdPlan = oActiveCobro.cr_intIdPlan;
                    int IdSuc = oActiveCobro.cr_intIdSucursal;
                    if (oActiveCobro != null)
                    {
                        HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                        HisCargos.RecordID = oActiveCobro.cr_Id;
                        HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                        HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                        HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                        HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                        HisCargos.Retry = oActiveCobro.cr_intReintentos;
                        HisCargos.Status = oActiveCobro.cr_bitEstado;
                        HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                        HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                        HisCargos.GYMID = oActiveCobro.cdgimnasio;
                        HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                        HisCargos.Action = "Modify";
                        HisCargos.HistoricDate = DateTime.Now;
                        oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                        oActiveCobro.cr_bitEstado = false;
                        // The history row and the deactivation are committed together. No movement
                        // is logged on this path.
                        oCtx.SubmitChanges();
                    }
                    //Insertar en la tabla Cancelacion plan

                    CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll();
                    // Unlike the other cancellation records, this one sets neither a reason id nor
                    // comments.
                    gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                    oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                    oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                    oCancelacionPlan.can_intIdSucursal = IdSuc;
                    oCancelacionPlan.can_strIdentificacionCliente = Identificacion;
                    oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                    oCancelacionPlan.cdgimnasio = cdgimnasio;
                    oCancelacionPlan.can_id_recurrencia = idRecurrencia;
                    oCancelacionPlan.can_intCancelationType = 2;      
                    oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);

                    //fin insertar
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure comes back as false. Writes that completed before it stay in place.
                return false;
            }
        }

        /// <summary> 
        /// Se Elimina el registro de un cobro / Cancelacion plan incluyendo motivos y comentarios 
        /// por id de recurrencia, cdgimnasio
        /// </summary>
        /// <returns></returns>
        public bool DeleteCobroRecurrenteClienteCreditoById(int cdgimnasio, string Motivo, int idRecurrencia, string comentarios, List<eMotivosCancel> motivos)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                    // The row is found by id and gym whatever its state. An already inactive row
                    // is set inactive again and gets another history row and cancellation record.
                    oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == idRecurrencia && p.cdgimnasio == cdgimnasio);
                    int IdPlan = oActiveCobro.cr_intIdPlan;
                    int IdSuc = oActiveCobro.cr_intIdSucursal;
                    //Insertar movimiento
                    ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                    crdb = crdb.getEntityWithoutFK(oActiveCobro);
                    MovementsBll mvBll = new MovementsBll(cdgimnasio);
                    ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                    string CrObjOld = string.Empty;
                    // The before-state JSON is captured before the row changes, so the movement
                    // shows both states.
                    CrObjOld = cj.GetJSONFromEntity(crdb);
                    if (oActiveCobro != null)
                    {
                        HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                        HisCargos.RecordID = oActiveCobro.cr_Id;
                        HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                        HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                        HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                        HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                        HisCargos.Retry = oActiveCobro.cr_intReintentos;
                        HisCargos.Status = oActiveCobro.cr_bitEstado;
                        HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                        HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                        HisCargos.GYMID = oActiveCobro.cdgimnasio;
                        HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                        HisCargos.Action = "Modify";
                        HisCargos.HistoricDate = DateTime.Now;
                        oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                        oActiveCobro.cr_bitEstado = false;
                        oCtx.SubmitChanges();
                        //Insertar movimiento
                        crdb = crdb.getEntityWithoutFK(oActiveCobro);
                        string NewNewSu = cj.GetJSONFromEntity(crdb);
                        // The movement is labelled "Débito automático" and uses the gym code
                        // passed in, not the row's own.
                        mvBll.InsertMovement("PEL_CobrosRecurrentes", "Débito automático", "U", cdgimnasio, CrObjOld, NewNewSu);
                        //fin insertar movimiento
                    }
                    //Insertar en la tabla Cancelacion plan

                    CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll(cdgimnasio);
                    gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                    oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                    oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                    oCancelacionPlan.can_intIdSucursal = IdSuc;
                    // The client identification is taken from the stored row, since this overload
                    // receives none.
                    oCancelacionPlan.can_strIdentificacionCliente = oActiveCobro.cr_strIdentificacion;
                    oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                    oCancelacionPlan.cdgimnasio = cdgimnasio;
                    oCancelacionPlan.can_intCancelationType = 2;
                    oCancelacionPlan.can_id_recurrencia = idRecurrencia;
                    oCancelacionPlan.can_comentarios = comentarios;
                    oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);

                    //insertamos los motivos seleccionados al cancelar pausar el plan
                    foreach (var motivo in motivos)
                    {
                        MotivosCancelDetalleBll motivoBll = new MotivosCancelDetalleBll(cdgimnasio);
                        gim_motivos_cancel_det motivoEntity = new gim_motivos_cancel_det();
                        // Each reason links to the cancellation through can_IdCancelacion, read
                        // after the insert above. An empty list adds no rows.
                        motivoEntity.intFkIdCancelacion = oCancelacionPlan.can_IdCancelacion;
                        motivoEntity.intFkIdMotivo = Convert.ToInt32(motivo.value);
                        motivoEntity.strOtherDescription = motivo.description;
                        motivoBll.InsertMotivoCancel(motivoEntity);
                    }
                    //fin insertar

                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure, including one in a reason row after the cancellation was saved,
                // comes back as false with the earlier writes kept.
                return false;
            }
        }

        /// <summary> 
        /// Se Elimina el registro de un cobro / Cancelacion plan incluyendo motivos y comentarios 
        /// por id de recurrencia, cdgimnasio
        /// </summary>
        /// <returns></returns>
        public bool DeleteCobroRecurrenteClienteCreditoById_SesionClientes(int cdgimnasio, string Motivo, int idRecurrencia, string comentarios, List<eMotivosCancel> motivos)
        {
            // Runs the same steps as DeleteCobroRecurrenteClienteCreditoById, except that the
            // movement goes through InsertMovement_cliente.
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    PEL_CobrosRecurrentes oActiveCobro = new PEL_CobrosRecurrentes();
                    oActiveCobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.cr_Id == idRecurrencia && p.cdgimnasio == cdgimnasio);
                    int IdPlan = oActiveCobro.cr_intIdPlan;
                    int IdSuc = oActiveCobro.cr_intIdSucursal;
                    //Insertar movimiento
                    ePEL_CobrosRecurrentes crdb = new ePEL_CobrosRecurrentes();
                    crdb = crdb.getEntityWithoutFK(oActiveCobro);
                    MovementsBll mvBll = new MovementsBll(cdgimnasio);
                    ConvertEntityToJSON<ePEL_CobrosRecurrentes> cj = new ConvertEntityToJSON<ePEL_CobrosRecurrentes>();
                    string CrObjOld = string.Empty;
                    CrObjOld = cj.GetJSONFromEntity(crdb);
                    if (oActiveCobro != null)
                    {
                        HistoricalRecurringCharges HisCargos = new HistoricalRecurringCharges();
                        HisCargos.RecordID = oActiveCobro.cr_Id;
                        HisCargos.TokenUsed = oActiveCobro.FK_strTokenUtilizado;
                        HisCargos.Identification = oActiveCobro.cr_strIdentificacion;
                        HisCargos.IdPlan = oActiveCobro.cr_intIdPlan;
                        HisCargos.BranchID = oActiveCobro.cr_intIdSucursal;
                        HisCargos.Retry = oActiveCobro.cr_intReintentos;
                        HisCargos.Status = oActiveCobro.cr_bitEstado;
                        HisCargos.DateLastRetry = oActiveCobro.cr_dtmFechaUltimoReintento;
                        HisCargos.DateNextPay = oActiveCobro.cr_dtmFechaSiguientePago;
                        HisCargos.GYMID = oActiveCobro.cdgimnasio;
                        HisCargos.PaymentGatewayId = oActiveCobro.cr_PaymentGatewayId;
                        HisCargos.Action = "Modify";
                        HisCargos.HistoricDate = DateTime.Now;
                        oCtx.HistoricalRecurringCharges.InsertOnSubmit(HisCargos);

                        oActiveCobro.cr_bitEstado = false;
                        oCtx.SubmitChanges();
                        //Insertar movimiento
                        crdb = crdb.getEntityWithoutFK(oActiveCobro);
                        string NewNewSu = cj.GetJSONFromEntity(crdb);
                        // This call is the only point where the method differs from
                        // DeleteCobroRecurrenteClienteCreditoById.
                        mvBll.InsertMovement_cliente("PEL_CobrosRecurrentes", "Débito automático", "U", cdgimnasio, CrObjOld, NewNewSu);
                        //fin insertar movimiento
                    }
                    //Insertar en la tabla Cancelacion plan

                    CancelacionPlanBll oCancelacionPlanBll = new CancelacionPlanBll(cdgimnasio);
                    gim_CancelacionPlan oCancelacionPlan = new gim_CancelacionPlan();
                    oCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                    oCancelacionPlan.can_intIdPlanCancelado = IdPlan;
                    oCancelacionPlan.can_intIdSucursal = IdSuc;
                    oCancelacionPlan.can_strIdentificacionCliente = oActiveCobro.cr_strIdentificacion;
                    oCancelacionPlan.can_strTipoCancelacion = Motivo.Trim();
                    oCancelacionPlan.cdgimnasio = cdgimnasio;
                    oCancelacionPlan.can_intCancelationType = 2;
                    oCancelacionPlan.can_id_recurrencia = idRecurrencia;
                    oCancelacionPlan.can_comentarios = comentarios;
                    oCancelacionPlanBll.InsertCancelacionPlan(oCancelacionPlan);

                    //insertamos los motivos seleccionados al cancelar pausar el plan
                    foreach (var motivo in motivos)
                    {
                        MotivosCancelDetalleBll motivoBll = new MotivosCancelDetalleBll(cdgimnasio);
                        gim_motivos_cancel_det motivoEntity = new gim_motivos_cancel_det();
                        motivoEntity.intFkIdCancelacion = oCancelacionPlan.can_IdCancelacion;
                        motivoEntity.intFkIdMotivo = Convert.ToInt32(motivo.value);
                        motivoEntity.strOtherDescription = motivo.description;
                        motivoBll.InsertMotivoCancel(motivoEntity);
                    }
                    //fin insertar

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// Cancels each active debit of the gym one at a time, each in its own contexts. A
        /// LogMovimientoDebitoAutomatico row is written after every successful cancellation, with
        /// the given user name.
        /// </summary>
        public bool deleteAllRecurrenceByGym(int cdgimnasio,string user)
        {
            try
            {
                LogMovimientoDebitoAutomatico log = new LogMovimientoDebitoAutomatico();
                LogMovimientoDebitoAutomaticoBll logBll = new LogMovimientoDebitoAutomaticoBll();
                List<PEL_CobrosRecurrentes> crs = new List<PEL_CobrosRecurrentes>();
                
                // Listado de todos los recurrentes del gimnasio
                crs = GetCobrosByGym(cdgimnasio);
                // variable que indica que tipo de cancelacion se enviara al metodo (Cancelacion recurrencia)
                int? motivoid = null;

                // Because && short-circuits, inactive rows skip DeleteCobroRecurrente entirely.
                // The overload chosen takes int? IdMotivoCancel and comments and has no try/catch,
                // so the first failure ends the loop while earlier cancellations stay committed.
                foreach (var item in crs)
                {
                    // Borra el cobro recurrente
                    if (item.cr_bitEstado == true && DeleteCobroRecurrente(item.cr_strIdentificacion, item.cr_intIdPlan, item.cr_intIdSucursal, item.cdgimnasio, "CANCELACION DÉBITO AUTOMÁTICO", item.cr_Id, motivoid, "Cambió la pasarela del gimnasio"))
                    {
                        //Inserta el log de eliminar el pagador recurrente
                        log = new LogMovimientoDebitoAutomatico();
                        // A fresh log object is created for each success, so every cancellation
                        // gets its own log row.
                        log.cdgimnasio = cdgimnasio;
                        log.IdentificacionCliente = item.cr_strIdentificacion;
                        log.FechaCreacion = DateTime.Now;
                        log.UsuarioCreacion = user;
                        log.Descripcion = "Cambio de pasarela del gimnasio";
                        logBll.Insert(log);
                    }

                }
                // Returns true once the loop finishes, including when the gym has no rows or only
                // inactive ones.
                return true;
            }
            catch (Exception e)
            {

                // Wraps any failure in a new Exception whose message includes the original one.
                // Cancellations and logs written before the failure are not undone.
                throw new Exception("No se pudieron elimninar los cobros recurrentes para esta pasarela. contacte el administrados del sistema(" + e.Message + ")");
            }
            
        }



        /// <summary>
        /// Returns true when any active row uses the token, comparing trimmed values on both sides.
        /// Inactive rows do not count.
        /// </summary>
        public bool TokenEnUso(string TokenId)
        {
            try
            {
                using (AbstractEntityDataContext oCtx = instanciaOBJCn())
                {
                    PEL_CobrosRecurrentes ocobro = new PEL_CobrosRecurrentes();
                    ocobro = oCtx.PEL_CobrosRecurrentes.FirstOrDefault(p => p.FK_strTokenUtilizado.Trim() == TokenId.Trim() && p.cr_bitEstado == true);
                    if (ocobro != null)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception is reported as false, the same answer as a token that is not in
                // use.
                return false;
            }
        }



        //Se instancia el objecto de conexion
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A gym code of 0 uses the parameterless constructor, and any other value, negative
            // included, goes to the gym-specific one. Callers own the returned context and dispose
            // it in their using blocks.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
