/*
 * Settles a Datafast card payment. It asks the Datafast class to process the purchase for a
 * resource path, reads the gateway answer, and moves the stored PEL_Transaccion found by the
 * echoed merchantTransactionId to APROBADA, PENDIENTE or RECHAZADA. An approval is followed, in
 * this order, by a saved transaction update, invoice generation, promotional-code handling when an
 * invoice number is found, and activation of the client record; a getAnswerPay helper then builds
 * the eRespPago. Mode 1 settles the stored transaction directly. Mode 44 also stores a card token,
 * inserts a separate charge transaction, charges it with the token and links an automatic-debit
 * record. A transaction paid with a promotional code can be approved with no gateway call, and
 * every failure ends in an Exception with a Spanish message instead of a returned value.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast;
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : Page
    {
        /// <summary>
        /// Exposed as a static page method, so client script can call it without a postback.
        /// automaticDebit selects the mode: 1 and 44 have their own branches, and any other value
        /// ends in an exception after the gateway call. referencia is read only on the
        /// promotional-code path.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago DatosTarjetasDatafast(int cdgimnasio, int BranchID, string ResourcePath, string referencia, int automaticDebit, string dateInit)
        {
            // An empty or null ResourcePath leaves nothing to query at Datafast. Only mode 1
            // handles that case here; any other mode continues to ProcesamientoCompra with the
            // same empty path.
            if (ResourcePath == "" || ResourcePath == null)
            {
                // In mode 1, a missing resource path is accepted only for a transaction paid by
                // promotional code, checked against the stored bank name below.
                if (automaticDebit == 1)
                {
                    // The BLL is scoped to the gym code, and here the transaction is found by the
                    // caller-supplied referencia rather than by anything the gateway returned.
                    PEL_TransaccionesBll pel_TransaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                    PEL_Transaccion pel_Transaccion = new PEL_Transaccion();
                    PEL_TransaccionDetalle pel_TransaccionDetalle = new PEL_TransaccionDetalle();
                    string reference = referencia;

                    // A null result means no transaction with this reference exists for the gym,
                    // and the method stops before writing anything.
                    pel_Transaccion = pel_TransaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
                    if (pel_Transaccion == null)
                    {
                        throw new Exception("No se encontró la transacción enviada");
                    }

                    // Sin ruta de recurso solo se aprueba la transacción de valor cero con código promocional.
                    if (pel_Transaccion.tran_strNombreBanco != "Codigo Promo")
                    {
                        // Any other bank name means the payment needed a gateway result, so the
                        // missing path is reported as an error while nothing has been written yet.
                        throw new Exception("No se recibió la ruta del recurso de pago de Datafast");
                    }

                    // The detail row supplies the client identification and the promotional data
                    // used after invoicing. It is read only after the bank-name check, so a
                    // non-promo transaction fails with the more specific message above.
                    pel_TransaccionDetalle = pel_TransaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                    if (pel_TransaccionDetalle == null)
                    {
                        throw new Exception("No se encontró la transacción enviada");
                    }

                    // The fields are filled as for a gateway approval, but every gateway
                    // identifier is empty because no card charge took place. tran_intTransactionId
                    // is set to 1 on every path in this method.
                    pel_Transaccion.tran_strEstado = "APROBADA";
                    pel_Transaccion.tran_intTransactionId = 1;
                    pel_Transaccion.tran_strAutorizacion_CUS = "";
                    pel_Transaccion.ReferenceCollcet = "";
                    pel_Transaccion.tran_strCodigoFranquicia = "";
                    // CodigoPasarela gets the same "04" on every path here, so all rows settled by
                    // this method carry one gateway code.
                    pel_Transaccion.CodigoPasarela = "04";
                    pel_Transaccion.tran_bitUsada = false;
                    pel_Transaccion.tran_strReasonText = "Aprobada";
                    pel_Transaccion.tran_LlaveMD5 = "";
                    pel_Transaccion.strTransactionId = "";

                    // The approval is saved before generateInvoice is called with only the
                    // reference and gym code. A false return stops the flow before any invoice is
                    // attempted.
                    if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                    {
                        // A false result from generateInvoice is reported after the transaction is
                        // already stored as APROBADA; nothing in this method undoes that write.
                        if (generateInvoice(reference, cdgimnasio))
                        {
                            gim_detalle_factura gim_Factura = new gim_detalle_factura();
                            DetalleFacturaBll detalleFacturaBll = new DetalleFacturaBll();

                            // The invoice is looked up by the transaction's own
                            // tran_strReferencia. When none is found, promotional-code handling is
                            // skipped silently and the flow continues to the client.
                            gim_Factura = detalleFacturaBll.GetNumeroFactbyComprobante(pel_Transaccion.tran_strReferencia);
                            if (gim_Factura != null)
                            {
                                // managmentPromotionalCodes receives the detail row together with
                                // the invoice number det_factura, which ties promotional usage to
                                // the generated invoice.
                                managmentPromotionalCodes(pel_TransaccionDetalle, gim_Factura.det_factura);
                            }

                            gim_clientes _Clientes = new gim_clientes();
                            ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                            // The client is looked up first with GetClienteByIdentificacion. If
                            // that returns null, GetClienteByIdentificacionStringYGym is tried
                            // with the same identification and gym, and the client is reported
                            // missing only when both return null.
                            _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                            if (_Clientes == null)
                            {
                                _Clientes = clientesBll.GetClienteByIdentificacionStringYGym(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                            }

                            if (_Clientes != null)
                            {
                                // Setting cli_estado to true activates the client. The transaction
                                // and invoice are already stored at this point, so a failed client
                                // update throws with those writes left in place.
                                _Clientes.cli_estado = true;
                                if (clientesBll.UpdateCliente(_Clientes))
                                {
                                    // The gateway response is passed as null and the token as an
                                    // empty string, because this path made no Datafast call.
                                    return getAnswerPayApprovedDatafast(pel_Transaccion, pel_TransaccionDetalle, _Clientes, null, "", automaticDebit);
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
                            throw new Exception("No se pudo generar la Factura");
                        }
                    }
                    else
                    {
                        throw new Exception("Ocurrió un problema al Actualizar la transacción");
                    }
                }
            }

            // A Datafast object is built per call for the gym. ProcesamientoCompra receives the
            // resource path, gym, branch and mode and returns the gateway answer as a dictionary
            // whose values are read dynamically below.
            Datafast Data = new Datafast(cdgimnasio);
            Dictionary<string, dynamic> Respuesta = Data.ProcesamientoCompra(ResourcePath, cdgimnasio, BranchID, automaticDebit);
            // A null answer falls through to the final exception. Reading a missing key from the
            // outer Dictionary would raise KeyNotFoundException, so the optional keys are tested
            // with ContainsKey before they are read.
            if (Respuesta != null)
            {
                //DATOS DEL PAGO APROBADO EEMPEZAMOS POR CAPTURAR LOS DATOS PARA ACTUALIZAR LA TRANSACCIÓN 
                if (automaticDebit == 1)
                {
                    // VALIDAR RESPUESTA DE DATFAST QUE SEA APROBADO O RECHAZADO
                    string result_valid = "";
                    // result_valid receives the gateway's ExtendedDescription, which chooses the
                    // approved, pending or rejected branch. idTransaction receives
                    // merchantTransactionId, the reference of the locally stored transaction.
                    string idTransaction = "";

                    // Without resultDetails there is no status text to classify, so the gateway
                    // result is turned into an exception instead of updating the transaction.
                    if (Respuesta.ContainsKey("resultDetails"))
                    {
                        // resultDetails is a dynamic value, so this ContainsKey call is resolved
                        // at runtime on whatever object the gateway layer stored under that key.
                        if (Respuesta["resultDetails"].ContainsKey("ExtendedDescription"))
                        {
                            result_valid = Respuesta["resultDetails"]["ExtendedDescription"];
                        }
                        else
                        {
                            throw new Exception("No hay una descripcion en los detalles de la tarjeta");
                        }
                    }
                    else
                    {
                        if (Respuesta.ContainsKey("result"))
                        {
                            // This one result code gets a dedicated message asking for the
                            // cardholder field. Any other code raises an exception carrying the
                            // gateway's own description text.
                            if (Respuesta["result"]["code"] == "100.100.400")
                            {
                                throw new Exception("Se envió vacío el campo cardholder, debe diligenciarlo");
                            }

                            throw new Exception(Respuesta["result"]["description"]);
                        }
                        else
                        {
                            throw new Exception("No hay campo de resultados en los datos del Json");
                        }
                    }

                    // merchantTransactionId is the only key used to find the local transaction, so
                    // its absence stops processing before any database read.
                    if (Respuesta.ContainsKey("merchantTransactionId"))
                    {
                        idTransaction = Respuesta["merchantTransactionId"];
                    }
                    else
                    {
                        throw new Exception("Hubo un problema al generar el ID de la transacción en el método de los datos de la tarjeta");
                    }

                    // An empty ExtendedDescription cannot be classified, so it goes to the final
                    // else of this block.
                    if (result_valid != "")
                    {
                        // An empty or null merchantTransactionId is rejected here, before the
                        // transaction lookup.
                        if (idTransaction != null && idTransaction != "")
                        {
                            //ACTUALIZACIÓN DE LA TRANSACCIÓN EN BASE DE DATOS
                            PEL_TransaccionesBll pel_TransaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                            PEL_Transaccion pel_Transaccion;
                            PEL_TransaccionDetalle pel_TransaccionDetalle;
                            // On this path the reference comes from the gateway's
                            // merchantTransactionId rather than from the referencia parameter.
                            string reference = idTransaction;

                            // The header and the detail row must both exist. If either is missing,
                            // the method stops before any field is changed.
                            pel_Transaccion = pel_TransaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
                            if (pel_Transaccion == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }

                            pel_TransaccionDetalle = pel_TransaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                            if (pel_TransaccionDetalle == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }

                            //APPROVED
                            if (result_valid.ToUpper().Contains("APRO") || result_valid.ToUpper().Contains("APPR"))
                            {
                                // The approval test is a case-insensitive substring check:
                                // "Aprobada" upper-cases to "APROBADA", which contains "APRO", and
                                // "Approved" contains "APPR". It runs before the pending and
                                // rejected tests, so it wins whenever it matches.
                                pel_Transaccion.tran_strEstado = "APROBADA";
                                pel_Transaccion.tran_intTransactionId = 1;
                                // The gateway payment id is stored both as the authorization and
                                // as strTransactionId, paymentBrand as the franchise code, and ndc
                                // in tran_LlaveMD5.
                                pel_Transaccion.tran_strAutorizacion_CUS = Respuesta["id"];
                                pel_Transaccion.ReferenceCollcet = "";
                                pel_Transaccion.tran_strCodigoFranquicia = Respuesta["paymentBrand"];
                                pel_Transaccion.CodigoPasarela = "04";
                                pel_Transaccion.tran_bitUsada = false;
                                pel_Transaccion.tran_strReasonText = Respuesta["result"]["description"];
                                pel_Transaccion.tran_LlaveMD5 = Respuesta["ndc"];
                                pel_Transaccion.strTransactionId = Respuesta["id"];

                                // The first save stores the approval with tran_bitUsada false. The
                                // flag is set to true and saved again only after invoicing, so if
                                // generateInvoice fails the row stays APROBADA with tran_bitUsada
                                // false.
                                if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                {
                                    // generateInvoice receives the merchantTransactionId reference
                                    // and the gym code. A false result throws with the approval
                                    // already saved.
                                    if (generateInvoice(reference, cdgimnasio))
                                    {
                                        gim_detalle_factura gim_Factura = new gim_detalle_factura();
                                        DetalleFacturaBll detalleFacturaBll = new DetalleFacturaBll();

                                        // Promotional codes are applied only when an invoice row
                                        // is found for the transaction's reference, as on the
                                        // promotional-code path.
                                        gim_Factura = detalleFacturaBll.GetNumeroFactbyComprobante(pel_Transaccion.tran_strReferencia);
                                        if (gim_Factura != null)
                                        {
                                            managmentPromotionalCodes(pel_TransaccionDetalle, gim_Factura.det_factura);
                                        }

                                        // The transaction is marked as used only after invoicing
                                        // and promotional codes, and a second updateTransaction
                                        // call saves the flag.
                                        pel_Transaccion.tran_bitUsada = true;

                                        // If this second save fails, the invoice already exists
                                        // but the row stays unused.
                                        if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                        {
                                            gim_clientes _Clientes = new gim_clientes();
                                            ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                                            // Same two-step client lookup as on the
                                            // promotional-code path, using the detail row's
                                            // identification.
                                            _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                            if (_Clientes == null)
                                            {
                                                _Clientes = clientesBll.GetClienteByIdentificacionStringYGym(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                            }

                                            if (_Clientes != null)
                                            {
                                                // The client is activated only after the payment,
                                                // the invoice and the used flag have all been saved.
                                                _Clientes.cli_estado = true;
                                                if (clientesBll.UpdateCliente(_Clientes))
                                                {
                                                    // The full gateway response is passed with an empty
                                                    // token, because mode 1 stores no card token.
                                                    return getAnswerPayApprovedDatafast(pel_Transaccion, pel_TransaccionDetalle, _Clientes, Respuesta, "", automaticDebit);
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
                            //PENDING
                            else if (pel_Transaccion.tran_strEstado != null && result_valid == "in_process")
                            {
                                // Pending applies only when ExtendedDescription is exactly
                                // "in_process" (case-sensitive) and the stored transaction already
                                // has a state. No authorization is recorded, and the gateway
                                // RequestId is kept in ReferenceCollcet.
                                pel_Transaccion.tran_strEstado = "PENDIENTE";
                                pel_Transaccion.tran_intTransactionId = 1;
                                pel_Transaccion.tran_strAutorizacion_CUS = "";
                                pel_Transaccion.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                pel_Transaccion.tran_strCodigoFranquicia = Respuesta["paymentBrand"];
                                pel_Transaccion.CodigoPasarela = "04";
                                pel_Transaccion.tran_bitUsada = false;
                                pel_Transaccion.tran_strReasonText = Respuesta["result"]["description"];
                                pel_Transaccion.tran_LlaveMD5 = Respuesta["ndc"];
                                pel_Transaccion.strTransactionId = Respuesta["id"];

                                // A pending payment gets no invoice and no client activation, and
                                // the row stays unused.
                                if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                {
                                    gim_clientes _Clientes = new gim_clientes();
                                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                                    // Only the first client lookup is tried here, so a client that
                                    // only the string-and-gym lookup would find leads to the
                                    // "Error en la respuesta" exception.
                                    _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                    if (_Clientes != null)
                                    {
                                        return getAnswerPayPendingDatafast(pel_Transaccion, pel_TransaccionDetalle, _Clientes, Respuesta);
                                    }
                                    else
                                    {
                                        throw new Exception("Error en la respuesta");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Ocurrió un problema al consultar la transacción");
                                }
                            }
                            //REJECTED
                            else if (pel_Transaccion.tran_strEstado != null && !result_valid.ToUpper().Contains("APPR"))
                            {
                                // Reached when the text matched neither approval substring nor
                                // "in_process" and the stored state is not null. For example,
                                // "Rechazada" upper-cases to "RECHAZADA", which contains neither
                                // "APRO" nor "APPR".
                                pel_Transaccion.tran_strEstado = "RECHAZADA";
                                pel_Transaccion.tran_intTransactionId = 1;
                                pel_Transaccion.tran_strAutorizacion_CUS = "";
                                // The rejected row records the same gateway identifiers as the
                                // pending case (RequestId, brand, description, ndc and id) and
                                // leaves the authorization empty.
                                pel_Transaccion.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                pel_Transaccion.tran_strCodigoFranquicia = Respuesta["paymentBrand"];
                                pel_Transaccion.CodigoPasarela = "04";
                                pel_Transaccion.tran_bitUsada = false;
                                pel_Transaccion.tran_strReasonText = Respuesta["result"]["description"];
                                pel_Transaccion.tran_LlaveMD5 = Respuesta["ndc"];
                                pel_Transaccion.strTransactionId = Respuesta["id"];

                                // The client is looked up only to build the rejection answer;
                                // cli_estado is not changed.
                                if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                {
                                    gim_clientes _Clientes = new gim_clientes();
                                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                                    _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                    if (_Clientes == null)
                                    {
                                        _Clientes = clientesBll.GetClienteByIdentificacionStringYGym(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                    }

                                    if (_Clientes != null)
                                    {
                                        return getAnswerPayRejectedDatafast(pel_Transaccion, pel_TransaccionDetalle, _Clientes, Respuesta);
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
                                // Reached when the result is not an approval and the stored
                                // tran_strEstado is null. The stored transaction is left
                                // unchanged.
                                throw new Exception("No hay estado de la transacción en Datafast");
                            }
                        }
                        else
                        {
                            // Reached when the gateway returned an empty or null
                            // merchantTransactionId.
                            throw new Exception("Ocurrió un error, no se encontro transacción en Datafast");
                        }
                    }
                    else
                    {
                        // Reached only when ExtendedDescription was present but empty.
                        throw new Exception("El estado llego: " + result_valid);
                    }
                }

                // Mode 44 treats the card step as a subscription. It may store a card token, then
                // creates a separate charge transaction under a new reference and charges it with
                // that token.
                if (automaticDebit == 44)
                {
                    // Classification and transaction lookup work exactly as in mode 1.
                    string result_valid = "";
                    string idTransaction = "";
                    // idToken receives registrationId when the gateway returns one. An empty
                    // idToken later selects the UNICO payment type, skips the recurring charge and
                    // the automatic-debit record, and saves the original transaction as RECHAZADA.
                    string idToken = "";

                    // Missing resultDetails or a missing description ends the call before any
                    // database read, as in mode 1.
                    if (Respuesta.ContainsKey("resultDetails"))
                    {
                        if (Respuesta["resultDetails"].ContainsKey("ExtendedDescription"))
                        {
                            result_valid = Respuesta["resultDetails"]["ExtendedDescription"];
                        }
                        else
                        {
                            throw new Exception("No hubo descripcion de la tarjeta");
                        }
                    }
                    else
                    {
                        if (Respuesta.ContainsKey("result"))
                        {
                            // The cardholder message here is tied to a different result code than
                            // in mode 1. Other codes raise the gateway description.
                            if (Respuesta["result"]["code"] == "100.150.203")
                            {
                                throw new Exception("Se envió vacío el campo cardholder, debe diligenciarlo");
                            }

                            throw new Exception(Respuesta["result"]["description"]);
                        }
                        else
                        {
                            throw new Exception("No hay campo de resultados en los datos del Json");
                        }
                    }

                    // The merchantTransactionId is required for the local lookup, as in mode 1.
                    if (Respuesta.ContainsKey("merchantTransactionId"))
                    {
                        idTransaction = Respuesta["merchantTransactionId"];
                    }
                    else
                    {
                        throw new Exception("Hubo un problema con el ID de la transaccion, merchantTransactionId");
                    }

                    if (result_valid != "")
                    {
                        if (idTransaction != null && idTransaction != "")
                        {
                            //ACTUALIZACIÓN DE LA TRANSACCIÓN EN BASE DE DATOS
                            PEL_TransaccionesBll pel_TransaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                            PEL_Transaccion pel_Transaccion;
                            PEL_TransaccionDetalle pel_TransaccionDetalle;
                            string reference = idTransaction;

                            // The transaction stored before the card step is found by
                            // merchantTransactionId, as in mode 1.
                            pel_Transaccion = pel_TransaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
                            if (pel_Transaccion == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }

                            // The original detail row is needed both for the token's client
                            // identification and as the source of every field copied into the
                            // charge detail.
                            pel_TransaccionDetalle = pel_TransaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                            if (pel_TransaccionDetalle == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }

                            //APPROVED
                            if (result_valid.ToUpper().Contains("APRO") || result_valid.ToUpper().Contains("APPR"))
                            {
                                // A missing or empty registrationId is not an error here. The flow
                                // continues with an empty token, which later produces a UNICO
                                // charge row and a RECHAZADA original.
                                if (Respuesta.ContainsKey("registrationId"))
                                {
                                    idToken = Respuesta["registrationId"];
                                    // A null or empty registrationId is normalised to an empty
                                    // idToken, so later checks only need to test for empty or
                                    // null.
                                    if (idToken != null && idToken != "")
                                    {
                                        PEL_Tokens pel_Token = new PEL_Tokens();
                                        PEL_Tokens pel_TokenDatos = new PEL_Tokens();
                                        PEL_TokenBll pel_TokenBll = new PEL_TokenBll();

                                        // The token is looked up by its id alone. An existing row
                                        // stops the whole payment with an exception before either
                                        // transaction is changed in the database.
                                        pel_TokenDatos = pel_TokenBll.GetTokenByIdToken(idToken);
                                        if (pel_TokenDatos == null)
                                        {
                                            // The new token row is active and tied to the gym and
                                            // the detail row's client identification, with one
                                            // installment and an empty bank name and last four
                                            // digits.
                                            pel_Token.cdgimnasio = cdgimnasio;
                                            pel_Token.tk_Franquicia = Respuesta["paymentBrand"];
                                            pel_Token.tk_Identificacion = pel_TransaccionDetalle.det_strIdentificacion;
                                            pel_Token.tk_NombreBanco = "";
                                            pel_Token.tk_NumeroCuotas = 1;
                                            pel_Token.tk_TokenId = idToken;
                                            pel_Token.tk_UltimosCuatro = "";
                                            pel_Token.tk_Activa = true;

                                            // Only a successful token insert is logged; a failed
                                            // insert throws, again before any transaction is
                                            // saved.
                                            if (pel_TokenBll.InsertToken(pel_Token))
                                            {
                                                // The log entry is an automatic-debit movement whose
                                                // client identification and creating user come from
                                                // the gateway's customer block (merchantCustomerId
                                                // and givenName), not from local records. The result
                                                // of its Insert call is not checked.
                                                LogMovimientoDebitoAutomatico logMovimientoDebitoAutomatico = new LogMovimientoDebitoAutomatico();
                                                LogMovimientoDebitoAutomaticoBll logMovimientoDebitoAutomaticoBll = new LogMovimientoDebitoAutomaticoBll();
                                                logMovimientoDebitoAutomatico.cdgimnasio = cdgimnasio;
                                                logMovimientoDebitoAutomatico.IdentificacionCliente = Respuesta["customer"]["merchantCustomerId"];
                                                logMovimientoDebitoAutomatico.FechaCreacion = DateTime.Now;
                                                logMovimientoDebitoAutomatico.UsuarioCreacion = Respuesta["customer"]["givenName"];
                                                logMovimientoDebitoAutomatico.Descripcion = "Tokenizacion Datafast: " + idToken;
                                                logMovimientoDebitoAutomaticoBll.Insert(logMovimientoDebitoAutomatico);
                                            }
                                            else
                                            {
                                                throw new Exception("Hubo un problema al insertar el token en la tabla de Tokens");
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("El token ya existe en la tabla de PEL_Tokens");
                                        }
                                    }
                                    else
                                    {
                                        idToken = "";
                                    }
                                }
                                else
                                {
                                    idToken = "";
                                }

                                //Actualizacion de Estados de Transaccion T para evaluar acciones de registro
                                pel_Transaccion.tran_strEstado = "APROBADA";
                                // These assignments stay in memory until after the charge
                                // transaction is inserted and the charge is attempted. Only then
                                // is the original row saved.
                                pel_Transaccion.tran_intTransactionId = 1;
                                pel_Transaccion.tran_strAutorizacion_CUS = Respuesta["id"];
                                // The RequestId set here is also what the charge row later copies
                                // through pel_Transaccion.ReferenceCollcet.
                                pel_Transaccion.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                pel_Transaccion.CodigoPasarela = "04";
                                pel_Transaccion.tran_bitUsada = false;
                                pel_Transaccion.tran_strReasonText = Respuesta["result"]["description"];
                                pel_Transaccion.tran_strCodigoFranquicia = Respuesta["paymentBrand"];
                                // Unlike mode 1, the currency is stored here and tran_LlaveMD5 is
                                // left for later; ndc is assigned after the charge transaction is
                                // inserted.
                                pel_Transaccion.tran_strTipoMoneda = Respuesta["currency"];
                                pel_Transaccion.strTransactionId = Respuesta["id"];

                                #region INSERTABA LA TRANSACCIÓN

                                // The charge reference is the current time formatted yyMMddHHmmss,
                                // followed by the gym code and the client identification. For
                                // example, gym 7 and identification "ABC1" give the 12 timestamp
                                // digits followed by "7ABC1".
                                string noperacion = ((DateTime.Now).ToString("yyMMddHHmmss") + pel_TransaccionDetalle.cdgimnasio + pel_TransaccionDetalle.det_strIdentificacion).ToString();

                                // A second header and detail are built for the actual charge. Most
                                // fields are copied from the original pair, while gateway
                                // identifiers come from the response.
                                PEL_Transaccion pel_TransaccionInser = new PEL_Transaccion();
                                PEL_TransaccionDetalle pel_TransaccionDetalleInser = new PEL_TransaccionDetalle();

                                pel_TransaccionInser.tran_strReferencia = noperacion;
                                // The payment type defaults to RECURRENTE and becomes UNICO when
                                // no token was obtained.
                                pel_TransaccionInser.tran_strTipoPago = "RECURRENTE";
                                if (idToken == null || idToken == "")
                                {
                                    pel_TransaccionInser.tran_strTipoPago = "UNICO";
                                }
                                pel_TransaccionInser.tran_dtmFecha = DateTime.Now;
                                // The token used, possibly empty, is recorded on the charge row so
                                // it can be tied back to PEL_Tokens.
                                pel_TransaccionInser.tran_strTokenUtilizado = idToken;
                                pel_TransaccionInser.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                // These copies are taken after the original's fields were updated
                                // above, so values such as tran_intTransactionId 1 and
                                // CodigoPasarela "04" come from those assignments.
                                pel_TransaccionInser.AccountID = pel_Transaccion.AccountID;
                                pel_TransaccionInser.bits_replica = "111111111111111111111111111111";
                                pel_TransaccionInser.cdgimnasio = pel_Transaccion.cdgimnasio;
                                pel_TransaccionInser.CodigoPasarela = pel_Transaccion.CodigoPasarela;
                                pel_TransaccionInser.cokie = pel_Transaccion.cokie;
                                pel_TransaccionInser.LastDigits = pel_Transaccion.LastDigits;
                                pel_TransaccionInser.MerchantID = pel_Transaccion.MerchantID;
                                pel_TransaccionInser.MonthExpirate = pel_Transaccion.MonthExpirate;
                                pel_TransaccionInser.PaymentMethodID = pel_Transaccion.PaymentMethodID;
                                pel_TransaccionInser.Quote = pel_Transaccion.Quote;
                                // This replaces the RequestId set a few lines earlier with the
                                // original's ReferenceCollcet, which was set to the same RequestId
                                // above, so the value does not change.
                                pel_TransaccionInser.ReferenceCollcet = pel_Transaccion.ReferenceCollcet;
                                pel_TransaccionInser.sessionID = pel_Transaccion.sessionID;
                                pel_TransaccionInser.tran_bitUsada = false;
                                pel_TransaccionInser.tran_Identificador = pel_Transaccion.tran_Identificador;
                                pel_TransaccionInser.tran_intTransactionId = pel_Transaccion.tran_intTransactionId;
                                // The charge row gets ndc straight from the response, before the
                                // original is given the same value.
                                pel_TransaccionInser.tran_LlaveMD5 = Respuesta["ndc"];
                                pel_TransaccionInser.tran_LlaveTransaccional = pel_Transaccion.tran_LlaveTransaccional;
                                pel_TransaccionInser.tran_modificado = 1;
                                pel_TransaccionInser.tran_PaymentGatewayId = pel_Transaccion.tran_PaymentGatewayId;
                                pel_TransaccionInser.tran_strAutorizacion_CUS = Respuesta["id"];
                                pel_TransaccionInser.tran_strCodigoFranquicia = Respuesta["paymentBrand"];
                                // The charge row is inserted already as APROBADA, with payment
                                // method TC and an empty bank name, before the charge itself is
                                // attempted.
                                pel_TransaccionInser.tran_strEstado = "APROBADA";
                                pel_TransaccionInser.tran_strMedioPago = "TC";
                                pel_TransaccionInser.tran_strNombreBanco = "";
                                pel_TransaccionInser.tran_strReasonCode = pel_Transaccion.tran_strReasonCode;
                                pel_TransaccionInser.tran_strReasonText = Respuesta["result"]["description"];
                                pel_TransaccionInser.tran_strTipoMoneda = Respuesta["currency"];
                                pel_TransaccionInser.YearExpirate = pel_Transaccion.YearExpirate;
                                // strTransactionId is copied from the original, which was set to
                                // the gateway id above.
                                pel_TransaccionInser.strTransactionId = pel_Transaccion.strTransactionId;

                                // The detail is linked to the new header through FK_strReferencia
                                // equal to noperacion. Amounts, commissions, plan, branch, start
                                // date and the agreement, promotional and referral codes are
                                // carried over from the original detail.
                                pel_TransaccionDetalleInser.FK_strReferencia = noperacion;
                                pel_TransaccionDetalleInser.bits_replica = "111111111111111111111111111111";
                                pel_TransaccionDetalleInser.cdgimnasio = pel_TransaccionDetalle.cdgimnasio;
                                pel_TransaccionDetalleInser.det_dcmCommissionValueDA_CI = pel_TransaccionDetalle.det_dcmCommissionValueDA_CI;
                                pel_TransaccionDetalleInser.det_dcmCommissionValueDA_SI = pel_TransaccionDetalle.det_dcmCommissionValueDA_SI;
                                pel_TransaccionDetalleInser.det_dcmValorAdi_CI = pel_TransaccionDetalle.det_dcmValorAdi_CI;
                                pel_TransaccionDetalleInser.det_dcmValorAdi_SI = pel_TransaccionDetalle.det_dcmValorAdi_SI;
                                pel_TransaccionDetalleInser.det_dcmValorAdmin_CI = pel_TransaccionDetalle.det_dcmValorAdmin_CI;
                                pel_TransaccionDetalleInser.det_dcmValorAdmin_SI = pel_TransaccionDetalle.det_dcmValorAdmin_SI;
                                pel_TransaccionDetalleInser.det_dcmValor_CI = pel_TransaccionDetalle.det_dcmValor_CI;
                                pel_TransaccionDetalleInser.det_dcmValor_SI = pel_TransaccionDetalle.det_dcmValor_SI;
                                pel_TransaccionDetalleInser.det_dtmFechaInicio = pel_TransaccionDetalle.det_dtmFechaInicio;
                                pel_TransaccionDetalleInser.det_intAdminCashingId = pel_TransaccionDetalle.det_intAdminCashingId;
                                pel_TransaccionDetalleInser.det_intIdPlan = pel_TransaccionDetalle.det_intIdPlan;
                                pel_TransaccionDetalleInser.det_intIdSucursal = pel_TransaccionDetalle.det_intIdSucursal;
                                pel_TransaccionDetalleInser.det_modificado = 1;
                                pel_TransaccionDetalleInser.det_strCodigoConvenio = pel_TransaccionDetalle.det_strCodigoConvenio;
                                pel_TransaccionDetalleInser.det_strCodigoPromoActividad = pel_TransaccionDetalle.det_strCodigoPromoActividad;
                                pel_TransaccionDetalleInser.det_strCodigoReferido = pel_TransaccionDetalle.det_strCodigoReferido;
                                pel_TransaccionDetalleInser.det_strCorreoMembresia = pel_TransaccionDetalle.det_strCorreoMembresia;
                                pel_TransaccionDetalleInser.det_strIdentificacion = pel_TransaccionDetalle.det_strIdentificacion;
                                pel_TransaccionDetalleInser.det_strIdentificacionMemb = pel_TransaccionDetalle.det_strIdentificacionMemb;
                                pel_TransaccionDetalleInser.det_strNombrePlan = pel_TransaccionDetalle.det_strNombrePlan;
                                pel_TransaccionDetalleInser.det_strNombreSucursal = pel_TransaccionDetalle.det_strNombreSucursal;
                                // The charge detail's purchase type is fixed to "PROCESO DE
                                // REGISTRO" instead of being copied.
                                pel_TransaccionDetalleInser.det_strTipoCompra = "PROCESO DE REGISTRO";

                                #endregion INSERTABA LA TRANSACCIÓN

                                // InsertTransaction receives header and detail together. A false
                                // result stops the flow with the token already stored, if there
                                // was one, but with neither transaction changed.
                                if (pel_TransaccionesBll.InsertTransaction(pel_TransaccionInser, pel_TransaccionDetalleInser))
                                {
                                    // A separate Datafast object for the same gym performs the
                                    // recurring charge.
                                    Datafast objDatafast = new Datafast(cdgimnasio);

                                    // respPago stays false when there is no token. That path then
                                    // ends in the rejected-charge exception after the original row
                                    // is saved.
                                    bool respPago = false;

                                    //Aca se hace el cobro de la transaccion generada por DATAFAST con el Token Generado Anteriormente
                                    if (idToken != null && idToken != "")
                                    {
                                        // cobrarPagoRecurrente receives the new reference
                                        // noperacion, the gym, branch, mode, token and the first
                                        // gateway response. Its boolean result decides whether an
                                        // invoice is generated.
                                        respPago = objDatafast.cobrarPagoRecurrente(noperacion, cdgimnasio, BranchID, automaticDebit, idToken, Respuesta);
                                    }

                                    // The original transaction is finalized next: it receives the
                                    // token, RequestId and ndc, and it is marked used whether or
                                    // not the charge succeeded.
                                    pel_Transaccion.tran_strReasonText = "La petición se ha procesado correctamente";
                                    pel_Transaccion.tran_strTokenUtilizado = idToken;
                                    pel_Transaccion.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                    pel_Transaccion.tran_LlaveMD5 = Respuesta["ndc"];

                                    // Without a token, the original is saved as RECHAZADA with an
                                    // empty reason, although its gateway text matched an approval.
                                    if (idToken == null || idToken == "")
                                    {
                                        pel_Transaccion.tran_strReasonText = "";
                                        pel_Transaccion.tran_strEstado = "RECHAZADA";
                                    }

                                    // The original is flagged as used and saved here, before the
                                    // automatic-debit record and the invoice.
                                    pel_Transaccion.tran_bitUsada = true;
                                    if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                    {
                                        // The automatic-debit record is created only when a token
                                        // exists, and only after the original row has been saved.
                                        if (idToken != null && idToken != "")
                                        {
                                            int idAutomaticDebit = 0;
                                            // saveAutomaticDebitDatafast receives the charge
                                            // reference, gym and token and must return a positive
                                            // id. Zero is treated as failure and throws after the
                                            // original is already saved.
                                            idAutomaticDebit = saveAutomaticDebitDatafast(noperacion, cdgimnasio, idToken);
                                            if (idAutomaticDebit > 0)
                                            {
                                                // updateAutomaticDebit links the new charge detail
                                                // to the automatic-debit id just created.
                                                updateAutomaticDebit(pel_TransaccionDetalleInser, idAutomaticDebit);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                            }
                                        }

                                        // The invoice depends only on the charge result. The
                                        // automatic-debit record exists at this point even when
                                        // the charge failed.
                                        if (respPago)
                                        {
                                            // The invoice is generated for the charge reference
                                            // noperacion, not for the original transaction's
                                            // reference. This mode never calls
                                            // managmentPromotionalCodes.
                                            if (generateInvoice(noperacion, cdgimnasio))
                                            {
                                                // After invoicing, only the charge transaction is
                                                // flagged as used; the original was flagged earlier.
                                                pel_TransaccionInser.tran_bitUsada = true;
                                                if (pel_TransaccionesBll.updateTransaction(pel_TransaccionInser))
                                                {
                                                    gim_clientes _Clientes = new gim_clientes();
                                                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                                                    // The client is found through the charge detail's
                                                    // identification, which was copied from the original
                                                    // detail, using the same two-step lookup.
                                                    _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalleInser.det_strIdentificacion, cdgimnasio);
                                                    if (_Clientes == null)
                                                    {
                                                        _Clientes = clientesBll.GetClienteByIdentificacionStringYGym(pel_TransaccionDetalleInser.det_strIdentificacion, cdgimnasio);
                                                    }

                                                    if (_Clientes != null)
                                                    {
                                                        _Clientes.cli_estado = true;
                                                        if (clientesBll.UpdateCliente(_Clientes))
                                                        {
                                                            // The approved answer is built from the charge
                                                            // transaction and detail and includes the gateway
                                                            // response, the token and the mode.
                                                            return getAnswerPayApprovedDatafast(pel_TransaccionInser, pel_TransaccionDetalleInser, _Clientes, Respuesta, idToken, automaticDebit);
                                                        }
                                                        else
                                                        {
                                                            throw new Exception("No se pudo actualizar el estado del cliente");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        throw new Exception("No se encontro al cliente");
                                                    }
                                                }
                                                else
                                                {
                                                    throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de cobro");
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("No se pudo generar la Factura");
                                            }
                                        }
                                        else
                                        {
                                            // When this is thrown, the original has already been
                                            // saved as used and the charge row exists as inserted.
                                            throw new Exception("Se rechazo la Transacción de cobro por datafast y por lo tanto no se puede generar la factura");
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("No se pudo actualizar el campo tran_bitUsada de la transacción de Subscripcion");
                                    }
                                }
                                else
                                {
                                    throw new Exception("No se pudo crear la Transacción de cobro");
                                }
                            }
                            //PENDING
                            else if (pel_Transaccion.tran_strEstado != null && result_valid == "in_process")
                            {
                                // A pending result in mode 44 updates only the original
                                // transaction; no token is stored and no charge row is created.
                                pel_Transaccion.tran_strEstado = "PENDIENTE";
                                pel_Transaccion.tran_intTransactionId = 1;
                                pel_Transaccion.tran_strAutorizacion_CUS = "";
                                pel_Transaccion.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                pel_Transaccion.CodigoPasarela = "04";
                                pel_Transaccion.tran_bitUsada = false;
                                pel_Transaccion.tran_strReasonText = Respuesta["result"]["description"];
                                pel_Transaccion.tran_LlaveMD5 = Respuesta["ndc"];
                                pel_Transaccion.strTransactionId = Respuesta["id"];

                                if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                {
                                    gim_clientes _Clientes = new gim_clientes();
                                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                                    // As in mode 1, only the first client lookup is tried for a
                                    // pending answer.
                                    _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                    if (_Clientes != null)
                                    {
                                        return getAnswerPayPendingDatafast(pel_Transaccion, pel_TransaccionDetalle, _Clientes, Respuesta);
                                    }
                                    else
                                    {
                                        throw new Exception("Error en la respuesta");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Ocurrió un problema al consultar la transacción");
                                }
                            }
                            //REJECTED
                            else if (pel_Transaccion.tran_strEstado != null && !result_valid.ToUpper().Contains("APPR"))
                            {
                                // A rejected result in mode 44 is handled as in mode 1, except
                                // that the franchise code is not written.
                                pel_Transaccion.tran_strEstado = "RECHAZADA";
                                pel_Transaccion.tran_intTransactionId = 1;
                                pel_Transaccion.tran_strAutorizacion_CUS = "";
                                pel_Transaccion.ReferenceCollcet = Respuesta["resultDetails"]["RequestId"];
                                pel_Transaccion.CodigoPasarela = "04";
                                pel_Transaccion.tran_bitUsada = false;
                                pel_Transaccion.tran_strReasonText = Respuesta["result"]["description"];
                                pel_Transaccion.tran_LlaveMD5 = Respuesta["ndc"];
                                pel_Transaccion.strTransactionId = Respuesta["id"];

                                if (pel_TransaccionesBll.updateTransaction(pel_Transaccion))
                                {
                                    gim_clientes _Clientes = new gim_clientes();
                                    ClientesBll clientesBll = new ClientesBll(cdgimnasio);

                                    // The rejection answer uses the two-step client lookup, and
                                    // the client's state is not changed.
                                    _Clientes = clientesBll.GetClienteByIdentificacion(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                    if (_Clientes == null)
                                    {
                                        _Clientes = clientesBll.GetClienteByIdentificacionStringYGym(pel_TransaccionDetalle.det_strIdentificacion, cdgimnasio);
                                    }
                                    if (_Clientes != null)
                                    {
                                        return getAnswerPayRejectedDatafast(pel_Transaccion, pel_TransaccionDetalle, _Clientes, Respuesta);
                                    }
                                    else
                                    {
                                        throw new Exception("No se encontro registro del cliente");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Ocurrió un problema al Atualizar la transacción RECHAZADA");
                                }
                            }
                            else
                            {
                                // Reached when the result is not an approval and the stored
                                // tran_strEstado is null; no field is saved.
                                throw new Exception("No hubo respuesta del estado de la Transacción en Datafast");
                            }
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error, no se encontro transacción");
                        }
                    }
                    else
                    {
                        // Reached only when ExtendedDescription was present but empty.
                        throw new Exception("El estado de pago llego: " + result_valid);
                    }
                }
                else
                {
                    // Any automaticDebit value other than 1 or 44 is rejected here, but only after
                    // ProcesamientoCompra has already been called with it.
                    throw new Exception("No hay debito automatico con Datafast por momento");
                }
            }
            else
            {
                // A null answer from ProcesamientoCompra ends every mode here, with no database
                // access.
                throw new Exception("No hubo respuesta de los datos de la tarjeta por parte de Datafast");
            }
        }
    }
}
