/*
 * Carries the data for saving a credit note. DataCreditNote is the header and holds a list of
 * DataInvoiceDetailSave lines. DataInvoiceClient lists a client's invoices. The header keeps its
 * amounts as strings, while the detail lines use float.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class DataCreditNote
    {

        public string action { get; set; }
        public int GYMID { get; set; }
        public int CreditNoteID { get; set;  }
        public string ClientID { get; set; }
        public int InvoiceID { get; set; }
        public int BranchID { get; set; }
        public int DianID { get; set; }
        public int ConceptCreditNoteID { get; set; }
        public string CreditNoteValue { get; set; }
        public string CreditNoteValueIVA { get; set; }
        public string CreditNoteTotalValue { get; set; }

        public string DocumentID { get; set; }
        public int TechnologicalSupplierID { get; set; }

        public string CreationUser { get; set; }
        public string strBranches { get; set; }

        /// <summary>
        /// Each detail line carries its own CreditNoteID and GYMID next to the header's values.
        /// </summary>
        public List<DataInvoiceDetailSave> DataCreditNotesDetailSave { get; set; }

        public string strComment { get; set; }
        public string strUser { get; set; }
        public string EstablishmentInvoiceNumber { get; set; }
        public string InvoiceNumber { get; set; }

        public bool? bitDocumentoElectronicoNC { get; set; }


    }

    public class DataInvoiceDetailSave
    {


        public int CreditNoteDetailID { get; set; }
        public int CreditNoteID { get; set; }
        public int GYMID { get; set; }
        public int ProductID { get; set; }
        public bool IsProduct { get; set; }
        /// <summary>
        /// float keeps only about seven significant digits. For example, 1234567.89 is stored as
        /// 1234567.875, so large line values lose their cents.
        /// </summary>
        public float MaxValueCreditNote { get; set; }
        public float CreditNoteValue { get; set; }
        public float CreditNoteValueIVA { get; set; }


    }

    public class DataInvoiceClient
    {
        public int NumeroFact { get; set; }
        public string Descripcion { get; set; }
        public DateTime FechaCompra { get; set; }
        public double Valor { get; set; }
        public int DianID { get; set; }
    }

}
