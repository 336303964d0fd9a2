/*
 * Settles the outcome of a Datafast card payment identified by a resource path, as a static page
 * method. It queries the gateway, reads the extended description and merchant transaction id from
 * the response dictionary, loads the stored transaction and its detail by that id, and then marks
 * the transaction approved, pending or rejected. Mode 1 invoices an approved payment on that same
 * transaction. Mode 44 also stores the card registration token, logs it, inserts a second
 * transaction, charges it through the token and invoices that charge. Outcomes return an eRespPago
 * built by the matching getAnswerPay…Datafast helper, and every failure is reported by throwing an
 * Exception with a Spanish message rather than by a return value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Net.Security;
using System.Net.Mail;
using System.Net.Configuration;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Net.Http;
using Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast;
namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {
        /// <summary>
        /// Page method entry point, so an exception thrown from any branch reaches the calling
        /// script as an error response instead of an eRespPago. ResourcePath, BranchID and
        /// automaticDebit go to the gateway query, and automaticDebit also picks the branch: 1, 44,
        /// or anything else, which throws.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago DatosTarjetasDatafast(int cdgimnasio, int BranchID, string ResourcePath , string referencia , int automaticDebit , string dateInit)
        {
            // A fresh gateway client is built for this gym code on every call.
            Datafast dt = new Datafast(cdgimnasio);
            // The returned dictionary is the only source of gateway data for the rest of the
            // method. Nested values are read dynamically, so a missing top-level key throws
            // KeyNotFoundException and a wrong type fails at runtime, not at compile time.
            Dictionary<string, dynamic> respuesta = dt.ProcesamientoCompra(ResourcePath, cdgimnasio, BranchID, automaticDebit);
            // A null response means there is nothing to settle, and the method ends at the final
            // throw.
            if (respuesta != null)
            {
                // Mode 1 settles a single payment with no tokenization, and an approved payment is
                // invoiced against the same transaction that was looked up.
                if(automaticDebit == 1)
                {
                    // description holds resultDetails.ExtendedDescription and id holds
                    // merchantTransactionId. Both start empty so that the checks further down can
                    // tell whether they were filled.
                    String description = "", id = "";
                    // The only way past this block is a resultDetails entry that has an
                    // ExtendedDescription. When resultDetails is absent, every path throws, using
                    // the gateway's own result description as the message where there is one.
                    if (respuesta.ContainsKey("resultDetails") == true)
                    {
                        if (respuesta["resultDetails"].ContainsKey("ExtendedDescription") == true)
                        {
                            description = (string)respuesta["resultDetails"]["ExtendedDescription"];
                        }
                        else
                        {
                            throw new Exception ("No hay una descripcion en los detalles de la tarjeta");
                        }
                    }
                    else
                    {
                        if (respuesta.ContainsKey("result") == true)
                        {
                            // One specific result code gets a message asking the user to fill in
                            // the cardholder field. Any other code surfaces the gateway's
                            // description verbatim.
                            if (respuesta["result"]["code"] == "100.100.400")
                            {
                                throw new Exception ("Se envió vacío el campo cardholder, debe diligenciarlo");
                            }
                            throw new Exception ((string)respuesta["result"]["description"]);
                        }
                        else
                        {
                            throw new Exception("No hay campo de resultados en los datos del Json");
                        }
                    }
                    // merchantTransactionId is used as the reference for both the header and the
                    // detail lookups, and later for generateInvoice.
                    if (respuesta.ContainsKey("merchantTransactionId") == true)
                    {
                        id = (string)respuesta["merchantTransactionId"];
                    }
                    else
                    {
                        throw new Exception("Hubo un problema al generar el ID de la transacción en el método de los datos de la tarjeta");
                    }
                    // An empty description ends in an exception that echoes it, and a non-empty
                    // one goes on to classification.
                    if(description != "")
                    {
                        // A null or empty merchant id throws here, before any database lookup.
                        if(id != null && id != "")
                        {
                            // Both the header and the detail must exist for this reference. If
                            // either is missing, the method throws before any state is changed.
                            PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(cdgimnasio);
                            PEL_Transaccion transaccion = new PEL_Transaccion();
                            PEL_TransaccionDetalle detalle = new PEL_TransaccionDetalle();
                            string aux = id;
                            transaccion = transacciones.GetTransactionByReferencia(aux, cdgimnasio);

                            if (transaccion == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }
                            detalle = transacciones.GetTransactionDetalleByReferencia(aux, cdgimnasio);
                            if (detalle == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }
                            // Approval is a case-insensitive substring test. For example,
                            // "Transaction Approved" uppercases to "TRANSACTION APPROVED" and
                            // matches APPR, and "Aprobada" becomes "APROBADA" and matches APRO.
                            // Every path inside this block returns or throws, so the checks after
                            // it only see descriptions that are not approved.
                            if (description.ToUpper().Contains("APRO") || description.ToUpper().Contains("APPR"))
                            {
                                // The fields are set in memory first, and nothing is stored until
                                // updateTransaction succeeds. tran_bitUsada starts false and
                                // becomes true only after the invoice is generated.
                                transaccion.tran_strEstado = "APROBADA";
                                transaccion.tran_intTransactionId = 1;
                                // The response id becomes both the authorization code and
                                // strTransactionId. RequestId, paymentBrand, the result
                                // description and ndc are copied as they are, and CodigoPasarela
                                // gets a fixed gateway code.
                                transaccion.tran_strAutorizacion_CUS = respuesta["id"];
                                transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccion.tran_strCodigoFranquicia = respuesta["paymentBrand"];
                                transaccion.CodigoPasarela = "04";
                                transaccion.tran_bitUsada = false;
                                transaccion.tran_strReasonText = respuesta["result"]["description"];
                                transaccion.tran_LlaveMD5 = respuesta["ndc"];
                                transaccion.strTransactionId = respuesta["id"];
                                // Saving happens in two steps: the approved state is written, the
                                // invoice is generated, and then tran_bitUsada is set and written
                                // again. If invoicing fails, the transaction stays stored as
                                // APROBADA with tran_bitUsada false.
                                if (transacciones.updateTransaction(transaccion) == true)
                                {
                                    // generateInvoice is keyed by the same merchant reference that
                                    // was used for the lookups.
                                    if (generateInvoice(id, cdgimnasio) == true)
                                    {
                                        transaccion.tran_bitUsada = true;
                                        if (transacciones.updateTransaction(transaccion) == true)
                                        {

                                            // The client is looked up by the detail's
                                            // identification first. When that returns null, the
                                            // lookup falls back to the string-and-gym variant, and
                                            // the client found is activated before the response is
                                            // built.
                                            gim_clientes cliente = new gim_clientes();
                                            ClientesBll clientesBLL = new ClientesBll(cdgimnasio);
                                            cliente = clientesBLL.GetClienteByIdentificacion(detalle.det_strIdentificacion, cdgimnasio);
                                            if (cliente == null)
                                            {
                                                cliente = clientesBLL.GetClienteByIdentificacionStringYGym(detalle.det_strIdentificacion, cdgimnasio);
                                            }
                                            if (cliente != null)
                                            {
                                                cliente.cli_estado = true;
                                                // If the client can't be saved as active, the call
                                                // aborts even though the payment and the invoice are
                                                // already stored.
                                                if (clientesBLL.UpdateCliente(cliente) == true)
                                                {
                                                    // An empty token string is passed because mode 1
                                                    // stores no card token.
                                                    return getAnswerPayApprovedDatafast(transaccion, detalle, cliente, respuesta, "", automaticDebit);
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
                            // Pending needs the exact lowercase text in_process, and a different
                            // casing falls through to the rejection block. Only the first client
                            // lookup is tried here, with no fallback, and the client's state is
                            // left unchanged.
                            if (transaccion.tran_strEstado != null && description == "in_process")
                            {
                                // The pending state clears the authorization code, leaves
                                // tran_bitUsada false and makes no invoice.
                                transaccion.tran_strEstado = "PENDIENTE";
                                transaccion.tran_intTransactionId = 1;
                                transaccion.tran_strAutorizacion_CUS = "";
                                transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccion.tran_strCodigoFranquicia = respuesta["paymentBrand"];
                                transaccion.CodigoPasarela = "04";
                                transaccion.tran_bitUsada = false;
                                transaccion.tran_strReasonText = respuesta["result"]["description"];
                                transaccion.tran_LlaveMD5 = respuesta["ndc"];
                                transaccion.strTransactionId = respuesta["id"];
                                if (transacciones.updateTransaction(transaccion))
                                {
                                    gim_clientes cliente = new gim_clientes();
                                    ClientesBll clientesBLL = new ClientesBll(cdgimnasio);
                                    cliente = clientesBLL.GetClienteByIdentificacion (detalle.det_strIdentificacion, cdgimnasio);
                                    if(cliente != null)
                                    {
                                        // The pending answer is built from the original
                                        // transaction and detail without activating the client.
                                        return getAnswerPayPendingDatafast(transaccion, detalle, cliente, respuesta);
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
                            // This is reached only for descriptions that are neither approved nor
                            // in_process, so any non-null stored state leads to RECHAZADA. A
                            // stored transaction whose tran_strEstado is null goes to the final
                            // else and throws instead.
                            if (transaccion.tran_strEstado != null && !description.ToUpper().Contains("APPR"))
                            {
                                // A rejection stores the gateway's description as the reason text.
                                // It returns a rejected answer without invoicing and without
                                // changing the client's state.
                                transaccion.tran_strEstado = "RECHAZADA";
                                transaccion.tran_intTransactionId = 1;
                                transaccion.tran_strAutorizacion_CUS = "";
                                transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccion.tran_strCodigoFranquicia = respuesta["paymentBrand"];
                                transaccion.CodigoPasarela = "04";
                                transaccion.tran_bitUsada = false;
                                transaccion.tran_strReasonText = respuesta["result"]["description"];
                                transaccion.tran_LlaveMD5 = respuesta["ndc"];
                                transaccion.strTransactionId = respuesta["id"];
                                if (transacciones.updateTransaction(transaccion) == true) {
                                    gim_clientes cliente = new gim_clientes();
                                    ClientesBll clientesBLL = new ClientesBll(cdgimnasio);
                                    cliente = clientesBLL.GetClienteByIdentificacion(detalle.det_strIdentificacion, cdgimnasio);
                                    if (cliente == null)
                                    {
                                        cliente = clientesBLL.GetClienteByIdentificacionStringYGym(detalle.det_strIdentificacion, cdgimnasio);
                                    }
                                    if (cliente != null)
                                    {
                                        return getAnswerPayRejectedDatafast(transaccion, detalle, cliente, respuesta);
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
                                // Only a stored transaction with a null tran_strEstado and a
                                // non-approved description ends here.
                                throw new Exception("No hay estado de la transacción en Datafast");
                            }
                        }
                        else
                        {
                            throw new Exception("Ocurrió un error, no se encontro transacción en Datafast");
                        }
                    }
                    else
                    {
                        throw new Exception("El estado llego: " + description);
                    }
                }
                else if(automaticDebit == 44)
                {                    
                    // Mode 44 parses the response the same way as mode 1, but an approved response
                    // is split into two transactions. The looked-up transaction records the card
                    // registration, and a newly inserted one carries the actual charge made with
                    // the stored token.
                    String description = "", id = "", idToken = "";
                    if (respuesta.ContainsKey("resultDetails") == true)
                    {
                        if (respuesta["resultDetails"].ContainsKey("ExtendedDescription") == true)
                        {
                            description = (string)respuesta["resultDetails"]["ExtendedDescription"];
                        }
                        else
                        {
                            throw new Exception("No hubo descripcion de la tarjeta");
                        }
                    }
                    else
                    {
                        if (respuesta.ContainsKey("result") == true)
                        {
                            // The result-code mapping follows the same pattern as mode 1, with its
                            // own code for the cardholder message.
                            if(respuesta["result"]["code"] == "100.150.203")
                            {
                                throw new Exception("Se envió vacío el campo cardholder, debe diligenciarlo");
                            }
                            throw new Exception((string)respuesta["result"]["description"]);
                        }
                        else
                        {
                            throw new Exception("No hay campo de resultados en los datos del Json");
                        }
                    }
                    if (respuesta.ContainsKey("merchantTransactionId") == true)
                    {
                        id = (string)respuesta["merchantTransactionId"];
                    }
                    else
                    {
                        throw new Exception("Hubo un problema con el ID de la transaccion, merchantTransactionId");
                    }
                    if (description != "")
                    {
                        if(id != null && id != "")
                        {
                            PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(cdgimnasio);
                            PEL_Transaccion transaccion = new PEL_Transaccion();
                            PEL_TransaccionDetalle detalle = new PEL_TransaccionDetalle();
                            string aux = id;
                            // The lookups and the approval test below follow mode 1.
                            transaccion = transacciones.GetTransactionByReferencia(aux, cdgimnasio);

                            if (transaccion == null)
                            {
                                throw new Exception ("No se encontró la transacción enviada");
                            }
                            detalle = transacciones.GetTransactionDetalleByReferencia(aux, cdgimnasio);
                            if (detalle == null)
                            {
                                throw new Exception("No se encontró la transacción enviada");
                            }
                            if (description.ToUpper().Contains("APRO") || description.ToUpper().Contains("APPR"))
                            {
                                // registrationId is the card token sent back by the gateway. If it
                                // is missing, idToken stays empty and the flow still goes on: the
                                // new transaction is typed UNICO, no recurring charge is
                                // attempted, the registration transaction is stored as RECHAZADA,
                                // and the method ends with the charge-rejected exception.
                                if (respuesta.ContainsKey("registrationId"))
                                {
                                    idToken = (string)respuesta["registrationId"];
                                    // An empty or null registrationId is treated like a missing
                                    // one.
                                    if (idToken != null && idToken != "")
                                    {
                                        PEL_Tokens newToken = new PEL_Tokens();
                                        PEL_Tokens token = new PEL_Tokens();
                                        PEL_TokenBll tokenBll = new PEL_TokenBll();
                                        token = tokenBll.GetTokenByIdToken(idToken);
                                        // A token id already present in PEL_Tokens stops the whole
                                        // settlement with an exception. This happens before any
                                        // transaction is touched, so the same registration can't
                                        // be stored twice.
                                        if (token == null)
                                        {
                                            // The stored token takes the brand and the client's
                                            // identification from this payment. Bank name and last
                                            // four digits are left blank, and the instalment count
                                            // is fixed at 1.
                                            newToken.cdgimnasio = cdgimnasio;
                                            newToken.tk_Franquicia = respuesta["paymentBrand"];
                                            newToken.tk_Identificacion = detalle.det_strIdentificacion;
                                            newToken.tk_NombreBanco = "";
                                            newToken.tk_NumeroCuotas = 1;
                                            newToken.tk_TokenId = idToken;
                                            newToken.tk_UltimosCuatro = "";
                                            newToken.tk_Activa = true;
                                            // A movement is logged only after the token row is
                                            // inserted. The log takes the client id and the
                                            // creating user from the response's customer block,
                                            // and Insert's return value is not checked, so the
                                            // flow continues whatever it returns.
                                            if (tokenBll.InsertToken(newToken) == true)
                                            {
                                                LogMovimientoDebitoAutomatico movement = new LogMovimientoDebitoAutomatico();
                                                LogMovimientoDebitoAutomaticoBll movementBll = new LogMovimientoDebitoAutomaticoBll();
                                                movement.cdgimnasio = cdgimnasio;
                                                movement.IdentificacionCliente = respuesta["customer"]["merchantCustomerId"];
                                                movement.FechaCreacion = DateTime.Now;
                                                movement.UsuarioCreacion = respuesta["customer"]["givenName"];
                                                movement.Descripcion = "Tokenizacion Datafast: " + idToken;
                                                movementBll.Insert(movement);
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
                                // The looked-up transaction becomes the registration record. Its
                                // fields are set here but are stored only at the updateTransaction
                                // call after the new charge is inserted.
                                transaccion.tran_strEstado = "APROBADA";
                                transaccion.tran_intTransactionId = 1;
                                transaccion.tran_strAutorizacion_CUS = respuesta["id"];
                                transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccion.CodigoPasarela = "04";
                                transaccion.tran_bitUsada = false;                                
                                transaccion.tran_strReasonText = respuesta["result"]["description"];
                                transaccion.tran_strCodigoFranquicia = respuesta["paymentBrand"];
                                transaccion.tran_strTipoMoneda = respuesta["currency"];                                
                                transaccion.strTransactionId = respuesta["id"];
                                // The reference for the new charge is a twelve-digit local
                                // timestamp at second resolution, followed by the gym code and the
                                // client's identification. For gym 15 and identification 1234567,
                                // it is those twelve digits followed by 151234567. This one value
                                // keys the new header and detail, the recurring charge, the
                                // automatic debit entry and the invoice.
                                string referenceXml = (DateTime.Now.ToString("yyMMddHHmmss")) + detalle.cdgimnasio + detalle.det_strIdentificacion;
                                string referenceForBD = referenceXml.ToString();
                                // The new charge copies account, card, session and gateway fields
                                // from the registration transaction, and takes the authorization
                                // id, brand, currency and ndc from this response. It starts as
                                // APROBADA with tran_bitUsada false.
                                PEL_Transaccion transaccionNueva = new PEL_Transaccion();
                                PEL_TransaccionDetalle detalleNuevo = new PEL_TransaccionDetalle();
                                transaccionNueva.tran_strReferencia = referenceForBD;
                                transaccionNueva.tran_strTipoPago = "RECURRENTE";
                                // Without a token, the new charge is typed UNICO instead of
                                // RECURRENTE.
                                if(idToken == "" || idToken == null) 
                                {
                                    transaccionNueva.tran_strTipoPago = "UNICO";
                                }
                                transaccionNueva.tran_dtmFecha = DateTime.Now;
                                // tran_strTokenUtilizado links the new charge to the stored token,
                                // and it is empty for a UNICO charge.
                                transaccionNueva.tran_strTokenUtilizado = idToken;
                                transaccionNueva.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccionNueva.AccountID = transaccion.AccountID;
                                transaccionNueva.bits_replica = "111111111111111111111111111111";
                                transaccionNueva.cdgimnasio = transaccion.cdgimnasio;
                                transaccionNueva.CodigoPasarela = transaccion.CodigoPasarela;
                                transaccionNueva.cokie = transaccion.cokie;
                                transaccionNueva.LastDigits = transaccion.LastDigits;
                                transaccionNueva.MerchantID = transaccion.MerchantID;
                                transaccionNueva.MonthExpirate = transaccion.MonthExpirate;
                                transaccionNueva.PaymentMethodID = transaccion.PaymentMethodID;
                                transaccionNueva.Quote = transaccion.Quote;
                                transaccionNueva.ReferenceCollcet = transaccion.ReferenceCollcet;
                                transaccionNueva.sessionID = transaccion.sessionID;
                                transaccionNueva.tran_bitUsada = false;
                                transaccionNueva.tran_Identificador = transaccion.tran_Identificador;
                                transaccionNueva.tran_intTransactionId = transaccion.tran_intTransactionId;
                                transaccionNueva.tran_LlaveMD5 = respuesta["ndc"];
                                transaccionNueva.tran_LlaveTransaccional = transaccion.tran_LlaveTransaccional;
                                transaccionNueva.tran_modificado = 1;
                                transaccionNueva.tran_PaymentGatewayId = transaccion.tran_PaymentGatewayId;
                                transaccionNueva.tran_strAutorizacion_CUS = respuesta["id"];
                                transaccionNueva.tran_strCodigoFranquicia = respuesta["paymentBrand"];
                                transaccionNueva.tran_strEstado = "APROBADA";
                                transaccionNueva.tran_strMedioPago = "TC";
                                transaccionNueva.tran_strNombreBanco = "";
                                transaccionNueva.tran_strReasonCode = transaccion.tran_strReasonCode;
                                transaccionNueva.tran_strReasonText = respuesta["result"]["description"];
                                transaccionNueva.tran_strTipoMoneda = respuesta["currency"];
                                transaccionNueva.YearExpirate = transaccion.YearExpirate;
                                transaccionNueva.strTransactionId = transaccion.strTransactionId;
                                // The new detail copies amounts, commissions, plan, branch, start
                                // date and contact data from the original detail. It is linked by
                                // the new reference and tagged as a registration purchase.
                                detalleNuevo.FK_strReferencia = referenceForBD;
                                detalleNuevo.bits_replica = "111111111111111111111111111111";
                                detalleNuevo.cdgimnasio = detalle.cdgimnasio;
                                detalleNuevo.det_dcmCommissionValueDA_CI = detalle.det_dcmCommissionValueDA_CI;
                                detalleNuevo.det_dcmCommissionValueDA_SI = detalle.det_dcmCommissionValueDA_SI;
                                detalleNuevo.det_dcmValorAdi_CI = detalle.det_dcmValorAdi_CI;
                                detalleNuevo.det_dcmValorAdi_SI = detalle.det_dcmValorAdi_SI;
                                detalleNuevo.det_dcmValorAdmin_CI = detalle.det_dcmValorAdmin_CI;
                                detalleNuevo.det_dcmValorAdmin_SI = detalle.det_dcmValorAdmin_SI;
                                detalleNuevo.det_dcmValor_CI = detalle.det_dcmValor_CI;
                                detalleNuevo.det_dcmValor_SI = detalle.det_dcmValor_SI;
                                detalleNuevo.det_dtmFechaInicio = detalle.det_dtmFechaInicio;
                                detalleNuevo.det_intAdminCashingId = detalle.det_intAdminCashingId;
                                detalleNuevo.det_intIdPlan = detalle.det_intIdPlan;
                                detalleNuevo.det_intIdSucursal = detalle.det_intIdSucursal;
                                detalleNuevo.det_modificado = 1;
                                detalleNuevo.det_strCodigoConvenio = detalle.det_strCodigoConvenio;
                                detalleNuevo.det_strCodigoPromoActividad = detalle.det_strCodigoPromoActividad;
                                detalleNuevo.det_strCodigoReferido = detalle.det_strCodigoReferido;
                                detalleNuevo.det_strCorreoMembresia = detalle.det_strCorreoMembresia;
                                detalleNuevo.det_strIdentificacion = detalle.det_strIdentificacion;
                                detalleNuevo.det_strIdentificacionMemb = detalle.det_strIdentificacionMemb;
                                detalleNuevo.det_strNombrePlan = detalle.det_strNombrePlan;
                                detalleNuevo.det_strNombreSucursal = detalle.det_strNombreSucursal;
                                detalleNuevo.det_strTipoCompra = "PROCESO DE REGISTRO";
                                // The header and the detail are inserted together. If this fails,
                                // no transaction is changed, but the token and its log row written
                                // above remain.
                                if (transacciones.InsertTransaction(transaccionNueva, detalleNuevo)) {
                                    Datafast datafast = new Datafast(cdgimnasio);
                                    bool resultPayment = false;
                                    // The recurring charge runs only when there is a token.
                                    // Otherwise resultPayment stays false and the flow ends in the
                                    // charge-rejected exception below.
                                    if(idToken != null && idToken != "" )
                                    {
                                        // cobrarPagoRecurrente receives the new reference, the
                                        // branch, the mode, the token and the original response.
                                        // Its boolean result decides whether the new charge is
                                        // invoiced.
                                        resultPayment = datafast.cobrarPagoRecurrente(referenceForBD, cdgimnasio, BranchID, automaticDebit, idToken, respuesta);
                                    }
                                    // The registration transaction is finalized before the charge
                                    // result is checked, and it is marked used in every case.
                                    // Without a token, its state becomes RECHAZADA and its reason
                                    // text is emptied.
                                    transaccion.tran_strReasonText = "La petición se ha procesado correctamente";
                                    transaccion.tran_strTokenUtilizado = idToken;
                                    transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                    transaccion.tran_LlaveMD5 = respuesta["ndc"];
                                    if (idToken == "" || idToken == null)
                                    {
                                        transaccion.tran_strReasonText = "";
                                        transaccion.tran_strEstado = "RECHAZADA";
                                    }
                                    transaccion.tran_bitUsada = true;
                                    if (transacciones.updateTransaction(transaccion) == true)
                                    {
                                        // With a token, an automatic debit entry is saved under
                                        // the new reference. A non-positive id throws, and a
                                        // positive id is passed to updateAutomaticDebit together
                                        // with the new detail, still before the charge result is
                                        // checked.
                                        if(idToken != null && idToken != "")
                                        {
                                            int idAutomaticDebit = 0;
                                            idAutomaticDebit = saveAutomaticDebitDatafast(referenceForBD, cdgimnasio, idToken);
                                            if (idAutomaticDebit > 0)
                                            {
                                                updateAutomaticDebit(detalleNuevo, idAutomaticDebit);
                                            }
                                            else
                                            {
                                                throw new Exception("Ocurrio un problema al actualizar el debito automatico con Datafast");
                                            }
                                        }
                                        // Only a successful charge is invoiced. The new charge
                                        // then follows the same two-step pattern as mode 1:
                                        // invoice first, then mark tran_bitUsada and save again.
                                        if (resultPayment == true)
                                        {
                                            if (generateInvoice(referenceForBD, cdgimnasio) == true)
                                            {
                                                transaccionNueva.tran_bitUsada = true;
                                                // If this second update fails, the invoice already
                                                // exists but the used flag on the charge stays
                                                // false.
                                                if (transacciones.updateTransaction(transaccionNueva) == true)
                                                {
                                                    gim_clientes cliente = new gim_clientes();
                                                    ClientesBll clientesBLL = new ClientesBll(cdgimnasio);
                                                    // The client lookup uses the new detail's
                                                    // identification, which was copied from the original
                                                    // detail, with the same fallback as mode 1, and the
                                                    // client is activated before answering.
                                                    cliente = clientesBLL.GetClienteByIdentificacion(detalleNuevo.det_strIdentificacion, cdgimnasio);
                                                    if (cliente == null)
                                                    {
                                                        cliente = clientesBLL.GetClienteByIdentificacionStringYGym(detalleNuevo.det_strIdentificacion, cdgimnasio);
                                                    }
                                                    if (cliente != null)
                                                    {
                                                        cliente.cli_estado = true;
                                                        if (clientesBLL.UpdateCliente(cliente) == true)
                                                        {
                                                            // The answer describes the new charge transaction
                                                            // and carries the token and the mode, whereas mode 1
                                                            // passes an empty token.
                                                            return getAnswerPayApprovedDatafast(transaccionNueva, detalleNuevo, cliente, respuesta,idToken,automaticDebit);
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
                                            // A failed charge marks the new transaction RECHAZADA,
                                            // the result of that update is ignored, and the method
                                            // throws. The registration transaction keeps the state
                                            // already saved for it.
                                            transaccionNueva.tran_strEstado = "RECHAZADA";
                                            transacciones.updateTransaction(transaccionNueva);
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
                            // Pending and rejected handling follow mode 1, except that the
                            // franchise code is not set on the transaction in these two outcomes.
                            if (transaccion.tran_strEstado != null && description == "in_process")
                            {
                                transaccion.tran_strEstado = "PENDIENTE";
                                transaccion.tran_intTransactionId = 1;
                                transaccion.tran_strAutorizacion_CUS = "";
                                transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccion.CodigoPasarela = "04";
                                transaccion.tran_bitUsada = false;
                                transaccion.tran_strReasonText = respuesta["result"]["description"];
                                transaccion.tran_LlaveMD5 = respuesta["ndc"];
                                transaccion.strTransactionId = respuesta["id"];
                                if (transacciones.updateTransaction(transaccion))
                                {
                                    gim_clientes cliente = new gim_clientes();
                                    ClientesBll clientesBLL = new ClientesBll(cdgimnasio);
                                    cliente = clientesBLL.GetClienteByIdentificacion (detalle.det_strIdentificacion, cdgimnasio);
                                    if(cliente != null)
                                    {
                                        return getAnswerPayPendingDatafast(transaccion, detalle, cliente, respuesta);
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
                            // This is reached only for descriptions that are neither approved nor
                            // in_process. A null tran_strEstado goes to the else below and throws.
                            if (transaccion.tran_strEstado != null && !description.ToUpper().Contains("APPR"))
                            {
                                transaccion.tran_strEstado = "RECHAZADA";
                                transaccion.tran_intTransactionId = 1;
                                transaccion.tran_strAutorizacion_CUS = "";
                                transaccion.ReferenceCollcet = respuesta["resultDetails"]["RequestId"];
                                transaccion.CodigoPasarela = "04";
                                transaccion.tran_bitUsada = false;
                                transaccion.tran_strReasonText = respuesta["result"]["description"];
                                transaccion.tran_LlaveMD5 = respuesta["ndc"];
                                transaccion.strTransactionId = respuesta["id"];
                                if (transacciones.updateTransaction(transaccion) == true) {
                                    gim_clientes cliente = new gim_clientes();
                                    ClientesBll clientesBLL = new ClientesBll(cdgimnasio);
                                    cliente = clientesBLL.GetClienteByIdentificacion(detalle.det_strIdentificacion, cdgimnasio);
                                    if (cliente == null)
                                    {
                                        cliente = clientesBLL.GetClienteByIdentificacionStringYGym(detalle.det_strIdentificacion, cdgimnasio);
                                    }
                                    if (cliente != null)
                                    {
                                        return getAnswerPayRejectedDatafast(transaccion, detalle, cliente, respuesta);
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
                                // Only a stored transaction with a null tran_strEstado and a
                                // non-approved description ends here.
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
                        // An empty extended description ends mode 44 here, and the message echoes
                        // it.
                        throw new Exception("El estado de pago llego: " + description);
                    }
                }
                else
                {
                    // Any automaticDebit value other than 1 or 44 is refused before any lookup is
                    // made.
                    throw new Exception ("No hay debito automatico con Datafast por momento");
                }
            }
            else
            {
                // This is the exception for a null gateway response.
                throw new Exception("No hubo respuesta de los datos de la tarjeta por parte de Datafast");
            }
        }
    }
}
