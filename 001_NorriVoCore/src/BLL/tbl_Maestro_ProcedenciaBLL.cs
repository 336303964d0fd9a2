/*
 * Gives read-only access to the origin master table. obtenerTodos returns the full
 * tbl_Maestro_Procedencia rows for a company, and obtenerTodosSelect maps them to
 * eGenericaMaestros items that use the description as text and state 1 for every item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class tbl_Maestro_ProcedenciaBLL
    {
        public List<tbl_Maestro_Procedencia> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<tbl_Maestro_Procedencia>();
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                lstReturn = conn.tbl_Maestro_Procedencia.ToList();
            }
            return lstReturn;
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            var lstReturn = new List<eGenericaMaestros>();
            using (var conn = new AbstractEntityDataContext())
            {
                // The query is materialized before the context is disposed. An empty table yields
                // an empty list, not null.
                lstReturn = (from a in conn.tbl_Maestro_Procedencia
                             select new eGenericaMaestros
                             {
                                 intId = a.intPkIdProcedencia,
                                 strDescripcion = a.strDescripcion,
                                 bitEstado = 1
                             }).ToList();
            }
            return lstReturn;
        }
    }
}
