using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class LogApiPAYUBll
    {
        /// <summary>
        /// Stores one PayU API answer (raw and as converted) with the method and reference it
        /// belongs to. It returns true or throws.
        /// </summary>
        public bool insert(eLogApiPAYU log)
        {
            using (var context = new AbstractEntityDataContext())
            {
                LogApiPAYU entidad = new LogApiPAYU
                {
                    ResponseApi = log.responseApi,
                    ResponseConvertion = log.responseConvertion,
                    Method = log.method,
                    Reference = log.reference,
                    cdgimnasio = log.cdgimnasio
                };
                context.LogApiPAYU.InsertOnSubmit(entidad);
                context.SubmitChanges();

                return true;
            }
        }
    }
}
