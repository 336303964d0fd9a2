/*
 * Looks up the first biometric registration data row whose cdgimnasio matches the given gym code,
 * returning null when none matches.
 */
using NorriVo.Core.DAL;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class DatosRegistroBiometricoBll
    {
        public gim_datos_regbiometrico GetDatosRegBio(int cdgimnasio)
        {
            using (var _db = new AbstractEntityDataContext())
            {
                return _db.gim_datos_regbiometrico.FirstOrDefault(p => p.cdgimnasio==cdgimnasio);
            }
        }
    }
}
