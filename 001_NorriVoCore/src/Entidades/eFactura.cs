/*
 * Invoice input that carries each amount twice, with _SI and _CI forms, for the main value, the
 * additional value, cashingAdmin and commissionDA. The flags firstInvoice, updatePreviousInvoices,
 * isElectronicInvoicing and PlanSimultaneo sit beside these amounts.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eFactura
    {
        public int IdPlan { get; set; }
        public int IdSucursal { get; set; }        
        public string Identificacion { get; set; }
        public string FormaPago { get; set; }
        /// <summary>
        /// Amounts are decimal, so a value like 0.1 is stored exactly, unlike the double amounts in
        /// eGeneralReports.
        /// </summary>
        public decimal Valor_SI { get; set; }
        public decimal Valor_CI { get; set; }
        public decimal ValorAdi_SI { get; set; }
        public decimal ValorAdi_CI { get; set; }
        public DateTime FechaInicio { get; set; }
        public string ReferenciaPagoWeb { get; set; }
        public int cdgimnasio { get; set; }
        /// <summary>
        /// FechaInicio is a DateTime but fechaVcto is a string, so the two dates must be handled
        /// differently.
        /// </summary>
        public string fechaVcto { get; set; }
        public int cashingAdminId { get; set; }
        public decimal cashingAdminCI { get; set; }
        public decimal cashingAdminSI { get; set; }
        public bool firstInvoice { get; set; }
        public bool updatePreviousInvoices { get; set; }
        public decimal commissionDAValueCI { get; set; }
        public decimal commissionDAValueSI { get; set; }
        public bool isElectronicInvoicing { get; set; }
        public int TechnologicalSupplierID { get; set; }
        public bool PlanSimultaneo { get; set; }
    }
}
