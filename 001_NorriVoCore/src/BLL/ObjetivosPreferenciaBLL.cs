/*
 * Saves one tblObjetivosPreferencia row in its own default data context and returns true once
 * SubmitChanges completes.
 */
using System.Web;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class ObjetivosPreferenciaBll
    {
        public bool insertar(tblObjetivosPreferencia entidad)
        {
            using (AbstractEntityDataContext entity = new AbstractEntityDataContext())
            {
                entity.tblObjetivosPreferencia.InsertOnSubmit(entidad);
                entity.SubmitChanges();
                return true;
            }
        }
    }
}
