/*
 * Reads and writes the measurement-unit master table for a company. obtenerTodos returns the full
 * entity rows, while obtenerTodosSelect reduces them to eGenericaMaestros id/description pairs for
 * selection lists, always with state 1. guardar inserts an entity built by the caller, and
 * actualizar copies only the description and code onto the stored row with the same key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class tblUnidadMedidaBLL
    {
        public List<tbl_Maestro_Unidad_Medida> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<tbl_Maestro_Unidad_Medida>();
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                lstReturn = conn.tbl_Maestro_Unidad_Medida.ToList();
            }
            return lstReturn;
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            using (var conn = new AbstractEntityDataContext())
            {
                var lstReturn = (from a in conn.tbl_Maestro_Unidad_Medida
                                 select new eGenericaMaestros
                                 {
                                     intId = a.intPkIdUnidadMedida,
                                     strDescripcion = a.strDescipcion,
                                     bitEstado = 1
                                 }).ToList();
                return lstReturn;
            }
        }

        /// <summary>
        /// The entity is inserted exactly as the caller built it; nothing here sets its company or
        /// its key.
        /// </summary>
        public void guardar(int idEmpresa, tbl_Maestro_Unidad_Medida dataNew)
        {
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                conn.tbl_Maestro_Unidad_Medida.InsertOnSubmit(dataNew);
                conn.SubmitChanges();
            }
        }

        public void actualizar(int idEmpresa, tbl_Maestro_Unidad_Medida dataNew)
        {
            var data = new tbl_Maestro_Unidad_Medida();

            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                // The key inside dataNew selects the row. Only strDescipcion and strCodigo are
                // copied, and every other field of dataNew is ignored.
                data = conn.tbl_Maestro_Unidad_Medida.Where(x => x.intPkIdUnidadMedida == dataNew.intPkIdUnidadMedida).FirstOrDefault();

                data.strDescipcion = dataNew.strDescipcion;
                data.strCodigo = dataNew.strCodigo;

                conn.SubmitChanges();
            }
        }
    }

}
