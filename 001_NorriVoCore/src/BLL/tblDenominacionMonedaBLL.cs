using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The gym's currency denominations (bills and coins of each currency), used to count the cash
    /// of a till.
    /// </summary>
    public class tblDenominacionMonedaBLL
    {
        public List<tbl_Maestro_Denominacion_Moneda> obtenerTodos(int idEmpresa)
        {
            var lstReturn = new List<tbl_Maestro_Denominacion_Moneda>();
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                lstReturn = conn.tbl_Maestro_Denominacion_Moneda.Where(x => x.cdgimnasio == idEmpresa).ToList();
            }
            return lstReturn;
        }

        public void guardar(int idEmpresa, tbl_Maestro_Denominacion_Moneda dataNew)
        {
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                dataNew.cdgimnasio = idEmpresa;
                conn.tbl_Maestro_Denominacion_Moneda.InsertOnSubmit(dataNew);
                conn.SubmitChanges();
            }
        }

        /// <summary>
        /// Copies the currency and the description onto the gym's denomination with the same key.
        /// </summary>
        public void actualizar(int idEmpresa, tbl_Maestro_Denominacion_Moneda dataNew)
        {
            using (var conn = new AbstractEntityDataContext(idEmpresa))
            {
                var data = conn.tbl_Maestro_Denominacion_Moneda.Where(x => x.intPkIdDenominacionMoneda == dataNew.intPkIdDenominacionMoneda && x.cdgimnasio == idEmpresa).FirstOrDefault();

                data.intFkIdMoneda = dataNew.intFkIdMoneda;
                data.strDescipcion = dataNew.strDescipcion;

                conn.SubmitChanges();
            }
        }
    }
}
