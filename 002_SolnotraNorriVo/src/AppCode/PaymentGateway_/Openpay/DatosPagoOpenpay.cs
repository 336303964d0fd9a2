/*
 * Holds the data for one payment request (client, branch, plan, amounts, billing contact and
 * session details) as public settable properties with no logic, so each field keeps its type
 * default until a caller assigns it.
 */
namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Openpay
{
    public class DatosPagoOpenpay
    {
        /// <summary>
        /// idClient is text while idBranch and idPlan are ints, so client identifiers are not
        /// limited to numbers here.
        /// </summary>
        public string idClient { get; set; }
        public string typeIdentifi { get; set; }
        /// <summary>
        /// Defaults to 0, so an unset total cannot be told apart from an explicit zero.
        /// </summary>
        public decimal totalValue { get; set; }
        public string description { get; set; }
        public string currency { get; set; }
        public int idBranch { get; set; }
        public string nameBranch { get; set; }
        public int idPlan { get; set; }
        public string namePLan { get; set; }
        public int cdgimnasio { get; set; }
        /// <summary>
        /// Kept as an int rather than a bool, so this class does not restrict it to two values.
        /// </summary>
        public int automaticDebit { get; set; }
        public string ipAdress { get; set; }
        public string userAgent { get; set; }
        /// <summary>
        /// Stored as text, so no date parsing or format check happens when it is set.
        /// </summary>
        public string initDate { get; set; }
        public string typePay { get; set; }
        public string reference { get; set; }
        /// <summary>
        /// These four amounts and the two cashingAdmin amounts default to 0, and nothing in this
        /// class ties them to totalValue.
        /// </summary>
        public decimal value_SI { get; set; }
        public decimal valueAdi_SI { get; set; }
        public decimal value_CI { get; set; }
        public decimal valueAdi_CI { get; set; }
        public string email { get; set; }
        public string surname { get; set; }
        public string nameClient { get; set; }
        public string referredCode { get; set; }
        public string aggreementCode { get; set; }
        public string token { get; set; }
        public string authorizationCUS { get; set; }
        public string cokie { get; set; }
        public string sessionID { get; set; }
        /// <summary>
        /// Identifica el cobrador  invitado
        /// </summary>
        public int cashingAdminId { get; set; }
        public decimal cashingAdminCI { get; set; }
        public decimal cashingAdminSI { get; set; }
        /// <summary>
        /// Promocion aplicada a un pago
        /// </summary>
        public string actPromoCode { get; set; }
        /// <summary>
        /// Valor de la promocion
        /// </summary>
        public decimal? totalDescontado { get; set; }
        /// <summary>
        /// Direccion de cobro
        /// </summary>
        public string Direccion { get; set; }
        /// <summary>
        /// Celular de cobro
        /// </summary>
        public string Celular { get; set; }
        /// <summary>
        /// Pais de cobro
        /// </summary>
        public string Pais { get; set; }
        /// <summary>
        /// Like the other string properties, this is null until a caller sets it.
        /// </summary>
        public string NombreEmpresa { get; set; }
        /// <summary>
        /// Pais donde se encuentra el titular
        /// </summary>
        public string PaisTitutar { get; set; }
    }
}
