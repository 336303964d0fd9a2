/*
 * Settles one self-registration payment made through the Wompi gateway. It loads the stored
 * transaction and its detail for a reference and gym, asks the gateway for transaction idWompi,
 * and writes the outcome back to storage. The raw reply text picks one of five payment-method
 * shapes to deserialize into. Each shape then repeats the same status handling. An approval runs
 * in a fixed order: save APROBADA, find or issue the invoice, save tran_bitUsada true, then find
 * and activate the member; each step runs only if the one before it succeeded. Rejections save
 * RECHAZADA and build the answer from the member record, and validarReferenciaWompi guards every
 * block before its first write.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Wompi;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Page method called from the self-registration page script. It settles one stored
        /// transaction, found by referencia and gym, against the gateway transaction idWompi. Every
        /// path either returns an eRespPago or throws. A thrown exception reaches the caller as a
        /// failed call, not as a payment answer. Only an approved payment issues an invoice and
        /// activates the member. Any other status is stored as RECHAZADA, and the member record is
        /// left unchanged.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago DatosTarjetasWompi(int cdgimnasio, int BranchID, string idWompi, string referencia, int automaticDebit, string dateInit)
        {
            // The gateway client is built for the gym passed in, and the same gym number goes to
            // ProcesamientoCompraWompi below together with BranchID and automaticDebit. This is
            // the only object in the method whose call returns the gateway reply text.
            Wompi wompi = new Wompi(cdgimnasio);
            // The five method objects created here are each replaced by
            // JsonConvert.DeserializeObject in their own block before any member is read, so their
            // initial contents never reach the stored transaction. At most one of them is filled
            // per call: the one for the first method name found in the reply.
            TarjetasWompi Wom = new TarjetasWompi();
            Nequi nequi = new Nequi();
            PagoEfectivoCorresponsalBancarioWompi paga = new PagoEfectivoCorresponsalBancarioWompi();
            PSEWompi pse = new PSEWompi();
            TransferenciaBancolombia tarBank = new TransferenciaBancolombia();

            // Every read and write of the transaction goes through this one business object, built
            // for cdgimnasio. The same instance performs both reference lookups, the first save of
            // the status and the second save of tran_bitUsada, so each save carries the whole
            // trans object as it stands at that moment.
            PEL_TransaccionesBll transBll = new PEL_TransaccionesBll(cdgimnasio);
            // These empty instances are overwritten by the lookups below. Only the objects those
            // lookups return are changed and saved.
            PEL_Transaccion trans = new PEL_Transaccion();
            PEL_TransaccionDetalle transDetalle = new PEL_TransaccionDetalle();

            // Both the transaction and its detail must exist for this reference and gym before the
            // gateway is called. The detail supplies the identification used to find the member at
            // the end.
            trans = transBll.GetTransactionByReferenciaSIN_BIT(referencia, cdgimnasio);
            // A null here means no stored transaction matched referencia for this gym. The method
            // throws before the detail lookup and before the gateway call, so nothing else is read
            // or written.
            if (trans == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            // The detail is loaded by the same referencia and gym. Its det_strIdentificacion is
            // the only input to the member lookups in every branch, approved or rejected.
            transDetalle = transBll.GetTransactionDetalleByReferencia(referencia, cdgimnasio);
            if (transDetalle == null)
            {
                // Both missing-record cases throw the same message, so a caller reading the
                // exception text cannot tell whether the transaction or its detail was absent.
                throw new Exception("No se encontró la transacción enviada");
            }

            // This is an exact, case-sensitive comparison with the value this method writes, and
            // only APROBADA with tran_bitUsada true is refused. An APROBADA transaction whose
            // invoice or following save failed can be settled again, and one stored as RECHAZADA
            // can come through again and be overwritten by a later gateway result, so the same
            // reference can be paid again after a decline.
            if (trans.tran_strEstado == "APROBADA" && trans.tran_bitUsada)
            {
                // This refusal comes before the gateway call, so a reference already settled and
                // used never costs a gateway request. An APROBADA row still holding tran_bitUsada
                // false, left by a run that stopped between the two saves, passes here and goes
                // through the whole approval again.
                throw new Exception("Esta transacción ya se encuentra utilizada");
            }

            // The gateway is queried only after the three checks above, so an unknown or already
            // approved reference never reaches it. The reply is kept as raw JSON text, and the
            // payment method is chosen below by searching that text.
            string res = wompi.ProcesamientoCompraWompi(idWompi, cdgimnasio, BranchID, automaticDebit);


            // Methods are told apart by a plain substring search over the whole reply text, not by
            // reading a field. The branches are tried in this order: NEQUI, CARD,
            // BANCOLOMBIA_COLLECT, PSE, BANCOLOMBIA_TRANSFER. Every branch ends in a return or a
            // throw, so the first name found decides which type the reply is deserialized into.
            // Moving a branch, or adding a method whose name can appear inside another method's
            // reply, changes that choice.
            if (res.Contains("NEQUI"))
            {
                // The reply is parsed with Newtonsoft.Json into the Nequi shape, and every later
                // read in this block goes through nequi.data and nequi.meta. Because every path
                // below ends in a return or a throw, the same text is never parsed into another
                // method's shape.
                nequi = JsonConvert.DeserializeObject<Nequi>(res);
                // The reference check runs before any write. A mismatch throws and leaves the
                // stored transaction untouched, so a gateway transaction made for a different
                // reference is never applied to this record.
                validarReferenciaWompi(nequi.data.reference, referencia);

                // Status is matched by substring after upper-casing, so the case of the gateway's
                // value does not matter. A null status throws a NullReferenceException before
                // anything is saved. NEQUI has no VOIDED case of its own. VOIDED falls to the
                // final else and ends exactly like a decline.
                if (nequi.data.status.ToUpper().Contains("APPROVED"))
                {
                    // Every outcome, approved or rejected and for every method, writes the same
                    // set of fields. tran_intTransactionId is 1 and CodigoPasarela is "06". The
                    // gateway id goes into tran_strAutorizacion_CUS, strTransactionId and
                    // tran_strReasonCode, and meta.trace_id goes into ReferenceCollcet and
                    // tran_LlaveMD5. Keep the branches in step when changing any of them.
                    trans.tran_strEstado = "APROBADA";
                    // The value 1 is written on every path, approved or rejected and for every
                    // method. tran_intTransactionId therefore carries nothing from the reply and
                    // cannot tell methods or outcomes apart.
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = nequi.data.id;
                    trans.ReferenceCollcet = nequi.meta.trace_id;
                    // This assignment is replaced a few lines down, but it still reads
                    // payment_method.type. A reply with no payment_method therefore throws a
                    // NullReferenceException here, before the first save, even when the status is
                    // APPROVED.
                    trans.tran_strCodigoFranquicia = nequi.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    // With false written in the first save, the stored row never shows used until
                    // the invoice step has passed. If the invoice step then fails, the row is
                    // APROBADA but unused, and the check at the top lets it through on a later
                    // call.
                    trans.tran_bitUsada = false;
                    // tran_strReasonText is a fixed word chosen by the branch: Aprobada here and
                    // Rechazada on every other outcome. The gateway's own status text is not
                    // written to any of these fields.
                    trans.tran_strReasonText = "Aprobada";
                    trans.tran_LlaveMD5 = nequi.meta.trace_id;
                    trans.strTransactionId = nequi.data.id;
                    trans.tran_strReasonCode = nequi.data.id;
                     // On approval the stored tran_strCodigoFranquicia is this fixed method name.
                     // The rejected paths below keep the value read from the reply instead.
                     trans.tran_strCodigoFranquicia = "NEQUI";



                    // Approval is written in two saves around the invoice. The first save stores
                    // APROBADA with tran_bitUsada still false. Only after the invoice exists is
                    // tran_bitUsada set true and saved again. Until that second save, the check at
                    // the top lets a further call for this reference through; an invoice that
                    // already exists for it is not issued again.
                    if (transBll.updateTransaction(trans))
                    {
                        // The gateway reference is passed here. After validarReferenciaWompi it is
                        // known to equal referencia, so the invoice is issued for the stored
                        // transaction.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(trans.tran_strReferencia) != null || generateInvoice(nequi.data.reference, cdgimnasio))
                        {
                            // trans is still the object the first update saved. The second update
                            // therefore writes APROBADA and all the gateway fields again along
                            // with the flag. It is reached when GetNumeroFactbyComprobante
                            // returned a value for tran_strReferencia, or when that returned null
                            // and generateInvoice returned true.
                            trans.tran_bitUsada = true;
                            // tran_bitUsada true records that the invoice was issued for this
                            // approval. If this save fails, the invoice already exists but the
                            // stored flag stays false.
                            if (transBll.updateTransaction(trans))
                            {
                                // The new gim_clientes is replaced by the lookup result straight
                                // away, so only the record a lookup returns is activated and
                                // saved.
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                                // The member is found by the identification stored on the
                                // transaction detail. The second lookup is tried only when the
                                // first returns null. If both return null, the call throws after
                                // the approved transaction and the invoice are already saved.
                                cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                                // For example, if the first lookup finds nothing for the detail's
                                // identification, the second is made with the same identification
                                // and gym. A member it returns is activated exactly as a
                                // first-lookup match would be. Only when both return null does the
                                // not-found exception follow.
                                if (cliente == null)
                                {
                                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    // Activation is the last step, so a member is activated only
                                    // once the transaction is approved and tran_bitUsada is saved
                                    // as true. A failed update throws and leaves the invoice and
                                    // the approved transaction in place.
                                    cliente.cli_estado = true;
                                    // UpdateCliente receives the record as loaded, with only
                                    // cli_estado changed in memory. A false return leads to the
                                    // throw below rather than to any answer.
                                    if (clienteBll.UpdateCliente(cliente))
                                    {
                                        // automaticDebit is the same value sent to the gateway
                                        // call above. The rejected answer is built without it.
                                        return getAnswerPayApprovedWompi(trans, transDetalle, cliente, "", automaticDebit);
                                    }
                                    else
                                    {
                                        // When this throws, the stored transaction already holds
                                        // APROBADA with tran_bitUsada true and the invoice exists.
                                        // That is the pair the check near the top refuses, so a
                                        // repeated call for this reference stops with the
                                        // already-used message and never retries the activation.
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    // Thrown after the second save, so the same top refusal
                                    // applies to any later call. The payment stays approved and
                                    // invoiced while this method activates no member.
                                    throw new Exception("No se encontro registro del cliente");
                                }
                            }
                            else
                            {
                                // At this point the stored row may still read APROBADA with
                                // tran_bitUsada false. A later call passes the top check and saves
                                // the approval again. If GetNumeroFactbyComprobante then returns a
                                // value for tran_strReferencia, the short-circuit skips
                                // generateInvoice and the call goes straight on to the flag save.
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }
                        }
                        else
                        {
                            // Reached only when GetNumeroFactbyComprobante returned null and
                            // generateInvoice returned false. The approval from the first save
                            // stays stored with tran_bitUsada false, so a later call for the same
                            // reference attempts the invoice again.
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        // The first save failed, so the call stops before any invoice lookup, flag
                        // save or member change. The new values set on trans in memory are dropped
                        // when the exception leaves the method.
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }

                }
                else if (nequi.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A decline writes the same fields as an approval except the state, the reason
                    // text and the franchise. Here tran_strCodigoFranquicia keeps
                    // nequi.data.payment_method.type from the reply, with no fixed value written
                    // over it.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = nequi.data.id;
                    trans.ReferenceCollcet = nequi.meta.trace_id;
                    trans.tran_strCodigoFranquicia = nequi.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = nequi.meta.trace_id;
                    trans.strTransactionId = nequi.data.id;
                    trans.tran_strReasonCode = nequi.data.id;
                    // A declined payment is saved as RECHAZADA with tran_bitUsada false, and no
                    // invoice is issued. The member must still be found because the rejected
                    // answer is built from it, but cli_estado is not changed.
                    if (transBll.updateTransaction(trans))
                    {
                        // The rejected answer needs a member, so the same two-step lookup runs
                        // here. No member field is changed on this path, and UpdateCliente is
                        // never called.
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
                        }
                        else
                        {
                            // This throw comes after the RECHAZADA save. The stored transaction
                            // shows the decline even though the caller receives a failed call
                            // instead of a rejection answer.
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        // If the RECHAZADA save fails, the member lookup is skipped and the call
                        // ends with nothing returned.
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
                else
                {
                    // Any status that is neither APPROVED nor DECLINED is saved as RECHAZADA in
                    // the same way. Because only a used APROBADA is refused at the top, a later
                    // call for this reference can still turn it into an approval.
                    trans.tran_strEstado = "RECHAZADA";
                    // For example, a status of PENDING contains neither APPROVED nor DECLINED
                    // after ToUpper. It lands here and is stored with reason text Rechazada,
                    // indistinguishable in storage from a decline.
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = nequi.data.id;
                    trans.ReferenceCollcet = nequi.meta.trace_id;
                    trans.tran_strCodigoFranquicia = nequi.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = nequi.meta.trace_id;
                    trans.strTransactionId = nequi.data.id;
                    trans.tran_strReasonCode = nequi.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        // The lookup and answer steps are the same as in the declined branch
                        // above, so the member is read but never updated.
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
                        }
                        else
                        {
                            // As on the declined path, RECHAZADA is already saved when this
                            // throws.
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        // A failed save here ends the call before the member lookup, as on the
                        // declined path.
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }

            // Card replies deserialize into TarjetasWompi, whose payment method is reached through
            // payment_Method rather than payment_method. The stored franchise on card rejections
            // is the card brand from extra, not the method type.
            if (res.Contains("CARD"))
            {
                // Reached only when the whole reply text has no NEQUI in it. A card reply that
                // happened to include NEQUI anywhere in its text would have been parsed as Nequi
                // above instead.
                Wom = JsonConvert.DeserializeObject<TarjetasWompi>(res);
                // As in every block, the reference check comes straight after parsing and before
                // the status test. A mismatch throws for approved and declined replies alike, with
                // nothing saved.
                validarReferenciaWompi(Wom.data.reference, referencia);

                // DECLINED is tested only after APPROVED fails. Because each test is Contains, a
                // status text holding both words would be treated as approval.
                if (Wom.data.status.ToUpper().Contains("APPROVED"))
                {
                    trans.tran_strEstado = "APROBADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = Wom.data.id;
                    trans.ReferenceCollcet = Wom.meta.trace_id;
                    trans.tran_strCodigoFranquicia = Wom.data.payment_Method.extra.brand;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Aprobada";
                    trans.tran_LlaveMD5 = Wom.meta.trace_id;
                    trans.strTransactionId = Wom.data.id;
                    trans.tran_strReasonCode = Wom.data.id;
                    // As in the NEQUI block, the fixed method name replaces the value read above.
                    trans.tran_strCodigoFranquicia = "CARD";



                    // The approval order here matches the NEQUI block step for step. Only the
                    // parsed reply object differs.
                    if (transBll.updateTransaction(trans))
                    {
                        // The invoice lookup uses the stored tran_strReferencia, while
                        // generateInvoice receives Wom.data.reference. That value has just passed
                        // validarReferenciaWompi against referencia.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(trans.tran_strReferencia) != null || generateInvoice(Wom.data.reference, cdgimnasio))
                        {
                            // Set only after an invoice number is found or generated. It is stored
                            // by the update that follows.
                            trans.tran_bitUsada = true;
                            if (transBll.updateTransaction(trans))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                                cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    cliente.cli_estado = true;
                                    // The card path activates the member the same way as the other
                                    // methods, with cli_estado true and a single UpdateCliente
                                    // call.
                                    if (clienteBll.UpdateCliente(cliente))
                                    {
                                        return getAnswerPayApprovedWompi(trans, transDetalle, cliente, "", automaticDebit);
                                    }
                                    else
                                    {
                                        // As in every approval block, a failure here leaves the
                                        // approval, the invoice and tran_bitUsada true saved, with
                                        // the member's stored cli_estado unchanged.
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
                                // The invoice may already exist when this throws. A later call can
                                // still pass the top check because the stored flag did not change.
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
                        // No invoice step has run when the first card save fails.
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }


                }
                else if (Wom.data.status.ToUpper().Contains("DECLINED"))
                {
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = Wom.data.id;
                    trans.ReferenceCollcet = Wom.meta.trace_id;
                    // The brand is read through payment_Method.extra on every card path. A reply
                    // whose payment method or extra is null throws a NullReferenceException here,
                    // before the transaction is saved.
                    trans.tran_strCodigoFranquicia = Wom.data.payment_Method.extra.brand;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = Wom.meta.trace_id;
                    trans.strTransactionId = Wom.data.id;
                    trans.tran_strReasonCode = Wom.data.id;
                    // The declined card save writes the brand read from extra as the franchise.
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The answer for a declined card is built from the saved transaction,
                            // its detail and the member found above.
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                else if (Wom.data.status.ToUpper().Contains("VOIDED"))
                {
                    // A VOIDED card status is stored exactly like a decline: RECHAZADA,
                    // tran_bitUsada false, reason text Rechazada, and the card brand as franchise.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = Wom.data.id;
                    trans.ReferenceCollcet = Wom.meta.trace_id;
                    trans.tran_strCodigoFranquicia = Wom.data.payment_Method.extra.brand;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = Wom.meta.trace_id;
                    trans.strTransactionId = Wom.data.id;
                    trans.tran_strReasonCode = Wom.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            // The voided card returns the same rejected answer as a decline, with
                            // no change to the member.
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                    // Any other card status, one containing none of APPROVED, DECLINED or VOIDED
                    // after ToUpper, is stored here as RECHAZADA.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = Wom.data.id;
                    trans.ReferenceCollcet = Wom.meta.trace_id;
                    trans.tran_strCodigoFranquicia = Wom.data.payment_Method.extra.brand;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = Wom.meta.trace_id;
                    trans.strTransactionId = Wom.data.id;
                    trans.tran_strReasonCode = Wom.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        // As in the other rejected branches, a failed save ends the call before
                        // the member lookup.
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }

            }

            // BANCOLOMBIA_COLLECT is tested only when NEQUI and CARD are both absent from the
            // reply text. The string BANCOLOMBIA_TRANSFER does not contain it, so a transfer reply
            // is not caught here by its own name.
            if (res.Contains("BANCOLOMBIA_COLLECT"))
            {
                // This shape is read through payment_method with a lower-case m, like the NEQUI,
                // PSE and transfer shapes and unlike the card shape.
                paga = JsonConvert.DeserializeObject<PagoEfectivoCorresponsalBancarioWompi>(res);
                validarReferenciaWompi(paga.data.reference, referencia);

                // The status tests here match the card block: APPROVED, then DECLINED, then
                // VOIDED, then everything else.
                if (paga.data.status.ToUpper().Contains("APPROVED"))
                {
                    trans.tran_strEstado = "APROBADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = paga.data.id;
                    trans.ReferenceCollcet = paga.meta.trace_id;
                    trans.tran_strCodigoFranquicia = paga.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Aprobada";
                    trans.tran_LlaveMD5 = paga.meta.trace_id;
                    trans.strTransactionId = paga.data.id;
                    trans.tran_strReasonCode = paga.data.id;
                    // The fixed name stored on approval is the same string that selected this
                    // block.
                    trans.tran_strCodigoFranquicia = "BANCOLOMBIA_COLLECT";

                    if (transBll.updateTransaction(trans))
                    {
                        // The same short-circuit as the other blocks decides whether
                        // generateInvoice runs. An invoice number already found for
                        // tran_strReferencia skips it.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(trans.tran_strReferencia) != null || generateInvoice(paga.data.reference, cdgimnasio))
                        {
                            trans.tran_bitUsada = true;
                            // The second save repeats every field written before the first save,
                            // now with the flag true.
                            if (transBll.updateTransaction(trans))
                            {

                                gim_clientes cliente = new gim_clientes();
                                ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                                cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    cliente.cli_estado = true;
                                    if (clienteBll.UpdateCliente(cliente))
                                    {
                                        // The approved answer receives the same automaticDebit
                                        // that was sent to the gateway for this call.
                                        return getAnswerPayApprovedWompi(trans, transDetalle, cliente, "", automaticDebit);
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    // The member lookups have failed after both saves succeeded.
                                    // The top check refuses any later call for this reference.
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
                            // A failed invoice here leaves APROBADA saved with tran_bitUsada
                            // false, as in the other blocks.
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
                else if (paga.data.status.ToUpper().Contains("DECLINED"))
                {
                    // The declined row keeps payment_method.type from the reply as its franchise,
                    // as every rejection outside the card block does.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = paga.data.id;
                    trans.ReferenceCollcet = paga.meta.trace_id;
                    trans.tran_strCodigoFranquicia = paga.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = paga.meta.trace_id;
                    trans.strTransactionId = paga.data.id;
                    trans.tran_strReasonCode = paga.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                else if (paga.data.status.ToUpper().Contains("VOIDED"))
                {
                    // VOIDED is stored with the same values as a decline in this block too.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = paga.data.id;
                    trans.ReferenceCollcet = paga.meta.trace_id;
                    trans.tran_strCodigoFranquicia = paga.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = paga.meta.trace_id;
                    trans.strTransactionId = paga.data.id;
                    trans.tran_strReasonCode = paga.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                    // Statuses outside the three named ones are stored as RECHAZADA here.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = paga.data.id;
                    trans.ReferenceCollcet = paga.meta.trace_id;
                    trans.tran_strCodigoFranquicia = paga.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = paga.meta.trace_id;
                    trans.strTransactionId = paga.data.id;
                    trans.tran_strReasonCode = paga.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        // The rejected save has failed. The call ends before the member lookup,
                        // and the member is not touched.
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }

            // The search is for a bare three-letter substring, so it matches that text anywhere in
            // the reply. It is reached only when none of the earlier names appeared.
            if (res.Contains("PSE"))
            {
                // PSE replies are read through payment_method, like the other shapes outside the
                // card block.
                pse = JsonConvert.DeserializeObject<PSEWompi>(res);
                validarReferenciaWompi(pse.data.reference, referencia);

                // Status handling follows the same order as the other blocks, so APPROVED wins
                // over any other word in the status text.
                if (pse.data.status.ToUpper().Contains("APPROVED"))
                {
                    trans.tran_strEstado = "APROBADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = pse.data.id;
                    trans.ReferenceCollcet = pse.meta.trace_id;
                    trans.tran_strCodigoFranquicia = pse.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Aprobada";
                    trans.tran_LlaveMD5 = pse.meta.trace_id;
                    trans.strTransactionId = pse.data.id;
                    trans.tran_strReasonCode = pse.data.id;
                    // On approval the franchise becomes the fixed PSE text.
                    trans.tran_strCodigoFranquicia = "PSE";



                    if (transBll.updateTransaction(trans))
                    {
                        // Same approval sequence as the other methods. The invoice result is only
                        // held in a local before the test.
                        Boolean facturaOk = new DetalleFacturaBll().GetNumeroFactbyComprobante(trans.tran_strReferencia) != null || generateInvoice(pse.data.reference, cdgimnasio);
                        // facturaOk is true under the same two conditions as the inline tests
                        // elsewhere: an invoice number found for tran_strReferencia, or
                        // generateInvoice returning true. Comparing with true behaves the same as
                        // testing the Boolean directly.
                        if (facturaOk == true)
                        {
                            trans.tran_bitUsada = true;
                            // Only when this second save succeeds does the method reach the
                            // member.
                            if (transBll.updateTransaction(trans))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                                cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    cliente.cli_estado = true;
                                    if (clienteBll.UpdateCliente(cliente))
                                    {
                                        // Activation and the approved answer follow, as in the
                                        // other blocks.
                                        return getAnswerPayApprovedWompi(trans, transDetalle, cliente, "", automaticDebit);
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
                            // The approval stays stored with tran_bitUsada false, so a later call
                            // can reach the invoice step again.
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }


                }
                else if (pse.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A declined PSE payment stores the reply's payment_method.type as franchise,
                    // with no fixed override.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = pse.data.id;
                    trans.ReferenceCollcet = pse.meta.trace_id;
                    trans.tran_strCodigoFranquicia = pse.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = pse.meta.trace_id;
                    trans.strTransactionId = pse.data.id;
                    trans.tran_strReasonCode = pse.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                else if (pse.data.status.ToUpper().Contains("VOIDED"))
                {
                    // A voided PSE payment is stored like a decline.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = pse.data.id;
                    trans.ReferenceCollcet = pse.meta.trace_id;
                    trans.tran_strCodigoFranquicia = pse.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = pse.meta.trace_id;
                    trans.strTransactionId = pse.data.id;
                    trans.tran_strReasonCode = pse.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                    // PSE statuses that match none of the named words take this path.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = pse.data.id;
                    trans.ReferenceCollcet = pse.meta.trace_id;
                    trans.tran_strCodigoFranquicia = pse.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = pse.meta.trace_id;
                    trans.strTransactionId = pse.data.id;
                    trans.tran_strReasonCode = pse.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        // The failed rejected save ends the PSE block without a member lookup.
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }

            // Checked last. A reply reaching here contained none of the earlier names.
            if (res.Contains("BANCOLOMBIA_TRANSFER"))
            {
                // A reply reaches this parse only when it contains none of NEQUI, CARD,
                // BANCOLOMBIA_COLLECT or PSE. For example, a reply that includes
                // BANCOLOMBIA_TRANSFER and also the letters PSE anywhere in its text is handled by
                // the PSE block above, not here.
                tarBank = JsonConvert.DeserializeObject<TransferenciaBancolombia>(res);
                // The reference check again runs before any write to the transaction.
                validarReferenciaWompi(tarBank.data.reference, referencia);

                // APPROVED is tested first, as in every block.
                if (tarBank.data.status.ToUpper().Contains("APPROVED"))
                {
                    trans.tran_strEstado = "APROBADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = tarBank.data.id;
                    trans.ReferenceCollcet = tarBank.meta.trace_id;
                    trans.tran_strCodigoFranquicia = tarBank.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Aprobada";
                    trans.tran_LlaveMD5 = tarBank.meta.trace_id;
                    trans.strTransactionId = tarBank.data.id;
                    trans.tran_strReasonCode = tarBank.data.id;
                    // The fixed name stored on approval matches the text that selected this block.
                    trans.tran_strCodigoFranquicia = "BANCOLOMBIA_TRANSFER";


                    if (transBll.updateTransaction(trans))
                    {
                        // The same invoice rule as elsewhere applies: look up first, generate only
                        // when the lookup returns null.
                        if (new DetalleFacturaBll().GetNumeroFactbyComprobante(trans.tran_strReferencia) != null || generateInvoice(tarBank.data.reference, cdgimnasio))
                        {
                            trans.tran_bitUsada = true;
                            // Only a successful second save lets the member be activated.
                            if (transBll.updateTransaction(trans))
                            {
                                gim_clientes cliente = new gim_clientes();
                                ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                                cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                                if (cliente == null)
                                {
                                    cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                                }
                                if (cliente != null)
                                {
                                    cliente.cli_estado = true;
                                    if (clienteBll.UpdateCliente(cliente))
                                    {
                                        return getAnswerPayApprovedWompi(trans, transDetalle, cliente, "", automaticDebit);
                                    }
                                    else
                                    {
                                        // The transaction is approved, invoiced and flagged as
                                        // used, but the member update failed.
                                        throw new Exception("No se pudo actualizar el estado del cliente");
                                    }
                                }
                                else
                                {
                                    // No member was found by either lookup after the approval had
                                    // been fully saved.
                                    throw new Exception("No se encontro registro del cliente");
                                }
                            }
                            else
                            {
                                // The invoice step passed, but the flag was not stored.
                                throw new Exception("No se pudo Actualizar el campo tran_bitUsada de la transacción");
                            }
                        }
                        else
                        {
                            // Neither an existing invoice nor a new one was obtained. The approval
                            // stays saved with tran_bitUsada false.
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        // Nothing from this block was stored before this throw.
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }


                }
                else if (tarBank.data.status.ToUpper().Contains("DECLINED"))
                {
                    // A declined transfer stores the reply's payment_method.type as franchise.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = tarBank.data.id;
                    trans.ReferenceCollcet = tarBank.meta.trace_id;
                    trans.tran_strCodigoFranquicia = tarBank.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = tarBank.meta.trace_id;
                    trans.strTransactionId = tarBank.data.id;
                    trans.tran_strReasonCode = tarBank.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                else if (tarBank.data.status.ToUpper().Contains("VOIDED"))
                {
                    // A voided transfer is stored like a decline.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = tarBank.data.id;
                    trans.ReferenceCollcet = tarBank.meta.trace_id;
                    trans.tran_strCodigoFranquicia = tarBank.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = tarBank.meta.trace_id;
                    trans.strTransactionId = tarBank.data.id;
                    trans.tran_strReasonCode = tarBank.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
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
                    // Any other transfer status is stored as RECHAZADA.
                    trans.tran_strEstado = "RECHAZADA";
                    trans.tran_intTransactionId = 1;
                    trans.tran_strAutorizacion_CUS = tarBank.data.id;
                    trans.ReferenceCollcet = tarBank.meta.trace_id;
                    trans.tran_strCodigoFranquicia = tarBank.data.payment_method.type;
                    trans.CodigoPasarela = "06";
                    trans.tran_bitUsada = false;
                    trans.tran_strReasonText = "Rechazada";
                    trans.tran_LlaveMD5 = tarBank.meta.trace_id;
                    trans.strTransactionId = tarBank.data.id;
                    trans.tran_strReasonCode = tarBank.data.id;
                    if (transBll.updateTransaction(trans))
                    {
                        gim_clientes cliente = new gim_clientes();
                        ClientesBll clienteBll = new ClientesBll(cdgimnasio);
                        cliente = clienteBll.GetClienteByIdentificacion(transDetalle.det_strIdentificacion, cdgimnasio);
                        if (cliente == null)
                        {
                            cliente = clienteBll.GetClienteByIdentificacionStringYGym(transDetalle.det_strIdentificacion, cdgimnasio);
                        }
                        if (cliente != null)
                        {
                            return getAnswerPayRejectedWompi(trans, transDetalle, cliente);
                        }
                        else
                        {
                            throw new Exception("No se encontro registro del cliente");
                        }
                    }
                    else
                    {
                        // The rejected transfer could not be saved, so no member lookup follows.
                        throw new Exception("No se pudo Actualizar la transacción RECHAZADA");
                    }
                }
            }
            // Reached only when no supported method name appears anywhere in the reply. The
            // gateway call has already been made, but nothing has been written to the transaction
            // or the member.
            throw new Exception("Solo de Paga Con tarjetas de Crédito, NEQUI, Paga en efectivo en un Corresponsal Bancario, PSE o Transferencia con tu cuenta Bancolombia");
        }

        /// <summary>
        /// Uses an ordinal comparison, so every character and its case must match: "ABC-1" and
        /// "abc-1" differ. Two null values count as equal and pass. A null against a non-null value
        /// throws.
        /// </summary>
        private static void validarReferenciaWompi(string referenciaPasarela, string referencia)
        {
            // Every caller runs this right after parsing and before its first write. A throw here
            // therefore leaves the stored transaction and the member exactly as they were,
            // although the gateway has already been queried.
            if (!string.Equals(referenciaPasarela, referencia, StringComparison.Ordinal))
            {
                // Neither reference is included in the message, so the mismatching values are not
                // visible to the caller from the exception text.
                throw new Exception("La transacción de la pasarela no corresponde a la referencia enviada");
            }
        }

    }
}
