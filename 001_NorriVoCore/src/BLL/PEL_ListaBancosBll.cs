/*
 * Reads a gym's bank list from PEL_Lista_Bancos sorted by bank name, as full rows or as code/name
 * pairs, using the parameterless data context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class PEL_ListaBancosBll
    {
        public List<PEL_Lista_Bancos> GetListaDeBancos(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                return ((from bancos in objCn.PEL_Lista_Bancos where bancos.cdgimnasio == cdgimnasio orderby bancos.lstb_NombreBanco select bancos).ToList());
            }
        }

        public List<eBancs> GetListaDeBancosMaestro(int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                // Projects each bank to an eBancs with only codigo and nombre set, keeping the
                // name ordering.
                return ((from bancos in objCn.PEL_Lista_Bancos where bancos.cdgimnasio == cdgimnasio orderby bancos.lstb_NombreBanco 
                        select new eBancs() { codigo = bancos.lstb_CodigoBanco,nombre = bancos.lstb_NombreBanco}).ToList());
            }
        }
    }
}
