/*
 * Reads and writes cancellation reason details through data contexts chosen from a company code
 * set at construction. SelectMotivosCancel lists the reason rows of one cancellation and turns
 * each reason code into text through MotivoCancelacionDescripcion, which opens a further context
 * for every row it resolves.
 */
using System.Collections.Generic;
using System.Linq;

using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class MotivosCancelDetalleBll
    {
        /// <summary>
        /// A value of 0, set by the parameterless constructor, selects the default data context.
        /// </summary>
        private int _cdgimnasio = 0;
        public MotivosCancelDetalleBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public MotivosCancelDetalleBll()
        {
            this._cdgimnasio = 0;
        }
        public List<eMotivosCancel> SelectMotivosCancel(int idCancelacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext dx = instanciaOBJCn())
            {
                return (from mot in dx.gim_motivos_cancel_det
                        where mot.intFkIdCancelacion == idCancelacion
                        select new eMotivosCancel()
                        {
                            // The description lookup takes the cdgimnasio argument, not the stored
                            // field, so the company filter can differ from the one used to pick
                            // the context.
                            text = MotivoCancelacionDescripcion(mot.intFkIdMotivo, cdgimnasio),
                            description = mot.strOtherDescription
                        }).ToList();
            }
        }

        public string MotivoCancelacionDescripcion(int? idCancel, int cdgimnasio)
        {
            using (AbstractEntityDataContext dx = instanciaOBJCn())
            {
                gim_motivoscancel DescriptionCancelar = (from p in dx.gim_motivoscancel where (p.cdgimnasio == cdgimnasio) && (p.motcancel_codigo == idCancel) select p).FirstOrDefault();

                // Falls back to "Otro" when no reason matches that company and code, or when the
                // match has a null description.
                return DescriptionCancelar == null ? "Otro" : DescriptionCancelar.motcancel_descripcion == null ? "Otro" : DescriptionCancelar.motcancel_descripcion;
            }
        }

        public bool InsertMotivoCancel(gim_motivos_cancel_det cancelacion)
        {
            using (AbstractEntityDataContext dx = instanciaOBJCn())
            {
                dx.gim_motivos_cancel_det.InsertOnSubmit(cancelacion);
                dx.SubmitChanges();
                // Reached only if SubmitChanges does not throw, so a failed insert raises an
                // exception instead of returning false.
                return true;
            }
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }
    }
}
