/*
 * Holds a gym code and builds data contexts from it: a zero code, set by the parameterless
 * constructor, gives the default context, and any other code gives a context opened for that gym.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Suprema;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class BridgeBLL
    {
        private int _cdgimnasio = 0;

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

        public BridgeBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public BridgeBLL()
        {
            _cdgimnasio = 0;
        }
        
    }
}
