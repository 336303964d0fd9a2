/*
 * Turns an eDocumentToSend into an eElectronicDocument payload. Header fields are copied or
 * formatted from the source. Client, line items and payments come from ePersonBLL, eProductBLL and
 * ePaymentBLL, while the two tax-rate subtotals are summed here from the detail lines.
 * GetDocumentFACTURAS and GetDocumentNC build the same shape and differ in which helper variants
 * they call; only GetDocumentFACTURAS varies adicional1 on companyInvoice. After the common fields
 * are set, a switch on documentType adds the emission date and either the seller or the
 * related-document fields. Each call creates fresh helper instances, so no state carries over
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico;


namespace Solnotra.NorriVo.Empleado.Modulo.ContificoBLL
{
    public class eElectronicDocumentBLL
    {

        /// <summary>
        /// Builds the payload through the FACTURAS helper variants. The two companyInvoice branches
        /// set the same fields except adicional1: for a company invoice it appends ", Nombres: "
        /// and AbonadosFactura to the observations. A null electronicDocument throws on the first
        /// property read.
        /// </summary>
        public eElectronicDocument GetDocumentFACTURAS(eDocumentToSend electronicDocument)
        {


            ePersonBLL personBLL = new ePersonBLL();
            eProductBLL productBLL = new eProductBLL();
            ePaymentBLL paymentBLL = new ePaymentBLL();
            eElectronicDocument result;
            if (electronicDocument.companyInvoice)
            {
                // total is value plus VATValue rounded to two places, not a sum of subtotal_0 and
                // subtotal_12, so it agrees with them only when the source values agree; servicio
                // is always 0. documento joins three zero-padded parts: branch "1", facturero "2"
                // and id 123 give "001-002-000000123". PadLeft never truncates, so longer values
                // pass through whole, and a null branch or facturero throws.
                result = new eElectronicDocument
                {
                    pos = electronicDocument.apiToken,
                    tipo_documento = electronicDocument.documentType,
                    estado = electronicDocument.documentState,
                    electronico = true,
                    autorizacion = string.Empty,
                    caja_id = null,
                    cliente = personBLL.GetClientInformation(electronicDocument),
                    descripcion = electronicDocument.documentDescription + " " + electronicDocument.electronicDocumentId,
                    subtotal_0 = this.GetSubtotalValueFACTURAS(electronicDocument.detail, 0),
                    subtotal_12 = this.GetSubtotalValueFACTURAS(electronicDocument.detail, 12),
                    iva = Math.Round(electronicDocument.VATValue, 2),
                    servicio = Math.Round(0d, 2),
                    total = Math.Round(electronicDocument.value + electronicDocument.VATValue, 2),
                    adicional1 = electronicDocument.observations + ", Nombres: " + electronicDocument.AbonadosFactura,
                    adicional2 = string.Empty,
                    detalles = productBLL.GetProductDetailListFACTURAS(electronicDocument),
                    cobros = paymentBLL.GetPaymentListFACTURAS(electronicDocument),


                    documento = electronicDocument.EstablishmentInvoiceNumberBranch.PadLeft(3, '0') + "-" + electronicDocument.facturero.PadLeft(3, '0') + "-" + electronicDocument.electronicDocumentId.ToString().PadLeft(9, '0'),
                };


                // Only "FAC" and "NCT" add fields, and any other documentType leaves
                // fecha_emision, vendedor, tipo_registro and documento_relacionado_id null. The
                // "/" in the date format is replaced by the current culture's date separator.
                switch (electronicDocument.documentType)
                {
                    case "FAC":

                        result.fecha_emision = electronicDocument.creationDate.ToString("dd/MM/yyyy");
                        result.vendedor = personBLL.GetSellerInformationFACTURAS(electronicDocument);

                        break;
                    case "NCT":
                        // The "NCT" case takes its date from creditNoteDate rather than
                        // creationDate and links the related document through invoiceDocumentId;
                        // no seller is set.
                        result.fecha_emision = electronicDocument.creditNoteDate.ToString("dd/MM/yyyy");
                        result.tipo_registro = electronicDocument.registerType;
                        result.documento_relacionado_id = electronicDocument.invoiceDocumentId;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Same mapping as the company branch, except that adicional1 is the bare
                // observations text.
                result = new eElectronicDocument
                {
                    pos = electronicDocument.apiToken,
                    tipo_documento = electronicDocument.documentType,
                    estado = electronicDocument.documentState,
                    electronico = true,
                    autorizacion = string.Empty,
                    caja_id = null,
                    cliente = personBLL.GetClientInformation(electronicDocument),
                    descripcion = electronicDocument.documentDescription + " " + electronicDocument.electronicDocumentId,
                    subtotal_0 = this.GetSubtotalValueFACTURAS(electronicDocument.detail, 0),
                    subtotal_12 = this.GetSubtotalValueFACTURAS(electronicDocument.detail, 12),
                    iva = Math.Round(electronicDocument.VATValue, 2),
                    servicio = Math.Round(0d, 2),
                    total = Math.Round(electronicDocument.value + electronicDocument.VATValue, 2),
                    adicional1 = electronicDocument.observations,
                    adicional2 = string.Empty,
                    detalles = productBLL.GetProductDetailListFACTURAS(electronicDocument),
                    cobros = paymentBLL.GetPaymentListFACTURAS(electronicDocument),


                    documento = electronicDocument.EstablishmentInvoiceNumberBranch.PadLeft(3, '0') + "-" + electronicDocument.facturero.PadLeft(3, '0') + "-" + electronicDocument.electronicDocumentId.ToString().PadLeft(9, '0'),
                };

                switch (electronicDocument.documentType)
                {
                    case "FAC":

                        result.fecha_emision = electronicDocument.creationDate.ToString("dd/MM/yyyy");
                        result.vendedor = personBLL.GetSellerInformationFACTURAS(electronicDocument);

                        break;
                    case "NCT":
                        result.fecha_emision = electronicDocument.creditNoteDate.ToString("dd/MM/yyyy");
                        result.tipo_registro = electronicDocument.registerType;
                        result.documento_relacionado_id = electronicDocument.invoiceDocumentId;
                        break;
                    default:
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the same payload shape through the NC helpers (GetSubtotalValueNC,
        /// GetProductDetailListNC, GetPaymentListNC, GetSellerInformationNC). There is no
        /// companyInvoice split, so adicional1 is always just observations.
        /// </summary>
        public eElectronicDocument GetDocumentNC(eDocumentToSend electronicDocument)
        {
            ePersonBLL personBLL = new ePersonBLL();
            eProductBLL productBLL = new eProductBLL();
            ePaymentBLL paymentBLL = new ePaymentBLL();

            var result = new eElectronicDocument
            {
                pos = electronicDocument.apiToken,
                tipo_documento = electronicDocument.documentType,
                estado = electronicDocument.documentState,
                electronico = true,
                autorizacion = string.Empty,
                caja_id = null,
                cliente = personBLL.GetClientInformation(electronicDocument),
                descripcion = electronicDocument.documentDescription + " " + electronicDocument.electronicDocumentId,
                subtotal_0 = this.GetSubtotalValueNC(electronicDocument.detail, 0),
                subtotal_12 = this.GetSubtotalValueNC(electronicDocument.detail, 12),
                iva = Math.Round(electronicDocument.VATValue, 2),
                servicio = Math.Round(0d, 2),
                total = Math.Round(electronicDocument.value + electronicDocument.VATValue, 2),
                adicional1 = electronicDocument.observations,
                adicional2 = string.Empty,
                detalles = productBLL.GetProductDetailListNC(electronicDocument),
                cobros = paymentBLL.GetPaymentListNC(electronicDocument),
                documento = electronicDocument.EstablishmentInvoiceNumberBranch.PadLeft(3, '0') + "-" + electronicDocument.facturero.PadLeft(3, '0') + "-" + electronicDocument.electronicDocumentId.ToString().PadLeft(9, '0'),
            };

            // As in GetDocumentFACTURAS, a documentType other than "FAC" or "NCT" gets no emission
            // date or seller.
            switch (electronicDocument.documentType)
            {
                case "FAC":

                    result.fecha_emision = electronicDocument.creationDate.ToString("dd/MM/yyyy");
                    result.vendedor = personBLL.GetSellerInformationNC(electronicDocument);

                    break;
                case "NCT":
                    result.fecha_emision = electronicDocument.creditNoteDate.ToString("dd/MM/yyyy");
                    result.tipo_registro = electronicDocument.registerType;
                    result.documento_relacionado_id = electronicDocument.invoiceDocumentId;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sums the discounted net of every detail line whose IVAPercent equals VATPercent exactly.
        /// Example: RealPrice 10, Quantity 3 and discount 10 give 30 - 3 = 27. Lines with any rate
        /// other than the 0 and 12 the callers pass fall into neither subtotal. A null or empty
        /// list yields 0.
        /// </summary>
        private double GetSubtotalValueFACTURAS(List<eDocumentDetail> details, double VATPercent)
        {
            double subtotal = 0;

            if (details != null && details.Count > 0)
            {
                foreach (eDocumentDetail detail in details)
                {
                    if (detail.IVAPercent == VATPercent)
                    {
                        // discount is read as a percentage, so 100 zeroes the line and a negative
                        // value raises it above the undiscounted amount.
                        subtotal += (detail.RealPrice * detail.Quantity) - ((detail.RealPrice * detail.Quantity) * (detail.discount / 100));
                    }
                }
            }

            // Rounding happens once on the sum, not per line.
            return Math.Round(subtotal, 2);
        }

        /// <summary>
        /// Same computation as GetSubtotalValueFACTURAS, used by GetDocumentNC.
        /// </summary>
        private double GetSubtotalValueNC(List<eDocumentDetail> details, double VATPercent)
        {
            double subtotal = 0;

            if (details != null && details.Count > 0)
            {
                foreach (eDocumentDetail detail in details)
                {
                    if (detail.IVAPercent == VATPercent)
                    {
                        subtotal += (detail.RealPrice * detail.Quantity) - ((detail.RealPrice * detail.Quantity) * (detail.discount / 100));
                    }
                }
            }

            return Math.Round(subtotal, 2);
        }
    }
}
