/*
 * Reads the product identification-type master table
 * (tbl_Maestro_Tipo_Identificaciones_Productos). Each method loads every row with ToList before
 * its context is disposed. obtenerTodos returns the entities, and obtenerTodosSelect maps them to
 * eGenericaMaestros.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class tbl_Maestro_Tipo_Identificaciones_ProductosBLL
    {
        public List<tbl_Maestro_Tipo_Identificaciones_Productos> obtenerTodos(int idEmpresa)
        {

            List<tbl_Maestro_Tipo_Identificaciones_Productos> res = new List<tbl_Maestro_Tipo_Identificaciones_Productos>();
            // idEmpresa is passed to the context constructor here, unlike obtenerTodosSelect,
            // which uses the parameterless context.
            using (AbstractEntityDataContext CN = new AbstractEntityDataContext(idEmpresa))
            {

                res = CN.tbl_Maestro_Tipo_Identificaciones_Productos.ToList();

            }
            return res;
        }


        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            using (AbstractEntityDataContext CN = new AbstractEntityDataContext())
            {
                var query =
                    (from o in CN.tbl_Maestro_Tipo_Identificaciones_Productos
                     select new eGenericaMaestros                         
                     { intId = o.intPkIdTipoIdProducto, strDescripcion = o.strDescripcion, bitEstado = 1 }).ToList();
                // It is safe to return from inside using because ToList has already read the rows
                // before the context is disposed.
                return query;
            }
        }
    }
}
