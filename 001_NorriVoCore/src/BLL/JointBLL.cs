/*
 * Reads every Joint row through a fresh data context and returns each one as an eGenericEntity,
 * with id taken from JointID and value from Name, typed as object.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class JointBll
    {
        public List<object> getDynamic()
        {
            using(AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                return ctx.Joint.Select(r => new eGenericEntity { id = r.JointID, value = r.Name }).ToList<object>();
            }
        }
    }
}
