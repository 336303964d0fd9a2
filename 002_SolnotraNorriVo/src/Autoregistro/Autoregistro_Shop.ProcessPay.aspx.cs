/*
 * Handles the outcome of a payment-gateway session for self-registration. It loads the stored
 * transaction and its detail by reference and gym, and for a one-time payment or a subscription it
 * copies the gateway's state, date, instrument and reason onto the transaction. For an approved
 * payment it generates the invoice, activates the client and the debit-account records, and
 * records promotional-code usage; rejected or failed payments instead mark the transaction, email
 * the client and close the debit account. Every method creates its own BLL objects, so the only
 * shared state is what each one reads and writes through those layers.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Newtonsoft.Json;
using NorriVo.Core.Entidades;
using Errores;
using MercadoPago;
using MercadoPago.Config;
using MercadoPago.DataStructures.Preference;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Loads the transaction by reference and gym and fills it from either the payment or the
        /// subscription part of the gateway answer. It then saves the transaction and inserts a
        /// payment log with null state and reason. It returns true only when the update succeeds
        /// and throws when the update fails or no transaction is found. If both payment and
        /// subscription are null, only bits_replica changes before the save.
        /// </summary>
        private static bool updateTransaction(TransactionInformationPlaceToPay tICollect, int cdgimnasio, string reference, bool automaticDebit, string token) {
            dLogs dErrores = new dLogs();
            PEL_TransaccionesBll pelTranBLL = new PEL_TransaccionesBll();
            PEL_Transaccion pelTran = new PEL_Transaccion();
            pelTran = pelTranBLL.GetTransactionByReferencia(reference, cdgimnasio);
            if (pelTran != null) {
                // Set before either branch, so this value is written on every update, including
                // when neither payment nor subscription is present.
                pelTran.bits_replica = "111111111111111111111111111111";

                // Taken only when there is no subscription; when both are present the subscription
                // branch below wins. Only the first payment entry, payment[0], is read throughout
                // this branch.
                if (tICollect.payment != null && tICollect.subscription == null) {
                    string status = "";
                    // CONVERTIR ESTADO 
                    switch (tICollect.payment[0].status.status) {
                        case "APPROVED":
                            status = "APROBADA";
                            break;
                        case "REJECTED":
                            status = "RECHAZADA";
                            break;
                        case "PENDING":
                            status = "PENDIENTE";
                            break;
                        case "FAILED":
                            status = "FALLIDA";
                            break;
                        // Any state not listed, including an empty one, is stored as PENDIENTE,
                        // the same as a real PENDING.
                        default:
                            status = "PENDIENTE";
                            break;
                    }
                    try {
                        // If converting the gateway date throws, the catch stores the current
                        // server time instead, so the transaction date is always overwritten in
                        // this branch.
                        pelTran.tran_dtmFecha = Convert.ToDateTime(tICollect.payment[0].status.date);
                    }
                    catch {
                        pelTran.tran_dtmFecha = DateTime.Now;
                    }
                    pelTran.tran_strAutorizacion_CUS = tICollect.payment[0].authorization;
                    pelTran.tran_strCodigoFranquicia = tICollect.payment[0].franchise;
                    pelTran.tran_strReasonCode = tICollect.payment[0].status.reason;
                    pelTran.tran_strReasonText = tICollect.payment[0].status.message;
                    pelTran.tran_strEstado = status;
                    string franchise = tICollect.payment[0].franchise;
                    // The stored payment method depends on both the franchise and the gateway the
                    // transaction was created for, so the same franchise can map differently per
                    // gateway.
                    pelTran.tran_strMedioPago = getMethodByFranquiseAndPaymentGateway(franchise, Convert.ToInt32(pelTran.tran_PaymentGatewayId));
                    pelTran.tran_strNombreBanco = tICollect.payment[0].issuerName;
                    // DEJAR LA MONEDA COMO CADENA VACIA SI LLEGA NULA
                    string money = tICollect.payment[0].amount.from.currency;
                    // Both a real null and the literal text "null" are stored as an empty string;
                    // any other value, for example "USD", is kept as is.
                    pelTran.tran_strTipoMoneda = money == "null" ? "" : money == null ? "" : money;
                    // The payment type comes from the caller's automaticDebit flag. The token is
                    // the one passed in, whereas the subscription branch reads its token from the
                    // instrument fields.
                    pelTran.tran_strTipoPago = automaticDebit ? "RECURRENTE" : "UNICO";
                    pelTran.tran_strTokenUtilizado = token;
                }
                else if (tICollect.subscription != null) {
                    string franchise = "";
                    string tokenValue = "";

                    // Scans the instrument key/value pairs. If a keyword appears more than once
                    // the last value wins, and a keyword that never appears leaves its variable as
                    // an empty string.
                    foreach (processorFieldsPlaceToPay item in tICollect.subscription.instrument) {
                        if (item.keyword == "franchise") {
                            franchise = item.value;
                        }
                        if (item.keyword == "token") {
                            tokenValue = item.value;
                        }
                    }

                    string status = "";
                    // CONVERTIR ESTADO 
                    switch (tICollect.subscription.status.status) {
                        // Subscriptions report success as "OK" rather than "APPROVED". A
                        // subscription state of "APPROVED" therefore falls to the default and is
                        // stored as PENDIENTE.
                        case "OK":
                            status = "APROBADA";
                            break;
                        case "REJECTED":
                            status = "RECHAZADA";
                            break;
                        case "PENDING":
                            status = "PENDIENTE";
                            break;
                        case "FAILED":
                            status = "FALLIDA";
                            break;
                        default:
                            status = "PENDIENTE";
                            break;
                    }

                    try {
                        pelTran.tran_dtmFecha = Convert.ToDateTime(tICollect.subscription.status.date);
                    }
                    catch {
                        pelTran.tran_dtmFecha = DateTime.Now;
                    }

                    pelTran.tran_strAutorizacion_CUS = tICollect.subscription.status.reason;
                    pelTran.tran_strCodigoFranquicia = franchise;
                    pelTran.tran_strReasonCode = tICollect.subscription.status.reason;
                    pelTran.tran_strReasonText = tICollect.subscription.status.message;
                    pelTran.tran_strEstado = status;
                    // The subscription path fixes the method to "TC", blanks bank and currency,
                    // and sets strTransaccionProcesada to EN PROCESO. The payment branch leaves
                    // that field untouched.
                    pelTran.tran_strMedioPago = "TC";
                    pelTran.tran_strNombreBanco = "";
                    pelTran.tran_strTipoMoneda = "";
                    pelTran.tran_strTipoPago = "SUBSCRIPCIÓN";
                    pelTran.tran_strTokenUtilizado = tokenValue;
                    pelTran.strTransaccionProcesada = "EN PROCESO";


                }

                // The log insert runs only after a successful update. A failed insert is only
                // written to the error log and does not change the true result.
                if (pelTranBLL.UpdateTransaccion(pelTran)) {
                    LogPagosBll logPago = new LogPagosBll();
                    if (logPago.InsertLogPago(transaccionId: pelTran.tran_strReferencia, cdgimnasio: pelTran.cdgimnasio, estado: null, razon: null) != 1) {
                        dErrores.EscribirError("No se guardo el log de pago para la transaccion" + pelTran.tran_strReferencia.ToString());
                    }
                    return true;
                }
                else {
                    throw new Exception("Ocurrió un error al actualizar la transaccion");
                }
            }
            else {
                throw new Exception("No existe transacción sin usar");
            }
        }
        /// <summary>
        /// Acts on a gateway answer for an existing transaction. It loads the transaction, its
        /// detail, the client, the branch and the gym, and fills in a missing client location from
        /// the branch. It then branches first on the overall session state and, when that is
        /// APPROVED, on the first payment's state. The response always comes from getAnswerPay or
        /// getAnswerPetition.
        /// </summary>
        private static eRespPago processPay(TransactionInformationPlaceToPay tICollect, string reference, int cdgimnasio, string dateInit, bool renueve, bool debitAccount)
        {
           
            dLogs dErrores = new dLogs();
            PEL_Transaccion pelTran = new PEL_Transaccion();
            PEL_TransaccionDetalle pelTranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pelTranBLL = new PEL_TransaccionesBll();
            pelTran = pelTranBLL.GetTransactionByReferencia(reference, cdgimnasio);
            pelTranDet = pelTranBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            eRespPago respPago = new eRespPago();
            EnvioMail emailFun = new EnvioMail();
            gim_clientes gimCli = new gim_clientes();
            ClientesBll cliBLL = new ClientesBll();
            gim_gimnasio gimGimnasio = new gim_gimnasio();
            GimnasioBll gimBLL = new GimnasioBll();
            // The client is looked up by identification and gym, and if not found, through the
            // string-identification variant of the same lookup.
            gimCli = cliBLL.GetClienteByIdentificacionYGym(pelTranDet.det_strIdentificacion, pelTran.cdgimnasio);
            if (gimCli == null)
            {
                gimCli = cliBLL.GetClienteByIdentificacionStringYGym(pelTranDet.det_strIdentificacion, pelTran.cdgimnasio);
            }
            SucursalesBll sucBLL = new SucursalesBll();
            gim_sucursales suc = new gim_sucursales();
            suc = sucBLL.GetBranchById(pelTranDet.det_intIdSucursal, pelTranDet.cdgimnasio);
            // Runs only when both client and branch exist and the client's city is null or 0. For
            // example, a client with city 0 registering at a branch takes that branch's country,
            // department and city, and is saved.
            if (gimCli != null && (suc != null && (gimCli.cli_intCiudad == null || suc != null && gimCli.cli_intCiudad == 0)))
            {
                gimCli.cli_intPais = suc.suc_Pais;
                gimCli.cli_intDepartamento = suc.suc_Departamento;
                gimCli.cli_intCiudad = suc.suc_Ciudad;
                cliBLL.UpdateCliente(gimCli);
            }
            gimGimnasio = gimBLL.GetGymById(pelTran.cdgimnasio);
            LogPagosBll logPago = new LogPagosBll();
            // This is the session-level state. Only when it is APPROVED is the individual payment
            // state in payment[0] inspected.
            switch (tICollect.status.status)
            {
                case "APPROVED":
                    switch (tICollect.payment[0].status.status)
                    {
                        case "APPROVED":
                            // Everything below depends on invoice generation succeeding; otherwise
                            // the method throws. updateDebitAccountActive runs before
                            // updateDebitAccountPreapertura, so for a branch in pre-opening the
                            // PREAPERTURA state set by the second call is the one left on the
                            // debit account.
                            if (generateInvoice(reference, cdgimnasio))
                            {
                                updateDebitAccountActive(gimCli.cli_identifi, cdgimnasio);
                                updateDebitAccountPreapertura(gimCli.cli_identifi, cdgimnasio, pelTranDet.det_intIdSucursal);
                                gimCli.cli_estado = true;
                                cliBLL = new ClientesBll();
                                // This exception is raised after the invoice and the debit-account
                                // updates above have already run.
                                if (!cliBLL.UpdateCliente(gimCli))
                                {
                                    throw new Exception("No se pudo actualizar el cliente");
                                }

                                gim_detalle_factura detFac = new gim_detalle_factura();
                                DetalleFacturaBll detFacBLL = new DetalleFacturaBll();
                                // The invoice number is found through the transaction reference.
                                // It is then used both for the payment log and for the
                                // promotional-code record.
                                detFac = detFacBLL.GetNumeroFactbyComprobante(pelTran.tran_strReferencia);
                                // The logged state and reason are the values already stored on the
                                // transaction; this branch does not change tran_strEstado itself.
                                if (logPago.InsertLogPago(transaccionId: pelTran.tran_strReferencia, cdgimnasio: pelTran.cdgimnasio, estado: pelTran.tran_strEstado, razon: pelTran.tran_strReasonText, numFac: detFac.det_factura) != 1)
                                {
                                    // EN ESTE PUNTO NO PODEMOS HACER NADA PORQUE YA SE PROCESO TODO..
                                    // SIMPLEMENTE INGRESAR UN LOG ....
                                    dErrores.EscribirError("No se guardó el log de pago para la transacción" + pelTran.tran_strReferencia.ToString());
                                }
                                // ACTUALIZACION DE NUMERO DE USOS
                                managmentPromotionalCodes(pelTranDet, detFac.det_factura);
                            }
                            else
                            {
                                throw new Exception("Error al generar la factura");
                            }
                            break;

                        case "REJECTED":

                            // The rejected path marks the transaction RECHAZADA and used, saves it
                            // without checking the result, and emails the client. It then logs the
                            // outcome and closes the active debit account with state REJECTED.
                            pelTran.tran_strEstado = "RECHAZADA";
                            pelTran.tran_bitUsada = true;
                            pelTranBLL.UpdateTransaccion(pelTran);
                            // CORREO DE PAGO RECHAZADO
                            emailFun.Enviar_Correo_Desde_Gimnasio(gimGimnasio.cdgimnasio, gimCli.cli_mail, gimGimnasio.gim_nombre_gimnasio + " - Pago Rechazado ", emailFun.Cuerpo_Correo_Pago_Declinado(gimCli.cli_nombres + " " + gimCli.cli_primer_apellido + " " + gimCli.cli_segundo_apellido, gimCli.cli_mail, gimGimnasio.cdgimnasio));
                            if (logPago.InsertLogPago(transaccionId: pelTran.tran_strReferencia, cdgimnasio: pelTran.cdgimnasio, estado: pelTran.tran_strEstado, razon: pelTran.tran_strReasonText, numFac: null) != 1)
                            {
                                dErrores.EscribirError("No se guardo el log de pago para la transaccion" + pelTran.tran_strReferencia.ToString());
                            }
                            updateDebitAccount(gimCli.cli_identifi, cdgimnasio, "REJECTED");
                            break;

                        // A pending payment changes nothing here, but the response is still built
                        // below.
                        case "PENDING":
                            break;

                        case "FAILED":

                            // Same sequence as the rejected case, but with state FALLIDA, the
                            // failed-payment email body and debit-account state FAILED.
                            pelTran.tran_strEstado = "FALLIDA";
                            pelTran.tran_bitUsada = true;
                            pelTranBLL.UpdateTransaccion(pelTran);
                            // CORREO DE PAGO FALLIDO
                            emailFun.Enviar_Correo_Desde_Gimnasio(gimGimnasio.cdgimnasio, gimCli.cli_mail, gimGimnasio.gim_nombre_gimnasio + " - Pago Fallido ", emailFun.Cuerpo_Correo_Pago_Fallido(gimCli.cli_nombres + " " + gimCli.cli_primer_apellido + " " + gimCli.cli_segundo_apellido, gimCli.cli_mail, gimGimnasio.cdgimnasio));
                            if (logPago.InsertLogPago(transaccionId: pelTran.tran_strReferencia, cdgimnasio: pelTran.cdgimnasio, estado: pelTran.tran_strEstado, razon: pelTran.tran_strReasonText, numFac: null) != 1)
                            {
                                dErrores.EscribirError("No se guardo el log de pago para la transaccion" + pelTran.tran_strReferencia.ToString());
                            }
                            updateDebitAccount(gimCli.cli_identifi, cdgimnasio, "FAILED");
                            break;
                    }
                    // Built for every payment state under an approved session, including states
                    // that match none of the cases above.
                    respPago = getAnswerPay(tICollect, pelTran, pelTranDet, gimCli, renueve);
                    break;

                default:
                    // EN CASO DE ERROR, TOMAR EL ERROR PARA RESPONDER A PVD
                    if (tICollect.status.status != "PENDING")
                    {
                        updateDebitAccount(gimCli.cli_identifi, cdgimnasio, "FAILED");
                    }
                    // The raw session state is passed through so the response can reflect it.
                    respPago = getAnswerPetition(tICollect.status.status, pelTran, pelTranDet, gimCli, renueve);
                    break;
            }
            return respPago;
        }
        /// <summary>
        /// Loads the same data as processPay, but reads the transaction through Get and tries only
        /// the first client lookup. Every payment-state case is empty, so no invoice, email, log or
        /// debit-account change happens here. The method only fills the client location and builds
        /// the response.
        /// </summary>
        private static eRespPago processPayPAYU(TransactionInformationPlaceToPay tICollect, string reference, int cdgimnasio, string dateInit, bool renueve)
        {
            dLogs dErrores = new dLogs();
            PEL_Transaccion pelTran = new PEL_Transaccion();
            PEL_TransaccionDetalle pelTranDet = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pelTranBLL = new PEL_TransaccionesBll();
            pelTran = pelTranBLL.Get(reference, cdgimnasio);
            pelTranDet = pelTranBLL.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            eRespPago respPago = new eRespPago();
            EnvioMail emailFun = new EnvioMail();
            gim_clientes gimCli = new gim_clientes();
            ClientesBll cliBLL = new ClientesBll();
            gim_gimnasio gimGimnasio = new gim_gimnasio();
            GimnasioBll gimBLL = new GimnasioBll();
            gimCli = cliBLL.GetClienteByIdentificacionYGym(pelTranDet.det_strIdentificacion, pelTran.cdgimnasio);
            gimGimnasio = gimBLL.GetGymById(pelTran.cdgimnasio);
            LogPagosBll logPago = new LogPagosBll();
            SucursalesBll sucBLL = new SucursalesBll();
            gim_sucursales suc = new gim_sucursales();
            suc = sucBLL.GetBranchById(pelTranDet.det_intIdSucursal, pelTranDet.cdgimnasio);
            // Same location fill as in processPay: a client with no city, or city 0, takes the
            // branch's country, department and city.
            if (gimCli != null && (suc != null && (gimCli.cli_intCiudad == null || suc != null && gimCli.cli_intCiudad == 0)))
            {
                gimCli.cli_intPais = suc.suc_Pais;
                gimCli.cli_intDepartamento = suc.suc_Departamento;
                gimCli.cli_intCiudad = suc.suc_Ciudad;
                cliBLL.UpdateCliente(gimCli);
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
                            break;

                        case "FAILED":
                            break;
                    }
                    respPago = getAnswerPay(tICollect, pelTran, pelTranDet, gimCli, renueve);
                    break;

                default:
                    // EN CASO DE ERROR, TOMAR EL ERROR PARA RESPONDER A PVD
                    respPago = getAnswerPetition(tICollect.status.status, pelTran, pelTranDet, gimCli, renueve);
                    break;
            }
            return respPago;
        }
        /// <summary>
        /// Looks up the client's account-level debit record through the failed-to-pending query and
        /// reactivates it as PENDING. It then does the same to the debit account linked by
        /// accountDebitAccountID, fetched without filtering on state. Nothing happens when the
        /// account-level record is not found.
        /// </summary>
        private static void updateDebitAccountToPending(string clientId, int gymId)
        {
            DebitAccountBll devAcBll = new DebitAccountBll(gymId);
            AccountDebitAccountBll adBLL = new AccountDebitAccountBll();
            eDebitAccount devAc = new eDebitAccount();
            eAccountDebitAccount accDevAc = new eAccountDebitAccount();
            accDevAc = adBLL.getAccountDebitAccountFailedToPending(clientId, gymId);
            if (accDevAc != null)
            {
                accDevAc.active = true;
                accDevAc.state = "PENDING";
                adBLL.Update(accDevAc);

                devAc = devAcBll.getByAccountWithoutState(accDevAc.accountDebitAccountID, gymId, clientId);
                if (devAc != null)
                {
                    devAc.active = true;
                    devAc.state = "PENDING";
                    devAcBll.Update(devAc);
                }
            }
        }
        /// <summary>
        /// Acts only on the client's active debit account and sets the given state and inactive
        /// flag on it. The account-level record it links to gets the same state and flag. When the
        /// client has no active debit account, nothing changes.
        /// </summary>
        private static void updateDebitAccount(string clientID,int cdgimnasio, string state)
        {

            eDebitAccount devAc = new eDebitAccount();
            DebitAccountBll devACBll = new DebitAccountBll(cdgimnasio);
            devAc = devACBll.getActiveByClient(clientID, cdgimnasio);
            if (devAc != null)
            {
                devAc.state = state;
                devAc.active = false;
                devACBll.Update(devAc);
                AccountDebitAccountBll adBLL = new AccountDebitAccountBll();
                eAccountDebitAccount accDevacc = new eAccountDebitAccount();
                accDevacc = adBLL.get(devAc.accountDebitAccountID);
                accDevacc.state = state;
                accDevacc.active = false;
                adBLL.Update(accDevacc);
            }
        }

        /// <summary>
        /// Acts only when the branch is in pre-opening. It uses getByClient, which is not limited
        /// to active accounts, and sets both the debit account and its linked account-level record
        /// to PREAPERTURA and active.
        /// </summary>
        private static void updateDebitAccountPreapertura(string clientID, int cdgimnasio, int branchID)
        {
            Funciones funct = new Funciones();
            if (funct.sucursalEnPreapertura(branchID, cdgimnasio))
            {
                eDebitAccount devAc = new eDebitAccount();
                DebitAccountBll devACBll = new DebitAccountBll(cdgimnasio);
                devAc = devACBll.getByClient(clientID, cdgimnasio);
                if (devAc != null)
                {
                    devAc.state = "PREAPERTURA";
                    devAc.active = true;
                    devACBll.Update(devAc);
                    AccountDebitAccountBll adBLL = new AccountDebitAccountBll();
                    eAccountDebitAccount accDevacc = new eAccountDebitAccount();
                    accDevacc = adBLL.get(devAc.accountDebitAccountID);
                    if (accDevacc != null)
                    {
                        accDevacc.state = "PREAPERTURA";
                        accDevacc.active = true;
                        adBLL.Update(accDevacc);
                    }
                }
            }
        }

        /// <summary>
        /// Only sets the active flag and leaves the state as it was. The linked account-level
        /// record is updated only when it exists.
        /// </summary>
        private static void updateDebitAccountActive(string clientID, int cdgimnasio)
        {
            eDebitAccount devAc = new eDebitAccount();
            DebitAccountBll devACBll = new DebitAccountBll(cdgimnasio);
            devAc = devACBll.getByClient(clientID, cdgimnasio);
            if (devAc != null)
            {
                devAc.active = true;
                devACBll.Update(devAc);
                AccountDebitAccountBll adBLL = new AccountDebitAccountBll();
                eAccountDebitAccount accDevacc = new eAccountDebitAccount();
                accDevacc = adBLL.get(devAc.accountDebitAccountID);
                if (accDevacc != null)
                {
                    accDevacc.active = true;
                    adBLL.Update(accDevacc);
                }
            }
        }

        /// <summary>
        /// Applies at most one promotional code per transaction, taking the first non-blank field
        /// in the order agreement, referral, activity, campaign. A value that is null or only
        /// whitespace counts as blank. For example, a detail holding both a referral and a campaign
        /// code is processed as type 2 only, and the campaign's use count is not touched.
        /// </summary>
        private static void managmentPromotionalCodes(PEL_TransaccionDetalle tranDet, int numFac)
        {
            // NUMERO DE REFERENCIA DE FKCODIGOPROMOCIONALS
            // 1. CONVENIO
            // 2. REFERIDO
            // 3. PROMOCION DE ACTIVIDAD
            // 4. CAMPANA
            int idProm = 0;
            string codigoPromo = "";
            bool procesar = false;
            if (tranDet.det_strCodigoConvenio != null && tranDet.det_strCodigoConvenio.Trim() != "")
            {
                idProm = 1;
                codigoPromo = tranDet.det_strCodigoConvenio;
                procesar = true;
            }
            else if (tranDet.det_strCodigoReferido != null && tranDet.det_strCodigoReferido.Trim() != "")
            {
                idProm = 2;
                codigoPromo = tranDet.det_strCodigoReferido;
                procesar = true;

                // SE REALIZA PROCESO DE CREDITO DE PLAN CUANDO ES UN CODIGO DE REFERIDO
                procesarCampañaReferidos(tranDet.det_strCodigoReferido.Trim(), tranDet.cdgimnasio);
                // CAMBIAR ESTADO DE CODIGO REFERIDO
                ReferidoBll referBLL = new ReferidoBll();
                // Called only after the plan credit above, which checks ref_Estado before applying
                // any extension.
                referBLL.UpdateEstado(tranDet.det_strCodigoReferido.Trim());
            }
            else if (tranDet.det_strCodigoPromoActividad != null && tranDet.det_strCodigoPromoActividad.Trim() != "")
            {
                idProm = 3;
                codigoPromo = tranDet.det_strCodigoPromoActividad;
                procesar = true;
                ModComProgramActividadBll.eActividadDetalle actDet = new ModComProgramActividadBll.eActividadDetalle();
                ModComProgramActividadBll modCompBLL = new ModComProgramActividadBll(tranDet.cdgimnasio);
                actDet = modCompBLL.Getgim_ModCom_Det_Code(tranDet.cdgimnasio, codigoPromo, tranDet.det_strIdentificacion);
                //Actualizar codigo de promocion
                gim_ModCom_Det actividadDet = new gim_ModCom_Det();
                // The activity promotion row for this client and code is updated only when it is
                // found.
                actividadDet = modCompBLL.Getgim_ModCom_Det_CodigoPromocion(tranDet.det_strIdentificacion, codigoPromo);
                if (actividadDet != null)
                {
                    modCompBLL.UpdateActividadDet_CodigoPromociona(actividadDet);
                }
            }
            else if (tranDet.det_strCodigoPromoCampana != null && tranDet.det_strCodigoPromoCampana.Trim() != "")
            {
                idProm = 4;
                codigoPromo = tranDet.det_strCodigoPromoCampana;
                procesar = true;
                //Actualizar codigo de promocion Campana Cantidad Usos
                gim_Campanas campanaActiva = new gim_Campanas();
                CampanasBLL campanaBLL = new CampanasBLL(tranDet.cdgimnasio);

                campanaActiva = campanaBLL.consultarCampana(tranDet.cdgimnasio, codigoPromo);
                // The campaign counter is updated only when the campaign exists and CantidadDeUsos
                // is greater than 0; a null or zero count leaves it unchanged.
                if (campanaActiva != null && campanaActiva.CantidadDeUsos != null && campanaActiva.CantidadDeUsos > 0)
                {
                    campanaBLL.ActualizarCampanaCantidadUsos(tranDet.cdgimnasio, campanaActiva, 1);                    
                }
            }

            // Stores the code as it appears on the detail, untrimmed, together with its numeric
            // type, the branch and the invoice number. The results of the insert and of the client
            // update are not acted on.
            if (procesar)
            {
                // REGISTRO EN TABLA CLIENTES X PROMOCIONES CODIGOS..
                ClientesBll cliBLL = new ClientesBll();
                gim_clientes cliente = new gim_clientes(); 
                cliente = cliBLL.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion, tranDet.cdgimnasio);
                // Same two-step client lookup as in processPay.
                if (cliente == null)
                {
                    cliente = cliBLL.GetClienteByIdentificacionStringYGym(tranDet.det_strIdentificacion, tranDet.cdgimnasio);
                }

                tblClientesXCodigopromocional cod = new tblClientesXCodigopromocional();
                cod.DescripcionCodigo = codigoPromo;
                cod.FechaCreacion = DateTime.Now;
                cod.FKCodigopromocionalID = idProm;
                cod.IdentificacionCliente = tranDet.det_strIdentificacion;
                cod.intEmpresa = tranDet.cdgimnasio;
                cod.intSucursal = tranDet.det_intIdSucursal;
                cod.intNumeroFactura = numFac;
                ClientesXCodigosPromocionalesBll codBLL = new ClientesXCodigosPromocionalesBll();
                if(codBLL.Insert(cod))
                {

                }

                cliente.cli_codigosPromocionales = null;//remuevo el codigo de promocion de los codigos q no han sido usados del cliente
                                                        // --- ACTUALIZACION DE CLIENTE
                if (cliBLL.UpdateCliente(cliente))
                { 

                }
            }
        }
        /// <summary>
        /// Extends the referrer's plan when a referral code is used. It walks the referral by code
        /// and gym, then the referrer client by email, then that client's plan and finally a
        /// campaign in force today for the plan's gym and branch. The step is skipped when the
        /// referral's ref_Estado is already true or when any record in the chain is missing.
        /// </summary>
        private static void procesarCampañaReferidos(string codigo, int cdgimnasio)
        {
            ReferidoBll referidoBll = new ReferidoBll();
            gim_Referido referido = new gim_Referido();
            referido = referidoBll.GetReferidoByCodigoAndGym(codigo, cdgimnasio);
            if (referido != null)
            {
                if (!referido.ref_Estado)
                {
                    ClientesBll cliBLL = new ClientesBll();
                    gim_clientes cliente = new gim_clientes();
                    cliente = cliBLL.GetClienteByEmailYGym(referido.ref_Correo_Refente, referido.cdgimnasio);
                    if (cliente != null)
                    {
                        PlanesUsuarioBll plusBLL = new PlanesUsuarioBll();
                        gim_planes_usuario planUsu = new gim_planes_usuario();
                        planUsu = plusBLL.GetPlanReferente(cliente.cli_identifi, cliente.cdgimnasio);
                        if (planUsu != null)
                        {
                            CampañaReferidosBll campBLL = new CampañaReferidosBll();
                            gim_CampañaReferidos camp = new gim_CampañaReferidos();
                            camp = campBLL.GetCampañaVigente(DateTime.Now, planUsu.cdgimnasio, planUsu.plusu_sucursal);
                            if (camp != null)
                            {
                                // The due date is moved forward by the campaign's day count. For
                                // example, a plan due on day 10 with a 15-day campaign becomes due
                                // on day 25; the date passes through ToString and back, so it is
                                // re-parsed under the server culture.
                                DateTime newVencimiento = Convert.ToDateTime(planUsu.plusu_fecha_vcto.ToString()).AddDays(camp.cref_intNumeroDias);

                                planUsu.plusu_fecha_vcto = newVencimiento;
                                // Marks the plan as modified and sets bits_replica to the same
                                // fixed string used in updateTransaction before saving.
                                planUsu.bool_modificado_replica = true;
                                planUsu.plusu_modificado = 1;
                                planUsu.bits_replica = "111111111111111111111111111111";

                                plusBLL.UpdatePlanUsuario(planUsu);
                            }
                        }
                    }
                }
            }
        }


    }
}
