using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL {
    /// <summary>
    /// A gym code of 0 selects the parameterless data context; any other value is passed to the
    /// context constructor.
    /// </summary>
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
            // Both sides are trimmed, so padding on stored or passed values does not stop a match.
            // Null Identificacion or Tipo throws. Returns the first match or null.
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                return db.gim_CancelacionPlan.FirstOrDefault(p => p.can_strIdentificacionCliente.Trim() == Identificacion.Trim() &&
                                                              p.can_strTipoCancelacion.Trim() == Tipo.Trim() &&
                                                              p.can_intIdPlanCancelado == IdPlan &&
                                                              p.can_intIdSucursal == IdSucursal &&
                                                              p.cdgimnasio == cdgimnasio);
            }
        }
        /// <summary>
        /// The report comes from InformeBll with type "Cancelacion" and branch filter 0; the
        /// context opened here is not used by the query. An empty DataTable is returned when no
        /// table comes back.
        /// </summary>
        public DataTable GetCancelacionBySucursalFecha(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta) {
            using (instanciaOBJCn()) {
                InformeBll informeBll = new InformeBll(cdgimnasio);
                DataSet ds = new DataSet();
                ds = informeBll.GetDatosInformeProyeccionClientes(cdgimnasio, idSucursal, fechaDesde, fechaHasta, 0, "Cancelacion");
                if (ds.Tables.Count > 0)
                    return ds.Tables[0];
                return new DataTable();
            }
        }
        public bool InsertCancelacionPlan(gim_CancelacionPlan cancelacion) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                db.gim_CancelacionPlan.InsertOnSubmit(cancelacion);
                db.SubmitChanges();
                return true;
            }
        }
    }

}
