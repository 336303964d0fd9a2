/*
 * Settles a shop payment that a self-registration page started, and returns the result to the
 * browser as an eRespPago. DatosTarjetasWompi loads the pending transaction and its detail row by
 * reference, blocks one that is already approved and used, and sends zero-amount orders straight
 * to approval without calling the gateway. Otherwise it asks the Wompi helper for the gateway
 * transaction and picks a JSON parser by which payment-method label appears in the raw response.
 * It then records approval or rejection. On approval it also writes the invoice, applies
 * promotional codes, marks the transaction used and activates the client. validarReferenciaWompi
 * keeps one order's payment from settling another order's reference.
 */
#region Librerias
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

using MSCaptcha;

using Newtonsoft.Json;

using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
#endregion

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region Metodos
        #region Generales
        /// <summary>
        /// Page method called from the browser. It takes the gym code, branch, gateway transaction
        /// id, the shop reference, the automatic-debit flag and an unused-here dateInit string. It
        /// either returns an approved or rejected answer built by getAnswerPayApprovedWompi or
        /// getAnswerPayRejectedWompi, or throws. A thrown exception reaches the caller as an error
        /// response instead of an eRespPago, so every failure below surfaces as its Spanish
        /// message.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago DatosTarjetasWompi(int cdgimnasio, int BranchID, string idWompi ,string referencia, int automaticDebit,string dateInit)
        {
            // Holds the raw JSON text returned by the gateway call further down. Substring tests
            // on this text, not a parsed field, decide which payment-method branch handles the
            // response.
            string result = "";
            // Built for the given gym before anything is validated. It is only used once, for the
            // gateway lookup after the zero-amount shortcut.
            Wompi wompi = new Wompi(cdgimnasio);
            // These empty instances are placeholders. Only the one whose branch matches the
            // response label is replaced by JsonConvert output; the rest stay untouched for the
            // whole call.
            TarjetasWompi TarjetasWompiJson = new TarjetasWompi();
            Nequi NequiWompiJson = new Nequi();
            PagoEfectivoCorresponsalBancarioWompi PagoEfectivoBancolombiWompiJson = new PagoEfectivoCorresponsalBancarioWompi();
            PSEWompi PSEWompiJson = new PSEWompi();
            TransferenciaBancolombia TransferenciaBancolombiaJson = new TransferenciaBancolombia();
            BanColombiaQR BanColombiaQRJson = new BanColombiaQR();

            // One business-layer object bound to the gym does the transaction read, the detail
            // read and every update. Both writes of the approval sequence therefore go through the
            // same instance against the same record.
            PEL_TransaccionesBll transaccionShopBll = new PEL_TransaccionesBll(cdgimnasio);
            PEL_Transaccion transacShopInfo = new PEL_Transaccion();
            PEL_TransaccionDetalle transacShopDetalleInfo = new PEL_TransaccionDetalle();

            // The header row fetched here is the object that every branch mutates and saves with
            // updateTransaction. Its tran_strReferencia is later the key for invoice lookups.
            transacShopInfo = transaccionShopBll.GetTransactionByReferenciaSIN_BIT(referencia, cdgimnasio);
            if (transacShopInfo == null)
            {
                // A missing header stops the call before the gateway is contacted, so an unknown
                // reference never produces a gateway request or any database write.
                throw new Exception("No se encontró la transacción enviada");
            }

            // The detail row supplies the four amounts checked for the free-order shortcut, the
            // identification used to find the client, and the data that managmentPromotionalCodes
            // works from.
            transacShopDetalleInfo = transaccionShopBll.GetTransactionDetalleByReferencia(referencia, cdgimnasio);
            if (transacShopDetalleInfo == null)
            {
                // Same message as the header check, so callers cannot tell from the text whether
                // the header or the detail row was missing.
                throw new Exception("No se encontró la transacción enviada");
            }

            // Replay guard. It fires only when the state is APROBADA and the used flag is set
            // together. A transaction left APROBADA but unused, because an earlier run stopped
            // between the two updates, passes this check and can finish on a retry.
            if (transacShopInfo.tran_strEstado == "APROBADA" && transacShopInfo.tran_bitUsada)
            {
                throw new Exception("Esta transacción ya se encuentra utilizada");
            }
            // Null and empty are treated alike. Whitespace-only ids do not count as empty and go
            // to the gateway.
            if (idWompi == "" || idWompi == null)
            {

                // The shortcut needs all four detail amounts to be exactly zero. For example, 0,
                // 0, 0 and 0 approve here with no gateway call. A single non-zero amount, or an
                // empty id with a positive total, skips this block and still reaches the gateway
                // call below with the empty id.
                if (transacShopDetalleInfo.det_dcmValor_CI == 0 && transacShopDetalleInfo.det_dcmValor_SI == 0 && transacShopDetalleInfo.det_dcmValorAdi_CI == 0 && transacShopDetalleInfo.det_dcmValorAdi_SI == 0)
                {
                    // No gateway data exists on this path, so the authorization, collect
                    // reference, franchise code, MD5 key, transaction id and reason code are all
                    // blanked instead of copied from a response.
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = "";
                    transacShopInfo.ReferenceCollcet = "";
                    transacShopInfo.tran_strCodigoFranquicia = "";
                    // The same gateway code is written in every branch of this method, approved or
                    // rejected. It does not tell outcomes apart; tran_strEstado does.
                    transacShopInfo.CodigoPasarela = "06";
                    // The used flag stays false for the first save. It only becomes true after the
                    // invoice step succeeds, so an interruption in between leaves the record
                    // retryable under the guard above.
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = "";
                    transacShopInfo.strTransactionId = "";
                    transacShopInfo.tran_strReasonCode = "";
                    transacShopInfo.tran_strCodigoFranquicia = "";

                    // First write. It persists the approval before any invoice exists. If it
                    // fails, nothing else has been written and the call throws.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        // The || short-circuits. An existing invoice for this reference skips
                        // generateInvoice, which keeps a retry from invoicing twice. This path
                        // passes referencia directly because no gateway reference exists here.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(referencia, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();

                            // Looked up again because generateInvoice only reports success as a
                            // bool. The invoice number must be read back from the same reference
                            // to feed the promotional-code step.
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            if (Factura != null)
                            {
                                // Promotional codes are applied against the invoice number. If the
                                // lookup still returns null, this is skipped silently and the flow
                                // continues to mark the transaction used.
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }
                            // Second write. Setting the flag only after the invoice exists makes
                            // "APROBADA and used" mean the order was fully settled, which is
                            // exactly what the replay guard rejects.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // The client is found by the detail row's identification.
                                // GetClienteByIdentificacion is tried first, and
                                // GetClienteByIdentificacionStringYGym is the fallback when it
                                // returns null.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Activating the client is the last write of the approval
                                    // sequence. Invoice and used flag are already saved, so a
                                    // failure here leaves a settled, used transaction with an
                                    // inactive client.
                                    cliente.cli_estado = true;
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        // The empty string and automaticDebit are forwarded
                                        // unchanged to the answer builder, the same as in every
                                        // gateway branch below.
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente, "", automaticDebit);

                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    // Reached after the invoice and the used flag are already
                                    // saved. A client that cannot be found by either lookup leaves
                                    // a completed transaction behind the error.
                                    throw new Exception("No se encontro registro del cliente");
                                }

                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }

                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        // Only the first update failed here, so the transaction keeps its previous
                        // stored state and the call can be repeated.
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
            }
            // Reached for every non-empty id and for empty ids on priced orders. The helper gets
            // the gateway id, gym, branch and automatic-debit flag, and returns the raw JSON text
            // that the label tests below inspect.
            result = wompi.ProcesamientoCompraWompi(idWompi, cdgimnasio, BranchID, automaticDebit);


            // Labels are tested in a fixed order and the first match wins: NEQUI, CARD,
            // BANCOLOMBIA_COLLECT, PSE, BANCOLOMBIA_TRANSFER, BANCOLOMBIA_QR. A response whose
            // text contains two of these labels is handled by the earlier one, so keep this order
            // in mind when adding a method.
            if (result.Contains("NEQUI"))
            {
                // Parses the whole response into the Nequi shape. Its data and meta sections feed
                // every field copied into the transaction below.
                NequiWompiJson = JsonConvert.DeserializeObject<Nequi>(result);
                // Runs before any write. A gateway transaction whose reference differs from the
                // caller's reference throws here, and the stored transaction stays exactly as
                // loaded.
                validarReferenciaWompi(NequiWompiJson.data.reference, referencia);
                // The status is upper-cased and then searched, not compared. For example,
                // "approved" and "APPROVED" both select approval.
                if (NequiWompiJson.data.status.ToUpper().Contains("APPROVED"))
                {
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    // The gateway transaction id is copied into three fields: authorization,
                    // strTransactionId and reason code. The trace id goes into two:
                    // ReferenceCollcet and tran_LlaveMD5.
                    transacShopInfo.tran_strAutorizacion_CUS = NequiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = NequiWompiJson.meta.trace_id;
                    // This value is overwritten a few lines down with the fixed label NEQUI, so an
                    // approved Nequi record never keeps the payment-method type from the response.
                    transacShopInfo.tran_strCodigoFranquicia = NequiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = NequiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = NequiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = NequiWompiJson.data.id;
                    transacShopInfo.tran_strCodigoFranquicia = "NEQUI";

                    // The same two-write approval sequence as the free-order path: save as
                    // approved but unused, make sure an invoice exists, apply promotions, then
                    // save again as used.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        // data.reference is passed to generateInvoice. After
                        // validarReferenciaWompi it is ordinal-equal to referencia, so the invoice
                        // is keyed the same way as the free-order path.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(NequiWompiJson.data.reference, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();

                            // Re-read by tran_strReferencia to get the invoice number, because the
                            // existence check above discards its result.
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            if (Factura != null)
                            {
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }
                            // Marking used only after the invoice step means a failed invoice
                            // leaves the record APROBADA but unused. A later call can then pass
                            // the replay guard and reuse the existing invoice.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // Same two-step client lookup as elsewhere. It runs only after
                                // both transaction writes have succeeded.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    cliente.cli_estado = true;
                                    // Returns the approved answer only if the client activation is
                                    // saved. Otherwise the call throws even though payment and
                                    // invoice are already recorded.
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente, "", automaticDebit);

                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }

                            }
                            else
                            {
                                // The invoice already exists at this point. A retry will find it
                                // through the existence check and will not generate another.
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }

                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (NequiWompiJson.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A rejected Nequi payment is stored as RECHAZADA with the used flag false. No
                    // invoice or promotion step runs and the client's state is not touched.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = NequiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = NequiWompiJson.meta.trace_id;
                    // Unlike the approved branch, rejection keeps the response's payment-method
                    // type as the franchise code, because no fixed label overwrites it.
                    transacShopInfo.tran_strCodigoFranquicia = NequiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = NequiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = NequiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = NequiWompiJson.data.id;

                    // Rejection needs a single write. It still overwrites any earlier stored state
                    // for this reference, since the replay guard only blocks approved-and-used
                    // records.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        // The client is looked up only to build the rejected answer. A missing
                        // client turns a recorded rejection into an exception.
                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The client is passed without modification; the rejected path never
                            // calls UpdateCliente.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }

                }
                else
                {
                    // The Nequi branch has no separate VOIDED test. Any status without APPROVED or
                    // DECLINED lands here, such as VOIDED or PENDING, and gets the same RECHAZADA
                    // record as a decline.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = NequiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = NequiWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = NequiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = NequiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = NequiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = NequiWompiJson.data.id;

                    // Same single update and lookup as the decline branch, so these statuses
                    // cannot be told apart afterwards by tran_strEstado or tran_strReasonText.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // Returns the rejected answer for every unmatched status, so the
                            // caller receives a rejection even for outcomes the gateway may still
                            // change later.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else if (result.Contains("CARD"))//Responde por tarjetas de credito o debito
            {
                // The card shape differs from the others: its payment method is reached through
                // payment_Method with a capital M, and the franchise comes from extra.brand rather
                // than a type field.
                TarjetasWompiJson = JsonConvert.DeserializeObject<TarjetasWompi>(result);
                // The reference check again runs before any state change. A mismatched card
                // response leaves the record as loaded.
                validarReferenciaWompi(TarjetasWompiJson.data.reference, referencia);
                // Case-insensitive containment test. Any status text that includes APPROVED takes
                // this branch before DECLINED or VOIDED are checked.
                if (TarjetasWompiJson.data.status.ToUpper().Contains("APPROVED"))
                {
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TarjetasWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = TarjetasWompiJson.meta.trace_id;
                    // The card brand from extra.brand is written first and then replaced by the
                    // fixed label CARD on the following lines, so approved card records store CARD
                    // and not the brand.
                    transacShopInfo.tran_strCodigoFranquicia = TarjetasWompiJson.data.payment_Method.extra.brand;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TarjetasWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = TarjetasWompiJson.data.id;
                    transacShopInfo.tran_strCodigoFranquicia = "CARD";
                    // First write of the card approval sequence. A failure here stops before
                    // invoicing and leaves the earlier stored state.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {

                        // Existing invoice or a fresh one for the gateway reference. Because ||
                        // short-circuits, only one of the two calls creates anything.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(TarjetasWompiJson.data.reference, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            // A missing invoice number only skips the promotional codes; the
                            // transaction is still marked used right after.
                            if (Factura != null)
                            {
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }


                            // The used flag is saved only once the invoice exists, which keeps the
                            // replay guard from blocking a retry of a half-finished approval.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // The identification from the detail row, not data from the card
                                // response, decides which client is activated.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Approval reactivates the client record. The rejected
                                    // branches below never change this flag.
                                    cliente.cli_estado = true;
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        // The same arguments as the other approved branches, so
                                        // every payment method yields the same answer shape.
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente,"",automaticDebit);

                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }

                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }
                            }
                            else
                            {
                                // Both the approval and the invoice are saved at this point. Only
                                // the used flag is missing, which a retry can set.
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }
                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");

                    }
                }
                else if (TarjetasWompiJson.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A declined card keeps the brand from extra.brand as the franchise code,
                    // because the fixed CARD label is written only in the approved branch.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TarjetasWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = TarjetasWompiJson.data.payment_Method.extra.brand;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TarjetasWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = TarjetasWompiJson.data.id;

                    // A single update records the decline. No invoice, promotion or client change
                    // follows.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        // The client lookup serves only the response. If it fails, the rejection
                        // is already saved and the call still throws.
                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else if (TarjetasWompiJson.data.status.ToUpper().Contains("VOIDED"))
                {
                    // VOIDED gets the same fields as DECLINED, including the reason text
                    // Rechazada, so a voided card payment is stored exactly like a declined one.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TarjetasWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = TarjetasWompiJson.data.payment_Method.extra.brand;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TarjetasWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = TarjetasWompiJson.data.id;

                    // Same single-write rejection path as a decline. The used flag stays false, so
                    // the reference can be settled again later.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // Returns the same rejected answer as a decline; the caller cannot
                            // tell a void from a decline in the response.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else
                {
                    // Catch-all for card statuses that contain none of APPROVED, DECLINED or
                    // VOIDED. For example, PENDING is recorded here as RECHAZADA.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TarjetasWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = TarjetasWompiJson.data.payment_Method.extra.brand;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = TarjetasWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TarjetasWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = TarjetasWompiJson.data.id;

                    // Unmatched card statuses are saved as final rejections through the same
                    // single update.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The answer for unmatched statuses is the ordinary rejected answer.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else if (result.Contains("BANCOLOMBIA_COLLECT"))
            {
                // Handles cash payments made through a Bancolombia correspondent. The response is
                // parsed into PagoEfectivoCorresponsalBancarioWompi, whose payment_method.type
                // feeds the franchise code.
                PagoEfectivoBancolombiWompiJson = JsonConvert.DeserializeObject<PagoEfectivoCorresponsalBancarioWompi>(result);
                // Reference validation precedes every write in this branch too. A mismatch throws
                // with nothing changed.
                validarReferenciaWompi(PagoEfectivoBancolombiWompiJson.data.reference, referencia);
                // Approval is decided by containment in the upper-cased status, the same as for
                // cards and Nequi.
                if (PagoEfectivoBancolombiWompiJson.data.status.ToUpper().Contains("APPROVED"))
                {
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    // The type from the response is replaced below by the fixed label
                    // BANCOLOMBIA_COLLECT, which matches the routing label that selected this
                    // branch.
                    transacShopInfo.tran_strCodigoFranquicia = PagoEfectivoBancolombiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.tran_strCodigoFranquicia = "BANCOLOMBIA_COLLECT";
                    // First write; the record is APROBADA but still unused until the invoice step
                    // finishes.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        // An existing invoice short-circuits generation. Otherwise the validated
                        // gateway reference is used to create one.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(PagoEfectivoBancolombiWompiJson.data.reference, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                            // Reads back the invoice number needed for promotions, because the
                            // check above only tested for null.
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            if (Factura != null)
                            {
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }
                            // Marks the transaction used only after invoicing, so a failure before
                            // this point can be retried without a duplicate invoice.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // The primary lookup, and the fallback below it, use only the
                                // detail row's identification and the gym code.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Activates the client found above. A failed save throws after
                                    // payment and invoice are already recorded.
                                    cliente.cli_estado = true;
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        // Approved answer for the cash-correspondent method, built
                                        // from the updated transaction, detail and client.
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente,"",automaticDebit);

                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }

                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }

                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (PagoEfectivoBancolombiWompiJson.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A declined cash payment keeps the response's payment-method type as the
                    // franchise code and leaves the used flag false.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = PagoEfectivoBancolombiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PagoEfectivoBancolombiWompiJson.data.id;

                    // Rejection is recorded with one update and no invoice.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        // The lookup result is only passed to the rejected answer builder; the
                        // client record is not saved.
                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }

                }
                else if (PagoEfectivoBancolombiWompiJson.data.status.ToUpper().Contains("VOIDED"))
                {
                    // Voided cash payments are stored the same way as declines, with state
                    // RECHAZADA and reason text Rechazada.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = PagoEfectivoBancolombiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PagoEfectivoBancolombiWompiJson.data.id;

                    // Single update for the void. The used flag stays false, so this reference is
                    // not blocked by the replay guard.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The void returns the same rejected answer as a decline.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else
                {
                    // Any other cash-payment status, such as PENDING, is saved as a rejection
                    // here.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = PagoEfectivoBancolombiWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = PagoEfectivoBancolombiWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PagoEfectivoBancolombiWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PagoEfectivoBancolombiWompiJson.data.id;

                    // Same single-write path; the stored record looks identical to a decline.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The caller receives an ordinary rejection for an unmatched status.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else if (result.Contains("PSE"))
            {
                // PSE responses are parsed into PSEWompi. Because this branch is tested after CARD
                // and BANCOLOMBIA_COLLECT, a response whose text also contains one of those labels
                // never reaches it.
                PSEWompiJson = JsonConvert.DeserializeObject<PSEWompi>(result);
                // The reference must match ordinally before any field of the stored transaction
                // changes.
                validarReferenciaWompi(PSEWompiJson.data.reference, referencia);
                // Containment test on the upper-cased status decides approval first.
                if (PSEWompiJson.data.status.ToUpper().Contains("APPROVED"))
                {
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PSEWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PSEWompiJson.meta.trace_id;
                    // The type from the response is overwritten a few lines later by the fixed
                    // label PSE for approved records.
                    transacShopInfo.tran_strCodigoFranquicia = PSEWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = PSEWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PSEWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PSEWompiJson.data.id;
                    transacShopInfo.tran_strCodigoFranquicia = "PSE";
                    // First save of the PSE approval, with the used flag still false.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        // Reuses an existing invoice for the stored reference, or generates one
                        // from the validated gateway reference.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(PSEWompiJson.data.reference, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                            // Invoice number read back for the promotional-code step; null only
                            // skips promotions.
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            if (Factura != null)
                            {
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }
                            // The used flag is set after invoicing so an approved-but-unused
                            // record remains retryable.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // The two-step client lookup by identification and gym runs only
                                // after both transaction saves.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Client activation is the final write; its failure throws
                                    // after everything else is saved.
                                    cliente.cli_estado = true;
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        // Returns the approved answer with the same extra
                                        // arguments as the other methods.
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente, "", automaticDebit);

                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }

                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }

                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (PSEWompiJson.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A declined PSE payment stores the response type as the franchise code, with
                    // no fixed label overwrite.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PSEWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PSEWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = PSEWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = PSEWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PSEWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PSEWompiJson.data.id;

                    // One update records the decline; nothing is invoiced and the client is not
                    // changed.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        // The client is fetched only to build the rejected answer.
                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else if (PSEWompiJson.data.status.ToUpper().Contains("VOIDED"))
                {
                    // VOIDED is handled exactly like DECLINED for PSE.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PSEWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PSEWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = PSEWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = PSEWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PSEWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PSEWompiJson.data.id;

                    // Single update for the void; the used flag stays false.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // Void and decline return the same rejected answer.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else
                {
                    // Any PSE status without the three tested words is saved as RECHAZADA here.
                    // For example, PENDING takes this branch.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = PSEWompiJson.data.id;
                    transacShopInfo.ReferenceCollcet = PSEWompiJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = PSEWompiJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = PSEWompiJson.meta.trace_id;
                    transacShopInfo.strTransactionId = PSEWompiJson.data.id;
                    transacShopInfo.tran_strReasonCode = PSEWompiJson.data.id;

                    // The single-write rejection path applies to these unmatched statuses too.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // An ordinary rejected answer is returned for the unmatched status.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else if (result.Contains("BANCOLOMBIA_TRANSFER"))
            {
                // Bank-transfer responses are parsed into TransferenciaBancolombia. This branch is
                // tested after BANCOLOMBIA_COLLECT and PSE, so either label elsewhere in the
                // response text would take precedence.
                TransferenciaBancolombiaJson = JsonConvert.DeserializeObject<TransferenciaBancolombia>(result);
                // The reference check guards the transfer branch before any mutation.
                validarReferenciaWompi(TransferenciaBancolombiaJson.data.reference, referencia);
                // Approval is chosen by containment in the upper-cased status.
                if (TransferenciaBancolombiaJson.data.status.ToUpper().Contains("APPROVED"))
                {
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.ReferenceCollcet = TransferenciaBancolombiaJson.meta.trace_id;
                    // Replaced below by the fixed label BANCOLOMBIA_TRANSFER for approved records.
                    transacShopInfo.tran_strCodigoFranquicia = TransferenciaBancolombiaJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.tran_strReasonCode = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.tran_strCodigoFranquicia = "BANCOLOMBIA_TRANSFER";

                    // First save with the approval and the used flag still false.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        // The existing invoice short-circuits generation; otherwise one is created
                        // for the validated reference.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(TransferenciaBancolombiaJson.data.reference, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                            // Re-reads the invoice to get its number for promotions.
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            if (Factura != null)
                            {
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }
                            // Used is set only after the invoice step, keeping half-finished
                            // approvals retryable.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // The client lookup uses the detail row's identification with the
                                // string-and-gym fallback.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Activates the client as the last write of the approval.
                                    cliente.cli_estado = true;
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        // Approved answer for the transfer method.
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente, "", automaticDebit);
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }

                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }

                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (TransferenciaBancolombiaJson.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A declined transfer keeps the response type as the franchise code and is not
                    // marked used.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.ReferenceCollcet = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = TransferenciaBancolombiaJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.tran_strReasonCode = TransferenciaBancolombiaJson.data.id;

                    // One update records the decline with no invoice.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        // The client is read only for the rejected answer.
                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }

                }
                else if (TransferenciaBancolombiaJson.data.status.ToUpper().Contains("VOIDED"))
                {
                    // VOIDED transfers are stored exactly like declined ones.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.ReferenceCollcet = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = TransferenciaBancolombiaJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.tran_strReasonCode = TransferenciaBancolombiaJson.data.id;

                    // Single update; the reference stays open to a later settlement.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // A void returns the same rejected answer as a decline.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }

                }
                else
                {
                    // Transfer statuses matching none of the tested words, such as PENDING, are
                    // saved as rejections here.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.ReferenceCollcet = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = TransferenciaBancolombiaJson.data.payment_method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = TransferenciaBancolombiaJson.meta.trace_id;
                    transacShopInfo.strTransactionId = TransferenciaBancolombiaJson.data.id;
                    transacShopInfo.tran_strReasonCode = TransferenciaBancolombiaJson.data.id;

                    // Same single-write rejection path as above.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The caller gets an ordinary rejection for the unmatched status.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else if (result.Contains("BANCOLOMBIA_QR"))
            {
                // QR responses are parsed into BanColombiaQR, which, like the card shape, exposes
                // payment_Method with a capital M.
                BanColombiaQRJson = JsonConvert.DeserializeObject<BanColombiaQR>(result);
                // The reference must match before anything is written, the same as in every other
                // branch.
                validarReferenciaWompi(BanColombiaQRJson.data.reference, referencia);
                // Unlike the other branches, this test reads the whole raw response text rather
                // than data.status. APPROVED appearing anywhere in the JSON selects approval.
                if (result.Contains("APPROVED"))
                {
                    transacShopInfo.tran_strEstado = "APROBADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = BanColombiaQRJson.data.id;
                    transacShopInfo.ReferenceCollcet = BanColombiaQRJson.meta.trace_id;
                    // The QR type is replaced below by the label BANCOLOMBIA QR, written with a
                    // space. The routing label that selected this branch uses an underscore.
                    transacShopInfo.tran_strCodigoFranquicia = BanColombiaQRJson.data.payment_Method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Aprobada";
                    transacShopInfo.tran_LlaveMD5 = BanColombiaQRJson.meta.trace_id;
                    transacShopInfo.strTransactionId = BanColombiaQRJson.data.id;
                    transacShopInfo.tran_strReasonCode = BanColombiaQRJson.data.id;
                    transacShopInfo.tran_strCodigoFranquicia = "BANCOLOMBIA QR";
                    // First save of the QR approval, with the used flag false.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        // The existing invoice for the stored reference is reused; otherwise one
                        // is generated from the validated gateway reference.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia) != null || generateInvoice(BanColombiaQRJson.data.reference, cdgimnasio))
                        {
                            gim_detalle_factura Factura = new gim_detalle_factura();
                            DetalleFacturaBll facturaBll = new DetalleFacturaBll();
                            // Invoice number read back for promotions; null only skips that step.
                            Factura = facturaBll.GetNumeroFactbyComprobante(transacShopInfo.tran_strReferencia);
                            if (Factura != null)
                            {
                                managmentPromotionalCodes(transacShopDetalleInfo, Factura.det_factura);
                            }
                            // Used is set after invoicing, matching the ordering in every approved
                            // branch.
                            transacShopInfo.tran_bitUsada = true;
                            if (transaccionShopBll.updateTransaction(transacShopInfo))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                                // The client is found by identification, with the fallback lookup
                                // by string and gym.
                                cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Client activation closes the QR approval sequence.
                                    cliente.cli_estado = true;
                                    if (bllCliente.UpdateCliente(cliente))
                                    {
                                        // Approved answer for the QR method.
                                        return getAnswerPayApprovedWompi(transacShopInfo, transacShopDetalleInfo, cliente, "", automaticDebit);

                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se encontro registro del cliente");
                                }

                            }
                            else
                            {
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }
                        }
                        else
                        {
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (result.Contains("DECLINED"))
                {
                    // A declined QR payment keeps the response type as the franchise code and
                    // stays unused.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = BanColombiaQRJson.data.id;
                    transacShopInfo.ReferenceCollcet = BanColombiaQRJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = BanColombiaQRJson.data.payment_Method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = BanColombiaQRJson.meta.trace_id;
                    transacShopInfo.strTransactionId = BanColombiaQRJson.data.id;
                    transacShopInfo.tran_strReasonCode = BanColombiaQRJson.data.id;

                    // One update records the rejection; no invoice is created.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        // The client is fetched only to build the rejected answer.
                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);

                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else
                {
                    // The QR branch has no VOIDED test. Any response text containing neither
                    // APPROVED nor DECLINED, including a void, is saved as a rejection here.
                    transacShopInfo.tran_strEstado = "RECHAZADA";
                    transacShopInfo.tran_intTransactionId = 1;
                    transacShopInfo.tran_strAutorizacion_CUS = BanColombiaQRJson.data.id;
                    transacShopInfo.ReferenceCollcet = BanColombiaQRJson.meta.trace_id;
                    transacShopInfo.tran_strCodigoFranquicia = BanColombiaQRJson.data.payment_Method.type;
                    transacShopInfo.CodigoPasarela = "06";
                    transacShopInfo.tran_bitUsada = false;
                    transacShopInfo.tran_strReasonText = "Rechazada";
                    transacShopInfo.tran_LlaveMD5 = BanColombiaQRJson.meta.trace_id;
                    transacShopInfo.strTransactionId = BanColombiaQRJson.data.id;
                    transacShopInfo.tran_strReasonCode = BanColombiaQRJson.data.id;

                    // Same single-write rejection path as the decline.
                    if (transaccionShopBll.updateTransaction(transacShopInfo))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll bllCliente = new ClientesBll(cdgimnasio);

                        cliente = bllCliente.GetClienteByIdentificacion(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = bllCliente.GetClienteByIdentificacionStringYGym(transacShopDetalleInfo.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // An ordinary rejected answer is returned for every other QR outcome.
                            return getAnswerPayRejectedWompi(transacShopInfo, transacShopDetalleInfo, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }

                    }
                    else
                    {
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            else
            {
                // Reached when the response contains none of the six labels. The gateway was
                // already called, but the stored transaction is left unchanged.
                throw new Exception("Solo de Paga Con tarjetas de Crédito, NEQUI, Paga en efectivo en un Corresponsal Bancario, PSE o Transferencia con tu cuenta Bancolombia o QR");
            }
        }

        /// <summary>
        /// Throws unless the gateway's reference and the caller's reference are identical. Every
        /// gateway branch calls it right after parsing and before any write, so a payment can only
        /// settle the reference it was made for.
        /// </summary>
        private static void validarReferenciaWompi(string referenciaWompi, string referencia)
        {
            // The comparison is ordinal and case-sensitive. For example, ABC-1 against abc-1
            // throws, while two null values compare equal and pass.
            if (!string.Equals(referenciaWompi, referencia, StringComparison.Ordinal))
            {
                // Thrown before any field of the loaded transaction changes, so a mismatch leaves
                // the database as it was.
                throw new Exception("La transacción de Wompi no corresponde a la referencia enviada");
            }
        }
        #endregion
        #endregion

    }
}
