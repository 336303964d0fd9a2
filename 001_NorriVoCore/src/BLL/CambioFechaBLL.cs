/*
 * Stores date-change records and computes the next per-branch sequence number for them. Insert
 * opens its context through instanciaOBJCn, which is chosen by the gym code given to the
 * constructor. GetNextId always opens the default context and filters by the gym and branch passed
 * in.
 */
using NorriVo.Core.DAL;
using System;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class CambioFechaBLL
    {
        int _cdgimnasio = 0;

        public CambioFechaBLL(int gymId) {
            _cdgimnasio = gymId;
        }

        public CambioFechaBLL() {
            this._cdgimnasio = 0;
        }
        /// <summary>
        /// Instancia para el objeto contexto LINQ
        /// </summary>
        /// <returns></returns>
        AbstractEntityDataContext instanciaOBJCn()
        {
            // Zero, set by the parameterless constructor, selects the default context; any other
            // value goes to the gym-specific constructor.
            if (_cdgimnasio == 0) {
                return new AbstractEntityDataContext();
            } else {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }



        public bool Insert(gim_cambio_fecha iEntity) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                db.gim_cambio_fecha.InsertOnSubmit(iEntity);
                db.SubmitChanges();
                return true;
            }
        }

        public int GetNextId(int gymId, int branchId) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                int cons_cambio = 0;
                try {

                    var max = from cf in db.gim_cambio_fecha
                              where cf.cdgimnasio == gymId && cf.cambio_sucursal == branchId
                              select cf.cons_cambio;
                    // With no rows the sequence starts at 1; otherwise it is one above the largest
                    // value, so existing 1, 2 and 5 give 6.
                    if (max.ToList().Count == 0) {
                        cons_cambio = 1;
                    } else {
                        cons_cambio = max.Max() + 1;
                    }

                    return cons_cambio;
                } catch (Exception) {
                    return 0;
                }

            }
        }

    }
}
