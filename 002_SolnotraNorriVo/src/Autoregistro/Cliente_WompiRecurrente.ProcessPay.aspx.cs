/*
 * Applies a payment gateway's result to a client signup and its stored transaction.
 * updateTransaction copies the gateway's status, date, franchise and token onto the transaction
 * found by reference and gym. processPay then reads that transaction and its detail, and acts on
 * the request and payment statuses. On approval it issues the invoice, switches the client's debit
 * account records, enables the client and records any promotional code. On rejection or failure it
 * marks the transaction used, emails the client and deactivates the debit account. Every method is
 * static and builds its own BLL objects, so no state is shared between calls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using System.Web.Services;
using Errores;
using System.Net.Http;
using Solnotra.NorriVo.AppCode.PaymentGateway_;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay;
using System.Net.Http.Headers;
using System.Security.Cryptography;


namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {

        #region Eventos
        /// <summary>
        /// Copies the gateway result onto the stored transaction for the given reference and gym,
        /// then saves it and writes a payment log entry. It returns true on a successful save and
        /// throws in every other outcome, so callers never see false.
        /// </summary>
        private static bool updateTransaction(TransactionInformationPlaceToPay tICollect, int cdgimnasio, string reference, bool automaticDebit, string token)
        {
            Errores.dLogs tmr = new Errores.dLogs();
            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();
            PEL_Transaccion tran = new PEL_Transaccion();

            // The transaction must already exist; a null result goes to the exception at the end
            // of the method.
            tran = tranBLL.GetTransactionByReferencia(reference, cdgimnasio);
            if (tran != null)
            {
                tran.bits_replica = "111111111111111111111111111111";

                // A subscription result takes precedence: the payment fields are used only when no
                // subscription is present, and this branch reads only the first payment entry.
                if (tICollect.payment != null && tICollect.subscription == null)
                {
                    string estado = "";

                    // Maps the gateway status to the Spanish state stored on the transaction, so
                    // "APPROVED" becomes "APROBADA". Any status not listed, including null or a
                    // new value, is stored as "PENDIENTE".
                    switch (tICollect.payment[0].status.status)
                    {
                        case "APPROVED":
                            estado = "APROBADA";
                            break;
                        case "REJECTED":
                            estado = "RECHAZADA";
                            break;
                        case "PENDING":
                            estado = "PENDIENTE";
                            break;
                        case "FAILED":
                            estado = "FALLIDA";
                            break;
                        default:
                            estado = "PENDIENTE";
                            break;
                    }

                    // If the gateway date is missing or cannot be parsed, the transaction is
                    // stamped with the server's local time instead of failing the update.
                    try
                    {
                        tran.tran_dtmFecha = Convert.ToDateTime(tICollect.payment[0].status.date);
                    }
                    catch
                    {
                        tran.tran_dtmFecha = DateTime.Now;
                    }
                    tran.tran_strAutorizacion_CUS = tICollect.payment[0].authorization;
                    tran.tran_strCodigoFranquicia = tICollect.payment[0].franchise;
                    tran.tran_strReasonCode = tICollect.payment[0].status.reason;
                    tran.tran_strReasonText = tICollect.payment[0].status.message;
                    tran.tran_strEstado = estado;

                    string iCardCode = tICollect.payment[0].franchise;
                    // The stored payment method is derived from the reported franchise together
                    // with the gateway id already on the transaction, not from the gateway
                    // response alone.
                    tran.tran_strMedioPago = getMethodByFranquiseAndPaymentGateway(iCardCode, Convert.ToInt32(tran.tran_PaymentGatewayId));
                    tran.tran_strNombreBanco = tICollect.payment[0].issuerName;
                    string cCurrency = tICollect.payment[0].amount.from.currency;
                    // The gateway can send the literal text "null" as well as a real null; both
                    // are stored as an empty currency.
                    tran.tran_strTipoMoneda = cCurrency == "null" || cCurrency == null ? "" : cCurrency;
                    // The caller's automaticDebit flag, not the gateway data, decides whether the
                    // payment is stored as recurring or single.
                    tran.tran_strTipoPago = automaticDebit ? "RECURRENTE" : "UNICO";
                    tran.tran_strTokenUtilizado = token;
                }
                else if (tICollect.subscription != null)
                {
                    string iCardCode = "";
                    string card = "";
                    // Scans the instrument key/value pairs for the franchise and the token. If a
                    // keyword repeats, the last value wins, and a missing keyword leaves an empty
                    // string.
                    foreach (processorFieldsPlaceToPay field in tICollect.subscription.instrument)
                    {
                        if (field.keyword == "franchise")
                            iCardCode = field.value;

                        if (field.keyword == "token")
                            card = field.value;

                    }

                    string estado = "";

                    // Subscriptions report success as "OK", whereas payments use "APPROVED"; both
                    // are stored as "APROBADA".
                    switch (tICollect.subscription.status.status)
                    {
                        case "OK":
                            estado = "APROBADA";
                            break;
                        case "REJECTED":
                            estado = "RECHAZADA";
                            break;
                        case "PENDING":
                            estado = "PENDIENTE";
                            break;
                        case "FAILED":
                            estado = "FALLIDA";
                            break;
                        default:
                            estado = "PENDIENTE";
                            break;
                    }

                    try
                    {
                        tran.tran_dtmFecha = Convert.ToDateTime(tICollect.subscription.status.date);
                    }
                    catch
                    {
                        tran.tran_dtmFecha = DateTime.Now;
                    }
                    // The subscription result has no authorization value read here, so the status
                    // reason is stored both as the authorization and as the reason code.
                    tran.tran_strAutorizacion_CUS = tICollect.subscription.status.reason;
                    tran.tran_strCodigoFranquicia = iCardCode;
                    tran.tran_strReasonCode = tICollect.subscription.status.reason;
                    tran.tran_strReasonText = tICollect.subscription.status.message;
                    tran.tran_strEstado = estado;
                    tran.tran_strMedioPago = "TC";
                    tran.tran_strNombreBanco = "";
                    tran.tran_strTipoMoneda = "";
                    tran.tran_strTipoPago = "SUBSCRIPCIÓN";
                    tran.tran_strTokenUtilizado = card;
                    // Only the subscription path marks the transaction as in process; the payment
                    // path leaves that field as it was.
                    tran.strTransaccionProcesada = "EN PROCESO";
                }

                // When neither payment nor subscription data is present, the record is still saved
                // with only the replication field changed.
                if (tranBLL.UpdateTransaccion(tran))
                {
                    LogPagosBll logPDAL = new LogPagosBll();
                    // A failed log insert is written to the error log but does not change the true
                    // result, because the transaction is already saved.
                    if (logPDAL.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio) != 1)
                    {
                        tmr.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                    }
                    return true;
                }
                else
                {
                    // A failed save throws, so no payment log is written for an unsaved
                    // transaction.
                    throw new Exception("Ocurrió un error al actualizar la transaccion");
                }
            }
            else
            {
                throw new Exception("No existe transacción sin usar");
            }
        }

        /// <summary>
        /// Applies a gateway result to a signup. On an approved request with an approved payment it
        /// issues the invoice, activates the debit account (or sets it to PREAPERTURA for a
        /// pre-opening branch), enables the client, logs the payment with the invoice number and
        /// records the promotional code. A rejected or failed payment marks the transaction used,
        /// emails the client and deactivates the debit account. A pending payment changes nothing.
        /// A request status other than APPROVED or PENDING also deactivates the debit account as
        /// FAILED.
        /// </summary>
        private static eRespPago processPay(TransactionInformationPlaceToPay tICollect, string reference, int cdgimnasio, string dateInit, bool renueve, bool debitAccount)
        {
            Errores.dLogs tmr = new Errores.dLogs();
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();

            // The transaction and its detail are read back by reference, so any changes made
            // earlier by updateTransaction are what this method acts on.
            tran = tranBLL.GetTransactionByReferencia(reference, cdgimnasio);
            tranDet = tranBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            eRespPago eRespPago = new eRespPago();

            EnvioMail mail = new EnvioMail();

            gim_clientes cli = new gim_clientes();
            ClientesBll cliBLL = new ClientesBll();

            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gymBLL = new GimnasioBll();

            // The client is looked up by the numeric identification first and then by the string
            // form, using the identification held on the transaction detail.
            cli = cliBLL.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            if (cli == null)
            {
                cli = cliBLL.GetClienteByIdentificacionStringYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);
            }

            SucursalesBll sucBLL = new SucursalesBll();
            gim_sucursales suc = new gim_sucursales();
            suc = sucBLL.GetBranchById(tranDet.det_intIdSucursal, tranDet.cdgimnasio);

            if (cli != null)
            {
                // When the branch exists and the client has no city (null or 0), the client gets
                // the branch's country, department and city. This happens before any status is
                // checked, so it applies even to rejected or pending payments.
                if (suc != null && cli.cli_intCiudad == null || ((suc != null) && cli.cli_intCiudad == 0))
                {
                    cli.cli_intPais = suc.suc_Pais;
                    cli.cli_intDepartamento = suc.suc_Departamento;
                    cli.cli_intCiudad = suc.suc_Ciudad;

                    cliBLL.UpdateCliente(cli);
                }
            }

            gym = gymBLL.GetGymById(tran.cdgimnasio);

            LogPagosBll ingresarLogU = new LogPagosBll();


            // The outer status describes the request as a whole. The payment status is examined
            // only when the request itself was approved.
            switch (tICollect.status.status)
            {
                case "APPROVED":
                    // Only the first payment entry decides the outcome; a payment status not
                    // listed below falls through without any side effect.
                    switch (tICollect.payment[0].status.status)
                    {
                        case "APPROVED":
                            // The invoice must be generated before anything else changes. If it
                            // fails, the method throws and the client and debit account are left
                            // untouched.
                            if (generateInvoice(reference, cdgimnasio))
                            {
                                updateDebitAccountActive(cli.cli_identifi, cdgimnasio);

                                // This runs after the activation step, so for a branch in
                                // pre-opening the PREAPERTURA state is written over the freshly
                                // activated records.
                                updateDebitAccountPreapertura(cli.cli_identifi, cdgimnasio, tranDet.det_intIdSucursal);

                                cli.cli_estado = true;

                                cliBLL = new ClientesBll();
                                if (!cliBLL.UpdateCliente(cli))
                                {
                                    throw new Exception("No se pudo actualizar el cliente");
                                }
                                gim_detalle_factura factura = new gim_detalle_factura();
                                DetalleFacturaBll fBLL = new DetalleFacturaBll();

                                // The invoice number is looked up by the transaction reference. It
                                // is needed both for the payment log and for the promotional code
                                // record.
                                factura = fBLL.GetNumeroFactbyComprobante(tran.tran_strReferencia);

                                if (ingresarLogU.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio, tran.tran_strEstado, tran.tran_strReasonText, factura.det_factura) != 1)
                                {
                                    tmr.EscribirError("No se guardó el log de pago para la transacción" + tran.tran_strReferencia.ToString());
                                }

                                managmentPromotionalCodes(tranDet, factura.det_factura);
                            }
                            else
                            {
                                throw new Exception("Error al generar la factura");
                            }
                            break;


                        case "REJECTED":
                            tran.tran_strEstado = "RECHAZADA";
                            tran.tran_bitUsada = true;
                            // The rejected state and the used flag are saved before the email is
                            // sent; the result of the update call is not checked.
                            tranBLL.UpdateTransaccion(tran);

                            mail.Enviar_Correo_Desde_Gimnasio(gym.cdgimnasio, cli.cli_mail, gym.gim_nombre_gimnasio + " - Pago Rechazado ", mail.Cuerpo_Correo_Pago_Declinado(cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido, cli.cli_mail, gym.cdgimnasio));

                            if (ingresarLogU.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio, tran.tran_strEstado, tran.tran_strReasonText, null) != 1)
                            {
                                tmr.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                            }
                            // The active debit account and its linked account are switched off and
                            // stored as REJECTED.
                            updateDebitAccount(cli.cli_identifi, cdgimnasio, "REJECTED");
                            break;
                        // A pending payment leaves the transaction, the client and the debit
                        // account as they are, so a later result can still settle them.
                        case "PENDING":
                            break;
                        case "FAILED":
                            tran.tran_strEstado = "FALLIDA";
                            tran.tran_bitUsada = true;
                            tranBLL.UpdateTransaccion(tran);

                            mail.Enviar_Correo_Desde_Gimnasio(gym.cdgimnasio, cli.cli_mail, gym.gim_nombre_gimnasio + " - Pago Fallido ", mail.Cuerpo_Correo_Pago_Fallido(cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido, cli.cli_mail, gym.cdgimnasio));

                            if (ingresarLogU.InsertLogPago(tran.tran_strReferencia, tran.cdgimnasio, tran.tran_strEstado, tran.tran_strReasonText, null) != 1)
                            {
                                tmr.EscribirError("No se guardo el log de pago para la transaccion" + tran.tran_strReferencia.ToString());
                            }
                            updateDebitAccount(cli.cli_identifi, cdgimnasio, "FAILED");
                            break;
                    }

                    // The response is built for every payment status under an approved request,
                    // including pending and unlisted ones.
                    eRespPago = getAnswerPay(tICollect, tran, tranDet, cli, renueve);
                    break;
                default:
                    // A pending request keeps the debit account; any other non-approved request
                    // status, such as a rejection, deactivates it as FAILED.
                    if (tICollect.status.status != "PENDING")
                    {
                        updateDebitAccount(cli.cli_identifi, cdgimnasio, "FAILED");
                    }
                    eRespPago = getAnswerPetition(tICollect.status.status, tran, tranDet, cli, renueve);
                    break;
            }
            return eRespPago;
        }
        /// <summary>
        /// Loads the same transaction, detail, client, gym and branch as processPay, and fills in a
        /// missing client city from the branch in the same way. The response is built from the
        /// request and payment statuses, but no invoice, email, log entry or debit account change
        /// is made here.
        /// </summary>
        private static eRespPago processPayPAYU(TransactionInformationPlaceToPay tICollect, string reference, int cdgimnasio, string dateInit, bool renueve)
        {
            Errores.dLogs tmr = new Errores.dLogs();
            PEL_Transaccion tran = new PEL_Transaccion();
            PEL_TransaccionDetalle tranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll tranBLL = new PEL_TransaccionesBll();

            // The transaction is loaded with tranBLL.Get rather than the lookup that processPay
            // uses.
            tran = tranBLL.Get(reference, cdgimnasio);
            tranDet = tranBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            eRespPago eRespPago = new eRespPago();

            EnvioMail mail = new EnvioMail();

            gim_clientes cli = new gim_clientes();
            ClientesBll cliBLL = new ClientesBll();

            gim_gimnasio gym = new gim_gimnasio();
            GimnasioBll gymBLL = new GimnasioBll();


            // Unlike processPay, the client is looked up only by the numeric identification, with
            // no fallback to the string form.
            cli = cliBLL.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tran.cdgimnasio);


            gym = gymBLL.GetGymById(tran.cdgimnasio);

            LogPagosBll ingresarLogU = new LogPagosBll();

            SucursalesBll sucBLL = new SucursalesBll();
            gim_sucursales suc = new gim_sucursales();
            suc = sucBLL.GetBranchById(tranDet.det_intIdSucursal, tranDet.cdgimnasio);

            if (cli != null)
            {
                if ((suc != null) && cli.cli_intCiudad == null || ((suc != null) && cli.cli_intCiudad == 0))
                {
                    cli.cli_intPais = suc.suc_Pais;
                    cli.cli_intDepartamento = suc.suc_Departamento;
                    cli.cli_intCiudad = suc.suc_Ciudad;

                    cliBLL.UpdateCliente(cli);
                }
            }


            switch (tICollect.status.status)
            {
                case "APPROVED":
                    switch (tICollect.payment[0].status.status)
                    {
                        case "APPROVED":
                            break;


                        case "REJECTED":
                            break;
                        case "PENDING":
                        case "FAILED":
                            break;
                    }

                    eRespPago = getAnswerPay(tICollect, tran, tranDet, cli, renueve);
                    break;
                default:
                    eRespPago = getAnswerPetition(tICollect.status.status, tran, tranDet, cli, renueve);
                    break;
            }
            return eRespPago;
        }
        /// <summary>
        /// Finds the client's account that is in a failed state through the BLL, then sets it and
        /// its linked debit record back to active and PENDING. When no such account exists, nothing
        /// changes. The debit record is fetched without filtering on its state.
        /// </summary>
        private static void updateDebitAccountToPending(string clientId, int gymId)
        {
            DebitAccountBll debBLL = new DebitAccountBll(gymId);
            AccountDebitAccountBll accBLL = new AccountDebitAccountBll();
            eDebitAccount deb = new eDebitAccount();
            eAccountDebitAccount acc = new eAccountDebitAccount();
            acc = accBLL.getAccountDebitAccountFailedToPending(clientId, gymId);

            if (acc != null)
            {
                acc.active = true;
                acc.state = "PENDING";
                accBLL.Update(acc);

                deb = debBLL.getByAccountWithoutState(acc.accountDebitAccountID, gymId, clientId);
                if (deb != null)
                {
                    deb.active = true;
                    deb.state = "PENDING";
                    debBLL.Update(deb);
                }
            }
        }
        /// <summary>
        /// Deactivates the client's currently active debit record and its linked account, storing
        /// the given state on both. When the client has no active debit record, nothing is written.
        /// </summary>
        private static void updateDebitAccount(string clientID, int cdgimnasio, string state)
        {
            eDebitAccount existDebit = new eDebitAccount();
            DebitAccountBll debBLL = new DebitAccountBll(cdgimnasio);
            existDebit = debBLL.getActiveByClient(clientID, cdgimnasio);
            if (existDebit != null)
            {
                existDebit.state = state;
                existDebit.active = false;
                debBLL.Update(existDebit);

                AccountDebitAccountBll accBLL = new AccountDebitAccountBll();
                eAccountDebitAccount acc = new eAccountDebitAccount();
                acc = accBLL.get(existDebit.accountDebitAccountID);
                acc.state = state;
                acc.active = false;
                accBLL.Update(acc);
            }
        }
        /// <summary>
        /// Acts only when the branch is in pre-opening. In that case it sets the client's debit
        /// record and its linked account to active with state PREAPERTURA. The debit record is
        /// fetched whatever its active flag, because processPay calls this right after activation.
        /// </summary>
        private static void updateDebitAccountPreapertura(string clientID, int cdgimnasio, int branchID)
        {
            Funciones fun = new Funciones();
            if (fun.sucursalEnPreapertura(branchID, cdgimnasio))
            {
                eDebitAccount existDebit = new eDebitAccount();
                DebitAccountBll debBLL = new DebitAccountBll(cdgimnasio);
                existDebit = debBLL.getByClient(clientID, cdgimnasio);
                if (existDebit != null)
                {
                    existDebit.state = "PREAPERTURA";
                    existDebit.active = true;
                    debBLL.Update(existDebit);

                    AccountDebitAccountBll accBLL = new AccountDebitAccountBll();
                    eAccountDebitAccount acc = new eAccountDebitAccount();
                    acc = accBLL.get(existDebit.accountDebitAccountID);
                    if (acc != null)
                    {
                        acc.state = "PREAPERTURA";
                        acc.active = true;
                        accBLL.Update(acc);
                    }
                }
            }
        }
        /// <summary>
        /// Turns on the active flag of the client's debit record and of its linked account, but
        /// keeps their stored state. A missing debit record or account is skipped.
        /// </summary>
        private static void updateDebitAccountActive(string clientID, int cdgimnasio)
        {
            eDebitAccount existDebit = new eDebitAccount();
            DebitAccountBll debBLL = new DebitAccountBll(cdgimnasio);
            existDebit = debBLL.getByClient(clientID, cdgimnasio);
            if (existDebit != null)
            {
                existDebit.active = true;
                debBLL.Update(existDebit);

                AccountDebitAccountBll accBLL = new AccountDebitAccountBll();
                eAccountDebitAccount acc = new eAccountDebitAccount();
                acc = accBLL.get(existDebit.accountDebitAccountID);
                if (acc != null)
                {
                    acc.active = true;
                    accBLL.Update(acc);
                }
            }
        }
        /// <summary>
        /// Records at most one promotional code per paid invoice, chosen by priority: agreement
        /// code (type 1), then referral code (type 2), then activity promo code (type 3). For
        /// example, a detail with both an agreement code and a referral code records only the
        /// agreement code as type 1, and the referral campaign is not run. Blank or whitespace-only
        /// codes are treated as absent.
        /// </summary>
        private static void managmentPromotionalCodes(PEL_TransaccionDetalle tranDet, int numFac)
        {
            int codCodigoPromocional = 0;
            string descripcionCodigo = "";
            bool procesar = false;

            if (tranDet.det_strCodigoConvenio != null && tranDet.det_strCodigoConvenio.Trim() != "")
            {
                codCodigoPromocional = 1;
                descripcionCodigo = tranDet.det_strCodigoConvenio;
                procesar = true;
            }
            else if (tranDet.det_strCodigoReferido != null && tranDet.det_strCodigoReferido.Trim() != "")
            {
                codCodigoPromocional = 2;
                descripcionCodigo = tranDet.det_strCodigoReferido;
                procesar = true;

                // The referral campaign runs before UpdateEstado, so the referral is read in the
                // state it had before this payment is processed.
                procesarCampañaReferidos(tranDet.det_strCodigoReferido.Trim(), tranDet.cdgimnasio);                

                ReferidoBll refBLL = new ReferidoBll();
                refBLL.UpdateEstado(tranDet.det_strCodigoReferido.Trim());
            }
            else if (tranDet.det_strCodigoPromoActividad != null && tranDet.det_strCodigoPromoActividad.Trim() != "")
            {
                codCodigoPromocional = 3;
                descripcionCodigo = tranDet.det_strCodigoPromoActividad;
                procesar = true;
            }

            // When no code is present, the method ends without touching the client.
            if (procesar)
            {
                ClientesBll cliBLL = new ClientesBll();
                gim_clientes cli = new gim_clientes();

                // The client is looked up by the numeric identification first, then by the
                // string form, as in processPay.
                cli = cliBLL.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tranDet.cdgimnasio);
                if (cli == null)
                {
                    cli = cliBLL.GetClienteByIdentificacionStringYGym(tranDet.det_strIdentificacion, tranDet.cdgimnasio);
                }

                // The record ties the code's text and type to the client's identification, the
                // gym, the branch and the invoice number passed in by processPay.
                tblClientesXCodigopromocional cliCodPro = new tblClientesXCodigopromocional();
                cliCodPro.DescripcionCodigo = descripcionCodigo;
                cliCodPro.FechaCreacion = DateTime.Now;
                cliCodPro.FKCodigopromocionalID = codCodigoPromocional;
                cliCodPro.IdentificacionCliente = tranDet.det_strIdentificacion;
                cliCodPro.intEmpresa = tranDet.cdgimnasio;
                cliCodPro.intSucursal = tranDet.det_intIdSucursal;
                cliCodPro.intNumeroFactura = numFac;

                ClientesXCodigosPromocionalesBll cliXCodProBLL = new ClientesXCodigosPromocionalesBll();

                if (cliXCodProBLL.Insert(cliCodPro))
                {

                }

                // The client's pending promotional code field is cleared once the code has been
                // recorded against the invoice.
                cli.cli_codigosPromocionales = null;
                if (cliBLL.UpdateCliente(cli))
                {

                }
            }
        }
        /// <summary>
        /// Rewards the person who referred this client. When the referral code exists for the gym
        /// and is still unused, the referrer is found by email. If that referrer has a plan and a
        /// campaign is in force for the plan's gym and branch, the plan's expiry is extended by the
        /// campaign's number of days. If any lookup returns null, the method stops without any
        /// change.
        /// </summary>
        private static void procesarCampañaReferidos(string codigo, int cdgimnasio)
        {
            //Validar codigo referido
            gim_Referido referido = new gim_Referido();
            ReferidoBll refBLL = new ReferidoBll();
            referido = refBLL.GetReferidoByCodigoAndGym(codigo, cdgimnasio);

            if (referido != null)
            {
                //Validar que el código referido no haya sido utilizado
                if (!referido.ref_Estado)
                {
                    gim_clientes cliente = new gim_clientes();
                    ClientesBll cliBLL = new ClientesBll();
                    // The referrer is matched by the referrer email stored on the referral, within
                    // the referral's own gym.
                    cliente = cliBLL.GetClienteByEmailYGym(referido.ref_Correo_Refente, referido.cdgimnasio);

                    if (cliente != null)
                    {
                        //Obtener plan del cliente con código referido
                        gim_planes_usuario planU = new gim_planes_usuario();
                        PlanesUsuarioBll planUBLL = new PlanesUsuarioBll();
                        planU = planUBLL.GetPlanReferente(cliente.cli_identifi, cliente.cdgimnasio);

                        if (planU != null)
                        {
                            //Obtener campañas vigentes
                            gim_CampañaReferidos camRef = new gim_CampañaReferidos();
                            CampañaReferidosBll refCamBLL = new CampañaReferidosBll();
                            // The campaign is chosen by the current date together with the gym and
                            // the branch of the referrer's plan, so a campaign in another branch
                            // does not apply.
                            camRef = refCamBLL.GetCampañaVigente(DateTime.Now, planU.cdgimnasio, planU.plusu_sucursal);
                            if (camRef != null)
                            {
                                // The expiry goes through a string round trip to a DateTime and
                                // then moves forward. For example, a campaign of 30 days moves an
                                // expiry 30 days later than it was; a campaign of 0 days leaves
                                // the date unchanged.
                                DateTime newDate = Convert.ToDateTime(planU.plusu_fecha_vcto.ToString()).AddDays(camRef.cref_intNumeroDias);
                                planU.plusu_fecha_vcto = newDate;
                                // The modified and replication markers are set along with the new
                                // date before the plan is saved.
                                planU.bool_modificado_replica = true;
                                planU.plusu_modificado = 1;
                                planU.bits_replica = "111111111111111111111111111111";

                                planUBLL.UpdatePlanUsuario(planU);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
