using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Linq;

namespace NorriVo.Core.BLL
{
    public class CobroRecurrenteBll
    {
        /// <summary>
        /// Zero selects the default data context; any other value opens the gym-specific one.
        /// </summary>
        int _cdgimnasio = 0;
        public CobroRecurrenteBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public CobroRecurrenteBll()
        {
            _cdgimnasio = 0;
        }

        AbstractEntityDataContext instanciaOBJCn()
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
        #region Obtener
        /// <summary>
        /// Returns the first active recurring charge for that identification in the gym, or null;
        /// inactive records are ignored even when they are the only ones.
        /// </summary>
        public PEL_CobrosRecurrentes GetCobroRecurrente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext Data = instanciaOBJCn())
            {
                PEL_CobrosRecurrentes Existe = Data.PEL_CobrosRecurrentes.Where(p => p.cr_strIdentificacion == Identificacion &&
                   p.cdgimnasio == cdgimnasio && p.cr_bitEstado == true).FirstOrDefault();
                return Existe;
            }
        }
        #endregion
    }
}
