/*
 * Inserts one tblMovimientoObjetivos row on a default AbstractEntityDataContext, submits it and
 * returns its intPkMovimientoObjetivo as read after the submit.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoObjetivoBll
    {
        public int insertarMovimientoObjetivo(tblMovimientoObjetivos entidad)
        {
            using (AbstractEntityDataContext objCN = new AbstractEntityDataContext()){
                objCN.tblMovimientoObjetivos.InsertOnSubmit(entidad);
                objCN.SubmitChanges();
                return entidad.intPkMovimientoObjetivo;
            }
        }
    }
}
