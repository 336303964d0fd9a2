/*
 * Reads the terminal types, sorted by description, into eTerminalType objects carrying just the
 * description and the key, through a context picked from the gym code set at construction.
 */
using NorriVo.Core.Helpers;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;
namespace NorriVo.Core.BLL
{
    public class TerminalTypeBll
    {
        private int _cdgimnasio = 0;
        public TerminalTypeBll(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public TerminalTypeBll() {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Any nonzero gym code, negative ones included, goes to the gym-specific constructor; only
        /// zero falls back to the parameterless one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }
        public List<eTerminalType> GetTerminalTypes()
        {
            var terminalTypes = new List<eTerminalType>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // ToList runs the sorted projection while the context is still open, so the
                // returned list is complete before disposal.
                terminalTypes = db.TerminalTypes.OrderBy(tt => tt.description)
                              .Select(tt => new eTerminalType()
                                            {
                                                description = tt.description 
                                               ,terminalTypeId = tt.PK_TerminalTypeId
                                            }
                              ).ToList();
            }
            return terminalTypes;
        }
    }
}
