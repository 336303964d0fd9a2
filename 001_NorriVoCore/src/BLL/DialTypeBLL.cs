/*
 * Reads the dial types, sorted by description, into eDialType objects holding only the description
 * and the key, through a data context chosen by the gym code given at construction.
 */
using NorriVoCore.Helpers;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
namespace NorriVo.Core.BLL
{
    public class DialTypeBll
    {
        /// <summary>
        /// Zero means no gym was given and makes instanciaOBJCn use the parameterless context, so
        /// new DialTypeBll(0) acts like new DialTypeBll().
        /// </summary>
        private int _cdgimnasio = 0;
        public DialTypeBll(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public DialTypeBll() {
            _cdgimnasio = 0;
        }
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }
        public List<eDialType> GetDialTypes()
        {
            var dialTypes = new List<eDialType>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The sort and projection are part of the query, and ToList runs it before the
                // context is disposed; an empty table gives an empty list.
                dialTypes = db.DialTypes.OrderBy(dt => dt.description)
                              .Select(
                                        dt => new eDialType()
                                        {
                                            description = dt.description,
                                            dialTypeId = dt.PK_DialTypeId
                                        }
                              ).ToList();
            }
            return dialTypes;
        }
    }
}
