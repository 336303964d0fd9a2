/*
 * Lists every BackRisk row as an eGenericEntity that pairs its BackRiskID with its Name. The list
 * holds dynamic objects, so callers read the id and value members at run time.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class BackRiskBll
    {
        public List<dynamic> getDynamic() {
            using (AbstractEntityDataContext datos = new AbstractEntityDataContext())
            {
                var query = datos.BackRisk.Select(br => new eGenericEntity()
                {
                    id = br.BackRiskID,
                    value = br.Name
                }).ToList<dynamic>();
                return query;
            }
        }

    }
}
