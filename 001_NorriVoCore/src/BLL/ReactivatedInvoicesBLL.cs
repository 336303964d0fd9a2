/*
 * Reads, inserts and updates records of reactivated invoices, each call on a new data context
 * built by instanciaOBJCn. A record is looked up by its own id or by the combination of gym,
 * branch, invoice and dianId, and null is returned when none matches. Update reloads the stored
 * row and changes only its reactivationState.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ReactivatedInvoicesBLL
    {
        /// <summary>
        /// Zero selects the parameterless data context, and any other value selects the
        /// gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;
        public ReactivatedInvoicesBLL(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public ReactivatedInvoicesBLL()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// A new context comes back on every call, and the using block of the caller disposes it.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Retorna una reactivación a partir de su Id
        /// </summary>
        public ReactivatedInvoices GetReactivation(int reactivatedInvoicesId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                var reactivatedInvoice = objCn.ReactivatedInvoices
                    .Where(
                        ri =>
                            ri.reactivatedInvoicesId == reactivatedInvoicesId
                            )
                            .FirstOrDefault();

                return reactivatedInvoice;
            }
        }

        /// <summary>
        /// Retorna una reactivación con base en el identificador de la factura y la dian
        /// </summary>
        public ReactivatedInvoices GetReactivation(int gymId, int branchId, int invoiceId, int dianId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                // With no ordering, if several rows share these four values, nothing fixes which
                // one FirstOrDefault returns.
                var reactivatedInvoice = objCn.ReactivatedInvoices
                    .Where(
                        ri =>
                            ri.gymId == gymId
                            && ri.branchId == branchId
                            && ri.invoiceId == invoiceId
                            && ri.dianId == dianId
                            )
                            .FirstOrDefault();

                return reactivatedInvoice;
            }

        }

        /// <summary>
        /// Inserta el registro de reactivación de la factura
        /// </summary>
        public bool Insert(ReactivatedInvoices entityInsert)
        {
            // Returns true once SubmitChanges completes, and failures reach the caller as
            // exceptions.
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.ReactivatedInvoices.InsertOnSubmit(entityInsert);
                objCn.SubmitChanges();

                return true;
            }
        }

        /// <summary>
        /// Actualiza el estado de una reactivación
        /// </summary>
        public bool Update(ReactivatedInvoices entityUpdate)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // The row is reloaded into this context so its change is tracked. Only
                // reactivationState is copied from the argument, and an exception is thrown when
                // the id does not exist.
                var reactivation = objCn.ReactivatedInvoices
                    .Where(ri => ri.reactivatedInvoicesId == entityUpdate.reactivatedInvoicesId)
                    .FirstOrDefault();

                if (reactivation == null)
                {
                    throw new Exception("No se encontró la reactivación a actualizar.");
                }

                reactivation.reactivationState = entityUpdate.reactivationState;

                objCn.SubmitChanges();
                return true;
            }
        }


    }
}
