using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class PlanesUsuarioBll
    {
        #region constructores
        private int _cdgimnasio = 0;

        public PlanesUsuarioBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public PlanesUsuarioBll()
        {
            _cdgimnasio = 0;
        }
        #endregion

        #region private Methods
        private AbstractEntityDataContext instanciaOBJCn()
        {
            return (_cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }
        #endregion
    }
}
