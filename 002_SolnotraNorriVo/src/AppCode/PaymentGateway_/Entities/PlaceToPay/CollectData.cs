/*
 * Builds a token charge for a subscription that is already approved. The constructor reads the
 * stored token and installments from the subscription response, then looks up the saved
 * transaction detail by the subscription reference. That detail supplies the credentials, amount,
 * currency and hidden fields, while the payer is taken from the original request. If the status is
 * not "OK", every property stays null.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    public class CollectData
    {
        public authPlaceToPay auth { get; set; }
        public tokenPlaceToPay instrument { get; set; }
        public payerPlaceToPay payer { get; set; }
        public paymentPlaceToPay payment { get; set; }
        public List<processorFieldsPlaceToPay> fields { get; set; }

        /// <summary>
        /// referenceSubscription finds the stored detail and is echoed in the subscripcion field;
        /// referenceCollect becomes the new payment's reference.
        /// </summary>
        public CollectData(TransactionInformationPlaceToPay tI, string referenceSubscription,string referenceCollect, int cdgimnasio)
        {
            try
            {
                string token = "";
                int installments = 0;
                // Only the exact string "OK" fills the object, so any other status or casing
                // leaves all properties null.
                if (tI.subscription.status.status == "OK")
                {
                    
                    // If a keyword appears more than once, the last value wins.
                    foreach (var item in tI.subscription.instrument)
                    {
                        if (item.keyword == "token")
                        {
                            token = item.value;
                        }
                        if (item.keyword == "installments")
                        {
                            // Null or empty gives 0, "3" gives 3, and non-numeric text throws
                            // FormatException out of the constructor.
                            installments = ((item.value == null || item.value.ToString() == "") ? 0 : Convert.ToInt32(item.value.ToString()));
                        }
                    }
                    PEL_TransaccionDetalle detail = new PEL_TransaccionDetalle();
                    PEL_TransaccionesBll transactionAux = new PEL_TransaccionesBll(cdgimnasio);
                    detail = transactionAux.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);
                    auth = new authPlaceToPay();

                    // The third argument is 2 here, whereas PaymentData passes the payment's
                    // automaticDebit value in this position.
                    auth = new AuthenticationData(cdgimnasio, detail.det_intIdSucursal, 2).auth;

                    payment = new paymentPlaceToPay();
                    payment.reference = referenceCollect;
                    payment.description = "Pago por token";
                    // COP is kept unless the first equivalence row for the branch holds a
                    // non-empty value.
                    string currency = "COP";
                    SucursalesBll branchTransaction = new SucursalesBll(cdgimnasio);
                    System.Data.DataTable dtbranchTransaction = new System.Data.DataTable();
                    dtbranchTransaction = branchTransaction.ConsultaDivisaSucursalEquivalencia(cdgimnasio, detail.det_intIdSucursal);
                    if (dtbranchTransaction != null && dtbranchTransaction.Rows.Count > 0)
                    {
                        if (dtbranchTransaction.Rows[0]["equi_strEquivalencia"].ToString().Length > 0)
                        {
                            currency = dtbranchTransaction.Rows[0]["equi_strEquivalencia"].ToString();
                        }
                    }

                    // Math.Round rounds halves to the even neighbour, so 12500.5 gives "12500" and
                    // 12501.5 gives "12502"; the total is sent as whole-number text.
                    payment.amount = new amountPlaceToPay { currency = currency, total = Math.Round(detail.det_dcmValor_CI).ToString() };
                    payment.allowPartial = false;
                    payer = new payerPlaceToPay();
                    // The original request's payer object is shared by reference, not copied.
                    payer = tI.request.payer;
                    fields = new List<processorFieldsPlaceToPay>();

                    processorFieldsPlaceToPay cdgimnasioField = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay planId = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay idBranch = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay identifi = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay resource = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay subs = new processorFieldsPlaceToPay();

                    // Every field gets displayOn "none", and its value is stored as a string even
                    // though the property is dynamic.
                    cdgimnasioField.keyword = "cdgimnasio"; cdgimnasioField.value = cdgimnasio.ToString(); cdgimnasioField.displayOn = "none";
                    planId.keyword = "plan"; planId.value = detail.det_intIdPlan.ToString(); planId.displayOn = "none";
                    idBranch.keyword = "branch"; idBranch.value = detail.det_intIdSucursal.ToString(); idBranch.displayOn = "none";
                    identifi.keyword = "identifi"; identifi.value = detail.det_strIdentificacion.ToString(); identifi.displayOn = "none";
                    resource.keyword = "resource"; resource.value = "WEB"; resource.displayOn = "none";
                    subs.keyword = "subscripcion"; subs.value = referenceSubscription; subs.displayOn = "none";

                    fields = new List<processorFieldsPlaceToPay>();
                    // Fields go out in this order: cdgimnasio, plan, branch, resource,
                    // subscripcion.
                    fields.Add(cdgimnasioField);
                    fields.Add(planId);
                    fields.Add(idBranch);
                    fields.Add(resource);
                    fields.Add(subs);

                    // If the instrument list had no such keywords, the token stays "" and
                    // installments stays 0.
                    instrument = new tokenPlaceToPay
                    {
                        token = new tokenAuxPlaceToPay
                        {
                            token = token,
                            installments = installments
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
