/*
 * Reads and inserts tblMovimientoRiesgoCaderaInferior rows. Each call opens and disposes its own
 * default AbstractEntityDataContext, and no gym code is involved.
 */
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoRiesgoCaderaInferiorBll
    {
        public tblMovimientoRiesgoCaderaInferior getRegisterMRCI(int IdRiesgoCaderaInferior)
        {
            using(AbstractEntityDataContext objCN = new AbstractEntityDataContext()){
                // Returns null when no row has this intFkRiesgoCaderaInferior; because the query
                // has no ordering, any one of several matches may be returned.
                tblMovimientoRiesgoCaderaInferior movimientoRiesgoCaderaInferior = objCN.tblMovimientoRiesgoCaderaInferior.FirstOrDefault(d => d.intFkRiesgoCaderaInferior == IdRiesgoCaderaInferior);
                return movimientoRiesgoCaderaInferior;
            }
        }

        public bool insertar(tblMovimientoRiesgoCaderaInferior entidad)
        {
            using(AbstractEntityDataContext objCN = new AbstractEntityDataContext()){
                objCN.tblMovimientoRiesgoCaderaInferior.InsertOnSubmit(entidad);
                // A failed submit throws an exception, so true is the only value this method
                // returns.
                objCN.SubmitChanges();
                return true;
            }
        }
    }
}
