/*
 * Reads and inserts tblMovimientoRiesgoEspalda rows, each call on its own default
 * AbstractEntityDataContext.
 */
using System;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoRiesgoEspaldaBll
    {
        public tblMovimientoRiesgoEspalda getRegister(int IDRiesgoEspalda)
        {
            using (AbstractEntityDataContext objCN = new AbstractEntityDataContext())
            {
                // Returns null when no row has this intFkRiesgoEspalda; among several matches, the
                // row returned is whichever the unordered query yields first.
                tblMovimientoRiesgoEspalda movimientoRiesgoEspalda = (from d in objCN.tblMovimientoRiesgoEspalda where d.intFkRiesgoEspalda == IDRiesgoEspalda select d).FirstOrDefault();
                return movimientoRiesgoEspalda;
            }
        }
        public bool insertar(tblMovimientoRiesgoEspalda entidad)
        {
            // Any exception, from building the context through SubmitChanges, is caught and
            // reported only as false, and its details are lost.
            try
            {
                using (AbstractEntityDataContext objCN = new AbstractEntityDataContext())
                {
                    objCN.tblMovimientoRiesgoEspalda.InsertOnSubmit(entidad);
                    objCN.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
