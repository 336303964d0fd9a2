/*
 * Reads and changes the recurring debit charge rows (PEL_CobroRecuDebito) of a gym through LINQ to
 * SQL. Every method opens its own data context from instanciaOBJCn and disposes it before
 * returning, so a returned entity outlives the context that loaded it. Lookups filter by
 * identification, gym code, active flag or row id. Updates load the stored row by id or by
 * identification, copy fields onto it and submit. The cancel methods set crd_activa to false,
 * submit, and then record a cancellation through CancelacionPlanBll. UpdateFecha and
 * DeleteCobroRecurrenteClienteDebitoById also log before and after JSON through MovementsBll, and
 * GetListaCobroRecurrenteCliente joins rows in memory with clients, plans and branches.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class CobroRecuDebitoBll
    {
        /// <summary>
        /// Gym code that decides which data context instanciaOBJCn builds; 0, set by the
        /// parameterless constructor, selects the default context.
        /// </summary>
        int _cdgimnasio = 0;
        public CobroRecuDebitoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public CobroRecuDebitoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call, the parameterless one when _cdgimnasio is 0 and the
        /// gym overload otherwise; each caller wraps it in using and so owns its disposal.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0) { return new AbstractEntityDataContext(); }
            else { return new AbstractEntityDataContext(_cdgimnasio); }
        }

        /// <summary>
        /// First row for the identification in the gym, whatever its active flag, or null. The
        /// identification is compared exactly, without trimming, and with several rows no ordering
        /// decides which one is returned.
        /// </summary>
        public PEL_CobroRecuDebito GetCobroRecuDebito(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {

                PEL_CobroRecuDebito tRet = ctx.PEL_CobroRecuDebito.FirstOrDefault(p => p.crd_strIdentificacion == Identificacion && p.crd_cdgimnasio == cdgimnasio);
                return tRet;
            }
        }

        /// <summary>
        /// The client's active recurring debit charges in the gym (the rows the client's recurring
        /// payments grid lists, keyed by crd_intPlan and crd_intSucursal); an empty list, never
        /// null, when there are none.
        /// </summary>
        public List<PEL_CobroRecuDebito> GetListaCobrosDebitoByCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // The identification is trimmed on both sides inside the query, so padding in the
                // stored or passed value does not stop a match; ToList runs the query before the
                // context is disposed.
                return ctx.PEL_CobroRecuDebito.Where(p => p.crd_strIdentificacion.Trim() == Identificacion.Trim() && p.crd_cdgimnasio == cdgimnasio && p.crd_activa == true).ToList();
            }
        }

        /// <summary>
        /// Like GetCobroRecuDebito, but only rows with crd_activa true count, so it returns null
        /// when the client has only inactive charges.
        /// </summary>
        public PEL_CobroRecuDebito GetCobroRecuDebitoActivo(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {

                PEL_CobroRecuDebito tRet = ctx.PEL_CobroRecuDebito.FirstOrDefault(p => p.crd_strIdentificacion == Identificacion && p.crd_cdgimnasio == cdgimnasio && p.crd_activa == true);
                return tRet;
            }
        }

        /// <summary>
        /// Matches the row id alone, across gyms; the overload below also requires crd_cdgimnasio
        /// to match and gives null for a row of another gym.
        /// </summary>
        public PEL_CobroRecuDebito GetCobroRecuDebitobyId(int IdCobroDebito)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {

                PEL_CobroRecuDebito tRet = ctx.PEL_CobroRecuDebito.FirstOrDefault(p => p.crd_intId == IdCobroDebito);
                return tRet;
            }
        }

        public PEL_CobroRecuDebito GetCobroRecuDebitobyId(int IdCobroDebito, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {

                PEL_CobroRecuDebito tRet = ctx.PEL_CobroRecuDebito.FirstOrDefault(p => p.crd_intId == IdCobroDebito && p.crd_cdgimnasio == cdgimnasio);
                return tRet;
            }
        }

        /// <summary>
        /// Every row of the gym, active and inactive, loaded before the context closes.
        /// </summary>
        public List<PEL_CobroRecuDebito> listaPEL_Lote(int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                return ctx.PEL_CobroRecuDebito.Where(cob => cob.crd_cdgimnasio == cdgimnasio).ToList();
            }
        }

        /// <summary>
        /// Copies the plan, branch, both dates, state, inscription, active flag and pending flag
        /// from the passed object onto the stored row with the same crd_intId. Identification and
        /// gym code keep their stored values. Throws when no row has that id, and logs no movement.
        /// </summary>
        public void Update(PEL_CobroRecuDebito CobroDebito)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito Paises = new PEL_CobroRecuDebito();
                Paises = (from p in ctx.PEL_CobroRecuDebito
                          where p.crd_intId == CobroDebito.crd_intId
                          select p).FirstOrDefault();
                if (Paises == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                Paises.crd_intPlan = CobroDebito.crd_intPlan;
                Paises.crd_intSucursal = CobroDebito.crd_intSucursal;
                Paises.crd_FechaSiguientePago = CobroDebito.crd_FechaSiguientePago;
                Paises.crd_FechaUltimoReintento = CobroDebito.crd_FechaUltimoReintento;
                Paises.crd_intEstado = CobroDebito.crd_intEstado;
                Paises.crd_pla_inscripcion = CobroDebito.crd_pla_inscripcion;
                Paises.crd_activa = CobroDebito.crd_activa;
                Paises.crd_cobropendiente = CobroDebito.crd_cobropendiente;
                // The retry count always goes back to 0 here, whatever value the passed object
                // carries.
                Paises.crd_Reintentos = 0;
                ctx.SubmitChanges();
            }
            
        }

        /// <summary>
        /// Makes the same field copy and retry reset as Update, and also writes a "Cambio fecha"
        /// update movement with the row as JSON before and after the change, for the row's own gym.
        /// It returns true on success and throws when the row is missing, never returning false.
        /// </summary>
        public Boolean UpdateFecha(PEL_CobroRecuDebito CobroDebito)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito Paises = new PEL_CobroRecuDebito();
                Paises = (from p in ctx.PEL_CobroRecuDebito
                          where p.crd_intId == CobroDebito.crd_intId
                          select p).FirstOrDefault();
                if (Paises == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                Entidades.ePEL_CobroRecuDebito eCobroDebBef = new Entidades.ePEL_CobroRecuDebito();
                // The before image has to be taken here, ahead of the assignments below; taken
                // later, RegBef would already hold the new values.
                eCobroDebBef = eCobroDebBef.getEntityWithoutFK(Paises);
                MovementsBll MovBll = new MovementsBll(Paises.crd_cdgimnasio);
                Helpers.ConvertEntityToJSON<Entidades.ePEL_CobroRecuDebito> ConvertJson = new Helpers.ConvertEntityToJSON<Entidades.ePEL_CobroRecuDebito>();
                string RegBef = ConvertJson.GetJSONFromEntity(eCobroDebBef);
                Paises.crd_intPlan = CobroDebito.crd_intPlan;
                Paises.crd_intSucursal = CobroDebito.crd_intSucursal;
                Paises.crd_FechaSiguientePago = CobroDebito.crd_FechaSiguientePago;
                Paises.crd_FechaUltimoReintento = CobroDebito.crd_FechaUltimoReintento;
                Paises.crd_intEstado = CobroDebito.crd_intEstado;
                Paises.crd_pla_inscripcion = CobroDebito.crd_pla_inscripcion;
                Paises.crd_activa = CobroDebito.crd_activa;
                Paises.crd_cobropendiente = CobroDebito.crd_cobropendiente;
                Paises.crd_Reintentos = 0;

                
                ctx.SubmitChanges();
                // The after image comes from the saved row. The movement is written only once
                // SubmitChanges has returned, so a failed save leaves no movement.
                eCobroDebBef = eCobroDebBef.getEntityWithoutFK(Paises);
                string RegAfter = ConvertJson.GetJSONFromEntity(eCobroDebBef);
                MovBll.InsertMovement("PEL_CobroRecuDebito", "Cambio fecha", "U", Paises.crd_cdgimnasio, RegBef, RegAfter);
                return true;
            }
        }

        /// <summary>
        /// Ordering by crd_activa descending puts active rows ahead of inactive ones, so an
        /// inactive row is changed only when the client has no active one in the gym. The next
        /// payment date and the last retry date both get the given date, and retries reset to 0.
        /// </summary>
        public void UpdateFechaSiguiente(string Identificacion, DateTime FechaSiguiente, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito crDebito = new PEL_CobroRecuDebito();
                crDebito = (from p in ctx.PEL_CobroRecuDebito
                          where p.crd_strIdentificacion == Identificacion && p.crd_cdgimnasio == cdgimnasio
                          orderby p.crd_activa descending
                          select p).FirstOrDefault();
                if (crDebito == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                crDebito.crd_Reintentos = 0;
                crDebito.crd_FechaSiguientePago = FechaSiguiente;
                crDebito.crd_FechaUltimoReintento = FechaSiguiente;
                ctx.SubmitChanges();
            }
        }

        /// <summary>
        /// Changes only the next payment date of the row with that id; retries and the last retry
        /// date keep their stored values. Throws when the id is not found.
        /// </summary>
        public void UpdateFechaSiguientePago(int IdCobroRecDebito, DateTime FechaSiguiente)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito crDebito = new PEL_CobroRecuDebito();
                crDebito = (from p in ctx.PEL_CobroRecuDebito
                            where p.crd_intId == IdCobroRecDebito
                            select p).FirstOrDefault();
                if (crDebito == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                crDebito.crd_FechaSiguientePago = FechaSiguiente;
                ctx.SubmitChanges();
            }
        }

        /// <summary>
        /// Deactivates rather than deletes. The client's row, picked active first as in
        /// UpdateFechaSiguiente, gets crd_activa false and is submitted. Then a cancellation is
        /// inserted with the plan and branch passed by the caller, the trimmed reason and the
        /// current time. Both steps run after the submit, so a null Motivo failing at Trim, or a
        /// failing cancellation insert, leaves the row inactive without a cancellation record.
        /// </summary>
        public Boolean DeleteCobroRecurrenteDebito(string Identificacion, int IdPlan, int IdSuc, int cdgimnasio, String Motivo)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito crDebito = new PEL_CobroRecuDebito();
                crDebito = (from p in ctx.PEL_CobroRecuDebito
                            where p.crd_strIdentificacion == Identificacion && p.crd_cdgimnasio == cdgimnasio
                            orderby p.crd_activa descending
                            select p).FirstOrDefault();
                if (crDebito == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                crDebito.crd_activa = false;
                ctx.SubmitChanges();
                //Insertar plan en la tabla de planes cancelados
                CancelacionPlanBll CancelBll = new CancelacionPlanBll(cdgimnasio);
                gim_CancelacionPlan PlanCanc = new gim_CancelacionPlan();
                PlanCanc.can_dtmFechaCancelacion = DateTime.Now;
                PlanCanc.can_intIdPlanCancelado = IdPlan;
                PlanCanc.can_intIdSucursal = IdSuc;
                PlanCanc.can_strIdentificacionCliente = Identificacion;
                PlanCanc.can_strTipoCancelacion = Motivo.Trim();
                PlanCanc.cdgimnasio = cdgimnasio;
                CancelBll.InsertCancelacionPlan(PlanCanc);
                return true;
            }
        }

        /// <summary>
        /// Same steps as DeleteCobroRecurrenteDebito, except that the cancelled plan and branch
        /// come from the selected row itself. They are read before the flag changes.
        /// </summary>
        public Boolean DeleteCobroRecurrenteClienteDebito(string Identificacion, int cdgimnasio, String Motivo)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito crDebito = new PEL_CobroRecuDebito();
                crDebito = (from p in ctx.PEL_CobroRecuDebito
                            where p.crd_strIdentificacion == Identificacion && p.crd_cdgimnasio == cdgimnasio
                            orderby p.crd_activa descending
                            select p).FirstOrDefault();
                if (crDebito == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                int IdPlan = crDebito.crd_intPlan;
                int IdSuc = crDebito.crd_intSucursal;
                crDebito.crd_activa = false;
                ctx.SubmitChanges();
                //Insertar plan en la tabla de planes cancelados
                CancelacionPlanBll CancelBll = new CancelacionPlanBll(cdgimnasio);
                gim_CancelacionPlan PlanCanc = new gim_CancelacionPlan();
                PlanCanc.can_dtmFechaCancelacion = DateTime.Now;
                PlanCanc.can_intIdPlanCancelado = IdPlan;
                PlanCanc.can_intIdSucursal = IdSuc;
                PlanCanc.can_strIdentificacionCliente = Identificacion;
                PlanCanc.can_strTipoCancelacion = Motivo.Trim();
                PlanCanc.cdgimnasio = cdgimnasio;
                CancelBll.InsertCancelacionPlan(PlanCanc);
                return true;
            }
        }

        /// <summary>
        /// Selects one row by id alone; cdgimnasio only sets the gym of the movement and of the
        /// cancellation. The row is deactivated and a "Cobro recurrente" update movement is logged
        /// with JSON before and after. The cancellation then carries the row's own identification,
        /// plan, branch and the recurrence id. The result is whatever InsertCancelacionPlan
        /// returns, not a fixed true.
        /// </summary>
        public Boolean DeleteCobroRecurrenteClienteDebitoById(int cdgimnasio, String Motivo, int idRecurrencia)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                PEL_CobroRecuDebito crDebito = new PEL_CobroRecuDebito();
                crDebito = (from p in ctx.PEL_CobroRecuDebito
                            where p.crd_intId == idRecurrencia
                            select p).FirstOrDefault();
                if (crDebito == null)
                    throw new Exception("No se encontró el cobroDebito a editar.");
                int IdPlan = crDebito.crd_intPlan;
                int IdSuc = crDebito.crd_intSucursal;
                Entidades.ePEL_CobroRecuDebito eCobroRecDebBef = new Entidades.ePEL_CobroRecuDebito();
                eCobroRecDebBef = eCobroRecDebBef.getEntityWithoutFK(crDebito);
                MovementsBll MovBll = new MovementsBll(cdgimnasio);
                Helpers.ConvertEntityToJSON<Entidades.ePEL_CobroRecuDebito> ConvertJson = new Helpers.ConvertEntityToJSON<Entidades.ePEL_CobroRecuDebito>();
                string RegBef = ConvertJson.GetJSONFromEntity(eCobroRecDebBef);
                crDebito.crd_activa = false;
                ctx.SubmitChanges();
                eCobroRecDebBef = eCobroRecDebBef.getEntityWithoutFK(crDebito);
                string RegAfter = ConvertJson.GetJSONFromEntity(eCobroRecDebBef);
                MovBll.InsertMovement("PEL_CobroRecuDebito", "Cobro recurrente", "U", cdgimnasio, RegBef, RegAfter);
                //Insertar plan en la tabla de planes cancelados
                CancelacionPlanBll CancelBll = new CancelacionPlanBll(cdgimnasio);
                gim_CancelacionPlan PlanCanc = new gim_CancelacionPlan();
                PlanCanc.can_dtmFechaCancelacion = DateTime.Now;
                PlanCanc.can_intIdPlanCancelado = IdPlan;
                PlanCanc.can_intIdSucursal = IdSuc;
                PlanCanc.can_strIdentificacionCliente = crDebito.crd_strIdentificacion;
                PlanCanc.can_strTipoCancelacion = Motivo.Trim();
                PlanCanc.cdgimnasio = cdgimnasio;
                PlanCanc.can_id_recurrencia = idRecurrencia;
                return CancelBll.InsertCancelacionPlan(PlanCanc);
            }
        }


        /// <summary>
        /// Adds the passed entity as a new row and submits at once; no field is defaulted and no
        /// movement is logged here.
        /// </summary>
        public void Insert(PEL_CobroRecuDebito CobroDebito)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                ctx.PEL_CobroRecuDebito.InsertOnSubmit(CobroDebito);
                ctx.SubmitChanges();
            }
        }

        /// <summary>
        /// The client's bank debit recurring charges (PEL_CobroRecuDebito, tipo "D") in the
        /// automatic debit list's shape. An empty identification lists every client of the gym.
        /// </summary>
        public List<Entidades.eDebitoAutomatico> GetListaCobroRecurrenteCliente(int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // The query stays composable until ToList. The identification filter is added only
                // for a non-blank value, which is trimmed and then compared exactly.
                IQueryable<PEL_CobroRecuDebito> q = ctx.PEL_CobroRecuDebito.Where(p => p.crd_cdgimnasio == cdgimnasio);
                if (!string.IsNullOrWhiteSpace(Identificacion))
                {
                    string ident = Identificacion.Trim();
                    q = q.Where(p => p.crd_strIdentificacion == ident);
                }
                // Rows come newest first by id. Clients are then fetched in one query for the
                // distinct identifications, and all plans and branches of the gym are loaded once.
                // This lets the per-row lookups below run in memory instead of querying per row.
                var cobros = q.OrderByDescending(p => p.crd_intId).ToList();
                var ids = cobros.Select(c => c.crd_strIdentificacion).Distinct().ToList();
                var clientes = ctx.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && ids.Contains(c.cli_identifi))
                    .Select(c => new { c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido, c.cli_direccio, c.cli_celular, c.cli_telefono }).ToList();
                var planes = ctx.gim_planes.Where(p => p.cdgimnasio == cdgimnasio).Select(p => new { p.pla_codigo, p.pla_descripc }).ToList();
                var sucursales = ctx.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio).Select(s => new { s.suc_intpkIdentificacion, s.suc_strNombre }).ToList();

                // Each charge becomes one eDebitoAutomatico. A plan or branch with no match gives
                // an empty name through ??. The card number is always masked as "****", dates use
                // dd/MM/yyyy, and tipo and idTipo are always "D".
                return cobros.Select(c =>
                {
                    // A charge whose client was not loaded leaves cli null, which gives an empty
                    // name, address and phone below.
                    var cli = clientes.FirstOrDefault(x => x.cli_identifi == c.crd_strIdentificacion);
                    // Comparing with true means only a true flag counts as active; anything else
                    // shows as "Inactivo" in both state and estado.
                    bool activa = c.crd_activa == true;
                    return new Entidades.eDebitoAutomatico
                    {
                        idDebitoAutomatico = c.crd_intId,
                        identificacionCliente = c.crd_strIdentificacion,
                        nombreCliente = cli == null ? "" : ((cli.cli_nombres ?? "") + " " + (cli.cli_primer_apellido ?? "") + " " + (cli.cli_segundo_apellido ?? "")).Trim(),
                        numeroTarjeta = "****",
                        codigoPlan = c.crd_intPlan.ToString(),
                        nombrePlan = planes.Where(p => p.pla_codigo == c.crd_intPlan).Select(p => p.pla_descripc).FirstOrDefault() ?? "",
                        sucursal = sucursales.Where(s => s.suc_intpkIdentificacion == c.crd_intSucursal).Select(s => s.suc_strNombre).FirstOrDefault() ?? "",
                        numeroReintentos = c.crd_Reintentos.ToString(),
                        fechaUltimoReintento = c.crd_FechaUltimoReintento.ToString("dd/MM/yyyy"),
                        fechaSiguientePago = c.crd_FechaSiguientePago.ToString("dd/MM/yyyy"),
                        tipo = "D",
                        idTipo = "D",
                        state = activa ? "Activo" : "Inactivo",
                        estado = activa ? "Activo" : "Inactivo",
                        bitestado = activa,
                        clientAddress = cli == null ? "" : cli.cli_direccio,
                        phone = cli == null ? "" : (string.IsNullOrWhiteSpace(cli.cli_celular) ? cli.cli_telefono : cli.cli_celular),
                        registrationDate = ""
                    };
                }).ToList();
            }
        }
    }
}
