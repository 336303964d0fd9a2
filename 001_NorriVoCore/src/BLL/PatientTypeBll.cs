/*
 * Declares an empty PatientTypeBll with only a parameterless constructor.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class PatientTypeBll
    {
        public PatientTypeBll()
        {
        }
    }
}
