using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Master lists of EPS and prepaid health plans.
    /// </summary>
    public class eDataMaster
    {
        /// <summary>
        /// Lista todas las eps agregadas o para trabajar con ella
        /// </summary>
        public List<EKeyValue> listEPS { get; set; }


        /// <summary>
        /// Lista todas las prepagadas agregadas o para trabajar con ella
        /// </summary>
        public List<EKeyValue> listSecure { get; set; }
    }
}
