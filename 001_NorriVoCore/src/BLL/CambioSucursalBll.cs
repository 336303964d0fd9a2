/*
 * Reads and writes branch-change records for a client. Every method opens its context through
 * instanciaOBJCn, so the gym code from the constructor chooses the context, while the cdgimnasio
 * parameter filters the rows.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL {
    public class CambioSucursalBll {
        int _cdgimnasio = 0;

        public CambioSucursalBll() {
            this._cdgimnasio = 0;

        }

        public CambioSucursalBll(int cdgimnasio) {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// instaciaBDContext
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
        /// Only the passed identification is trimmed before comparing; the stored column is
        /// compared unchanged.
        /// </summary>
        public List<gim_cambio_sucursal> listchangebranch(int cdgimnasio, string identificacion) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                return (from csu in db.gim_cambio_sucursal where csu.cdgimnasio == cdgimnasio && csu.identification == identificacion.Trim() select csu).ToList();
            }
        }

        public bool Insert(gim_cambio_sucursal cambio) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                db.gim_cambio_sucursal.InsertOnSubmit(cambio);
                db.SubmitChanges();
                // Returns true once SubmitChanges completes; a failed save surfaces as an
                // exception, not as false.
                return true;
            }
        }

        /// <summary>
        /// Runs the same query as listchangebranch, filtering by gym and trimmed identification.
        /// </summary>
        public List<gim_cambio_sucursal> listchangebranchApi(int cdgimnasio, string identificacion) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                return (from csu in db.gim_cambio_sucursal where csu.cdgimnasio == cdgimnasio && csu.identification == identificacion.Trim() select csu).ToList();
            }
        }
    }
}
