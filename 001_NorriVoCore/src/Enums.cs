namespace NorriVo.Core
{
    /// <summary>
    /// Enumerations that pages import with "using static NorriVo.Core.Enums".
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// Payment methods of the automatic debit list (Empleado/Informacion/DebitoAutomatico).
        /// </summary>
        public enum MethodPayments
        {
            CreditCard = 1,
            DebitAccount = 2,
            InAccount = 3,
            MercadoPago = 4
        }

        /// <summary>
        /// Registration state of an automatic debit account, passed to spDebitAccount as @registrationState.
        /// </summary>
        public enum RegistrationState
        {
            AVAILABLE = 1
        }
    }
}
