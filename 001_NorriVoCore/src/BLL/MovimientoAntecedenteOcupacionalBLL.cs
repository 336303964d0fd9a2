/*
 * Inserts one occupational history movement row in its own data context and returns the key value
 * the entity carries after SubmitChanges.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoAntecedenteOcupacionalBll
    {
        public int insertarMovimientoAntecedenteOcupacional(tblMovimientoAntecedentesOcupacionales entidad)
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                dx.tblMovimientoAntecedentesOcupacionales.InsertOnSubmit(entidad);
                dx.SubmitChanges();
                return entidad.intPkMovimientoAntecedentesOcupacionales;
            }
        }
    }
}
