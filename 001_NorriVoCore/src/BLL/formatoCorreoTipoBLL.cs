/*
 * Returns every gim_Formato_Correo_tipo row sorted by tipo_fc_codigo, materializing the list
 * before the single-use data context is disposed.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class FormatoCorreoTipoBLL
    {
        public List<DAL.gim_Formato_Correo_tipo> GetListFormatosCorreo()
        {
            using (AbstractEntityDataContext aedc = new AbstractEntityDataContext())
            {
                return aedc.gim_Formato_Correo_tipo.OrderBy(cp => cp.tipo_fc_codigo).ToList();
            }
        }
    }
}
