/*
 * Reads and records plan cancellations. Each method obtains its context from instanciaOBJCn: gym
 * code 0 from the parameterless constructor selects the default context, and any other code
 * selects the gym-specific one. Lookups are by client, type, plan and branch, or by recurring
 * charge. A date-range listing is delegated to InformeBll's client projection report.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL {
    public class CancelacionPlanBll {
        int _cdgimnasio = 0;
        public CancelacionPlanBll(int cdgimnasio) {
            this._cdgimnasio = cdgimnasio;
        }

        public CancelacionPlanBll() {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Instancia para el objeto contexto LINQ
        /// </summary>
        /// <returns></returns>
        AbstractEntityDataContext instanciaOBJCn() {
            if (_cdgimnasio == 0) {
                return new AbstractEntityDataContext();
            } else {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Retorna la cancelación de plan
        /// </summary>
        /// <param name="Identificacion">La identifiación del cliente</param>
        /// <param name="Tipo">Tipo de la cancelación</param>
        /// <param name="IdPlan">El Id del plan</param>
        /// <param name="IdSucursal">El Id de la sucursal</param>
        /// <param name="cdgimnasio">El código del gimnasio</param>
        /// <returns></returns>
        public gim_CancelacionPlan GetCancelacion(string Identificacion, string Tipo, int IdPlan, int IdSucursal, int cdgimnasio) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                // Trims both the stored and the passed identification and type, so padding on
                // either side does not prevent a match; plan, branch and gym must be equal.
                return db.gim_CancelacionPlan.FirstOrDefault(p => p.can_strIdentificacionCliente.Trim() == Identificacion.Trim() &&
                                                              p.can_strTipoCancelacion.Trim() == Tipo.Trim() &&
                                                              p.can_intIdPlanCancelado == IdPlan &&
                                                              p.can_intIdSucursal == IdSucursal &&
                                                              p.cdgimnasio == cdgimnasio);
            }
        }
        public DataTable GetCancelacionBySucursalFecha(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta) {
            using (instanciaOBJCn()) {
                InformeBll informeBll = new InformeBll(cdgimnasio);
                DataSet ds = new DataSet();
                // Reuses the projection report with the "Cancelacion" option for the branch and
                // date range, and hands back its first table.
                ds = informeBll.GetDatosInformeProyeccionClientes(cdgimnasio, idSucursal, fechaDesde, fechaHasta, 0, "Cancelacion");
                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
                // A result with no tables gives an empty DataTable, so callers never receive null
                // here.
                return new DataTable();
            }
        }
        /// <summary>
        /// The latest cancellation recorded for the recurring charge idRecurrencia in the gym, with
        /// the client's name, the cancellation text as tipo, the employee's comments as motivo and
        /// its date and time; null when there is none.
        /// </summary>
        public Entidades.eCancelacionPlan GetCancelacionByRecurrencia(int idRecurrencia, int cdgimnasio) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                var can = db.gim_CancelacionPlan.Where(p => p.cdgimnasio == cdgimnasio && p.can_id_recurrencia == idRecurrencia)
                    .OrderByDescending(p => p.can_dtmFechaCancelacion).FirstOrDefault();
                if (can == null)
                    return null;
                // The client is matched on the exact stored identification, without the trimming
                // GetCancelacion applies. A missing client yields an empty name, but the
                // cancellation is still returned.
                var cli = db.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && c.cli_identifi == can.can_strIdentificacionCliente)
                    .Select(c => new { c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }).FirstOrDefault();
                return new Entidades.eCancelacionPlan {
                    identificacion = can.can_strIdentificacionCliente,
                    nombre = cli == null ? "" : ((cli.cli_nombres ?? "") + " " + (cli.cli_primer_apellido ?? "") + " " + (cli.cli_segundo_apellido ?? "")).Trim(),
                    tipo = can.can_strTipoCancelacion,
                    motivo = can.can_comentarios,
                    fechaCancela = can.can_dtmFechaCancelacion.ToShortDateString(),
                    horaCancela = can.can_dtmFechaCancelacion.ToShortTimeString(),
                    idCancelacion = can.can_IdCancelacion
                };
            }
        }
        public bool InsertCancelacionPlan(gim_CancelacionPlan cancelacion) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                db.gim_CancelacionPlan.InsertOnSubmit(cancelacion);
                db.SubmitChanges();
                // Returns true once SubmitChanges completes; failures surface as exceptions.
                return true;
            }
        }
    }

}
