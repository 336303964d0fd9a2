using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Permite trabajar con los parametros de los perimetros de un gimnasio.
    /// </summary>
  public  class MaestroPerimetrosBll
    {
        /// <summary>
        /// Obtiene un Perimetro dado su nombre
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>

        public tblMaestroPerimetros GetByName(string name)
        {
            using (var context = new DAL.AbstractEntityDataContext())
            {
                // The match ignores case and surrounding spaces, and it considers inactive rows
                // too, unlike GetAll. A null name throws before the query runs. When more than one
                // description matches, whichever row comes first is returned.
                var m = context.tblMaestroPerimetros.Where(x => x.strDescripcion.ToString().Trim().ToLower() == name.Trim().ToLower()).FirstOrDefault();
                return m;
            }
        }
        /// <summary>
        /// Obtiene todos los perimetros registrados
        /// </summary>
        /// <returns></returns>
        public List<tblMaestroPerimetros> GetAll()
        {
            using (var context = new DAL.AbstractEntityDataContext())
            {
                // Only active perimeters are returned, in display order (intOrden).
                var m = context.tblMaestroPerimetros.Where(p => p.bitActivo == true).OrderBy(p=>p.intOrden).ToList();
                return m;
            }
        }
    }
}
