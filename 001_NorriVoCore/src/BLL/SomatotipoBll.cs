using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The somatotype options (tblSomatotipo) offered in the clinic history. The list is shared by
    /// every gym: the table has no gym column.
    /// </summary>
    public class SomatotipoBll
    {
        /// <summary>
        /// Returns the somatotypes as id/name pairs typed as object, for callers that bind generic
        /// lists.
        /// </summary>
        public List<object> getDynamic()
        {
            using (var contex = new AbstractEntityDataContext())
            {
                var t = (from s in contex.tblSomatotipo
                         select new eGenericEntity
                         {
                             id = s.intPKSomatotipo,
                             value = s.strDescripcion
                         }).ToList();
                return t.Cast<object>().ToList();
            }
        }

        /// <summary>
        /// Returns the somatotypes as a table with the columns intPKSomatotipo and strDescripcion.
        /// </summary>
        public DataTable consultarSomatotipos()
        {
            using (var contex = new AbstractEntityDataContext())
            {
                var lsSomatotipos = contex.tblSomatotipo.Select(s => new { s.intPKSomatotipo, s.strDescripcion }).ToList();

                DataTable dtTable = new DataTable();
                FuncionesGenerales OBJFG = new FuncionesGenerales();
                dtTable = OBJFG.LINQToDataTable(lsSomatotipos);
                dtTable.TableName = "Somatotipo";

                return dtTable;
            }
        }
    }
}
