namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// Bank account data for automatic debit.
    /// </summary>
    public class eDataDebitAccount
    {

        /// <summary>
        /// Tipo de identifiacion del titular de la cuenta
        /// </summary>
        public int holderIdType { get; set; }

        /// <summary>
        /// Identificacion del titular de la cuenta
        /// </summary>
        public string holderID { get; set; }


        /// <summary>
        /// Nombre del titular
        /// </summary>
        public string holderName { get; set; }


        /// <summary>
        /// Id cliente al que aparece en allenor
        /// </summary>
        public string clientID { get; set; }

        /// <summary>
        /// Id banco
        /// </summary>
        public int bankID { get; set; }

        /// <summary>
        /// Tipo de cuenta ( Ahorros/Corriente )
        /// </summary>
        public int accountType { get; set; }


        /// <summary>
        /// Numero de cuenta
        /// </summary>
        public string numberAccount { get; set; }


        /// <summary>
        /// Confirmacion del número de cuenta
        /// </summary>
        public string confirmNumberAccount { get; set; }

    }
}
