/*
 * Works out what a client is billed for a debit-account charge. It first decides whether the
 * administration fee is due in actualDate's month, and when it is not, it zeroes i.administration
 * and i.ivaAdministration on the passed object. It then splits the plan, inscription,
 * administration and commission amounts into with-IVA and without-IVA values, and finally applies
 * at most one promotional discount. The fee decision must run before the IVA split, because the
 * split reads the administration amounts that the decision may have cleared. Lookups go through
 * other BLL classes keyed by the gym code cdgimnasio.
 */
using System;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Returns a new eValuePlan but also changes i, so callers that reuse i afterwards see the
        /// cleared administration fields. Promotion codes are checked in a fixed order (activity,
        /// then agreement, then campaign), and only the first non-empty one counts.
        /// </summary>
        private eValuePlan calculateValue(eInvoiceClient i, int cdgimnasio, DateTime actualDate)
        {
            // number and number2 build the factor 1 + rate / 100 used in every IVA split below;
            // collectYear is set only on the period-detail branch.
            int number = 1;
            int number2 = 100;
            int collectYear = 0;
            eValuePlan result = new eValuePlan();
            // The administration fee is considered only when there is no inscription charge; any
            // non-zero inscription clears it.
            if (!i.inscription.HasValue || i.inscription == decimal.Zero)
            {
                if (i.applyAdmin)
                {
                    // On this branch the next due date is the last collection date moved forward
                    // by the plan period; dateCollectAdmin must have a value here, since .Value
                    // throws otherwise.
                    if (i.facAdmin.GetValueOrDefault() == true && i.facAdmin.HasValue)
                    {
                        DateTime dateTime = i.dateCollectAdmin.Value;
                        int? period = i.period;
                        if (period.HasValue)
                        {
                            // Period codes 1 to 6 advance the date by 12, 6, 4, 3, 2 and 1 months;
                            // any other code leaves the due date at the last collection date.
                            switch (period.GetValueOrDefault())
                            {
                                case 1:
                                    dateTime = i.dateCollectAdmin.Value.AddYears(1);
                                    break;
                                case 2:
                                    dateTime = i.dateCollectAdmin.Value.AddMonths(6);
                                    break;
                                case 3:
                                    dateTime = i.dateCollectAdmin.Value.AddMonths(4);
                                    break;
                                case 4:
                                    dateTime = i.dateCollectAdmin.Value.AddMonths(3);
                                    break;
                                case 5:
                                    dateTime = i.dateCollectAdmin.Value.AddMonths(2);
                                    break;
                                case 6:
                                    dateTime = i.dateCollectAdmin.Value.AddMonths(1);
                                    break;
                            }
                        }
                        // A DateTime's Year and Month are never zero or less, so this test reduces
                        // to: the due month lies after actualDate's month, in which case the fee
                        // is zeroed; once the due month arrives or has passed, the fee is kept.
                        // Example: a last collection in March with period 2 gives September, so in
                        // August of that year the fee is zeroed and from September on it is kept.
                        if ((dateTime.Year != actualDate.Year || dateTime.Month != actualDate.Month) && (dateTime.Year <= 0 || dateTime.Month <= 0 || dateTime.Year > actualDate.Year || dateTime.Month > actualDate.Month) && (dateTime.Year <= 0 || dateTime.Month <= 0 || dateTime.Year > actualDate.Year || actualDate.Month <= dateTime.Month) && (dateTime.Year <= 0 || dateTime.Month <= 0 || actualDate.Year <= dateTime.Year || actualDate.Month > dateTime.Month))
                        {
                            i.administration = 0m;
                            i.ivaAdministration = 0m;
                        }
                    }
                    else
                    {
                        // Without the billing flag, the schedule comes from a period detail row
                        // found by administration code, the month of the last collection and the
                        // gym; if no row is found, the fee is left as it is.
                        int month = 0;
                        if (i.dateCollectAdmin.HasValue)
                        {
                            month = i.dateCollectAdmin.Value.Month;
                            ePeriodDetailBuy periodBuy = new ePeriodDetailBuy();
                            PeriodDetailBuyBll periodBuyBll = new PeriodDetailBuyBll();
                            periodBuy = periodBuyBll.getByAdminAndMonth(Convert.ToInt32(i.administrationCode), month, cdgimnasio);
                            if (periodBuy != null)
                            {
                                // The next collection happens in the same year when the period's
                                // collectMonth comes after the month of the last collection, and
                                // otherwise in the following year. For example, a last collection
                                // in October with collectMonth 2 makes collectYear the next year.
                                if (periodBuy.collectMonth > i.dateCollectAdmin.Value.Month)
                                {
                                    collectYear = i.dateCollectAdmin.Value.Year;
                                }
                                else
                                {
                                    collectYear = i.dateCollectAdmin.Value.Year + 1;
                                }
                                // The fee is kept outright only in collectMonth of year collectYear.
                                // Outside that month, the checks below decide whether it is
                                // zeroed.
                                if (actualDate.Month != periodBuy.collectMonth || collectYear != actualDate.Year)
                                {
                                    // Zeroing is considered when actualDate's month is at or
                                    // before collectMonth, or when it falls within the row's
                                    // initialMonth to endMonth range in a year no later than the
                                    // year of the last collection.
                                    if (actualDate.Month <= periodBuy.collectMonth || (actualDate.Month >= periodBuy.initialMonth && actualDate.Month <= periodBuy.endMonth && actualDate.Year <= i.dateCollectAdmin.Value.Year))
                                    {
                                        // The exception keeps the fee for a month before
                                        // collectMonth in a year past both the last collection
                                        // year and collectYear. Example: with collectMonth 2 and a
                                        // last collection in October, collectYear is the next
                                        // year; in January of that next year the fee is zeroed,
                                        // but in January a year later it is kept.
                                        if (!(actualDate.Month < periodBuy.collectMonth && actualDate.Year > i.dateCollectAdmin.Value.Year && actualDate.Year > collectYear))
                                        {
                                            i.administration = 0m;
                                            i.ivaAdministration = 0m;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no last collection date there is nothing to schedule from, so
                            // the fee is dropped.
                            i.administration = 0m;
                            i.ivaAdministration = 0m;
                        }
                    }
                }
                else
                {
                    i.administration = 0m;
                    i.ivaAdministration = 0m;
                }
            }
            else
            {
                i.administration = 0m;
                i.ivaAdministration = 0m;
            }
            // When typeIva is true, the stored amount already includes IVA and the base is divided
            // out; when it is false, the amount is the base and IVA is added on top. Example with
            // rate 19: a stored 119 gives 100 and 119 when typeIva is true, and a stored 100 gives
            // 100 and 119 when it is false.
            if (i.ivaPlan.HasValue && i.ivaPlan > decimal.Zero)
            {
                if (i.typeIva)
                {
                    // A null valuePlan makes this quotient null, which Convert.ToDecimal turns
                    // into 0.
                    result.valuePlanWithoutIva = Convert.ToDecimal(i.valuePlan / ((decimal)number + i.ivaPlan / (decimal)number2));
                    result.valuePlanWithIva = Convert.ToDecimal(i.valuePlan ?? decimal.Zero);
                }
                else
                {
                    result.valuePlanWithoutIva = Convert.ToDecimal(i.valuePlan ?? decimal.Zero);
                    result.valuePlanWithIva = Convert.ToDecimal((i.valuePlan ?? decimal.Zero) * ((decimal)number + i.ivaPlan / (decimal)number2));
                }
            }
            else
            {
                // With no positive rate, IVA is never treated as included, and a null or zero rate
                // leaves both values equal to the base.
                result.valuePlanWithoutIva = Convert.ToDecimal(i.valuePlan ?? decimal.Zero);
                result.valuePlanWithIva = Convert.ToDecimal((i.valuePlan ?? decimal.Zero) * ((decimal)number + (i.ivaPlan ?? decimal.Zero) / (decimal)number2));
            }
            // The inscription goes through the same split with its own rate and fills the
            // additional-payment values.
            if (i.ivaInscription.HasValue && i.ivaInscription > decimal.Zero)
            {
                if (i.typeIva)
                {
                    result.valueAdditionalPaymentWithoutIva = Convert.ToDecimal(i.inscription / ((decimal)number + i.ivaInscription / (decimal)number2));
                    result.valueAdditionalPaymentWithIva = Convert.ToDecimal(i.inscription ?? decimal.Zero);
                }
                else
                {
                    result.valueAdditionalPaymentWithIva = Convert.ToDecimal((i.inscription ?? decimal.Zero) * ((decimal)number + i.ivaInscription / (decimal)number2));
                    result.valueAdditionalPaymentWithoutIva = Convert.ToDecimal(i.inscription ?? decimal.Zero);
                }
            }
            else
            {
                result.valueAdditionalPaymentWithIva = Convert.ToDecimal((i.inscription ?? decimal.Zero) * ((decimal)number + (i.ivaInscription ?? decimal.Zero) / (decimal)number2));
                result.valueAdditionalPaymentWithoutIva = Convert.ToDecimal(i.inscription ?? decimal.Zero);
            }
            // Uses the administration amounts as left by the fee decision above; after a clear,
            // ivaAdministration is 0, so this falls to the else branch and both values come out as
            // 0.
            if (i.ivaAdministration.HasValue && i.ivaAdministration > decimal.Zero)
            {
                if (i.typeIva)
                {
                    result.valueAdminPaymentWithoutIva = Convert.ToDecimal(i.administration / ((decimal)number + i.ivaAdministration / (decimal)number2));
                    result.valueAdminPaymentWithIva = Convert.ToDecimal(i.administration);
                }
                else
                {
                    result.valueAdminPaymentWithIva = Convert.ToDecimal((i.administration ?? decimal.Zero) * ((decimal)number + i.ivaAdministration / (decimal)number2));
                    result.valueAdminPaymentWithoutIva = Convert.ToDecimal(i.administration ?? decimal.Zero);
                }
            }
            else
            {
                result.valueAdminPaymentWithIva = Convert.ToDecimal((i.administration ?? decimal.Zero) * ((decimal)number + (i.ivaAdministration ?? decimal.Zero) / (decimal)number2));
                result.valueAdminPaymentWithoutIva = Convert.ToDecimal(i.administration ?? decimal.Zero);
            }
            // The commission is computed in double and then converted to decimal; when
            // applyCommissionDA is false, the commission fields keep whatever eValuePlan starts
            // with.
            if (i.applyCommissionDA)
            {
                // A rate of zero or less takes the additive path, so for a rate of 0 both
                // commission values equal commissionValue.
                if (i.commissionIVA > 0.0)
                {
                    if (i.typeIva)
                    {
                        result.valueCommissionDAWithoutIVA = Convert.ToDecimal(i.commissionValue / (1.0 + i.commissionIVA / 100.0));
                        result.valueCommissionDAWithIVA = Convert.ToDecimal(i.commissionValue);
                    }
                    else
                    {
                        result.valueCommissionDAWithIVA = Convert.ToDecimal(i.commissionValue * (1.0 + i.commissionIVA / 100.0));
                        result.valueCommissionDAWithoutIVA = Convert.ToDecimal(i.commissionValue);
                    }
                }
                else
                {
                    result.valueCommissionDAWithIVA = Convert.ToDecimal(i.commissionValue * (1.0 + i.commissionIVA / 100.0));
                    result.valueCommissionDAWithoutIVA = Convert.ToDecimal(i.commissionValue);
                }
            }
            // The activity promotion is looked up by client and code. Its percentage is stored as
            // 0 to 100 and divided by 100, and a positive percentage wins over the fixed value;
            // when no row is found, both stay 0 and the amounts are unchanged.
            if (i.strCodigoPromoActividad != null && i.strCodigoPromoActividad != "")
            {
                ModComProgramActividadBll modComProgramActividadBll = new ModComProgramActividadBll(cdgimnasio);
                gim_ModCom_Det gim_ModCom_Det = modComProgramActividadBll.Getgim_ModCom_Det_CodigoPromocion(i.clientID, i.strCodigoPromoActividad);
                decimal discountPercentage = default(decimal);
                decimal discountValue = default(decimal);
                if (gim_ModCom_Det != null)
                {
                    discountPercentage = Convert.ToDecimal(gim_ModCom_Det.PorcentajeDescuento_CodPro ?? 0.0) / new decimal(100);
                    discountValue = Convert.ToDecimal(gim_ModCom_Det.ValorDescuento_CodPro ?? 0.0);
                }
                // The same fraction is taken off each of the eight amounts; for example, 10
                // percent turns 119 into 107.1.
                if (discountPercentage > decimal.Zero)
                {
                    result.valueAdditionalPaymentWithIva -= result.valueAdditionalPaymentWithIva * discountPercentage;
                    result.valueAdditionalPaymentWithoutIva -= result.valueAdditionalPaymentWithoutIva * discountPercentage;
                    result.valueAdminPaymentWithIva -= result.valueAdminPaymentWithIva * discountPercentage;
                    result.valueAdminPaymentWithoutIva -= result.valueAdminPaymentWithoutIva * discountPercentage;
                    result.valuePlanWithIva -= result.valuePlanWithIva * discountPercentage;
                    result.valuePlanWithoutIva -= result.valuePlanWithoutIva * discountPercentage;
                    result.valueCommissionDAWithIVA -= result.valueCommissionDAWithIVA * discountPercentage;
                    result.valueCommissionDAWithoutIVA -= result.valueCommissionDAWithoutIVA * discountPercentage;
                }
                else
                {
                    // The fixed value is subtracted from each amount separately and floored at
                    // zero, so with a value of 20 the plan's 119 and 100 become 99 and 80, and
                    // their ratio no longer matches the IVA rate.
                    result.valueAdditionalPaymentWithIva = ((result.valueAdditionalPaymentWithIva - discountValue < decimal.Zero) ? decimal.Zero : (result.valueAdditionalPaymentWithIva - discountValue));
                    result.valueAdditionalPaymentWithoutIva = ((result.valueAdditionalPaymentWithoutIva - discountValue < decimal.Zero) ? decimal.Zero : (result.valueAdditionalPaymentWithoutIva - discountValue));
                    result.valueAdminPaymentWithIva = ((result.valueAdminPaymentWithIva - discountValue < decimal.Zero) ? decimal.Zero : (result.valueAdminPaymentWithIva - discountValue));
                    result.valueAdminPaymentWithoutIva = ((result.valueAdminPaymentWithoutIva - discountValue < decimal.Zero) ? decimal.Zero : (result.valueAdminPaymentWithoutIva - discountValue));
                    result.valuePlanWithIva = ((result.valuePlanWithIva - discountValue < decimal.Zero) ? decimal.Zero : (result.valuePlanWithIva - discountValue));
                    result.valuePlanWithoutIva = ((result.valuePlanWithoutIva - discountValue < decimal.Zero) ? decimal.Zero : (result.valuePlanWithoutIva - discountValue));
                    result.valueCommissionDAWithIVA = ((result.valueCommissionDAWithIVA - discountValue < decimal.Zero) ? decimal.Zero : (result.valueCommissionDAWithIVA - discountValue));
                    result.valueCommissionDAWithoutIVA = ((result.valueCommissionDAWithoutIVA - discountValue < decimal.Zero) ? decimal.Zero : (result.valueCommissionDAWithoutIVA - discountValue));
                }
            }
            else if (i.strCodigoPromoConvenio != null && i.strCodigoPromoConvenio != "")
            {
                ConfiguracionBll configurationBLL = new ConfiguracionBll(cdgimnasio);
                eConfiguration eConfiguration = new eConfiguration();
                eConfiguration = configurationBLL.getConfiguration(cdgimnasio);
                if (eConfiguration != null && !eConfiguration.firstSelfRegistrationPayment && (i.strCodigoPromoConvenio != null || i.strCodigoPromoConvenio != ""))
                {
                    EmpresasClientesBll empresasClientesBll = new EmpresasClientesBll(cdgimnasio);
                    gim_empresasclientes gim_empresasclientes = new gim_empresasclientes();
                    gim_empresasclientes = empresasClientesBll.getEmpresaByPromocionalCode(i.strCodigoPromoConvenio, cdgimnasio);
                    decimal d = default(decimal);
                    if (gim_empresasclientes != null && Convert.ToBoolean(gim_empresasclientes.emprcli_bitconvenio))
                    {
                        SubgruposBll subgruposBll = new SubgruposBll();
                        gim_subgrupos subgrupo = subgruposBll.GetSubgrupo(gim_empresasclientes.emprcli_intsubgrupo, cdgimnasio);
                        if (subgrupo != null)
                        {
                            // subg_decdescuento is a percentage, so it is divided by 100; a result
                            // of 0 or less leaves the amounts untouched.
                            d = Convert.ToDecimal(subgrupo.subg_decdescuento) / new decimal(100);
                            if (d > decimal.Zero)
                            {
                                result.valueAdditionalPaymentWithIva -= result.valueAdditionalPaymentWithIva * d;
                                result.valueAdditionalPaymentWithoutIva -= result.valueAdditionalPaymentWithoutIva * d;
                                result.valueAdminPaymentWithIva -= result.valueAdminPaymentWithIva * d;
                                result.valueAdminPaymentWithoutIva -= result.valueAdminPaymentWithoutIva * d;
                                result.valuePlanWithIva -= result.valuePlanWithIva * d;
                                result.valuePlanWithoutIva -= result.valuePlanWithoutIva * d;
                                result.valueCommissionDAWithIVA -= result.valueCommissionDAWithIVA * d;
                                result.valueCommissionDAWithoutIVA -= result.valueCommissionDAWithoutIVA * d;
                            }
                        }
                    }
                }
            }
            else if (i.strCodigoPromoCampana != null && i.strCodigoPromoCampana != "")
            {
                ConfiguracionBll configurationBLL2 = new ConfiguracionBll(cdgimnasio);
                eConfiguration eConfiguration2 = new eConfiguration();
                eConfiguration2 = configurationBLL2.getConfiguration(cdgimnasio);
                if (eConfiguration2 != null && !eConfiguration2.firstSelfRegistrationPayment)
                {
                    decimal d2 = default(decimal);
                    gim_Campanas gim_Campanas = new gim_Campanas();
                    CampanasBLL campanasBLL = new CampanasBLL(cdgimnasio);
                    gim_Campanas = campanasBLL.consultarCampana(cdgimnasio, i.strCodigoPromoCampana);
                    if (gim_Campanas != null && Convert.ToBoolean(gim_Campanas.Estado))
                    {
                        d2 = Convert.ToDecimal(gim_Campanas.PorcentajeDescuento) / new decimal(100);
                        if (d2 > decimal.Zero)
                        {
                            result.valueAdditionalPaymentWithIva -= result.valueAdditionalPaymentWithIva * d2;
                            result.valueAdditionalPaymentWithoutIva -= result.valueAdditionalPaymentWithoutIva * d2;
                            result.valueAdminPaymentWithIva -= result.valueAdminPaymentWithIva * d2;
                            result.valueAdminPaymentWithoutIva -= result.valueAdminPaymentWithoutIva * d2;
                            result.valuePlanWithIva -= result.valuePlanWithIva * d2;
                            result.valuePlanWithoutIva -= result.valuePlanWithoutIva * d2;
                            result.valueCommissionDAWithIVA -= result.valueCommissionDAWithIVA * d2;
                            result.valueCommissionDAWithoutIVA -= result.valueCommissionDAWithoutIVA * d2;
                        }
                    }
                }
            }
            // No rounding is applied here, so a value such as 119 / 1.19 keeps full decimal
            // precision.
            return result;
        }
    }
}
