/*
 * Reads and inserts tblMovimientoRiesgoCaderaSuperior rows. Each call opens and disposes its own
 * default AbstractEntityDataContext, and no gym code is involved.
 */
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoRiesgoCaderaSuperiorBll
    {
        public tblMovimientoRiesgoCaderaSuperior get(int IdRiesgoCaderaSuperior)
        {
            using(AbstractEntityDataContext objCN = new AbstractEntityDataContext()){
                // Returns null when no row has this intFkRiesgoCaderaSuperior; because the query
                // has no ordering, any one of several matches may be returned.
                tblMovimientoRiesgoCaderaSuperior movimientoRiesgoCaderaSuperior = objCN.tblMovimientoRiesgoCaderaSuperior.FirstOrDefault(d => d.intFkRiesgoCaderaSuperior == IdRiesgoCaderaSuperior);
                return movimientoRiesgoCaderaSuperior;
             } 
        }

        public bool insertar(tblMovimientoRiesgoCaderaSuperior entidad)
        {
            using(AbstractEntityDataContext objCN = new AbstractEntityDataContext()){
                objCN.tblMovimientoRiesgoCaderaSuperior.InsertOnSubmit(entidad);
                // A failed submit throws an exception rather than returning false.
                objCN.SubmitChanges();
                return true;
            }
        }
    }
}
