/*
 * Carries one branch's access control settings as a mutable data object with no logic: integer ids
 * and counts, text for branch name and state, and boolean flags.
 */
namespace NorriVo.Core.Entidades
{
    public class eAccessControlSettings
    {
        public int id { get; set; }
        public int branchId { get; set; }
        public string branchName { get; set; }
        /// <summary>
        /// Held as text rather than a flag, so any string value is accepted.
        /// </summary>
        public string employeeWithoutPlan { get; set; }
        public int noReentryTime { get; set; }
        public int giftDays { get; set; }
        public string state { get; set; }
        public bool bitValideContrato { get; set; }
        public bool bitConsentimientoInformado { get; set; }
        public bool bitConsentimientoDatosBiometricos { get; set; }
        public bool bitDatosVirtualesUsuario { get; set; }
    }
}
