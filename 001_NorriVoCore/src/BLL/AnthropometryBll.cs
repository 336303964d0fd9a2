/*
 * Looks up anthropometric constants for an age from the Anthropometry table, using a default data
 * context that is opened and disposed per call.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public class AnthropometryBll
    {
        public eGenericEntity getAnthropometry(int age, int sex)
        {
            using (AbstractEntityDataContext objCn = new AbstractEntityDataContext())
            {
                // Both age bounds are inclusive. The first matching row's ConstantC and ConstantM
                // are returned as text, and the result is null when no range covers the age.
                eGenericEntity query = objCn.Anthropometry
                                                .Where(a => age >= a.InitialAge && age <= a.FinalAge)
                                                .Select(a => new eGenericEntity() { id = a.AnthropometryID, value = a.ConstantC.ToString(), valueAux = a.ConstantM.ToString() }).FirstOrDefault();
                return query;
            }
        }
    }
}
