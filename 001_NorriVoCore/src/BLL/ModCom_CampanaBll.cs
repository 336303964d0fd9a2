/*
 * Reads and inserts marketing campaign rows of gim_ModCom_campana, opening a fresh data context
 * for each call. Which context is opened depends on the gym code given to the constructor.
 */
using System.Linq;
using System.Collections.Generic;
using NorriVo.Core.DAL;


namespace NorriVo.Core.BLL
{
    public class ModCom_campanaBll
    {
        int _cdgimnasio = 0;

        public ModCom_campanaBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public ModCom_campanaBll()
        {
            _cdgimnasio = 0;
        }

        public List<gim_ModCom_campana> GetByListaCampanas(int cdgimnasio)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
            // Returns the gym's own campaigns together with those stored under gym 0, ordered by
            // gym code; for gym 7, the gym-0 rows come before the gym-7 rows.
            var query = (from z in dc.gim_ModCom_campana
                      where z.cdgimnasio == cdgimnasio || z.cdgimnasio == 0
                      orderby z.cdgimnasio
                      select z);

            return query.ToList();
            }

        }
        /// <summary>
        /// Returns true once SubmitChanges succeeds; a failed insert throws instead of returning
        /// false.
        /// </summary>
        public bool insertarCampana(NorriVo.Core.DAL.gim_ModCom_campana entidad)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                dc.gim_ModCom_campana.InsertOnSubmit(entidad);
                dc.SubmitChanges();
                return true;
            }
        }

        #region Metodos genericos
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();

            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
        #endregion
    

    }

}
