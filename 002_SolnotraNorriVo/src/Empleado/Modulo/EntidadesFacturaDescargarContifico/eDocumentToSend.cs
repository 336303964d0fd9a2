/*
 * Flat input record for one outgoing electronic document, carrying customer, company and seller
 * data, totals, dates, and the detail and payment lists. eElectronicDocumentBLL reads a subset of
 * it to fill an eElectronicDocument and passes the whole object to the person, product and payment
 * helpers. ePaymentBLL reads paymentMethodDetail from it.
 */
using System;
using System.Collections.Generic;

namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eDocumentToSend
    {
        public string IdentificationType { get; set; }
        public string Identification { get; set; }
        public string DV { get; set; }
        public string taxSystemID { get; set; }
        public string PersonTypeID { get; set; }
        public string clientName { get; set; }
        public string personFirstName { get; set; }
        public string personFamilyName { get; set; }
        public string cityName { get; set; }
        public string clientAddress { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        public int DaysOff { get; set; }
        public string taxTypeIVA { get; set; }
        public string taxCategory { get; set; }
        public double discountValue { get; set; }
        public double discountPercent { get; set; }
        public double IVAPercent { get; set; }
        /// <summary>
        /// Appears in descripcion after documentDescription and a space, and is zero-padded to nine
        /// digits as the last part of documento.
        /// </summary>
        public int electronicDocumentId { get; set; }
        public int invoiceNumber { get; set; }
        public int branchId { get; set; }
        public int dian { get; set; }
        public string gim_nit { get; set; }
        public int TechnologicalSupplierID { get; set; }
        public int gymId { get; set; }
        public string DocumentID { get; set; }
        public string CUFE { get; set; }
        public int invoiceId { get; set; }
        public string prefix { get; set; }
        public long ResolutionNumber { get; set; }
        /// <summary>
        /// Formatted as dd/MM/yyyy into fecha_emision only when documentType is "FAC".
        /// </summary>
        public DateTime creationDate { get; set; }
        /// <summary>
        /// Added to VATValue and rounded to two places to give the payload total.
        /// </summary>
        public double value { get; set; }

        public string formaPago { get; set; }
        public string moneda { get; set; }
        public string description { get; set; }
        public int ConceptCreditNoteID { get; set; }
        /// <summary>
        /// Copied unchanged into the payload's pos field.
        /// </summary>
        public string apiToken { get; set; }
        /// <summary>
        /// Copied to tipo_documento and also switched on, where "FAC" and "NCT" select which date
        /// and extra fields are set.
        /// </summary>
        public string documentType { get; set; }
        /// <summary>
        /// Left-padded with zeros to three characters as the first part of documento; facturero is
        /// padded the same way for the second part.
        /// </summary>
        public string EstablishmentInvoiceNumberBranch { get; set; }
        public string facturero { get; set; }
        /// <summary>
        /// Copied to estado.
        /// </summary>
        public string documentState { get; set; }
        public string documentDescription { get; set; }
        //Full Info of Gym
        public string RUC { get; set; }
        public string invoicingType { get; set; }
        public string companyAddress { get; set; }
        public bool bitIsForeign { get; set; }
        //Additional Gym Information
        public string sellerId { get; set; }
        public string sellerRUC { get; set; }
        public string sellerName { get; set; }
        public string sellerFirstName { get; set; }
        public string sellerLastName { get; set; }
        public string sellerPhone { get; set; }
        public string sellerAddress { get; set; }
        public string sellerEmail { get; set; }
        /// <summary>
        /// In GetDocumentFACTURAS, true makes adicional1 carry observations plus ", Nombres: " and
        /// AbonadosFactura; GetDocumentNC does not read it.
        /// </summary>
        public bool companyInvoice { get; set; }
        public string stringIdentification { get; set; }
        //Nota Credito
        public double VATValue { get; set; }
        /// <summary>
        /// Becomes adicional1, either alone or followed by the AbonadosFactura names.
        /// </summary>
        public string observations { get; set; }
        /// <summary>
        /// Date source for fecha_emision when documentType is "NCT"; in that case registerType and
        /// invoiceDocumentId are copied to tipo_registro and documento_relacionado_id.
        /// </summary>
        public DateTime creditNoteDate { get; set; }
        public string registerType { get; set; }
        public string invoiceDocumentId { get; set; }
        //Document Detail
        public List<eDocumentDetail> detail { get; set; }
        //Payment Method Detail
        public List<ePaymentMethodDetail> paymentMethodDetail { get; set; }

        public List<eAddtionalFields> addtionalFields { get; set; }
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
        public string SubdivisionCode { get; set; }
        public string SubdivisionName { get; set; }
        public string CityID { get; set; }
        public string CityName { get; set; }
        public string PostalZone { get; set; }
        public string FiscalResponsabilities { get; set; }
        public string TaxSchemeCode { get; set; }
        public string TaxSchemeName { get; set; }
        public DateTime lastPayCredit { get; set; }
        public int Gender { get; set; }
        public DateTime BirthDate { get; set; }
        public int CostCenterCode { get; set; }
        public string clientFirstName { get; set; }
        public string clientFamilyName { get; set; }
        public DateTime fechaInicio { get; set; }
        public DateTime fechaVencimiento { get; set; }
        public string celularCliente { get; set; }
        public string direccionCliente { get; set; }
        public int CantidadDiasFIyFV { get; set; }
        public bool Abonado { get; set; }
        public bool BolsaDeDinero { get; set; }
        public string DescripcionFactura { get; set; }
        public string idEmpresa { get; set; }
        public double subTotal { get; set; }
        public int ConceptoNotaCredito { get; set; }
        public int CrediTNoteID { get; set; }
        public double discountValueF { get; set; }
        /// <summary>
        /// Appended after ", Nombres: " only for company invoices built by GetDocumentFACTURAS; a
        /// null value leaves the label with nothing after it.
        /// </summary>
        public string AbonadosFactura { get; set; }
        public string NombreTipoID { get; set; }
        public string DescriptionCNTC { get; set; }
        public string TributosFiscales { get; set; }
        public long ResolutionNumberNCtemp { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? bitDocumentoElectronicoNC { get; set; }
        public bool? bitExtranjeroEmpleado { get; set; }



    }
}
