using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The currencies (gim_divisas). The list is the same for every gym; the gym only chooses the
    /// database that is read.
    /// </summary>
    public class tblDivisasBLL
    {
        public List<gim_divisas> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<gim_divisas>();
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                lstReturn = conn.gim_divisas.OrderBy(d => d.div_strDescripcion).ToList();
            }
            return lstReturn;
        }
    }
}
