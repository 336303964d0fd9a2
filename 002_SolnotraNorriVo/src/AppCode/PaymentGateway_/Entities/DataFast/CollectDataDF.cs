/*
 * Builds the body of a charge against a stored card token, starting from a subscription answer.
 * The constructor fills the object only when the subscription status is "OK"; otherwise every
 * property stays null. In that case it reads the token and installment count from the
 * subscription's instrument fields. It loads the stored transaction detail by the subscription
 * reference and takes branch, plan, value and currency from it. Authentication comes from
 * AuthenticationDataDF for the same gym and branch, and the payer is taken as is from the original
 * request.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    public class CollectDataDF
    {
        public authDataFast auth { get; set; }
        public tokenDataFast instrument { get; set; }
        public payerDataFast payer { get; set; }
        public paymentDataFast payment { get; set; }
        public List<processorFieldsDataFast> fields { get; set; }

        /// <summary>
        /// tI must carry a subscription with a status, and in the OK case a request with a payer.
        /// referenceCollect becomes the new payment reference, while referenceSubscription is both
        /// the lookup key for the stored detail and a hidden field.
        /// </summary>
        public CollectDataDF(TransactionInformationDataFast tI, string referenceSubscription, string referenceCollect, int cdgimnasio)
        {
            try
            {
                string token = "";
                int installments = 0;

                if (tI.subscription.status.status == "OK")
                {
                    // If a keyword repeats, its last occurrence wins; a null instrument list makes
                    // the foreach throw NullReferenceException.
                    foreach (processorFieldsDataFast fields in tI.subscription.instrument)
                    {
                        if (fields.keyword == "token")
                        {
                            // A value that is not a string makes this cast throw; a null value
                            // leaves token null.
                            token = (string)fields.value;
                        }
                        if (fields.keyword == "installments")
                        {
                            // Null or empty leaves 0 and "3" gives 3; any other non-numeric text
                            // makes Convert.ToInt32 throw FormatException.
                            installments = fields.value != null && fields.value.ToString() != "" ? Convert.ToInt32(fields.value.ToString()) : 0;
                        }
                    }

                    // Consulto informacion del pago
                    PEL_TransaccionDetalle objdet = new PEL_TransaccionDetalle();
                    PEL_TransaccionesBll objBLLdet = new PEL_TransaccionesBll(cdgimnasio);
                    // The detail is read below without a null check, so a reference with no stored
                    // detail fails at the first member access.
                    objdet = objBLLdet.GetTransactionDetalleByReferencia(referenceSubscription, cdgimnasio);

                    auth = new authDataFast();
                    // The third argument is fixed at 2 here, whereas PaymentDataDF passes the
                    // request's automatic-debit value in the same position.
                    auth = new AuthenticationDataDF(cdgimnasio, objdet.det_intIdSucursal, 2).auth;

                    payment = new paymentDataFast();
                    payment.reference = referenceCollect;
                    payment.description = "Pago por token";

                    // Codigo iso de moneda a Pagar
                    string equivalenciaDF = "COP";
                    // The currency starts as "COP" and is replaced only when the branch's first
                    // equivalence row has a non-empty equi_strEquivalencia. A null table, no rows
                    // or an empty value all keep "COP".
                    global::NorriVo.Core.BLL.SucursalesBll objBllIsoPagos = new global::NorriVo.Core.BLL.SucursalesBll(cdgimnasio);
                    DataTable dtIsoPay = objBllIsoPagos.ConsultaDivisaSucursalEquivalencia(cdgimnasio, objdet.det_intIdSucursal);
                    if (dtIsoPay != null && dtIsoPay.Rows.Count > 0)
                    {
                        if (dtIsoPay.Rows[0]["equi_strEquivalencia"].ToString().Length > 0)
                        {
                            equivalenciaDF = dtIsoPay.Rows[0]["equi_strEquivalencia"].ToString();
                        }
                    }

                    // Sent with two decimals: 10.5 becomes "10.50".
                    payment.amount = new amountDataFast() { currency = equivalenciaDF, total = objdet.det_dcmValor_CI.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) };
                    // Set to false here, just as PaymentDataDF sets it for its payment.
                    payment.allowPartial = false;

                    payer = new payerDataFast();
                    payer = tI.request.payer;

                    fields = new List<processorFieldsDataFast>();
                    processorFieldsDataFast field = new processorFieldsDataFast();
                    processorFieldsDataFast field2 = new processorFieldsDataFast();
                    processorFieldsDataFast field3 = new processorFieldsDataFast();
                    processorFieldsDataFast field4 = new processorFieldsDataFast();
                    processorFieldsDataFast field5 = new processorFieldsDataFast();
                    processorFieldsDataFast field6 = new processorFieldsDataFast();

                    // Each hidden field gets displayOn "none" and a string value, so gym, plan and
                    // branch ids go out as text.
                    field.keyword = "cdgimnasio";
                    field.value = cdgimnasio.ToString();
                    field.displayOn = "none";
                    field2.keyword = "plan";
                    field2.value = objdet.det_intIdPlan.ToString();
                    field2.displayOn = "none";
                    field3.keyword = "branch";
                    field3.value = objdet.det_intIdSucursal.ToString();
                    field3.displayOn = "none";
                    field4.keyword = "identifi";
                    field4.value = objdet.det_strIdentificacion.ToString();
                    field4.displayOn = "none";
                    field5.keyword = "resource";
                    field5.value = "WEB";
                    field5.displayOn = "none";
                    field6.keyword = "subscripcion";
                    field6.value = referenceSubscription;
                    field6.displayOn = "none";

                    fields = new List<processorFieldsDataFast>();
                    fields.Add(field);
                    fields.Add(field2);
                    fields.Add(field3);
                    fields.Add(field5);
                    fields.Add(field6);

                    instrument = new tokenDataFast();
                    // The token and installments found above go here; if no instrument field
                    // matched, they are the empty string and 0.
                    instrument.token = new tokenAuxDataFast() { token = token, installments = installments };
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
