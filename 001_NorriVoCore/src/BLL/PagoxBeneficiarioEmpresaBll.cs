/*
 * Inserts one gim_PagosXbeneficiario row through the default data context and submits it
 * immediately.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class PagoxBeneficiarioEmpresaBll
    {
        public void Insert(gim_PagosXbeneficiario entidad)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                ctx.gim_PagosXbeneficiario.InsertOnSubmit(entidad);
                ctx.SubmitChanges();
            }
        }
    }
}
