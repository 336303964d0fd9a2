using NorriVo.Core.DAL;
using System;
using System.Linq;

namespace NorriVo.Core.BLL {
    /// <summary>
    /// Keeps at most one pending automatic-debit cancellation per client and gym; Insert enforces
    /// this.
    /// </summary>
    public class CancelaRecurrenciaBll {
        /// <summary>
        /// Obtiene una cancelación de reccurrencia dada una identificación
        /// </summary>
        /// <param name="identifi">Cédula del cliente</param>
        /// <param name="cdgimnasio">Código del gimnasio</param>
        /// <returns>La cancelación</returns>
        public gim_cancela_recurrencia GetByIdentificacion(string identifi, int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                return db.gim_cancela_recurrencia.FirstOrDefault(p => p.gim_identificacion_cliente == identifi && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Inserta una solicitud para cancelación de débito automático de un cliente
        /// </summary>
        /// <param name="cancelarecurrencia"></param>
        /// <returns></returns>
        public gim_cancela_recurrencia Insert(gim_cancela_recurrencia cancelarecurrencia) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_cancela_recurrencia cancelacion = new gim_cancela_recurrencia();
                cancelacion = db.gim_cancela_recurrencia.FirstOrDefault(p => p.gim_identificacion_cliente == cancelarecurrencia.gim_identificacion_cliente && p.cdgimnasio == cancelarecurrencia.cdgimnasio);
                // A request already pending for the same client and gym throws rather than adding
                // a second one.
                if (cancelacion != null)
                    throw new Exception("No se puede insertar la cancelación de débito automático debido a que ya existe una cancelación pendiente");
                db.gim_cancela_recurrencia.InsertOnSubmit(cancelarecurrencia);
                db.SubmitChanges();
                return cancelarecurrencia;
            }
        }

        /// <summary>
        /// Elimina una cancelación de débito auto
        /// </summary>
        /// <param name="cli_identifi">La identificación del cliente</param>
        /// <param name="cdgimnasio">El código del gimnasio</param>
        /// <returns></returns>
        public bool DeleteByIdentificacionYGym(string cli_identifi, int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_cancela_recurrencia cancelacion = db.gim_cancela_recurrencia.FirstOrDefault(p => p.gim_identificacion_cliente == cli_identifi && p.cdgimnasio == cdgimnasio);
                if (cancelacion != null)
                    db.gim_cancela_recurrencia.DeleteOnSubmit(cancelacion);
                db.SubmitChanges();
                return true;
            }
        }
    }
}
