/*
 * Inserts one sports history movement row in its own data context and returns the key value the
 * entity carries after SubmitChanges.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoAntecedenteDeportivoBll
    {
        public int insertarMovimientoAntecedenteDeportivo(tblMovimientoAntecedentesDeportivos entidad)
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                dx.tblMovimientoAntecedentesDeportivos.InsertOnSubmit(entidad);
                dx.SubmitChanges();
                return entidad.intPkMovimientoAntecedentesDeportivos;
            }
        }
    }
}
