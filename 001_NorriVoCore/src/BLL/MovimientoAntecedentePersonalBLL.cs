/*
 * Inserts one personal history movement row in its own data context and returns the key value the
 * entity carries after SubmitChanges.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoAntecedentePersonalBll
    {
        public int insertarMovimientoAntecedentePersonal(tblMovimientoAntecedentesPersonales entidad)
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                dx.tblMovimientoAntecedentesPersonales.InsertOnSubmit(entidad);
                dx.SubmitChanges();
                return entidad.intPkMovimientoAntecedentesPersonales;
            }
        }
    }
}
