/*
 * Maintains evaluation result entries for a company, each a free-text description plus an active
 * flag. guardar inserts a new tblResultadoEvaluacion row, and actualizar overwrites the
 * description and flag of the row with the given key. Both commit in their own
 * AbstractEntityDataContext and then reread the whole table, so the caller receives the refreshed
 * list. obtenerTodos returns the same projection without changing anything, mapping each row to an
 * eGenericaMaestros item with state 1 or 0.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class tblResultadoEvaluacionBLL
    {
        public List<eGenericaMaestros> guardar(string strDescipcion, int estado,int idEmpresa)
        {

            // The description is stored exactly as given. estado 1 means active, and any other
            // value means inactive.
            var dataNew = new tblResultadoEvaluacion()
            {
                cdgimnasio = idEmpresa,
                intPkIdResultadoEvaluacion = 0,
                strDescipcion = strDescipcion,
                bitEstado = estado == 1
            };
            var lstReturn = new List<eGenericaMaestros>();
            using (var db = new AbstractEntityDataContext(idEmpresa))
            {
                db.tblResultadoEvaluacion.InsertOnSubmit(dataNew);
                // The commit comes before the reread, so the returned list already contains the
                // new entry.
                db.SubmitChanges();

                var data = (from a in db.tblResultadoEvaluacion
                            select new eGenericaMaestros
                            {
                                intId = a.intPkIdResultadoEvaluacion,
                                strDescripcion = a.strDescipcion,
                                bitEstado = a.bitEstado == true ? 1 : 0
                            }).ToList();

                lstReturn = data;
            }
            return lstReturn;
        }
        public List<eGenericaMaestros> actualizar(int id, string strDescipcion,int estado, int idEmpresa)
        {

            var dataNew = new tblResultadoEvaluacion();
            var lstReturn = new List<eGenericaMaestros>();

            using (var db = new AbstractEntityDataContext(idEmpresa))
            {
                // The row found by its key stays attached to this context, so the assignments
                // below become an UPDATE when SubmitChanges runs.
                dataNew = db.tblResultadoEvaluacion.Where(x => x.intPkIdResultadoEvaluacion == id).FirstOrDefault();

                dataNew.strDescipcion = strDescipcion;
                dataNew.bitEstado = estado == 1;

                db.SubmitChanges();

                var data = (from a in db.tblResultadoEvaluacion
                            select new eGenericaMaestros
                            {
                                intId = a.intPkIdResultadoEvaluacion,
                                strDescripcion = a.strDescipcion,
                                bitEstado = a.bitEstado == true ? 1 : 0
                            }).ToList();

                lstReturn = data;

            }
            return lstReturn;
        }

        public List<eGenericaMaestros> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<eGenericaMaestros>();
            using (var db = new AbstractEntityDataContext())
            {
                // ToList materializes the projection inside the using block, because the query
                // cannot run once the context is disposed.
                var data = (from a in db.tblResultadoEvaluacion
                            select new eGenericaMaestros
                            {
                                intId = a.intPkIdResultadoEvaluacion,
                                strDescripcion = a.strDescipcion,
                                bitEstado = a.bitEstado == true ? 1 : 0
                            }).ToList();

                lstReturn = data;
            }
            return lstReturn;
        }
    }
}
