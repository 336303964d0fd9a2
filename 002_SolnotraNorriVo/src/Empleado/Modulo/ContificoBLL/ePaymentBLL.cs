/*
 * Converts each ePaymentMethodDetail of an eDocumentToSend into an ePayment for the cobros list.
 * The public list methods walk paymentMethodDetail in order and hand each entry to a private
 * mapper. The mapper picks one of two field sets. When FormaDePagoEquivalencia is "TR" and
 * codigoDetipoFormaDePago is 5, it uses an account-and-voucher shape with a formatted date;
 * otherwise it uses a shape with cheque number, tipo_ping and lote. The FACTURAS and NC variants
 * map identically.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico;

namespace Solnotra.NorriVo.Empleado.Modulo.ContificoBLL
{
    public class ePaymentBLL
    {
        /// <summary>
        /// Both conditions must hold for the first shape: a "TR" entry with another code, or code 5
        /// with another equivalence, falls to the second. forma_cobro and monto are set in both
        /// shapes. voucher goes to numero_comprobante in one shape and to numero_cheque in the
        /// other.
        /// </summary>
        private ePayment GetPaymentInformationFACTURAS(ePaymentMethodDetail paymentDetail)
        {
            if (paymentDetail.FormaDePagoEquivalencia == "TR" && paymentDetail.codigoDetipoFormaDePago == 5)
            {
                // fechaCreacion is written as text in the current culture, cut at the first space
                // to drop the time, parsed back with the same culture and reformatted as
                // dd/MM/yyyy. The round trip needs a culture whose short date contains no space.
                var datosFecha = Convert.ToString(paymentDetail.fechaCreacion).Split(' ');
                var fechaCreacI = Convert.ToDateTime(datosFecha[0]);
                var fechaCreacF = fechaCreacI.ToString("dd/MM/yyyy");
                var result = new ePayment
                {
                    forma_cobro = paymentDetail.paymentMethodDetailEquivalence,
                    monto = paymentDetail.value,
                    cuenta_bancaria_id = paymentDetail.idCuentaPlataformaExterna,
                    numero_comprobante = paymentDetail.voucher,
                    fecha = fechaCreacF
                };

                return result;
            }
            else
            {
                var result = new ePayment
                {
                    forma_cobro = paymentDetail.paymentMethodDetailEquivalence,
                    monto = paymentDetail.value,
                    numero_cheque = paymentDetail.voucher,
                    tipo_ping = paymentDetail.pingType,
                    lote = paymentDetail.lote,
                };

                return result;
            }
        }

        /// <summary>
        /// Same mapping as GetPaymentInformationFACTURAS, reached through GetPaymentListNC.
        /// </summary>
        private ePayment GetPaymentInformationNC(ePaymentMethodDetail paymentDetail)
        {
            if (paymentDetail.FormaDePagoEquivalencia == "TR" && paymentDetail.codigoDetipoFormaDePago == 5)
            {
                var datosFecha = Convert.ToString(paymentDetail.fechaCreacion).Split(' ');
                var fechaCreacI = Convert.ToDateTime(datosFecha[0]);
                var fechaCreacF = fechaCreacI.ToString("dd/MM/yyyy");
                var result = new ePayment
                {
                    forma_cobro = paymentDetail.paymentMethodDetailEquivalence,
                    monto = paymentDetail.value,
                    cuenta_bancaria_id = paymentDetail.idCuentaPlataformaExterna,
                    numero_comprobante = paymentDetail.voucher,
                    fecha = fechaCreacF
                };

                return result;
            }
            else
            {
                var result = new ePayment
                {
                    forma_cobro = paymentDetail.paymentMethodDetailEquivalence,
                    monto = paymentDetail.value,
                    numero_cheque = paymentDetail.voucher,
                    tipo_ping = paymentDetail.pingType,
                    lote = paymentDetail.lote,
                };

                return result;
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when the document is null or has no payment entries;
        /// otherwise the result keeps the source order.
        /// </summary>
        public List<ePayment> GetPaymentListFACTURAS(eDocumentToSend electronicDocument)
        {
            var result = new List<ePayment>();

            if (electronicDocument != null)
            {
                if (electronicDocument.paymentMethodDetail != null && electronicDocument.paymentMethodDetail.Count > 0)
                {
                    foreach (ePaymentMethodDetail paymentMethodDetail in electronicDocument.paymentMethodDetail)
                    {
                        var paymentMethod = this.GetPaymentInformationFACTURAS(paymentMethodDetail);

                        if (paymentMethod != null)
                        {
                            result.Add(paymentMethod);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// NC counterpart of GetPaymentListFACTURAS, with the same empty-input behaviour.
        /// </summary>
        public List<ePayment> GetPaymentListNC(eDocumentToSend electronicDocument)
        {
            var result = new List<ePayment>();

            if (electronicDocument != null)
            {
                if (electronicDocument.paymentMethodDetail != null && electronicDocument.paymentMethodDetail.Count > 0)
                {
                    foreach (ePaymentMethodDetail paymentMethodDetail in electronicDocument.paymentMethodDetail)
                    {
                        var paymentMethod = this.GetPaymentInformationNC(paymentMethodDetail);

                        if (paymentMethod != null)
                        {
                            result.Add(paymentMethod);
                        }
                    }
                }
            }

            return result;
        }
    }
}
