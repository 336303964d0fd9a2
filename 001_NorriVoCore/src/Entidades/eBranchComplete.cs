/*
 * Flat, logic-free property bag for one branch record: identifiers, contact text, location ids,
 * flags and assorted codes, tokens and settings. Nothing here validates or sets defaults, so an
 * unset int reads 0, an unset bool false and an unset string null. Callers must tell "not
 * provided" apart from a real zero or false on their own.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eBranchComplete {
        public string gymNit { get; set; }
        public bool active { get; set; }
        public int id { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string address { get; set; }
        public string employeeId { get; set; }
        public int dianId { get; set; }
        public int dianWebId { get; set; }
        /// <summary>
        /// endHour is kept as text, so its format and any comparison are up to the caller.
        /// </summary>
        public string endHour { get; set; }
        public string field1 { get; set; }
        public string field2 { get; set; }
        public string field3 { get; set; }
        public string infraestructureId { get; set; }
        public string centerTGId { get; set; }
        public string tokenTG { get; set; }

        /// <summary>
        /// These location ids are non-nullable ints, so a missing location appears as 0, not null.
        /// </summary>
        public int departmentId { get; set; }
        public int cityId { get; set; }
        public int countryId { get; set; }

        public string codIntC { get; set; }
        /// <summary>
        /// txtfechaApert is a string and is not parsed here.
        /// </summary>
        public string txtfechaApert { get; set; }
        public string codcentC { get; set; }
        public string codInfCob { get; set; }
        public string codigo { get; set; }
        public int divisa { get; set; }
        public bool imprime { get; set; }
        public bool swPreapertura { get; set; }

        public string healthAdministratorEntityCode { get; set; }
        public string nameHealthAdministratorEntity { get; set; }
        public string codeHealthServiceProvider { get; set; }
        public string paymentMethods { get; set; }
        public string schedule { get; set; }

        public bool applyCommissionDebitAccount { get; set; }
        public int commissionDebitAccountId { get; set; }
        public string EstablishmentInvoiceNumber { get; set; }
        public string apiTokenForTechnologicalSupplier { get; set; }

        public int intCodigoConfNotaCredito { get; set; }
        public int barrioId { get; set; }
        public int localidadId { get; set; }
        public int intfkCodigoDianNoElectronica { get; set; }
        public int intFkIdDocumentoSoporte { get; set; }
    }
}
