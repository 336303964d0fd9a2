/*
 * Returns every company responsibility row, unfiltered and unordered, from the database chosen by
 * the constructor's gym code. ToList runs the query before the using block disposes the context,
 * which a deferred query returned to the caller could not survive.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System.Collections.Generic;
    using System.Linq;

    public class CompanyResponsabilitiesBLL
    {
        private int _cdgimnasio = 0;

        public CompanyResponsabilitiesBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public CompanyResponsabilitiesBLL()
        {
            _cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        public List<gim_companyResponsabilities> GetResponsabilities()
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                return _objCn.gim_companyResponsabilities.ToList();
            }
        }
    }
}
