using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;


namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Unlike the template class, a new context is opened and disposed for each call.
    /// </summary>
    public class ModComPrioridadesBll
    {
        private int _cdgimnasio = 0;

        /// <summary>
        /// Constructor que recibe la cadena de conexión del Cliente
        /// </summary>
        /// <param name="cdgimnasio"></param>
        public ModComPrioridadesBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Constructor de la Clase
        /// </summary>
        public ModComPrioridadesBll()
        {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Obtenemos el listado de Prioridades
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public IQueryable GetPrioridades(int cdgimnasio)
        {
            // The table has no gym column: the gym's rows are those of the gym's own database.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                var query = from Prioridades in db.gim_ModCom_prioridades
                            select Prioridades;

                // Materialized before the context is disposed, since a deferred query would fail
                // once the using block ends.
                return query.ToList().AsQueryable();
            }
        }

        /// <summary>
        /// Obtenemos el listado de Prioridades por gimnasio
        /// </summary>
        /// <param name="cdgimnasio">Código del Gimnasio</param>
        /// <returns></returns>
        public List<gim_ModCom_prioridades> GetPrioridadesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // The gym's rows are those of the gym's own database, which this context opens.
                var query = from Prioridades in db.gim_ModCom_prioridades                            
                            select Prioridades;

                return query.ToList();
            }
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Zero, set by the parameterless constructor, selects the default connection; any
            // other value opens that gym's context.
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }
    }
}
