/*
 * Reconciles a bank collection batch whose code is "012" against the rows of an uploaded file
 * table, and records a transaction and an invoice for each matching client. For every collected
 * element it scans every file row, matches the row's "Dato administrativo" to the element's
 * clientID, rebuilds the plan total from the element's values less any campaign discount, and
 * checks it against the row's "Importe". A matched, equal-amount row whose debit account and
 * account setup are found gets an approved transaction; the returned reference is saved on the
 * debit account and then invoiced. The result is a one-row table with a message and the number of
 * invoices generated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using MercadoPago.Resource.SavedCard;
using Suprema;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_DetalleTransacciones : Page
    {
        /// <summary>
        /// Each element of collect.collect is read dynamically and must expose clientID,
        /// debitAccountID and valuesPLan, or the runtime binder throws. dtrpta needs "Dato
        /// administrativo" and "Importe" columns. The returned table has a single row, except for a
        /// non-"012" code, where it has none.
        /// </summary>
        private static DataTable updateCollectDownloadBBVA2(eBankCollect collect, int cdgimnasio, DataTable dtrpta)
        {
            List<object> collectsbbva = new List<object>();
            collectsbbva = collect.collect;
            string rpta = "";
            int cantidad = 0;
            DataTable dtr = new DataTable();
            // Both columns are strings, so the invoice count is stored as text.
            dtr.Columns.Add("rpta", typeof(string));
            dtr.Columns.Add("cantidad", typeof(string));
            // Only the last invoice attempt sets this flag. A failure after earlier successes
            // yields the failure message while cantidad still counts those successes.
            bool bandera = false;
            // Any other bank code returns the table with its columns but no rows, and nothing is
            // processed.
            if (collect.code == "012")
            {
                string clientID = "";
                foreach (dynamic dynamicElement in collectsbbva)
                {
                    string dato = "";
                    clientID = dynamicElement.clientID;
                    // A null or empty file table matches nothing, so the result is the failure
                    // message with a count of 0.
                    if ((dtrpta != null) && (dtrpta.Rows.Count > 0))
                    {
                        dato = clientID.Trim();
                        int j = 0;

                        // There is no break after a match, so every row is checked. A code that
                        // appears twice in the file is processed twice.
                        while (j < dtrpta.Rows.Count)
                        {
                            string codFacturacion = "";
                            codFacturacion = dtrpta.Rows[j]["Dato administrativo"].ToString().Trim();
                            bool numeros = false;
                            numeros = SonNumeros(codFacturacion);
                            // Leading zeros are stripped only when SonNumeros returns false, so
                            // "00045" compares as "45". clientID itself is only trimmed.
                            if (numeros == false)
                            { codFacturacion = codFacturacion.TrimStart('0'); }

                            // This is an exact, case-sensitive string comparison.
                            if (codFacturacion == dato)
                            {
                                int debitAccountID = Convert.ToInt32(dynamicElement.debitAccountID);
                                eValuePlan liquidacion = new eValuePlan();
                                liquidacion.valueAdditionalPaymentWithIva = Convert.ToDecimal(dynamicElement.valuesPLan.valueAdditionalPaymentWithIva);
                                liquidacion.valueAdminPaymentWithIva = Convert.ToDecimal(dynamicElement.valuesPLan.valueAdminPaymentWithIva);
                                liquidacion.valueCommissionDAWithIVA = Convert.ToDecimal(dynamicElement.valuesPLan.valueCommissionDAWithIVA);
                                liquidacion.valueCommissionDAWithoutIVA = Convert.ToDecimal(dynamicElement.valuesPLan.valueCommissionDAWithoutIVA);
                                liquidacion.valueAdditionalPaymentWithoutIva = Convert.ToDecimal(dynamicElement.valuesPLan.valueAdditionalPaymentWithoutIva);
                                liquidacion.valueAdminPaymentWithoutIva = Convert.ToDecimal(dynamicElement.valuesPLan.valueAdminPaymentWithoutIva);

                                eDebitAccount debitAccountObject = new eDebitAccount();
                                DebitAccountBll debitAccountBll = new DebitAccountBll(cdgimnasio);
                                // If no debit account is found for this id and bank code, the row
                                // is skipped without any message.
                                debitAccountObject = debitAccountBll.getActive2(debitAccountID, collect.code);
                                if (debitAccountObject != null)
                                {
                                    gim_Campanas descuento = new gim_Campanas();
                                    CampanasBLL campania = new CampanasBLL(cdgimnasio);

                                    // The campaign is looked up by the account's promo code. Its
                                    // valorDescuento is subtracted as a flat amount from both
                                    // totals.
                                    descuento = campania.consultarCampana(cdgimnasio , debitAccountObject.strCodigoPromoCampana);

                                    decimal valorDescuento = 0;

                                    if(descuento != null)
                                    {
                                        valorDescuento = Convert.ToDecimal(descuento.valorDescuento);
                                    }
                                    

                                    if (valorDescuento > 0)
                                    {
                                        // Plan, additional, admin and commission values are summed
                                        // before the discount is taken off. For example, 100 + 10
                                        // + 5 + 2 = 117, which becomes 97 with a discount of 20. A
                                        // discount of 150 gives a negative result, which the next
                                        // lines clamp to 0.
                                        liquidacion.valuePlanWithIva = Convert.ToDecimal(dynamicElement.valuesPLan.valuePlanWithIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdditionalPaymentWithIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdminPaymentWithIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueCommissionDAWithIVA) - valorDescuento;
                                        liquidacion.valuePlanWithoutIva = Convert.ToDecimal(dynamicElement.valuesPLan.valuePlanWithoutIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdditionalPaymentWithoutIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdminPaymentWithoutIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueCommissionDAWithoutIVA) - valorDescuento;  //  BASE + VALOR ADMINISTRACION + VALOR ADICIONAL + COMISION 
                                        if (liquidacion.valuePlanWithIva < 0)
                                        { liquidacion.valuePlanWithIva = 0; }
                                        if (liquidacion.valuePlanWithoutIva < 0)
                                        { liquidacion.valuePlanWithoutIva = 0; }
                                    }
                                    else
                                    {
                                        // This is the same sum without a discount. The clamp only
                                        // matters if the incoming values are negative.
                                        liquidacion.valuePlanWithIva = Convert.ToDecimal(dynamicElement.valuesPLan.valuePlanWithIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdditionalPaymentWithIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdminPaymentWithIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueCommissionDAWithIVA);
                                        liquidacion.valuePlanWithoutIva = Convert.ToDecimal(dynamicElement.valuesPLan.valuePlanWithoutIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdditionalPaymentWithoutIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueAdminPaymentWithoutIva) + Convert.ToDecimal(dynamicElement.valuesPLan.valueCommissionDAWithoutIVA);  // TOTAL
                                        if (liquidacion.valuePlanWithIva < 0)
                                        { liquidacion.valuePlanWithIva = 0; }
                                        if (liquidacion.valuePlanWithoutIva < 0)
                                        { liquidacion.valuePlanWithoutIva = 0; }
                                    }

                                    decimal vplan = 0;
                                    decimal vplanarchivo = 0;

                                    vplan = liquidacion.valuePlanWithIva;
                                    // Commas are removed and dots become commas, so "1,234.50"
                                    // becomes "1234,50". Convert.ToDecimal uses the current
                                    // culture, so this reads as 1234.50 only where the decimal
                                    // separator is a comma.
                                    vplanarchivo = Convert.ToDecimal(dtrpta.Rows[j]["Importe"].ToString().Trim().Replace(",", "").Replace(".", ","));
                                    // The with-IVA total is compared exactly. The first mismatch
                                    // returns at once, and transactions and invoices already
                                    // created for earlier rows stay in place. cantidad reports how
                                    // many were invoiced.
                                    if (vplan != vplanarchivo)
                                    {
                                        rpta = "El valor del importe del archivo es diferente al valor del plan a facturar TOTAL DEL PLAN EN SYLATO: " + vplan.ToString() + ", TOTAL DEL PLAN DEL ARCHIVO: " + vplanarchivo.ToString();
                                        dtr.Rows.Add();
                                        dtr.Rows[dtr.Rows.Count - 1]["rpta"] = rpta;
                                        dtr.Rows[dtr.Rows.Count - 1]["cantidad"] = cantidad.ToString();
                                        return dtr;
                                    }

                                    eAccountDebitAccount accountDebitAccountObject = new eAccountDebitAccount();
                                    AccountDebitAccountBll accountDebitAccountBll = new AccountDebitAccountBll(cdgimnasio);
                                    // Without an active account record for the debit account, no
                                    // transaction is created and this match adds nothing to the
                                    // count.
                                    accountDebitAccountObject = accountDebitAccountBll.getActiveBBVA(debitAccountObject.accountDebitAccountID);
                                    if ((accountDebitAccountObject != null))
                                    {
                                        // dateCollect is read as four year digits, two month
                                        // digits and two day digits. A shorter string makes
                                        // Substring throw.
                                        debitAccountObject.referenceCollect = createTransacctionCollectAPPROVED_BBVA(liquidacion, cdgimnasio, debitAccountObject, accountDebitAccountObject, new DateTime(Convert.ToInt32(collect.dateCollect.Substring(0, 4)), Convert.ToInt32(collect.dateCollect.Substring(4, 2)), Convert.ToInt32(collect.dateCollect.Substring(6, 2))));
                                        // The debit account is saved before the reference is
                                        // checked, so an empty or null reference is also
                                        // persisted.
                                        debitAccountBll.Update(debitAccountObject);
                                        if ((debitAccountObject.referenceCollect != null) && (debitAccountObject.referenceCollect != ""))
                                        {
                                            // An invoice is generated only for a non-empty
                                            // reference. Only a successful invoice increments
                                            // cantidad.
                                            if (generateInvoice(debitAccountObject.referenceCollect, cdgimnasio))
                                            {
                                                cantidad = cantidad + 1;
                                                bandera = true;
                                            }
                                            else
                                            {
                                                bandera = false;
                                            }
                                        }
                                    }
                                }
                            }
                            j++;
                        }
                    }
                }
                // This outcome depends only on the last invoice attempt, as described for bandera.
                if (bandera)
                {
                    rpta = "Transacción y factura guardada exitosamente";
                    dtr.Rows.Add();
                    dtr.Rows[dtr.Rows.Count - 1]["rpta"] = rpta;
                    dtr.Rows[dtr.Rows.Count - 1]["cantidad"] = cantidad.ToString();
                    return dtr;
                }

                else
                {
                    rpta = "No se pudo insertar la transacción y la factura.";
                    dtr.Rows.Add();
                    dtr.Rows[dtr.Rows.Count - 1]["rpta"] = rpta;
                    dtr.Rows[dtr.Rows.Count - 1]["cantidad"] = cantidad.ToString();
                    return dtr;
                }
            }
            else
                return dtr;
        }
    }
}
