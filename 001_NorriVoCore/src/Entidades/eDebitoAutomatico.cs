/*
 * Display row for an automatic debit in which nearly every value is a string, including
 * numeroReintentos and the date fields. Only idDebitoAutomatico is an int and only bitestado is a
 * bool.
 */
namespace NorriVo.Core.Entidades
{
    public class eDebitoAutomatico 
    {
        public int idDebitoAutomatico { get; set; }
        public string identificacionCliente { get; set; }
        public string nombreCliente { get; set; }
        public string numeroTarjeta { get; set; }
        public string codigoPlan { get; set; }
        public string nombrePlan { get; set; }
        public string sucursal { get; set; }
        public string numeroReintentos { get; set; }
        public string fechaUltimoReintento { get; set; }
        public string fechaSiguientePago { get; set; }
        public string tipo { get; set; }
        public string idTipo { get; set; }
        /// <summary>
        /// state, estado and bitestado are three separate members, and nothing here keeps them in
        /// agreement, so code that sets one must set any others it relies on.
        /// </summary>
        public string state { get; set; }
        public string estado { get; set; }
        public bool bitestado { get; set; }
        public string clientAddress { get; set; }
        public string phone { get; set; }
        public string registrationDate { get; set; }
    }
}
