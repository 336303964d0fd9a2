using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Clase de la gestion de los codigos promocionales
    /// </summary>
    public class MaestroCodigosPromocionalesBll
    {
        /// <summary>
        /// retorna el codigo promocional por id
        /// </summary>
        /// <param name="idcodigo">id buscado</param>
        /// <returns></returns>
        public tblMaestroCodigosPromocionales Get(int idcodigo)
        {
            using (var context = new AbstractEntityDataContext())
            {
                 // Returns null when the id does not exist.
                 return context.tblMaestroCodigosPromocionales.Where(p => p.CodigoID == idcodigo).FirstOrDefault();
            }

        }

        /// <summary>
        /// Retorna todos los codigos de la tabla
        /// </summary>
        /// <returns></returns>
        public List<tblMaestroCodigosPromocionales> Get()
        {
            using (var context = new AbstractEntityDataContext())
            {
                // Deferred loading is turned off so the entities returned do not try to load
                // related data through a context that will already be disposed. Their related
                // properties stay unloaded.
                context.DeferredLoadingEnabled = false;
                List<tblMaestroCodigosPromocionales> data = context.tblMaestroCodigosPromocionales.Select(MC=>MC).ToList();
                return data;
            }

        }
    }
}
