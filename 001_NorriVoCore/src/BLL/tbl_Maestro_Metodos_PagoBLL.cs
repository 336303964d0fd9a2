/*
 * Reads and writes the payment-method master table for a company. obtenerTodos returns the full
 * tbl_Maestro_Metodos_Pago rows, and obtenerTodosSelect turns them into eGenericaMaestros
 * id/description items with state fixed at 1 for selection lists. guardar inserts the caller's
 * entity unchanged. actualizar finds the stored row by the key in the passed entity and copies
 * over just its code and description.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class tbl_Maestro_Metodos_PagoBLL
    {
        public List<tbl_Maestro_Metodos_Pago> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<tbl_Maestro_Metodos_Pago>();
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                lstReturn = conn.tbl_Maestro_Metodos_Pago.ToList();
            }
            return lstReturn;
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            using (var conn = new AbstractEntityDataContext())
            {
                // ToList runs inside the using block, so the list is complete before the context
                // is disposed.
                var lstReturn = (from a in conn.tbl_Maestro_Metodos_Pago
                                 select new eGenericaMaestros
                                 {
                                     intId = a.intPkIdMetodoPago,
                                     strDescripcion = a.strDescripcion,
                                     bitEstado = 1
                                 }).ToList();
                return lstReturn;
            }
        }

        public void guardar(int idEmpresa, tbl_Maestro_Metodos_Pago dataNew)
        {
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                conn.tbl_Maestro_Metodos_Pago.InsertOnSubmit(dataNew);
                conn.SubmitChanges();
            }
        }

        public void actualizar(int idEmpresa, tbl_Maestro_Metodos_Pago dataNew)
        {
            var data = new tbl_Maestro_Metodos_Pago();

            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                // The found row is tracked by this context, so SubmitChanges writes back the two
                // assignments below. Other fields in dataNew have no effect.
                data = conn.tbl_Maestro_Metodos_Pago.Where(x => x.intPkIdMetodoPago == dataNew.intPkIdMetodoPago).FirstOrDefault();

                data.strCodigo = dataNew.strCodigo;
                data.strDescripcion = dataNew.strDescripcion;

                conn.SubmitChanges();
            }
        }
    }

}
