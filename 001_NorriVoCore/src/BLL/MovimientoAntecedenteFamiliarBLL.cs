/*
 * Inserts one family history movement row in its own data context and returns the key value the
 * entity carries after SubmitChanges.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoAntecedenteFamiliarBll
    {
        public int insertarMovimientoAntecedenteFamiliar(tblMovimientoAntecedentesFamiliares entidad)
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                dx.tblMovimientoAntecedentesFamiliares.InsertOnSubmit(entidad);
                dx.SubmitChanges();
                return entidad.intPkMovimientoAntecedentesFamiliares;
            }
        }
    }
}
