/*
 * Prepares plan and lookup data for a self-registration shop page through static methods that
 * build their own business-layer objects from the gym id, so no state is shared between calls. The
 * main path loads the branch, then that branch's DIAN tax record and currency symbol. It then
 * walks each plan to decide whether a client owes an administration fee, what it costs with tax,
 * which month it covers, and whether the plan is still on sale. Smaller helpers report whether a
 * client has a current plan and whether a branch has commerce data or a debit account. Web methods
 * return employee advisers and lookup lists to the page's scripts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using MSCaptcha;
using Newtonsoft.Json;
using NorriVo.Core;
using NorriVo.Core.Helpers;
using System.Web.Script.Serialization;
using System.Web.Services;
using Newtonsoft.Json.Linq;
using NorriVo.Core.Entidades;
using Newtonsoft.Json.Serialization;
using System.Data.OleDb;
using System.Globalization;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        #region listAux
        /// <summary>
        /// Fills admin, month, valorAdmin, valorAdminToPay and strSimboloMoneda on each input item
        /// and returns those same objects, not copies. valorAdmin is non-zero only when an existing
        /// charge is found for the client and plan. valorAdminToPay also covers fees configured on
        /// the plan itself. Items whose end-of-sale date has passed are left out of the result, but
        /// they have still been changed in place.
        /// </summary>
        private static List<eListaValoresPlan> ValidateAdminCashing(string IdSucu, string IdGym, string identifi, List<eListaValoresPlan> listAux)
        {
            List<eListaValoresPlan> listAuxReturn = new List<eListaValoresPlan>();
            AdministrationHelpers administration = new AdministrationHelpers();
            CobrosAdicionalesBll payment = new CobrosAdicionalesBll(Convert.ToInt32(IdGym));
            gim_cobros_adicionales thisPayment = new gim_cobros_adicionales();

            //new dian
            //carga DIAN por sucursal
            DianBll dianBll = new DianBll(Convert.ToInt32(IdGym));
            gim_dian gdian = new gim_dian();
            gim_planes gplanes = new gim_planes();
            gim_planes gplanExt = new gim_planes();
            PlanesBll planesEF = new PlanesBll(Convert.ToInt32(IdGym));
            SucursalesBll gims = new SucursalesBll();
            gim_sucursales thisGim = new gim_sucursales();

            // The branch is loaded first because its suc_intfkCodigoDianWeb picks the DIAN record.
            // That record supplies the fallback IVA rate and says whether stored prices already
            // include tax.
            thisGim = gims.GetBranchById(Convert.ToInt32(IdSucu), Convert.ToInt32(IdGym));

            // These per-plan values are cleared at the end of every loop pass, so one plan's fee
            // never leaks into the next plan.
            var cobroActual = 0;
            double valComision = 0;
            double valComNueva = 0;
            double valComisionTmp = 0;
            double valComNuevaTmp = 0;
            string watermonth = string.Empty;

            gdian = dianBll.GetDianByIdDian(Convert.ToInt32(thisGim.suc_intfkCodigoDianWeb), Convert.ToInt32(IdGym));
            // "$" stays in use when the branch has no currency row or its symbol is empty.
            string currencySymbol = "$";

            DataTable commerceResult = gims.ConsultaDivisaSucursal(int.Parse(IdGym), int.Parse(IdSucu));
            if (commerceResult != null && commerceResult.Rows.Count > 0 && commerceResult.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                currencySymbol = commerceResult.Rows[0]["div_strSimbolo"].ToString();
            }

            // When no DIAN record is found, or the list is empty, the else branch gives every item
            // zero fees and only the currency symbol.
            if (gdian != null && listAux != null && listAux.Count > 0)
            {
                foreach (var item in listAux)
                {
                    // The plan is reloaded by its code to read its end-of-sale settings.
                    gplanes = planesEF.GetPlanByIdPlan(item.codigo, Convert.ToInt32(IdGym));


                    //  tomar fecha fin de venta, validar fecha fin venta
                    bool a_validarfechafinventa = gplanes.pla_reconocer_f_fin_venta.HasValue && Convert.ToBoolean(gplanes.pla_reconocer_f_fin_venta) ? true : false;
                    // When no end date is stored, today is used. A plan flagged for end-of-sale
                    // checks but with no date therefore passes the date test and is still shown.
                    DateTime fechaFinVenta = !gplanes.pla_fecha_fin_venta.HasValue ? DateTime.Now : Convert.ToDateTime(gplanes.pla_fecha_fin_venta);



                    int idgimnasio = Convert.ToInt32(IdGym);

                    // buscar la fecha retiro cliente, si existe  y esta exento no cobrar administración
                    gim_clientes gcl = new gim_clientes();
                    ClientesBll glistClient = new ClientesBll(idgimnasio);
                    // The client is looked up by identification on every pass. The result is the
                    // same for every plan in the list.
                    gcl = glistClient.GetClienteByIdentificacion(identifi, idgimnasio);
                    bool a_exentoCuotaAdministracion = false;
                    bool a_validarfechaRetiro = false;
                    DateTime? b_fechaRetiroCliente = System.DateTime.Now;

                    if (gcl != null)
                    {

                        // Only an explicit true counts as exempt, and null means not exempt. For
                        // an exempt client neither fee branch below runs, so the item keeps zero
                        // fees, an empty month and its incoming admin flag.
                        a_exentoCuotaAdministracion = gcl.bitExentoCuotaAdministracion == true && gcl.bitExentoCuotaAdministracion.HasValue == true ? true : false;
                        b_fechaRetiroCliente = !gcl.FechaRetiroCliente.HasValue ? System.DateTime.Now : Convert.ToDateTime(gcl.FechaRetiroCliente);
                        a_validarfechaRetiro = gcl.FechaRetiroCliente.HasValue ? true : false;


                    }

                    // A positive result is used as the id of an additional charge that already
                    // exists for this plan and client. Zero sends control to the plan's own fee
                    // configuration instead.
                    cobroActual = administration.GetAdministrationCashing(item.codigo, identifi, Convert.ToInt32(IdGym));
                    if (cobroActual > 0 && !a_exentoCuotaAdministracion)
                    {

                        thisPayment = payment.GetCobroAdicionalByIdCobro(cobroActual, Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu));
                        item.admin = true;
                        if (thisPayment != null)
                        {
                            valComision = Convert.ToDouble(thisPayment.valor_cobro);
                            // por_iva is stored as a percentage and turned into a fraction, for
                            // example 19 becomes 0.19. A null value becomes 0, which triggers the
                            // DIAN fallback below.
                            valComNueva = Convert.ToDouble(thisPayment.por_iva == null ? 0 : thisPayment.por_iva) / 100;
                            //new dian
                            watermonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month);
                            // Copying into the Tmp pair makes valorAdmin and valorAdminToPay equal
                            // in this branch.
                            valComisionTmp = valComision;
                            valComNuevaTmp = valComNueva;

                        }
                        else
                        {
                            valComision = 0;
                            valComNueva = 0;
                            watermonth = string.Empty;
                        }

                        ////new dian
                        if (valComNueva == 0)
                        {
                            // A zero rate falls back to the branch's DIAN IVA percentage. When the
                            // charge record was not found, the amount is already 0, so the rate
                            // has no effect.
                            valComNueva = Convert.ToDouble((gdian.dia_iva_por)) / 100;
                        }

                        if (valComNuevaTmp == 0)
                        {
                            // The to-pay rate is given the same DIAN fallback separately, because
                            // it can still be 0 when the charge record was missing.
                            valComNuevaTmp = Convert.ToDouble((gdian.dia_iva_por)) / 100;
                        }



                    }
                    else if (!a_exentoCuotaAdministracion)
                    {
                        // No existing charge was found, so the fee comes from the administration
                        // settings configured on the plan.
                        gplanExt = planesEF.GetPlanByIdPlan(item.codigo, Convert.ToInt32(IdGym));
                        if (gplanExt != null)
                        {
                            // Both conditions must hold: the plan's administration flag is true
                            // (null counts as false) and it points to a positive fee id.
                            if (Convert.ToBoolean(gplanExt.pla_bitAdministration == null ? false : gplanExt.pla_bitAdministration) && gplanExt.pla_intAdministracion != null && gplanExt.pla_intAdministracion > 0)
                            {
                                // Loads the fee definition by the id stored on the plan.
                                thisPayment = payment.GetAddCashingById(Convert.ToInt32(IdGym), Convert.ToInt32(gplanExt.pla_intAdministracion));
                                if (thisPayment != null)
                                {
                                    valComisionTmp = Convert.ToDouble(thisPayment.valor_cobro == null ? 0 : thisPayment.valor_cobro);
                                    valComNuevaTmp = Convert.ToDouble(thisPayment.por_iva == null ? 0 : thisPayment.por_iva) / 100;
                                    // The month comes from the fee's period table rather than from
                                    // today's month name.
                                    watermonth = GetMonthAdministrationPay(Convert.ToInt32(gplanExt.pla_intAdministracion), Convert.ToInt32(IdGym));
                                    //new dian
                                    if (valComNuevaTmp == 0)
                                    {
                                        // Same fallback as above: a zero IVA on the fee uses the
                                        // DIAN percentage.
                                        valComNuevaTmp = Convert.ToDouble((gdian.dia_iva_por)) / 100;

                                    }
                                }

                                // admin is set even when the fee record was not found, in which
                                // case the to-pay amount stays 0.
                                item.admin = true;
                            }
                            else
                            {
                                item.admin = false;
                            }

                        }
                        else
                        {
                            item.admin = false;
                        }

                        // In this branch nothing has been charged yet, so only the to-pay amount
                        // is set and valorAdmin is forced to 0.
                        valComision = 0;
                        valComNueva = 0;

                    }

                    item.month = watermonth;
                    // When DIAN says prices include tax, amounts are used as stored. Otherwise tax
                    // is added, for example 50000 at 0.19 gives 50000 × 1.19 = 59500.
                    if (gdian.dia_iva_incluido)
                    {
                        item.valorAdmin = valComision;
                        item.valorAdminToPay = valComisionTmp;

                    }
                    else
                    {
                        item.valorAdmin = valComision * (1.0 + valComNueva);
                        item.valorAdminToPay = valComisionTmp * (1.0 + valComNuevaTmp);
                    }
                    item.strSimboloMoneda = currencySymbol;

                    //valida que el plan no tenga fecha fin venta para no mostrarlo en lista   

                    if (a_validarfechafinventa)
                    {
                        // Only dates are compared, so a plan is still offered on its end date
                        // itself and is dropped from the next day.
                        if (fechaFinVenta.Date >= DateTime.Now.Date)
                        {
                            listAuxReturn.Add(item); //validar que el plan este antes de la fecha de fin de venta para mostrar plan                                
                        }
                    }
                    else
                    {
                        listAuxReturn.Add(item);
                    }

                    // Reset before the next plan so the Tmp values from one pass cannot reach the
                    // next item.
                    valComision = 0;
                    valComisionTmp = 0;
                    valComNueva = 0;
                    valComNuevaTmp = 0;
                    watermonth = string.Empty;

                }

            }
            else
            {
                // Fallback path: every item is returned with zero fees and the branch currency
                // symbol.
                foreach (var itAux in listAux)
                {
                    itAux.valorAdmin = 0;
                    itAux.valorAdminToPay = 0;
                    itAux.strSimboloMoneda = currencySymbol;
                    listAuxReturn.Add(itAux);
                }
            }



            // Benefit texts are written with "$" and rewritten to the branch symbol, for example
            // "$20.000" with symbol "€" becomes "€20.000".
            foreach (var aux in listAuxReturn)
            {
                for (int i = 0; i < aux.beneficios.Count; i++)
                {
                    aux.beneficios[i] = aux.beneficios[i].Replace("$", currencySymbol);
                }
            }


            return listAuxReturn;

        }

        /// <summary>
        /// Applies the same fee, tax, month and end-of-sale rules as the list version to a single
        /// plan, changing the passed object in place. When the plan is past its end of sale, the
        /// returned object is the new empty instance created at the start, not the input.
        /// </summary>
        private static eListaValoresPlan eValidateAdminCashing(string IdSucu, string IdGym, string identifi, eListaValoresPlan listAux)
        {
            eListaValoresPlan planAuxReturn = new eListaValoresPlan();
            AdministrationHelpers administration = new AdministrationHelpers();
            CobrosAdicionalesBll payment = new CobrosAdicionalesBll(Convert.ToInt32(IdGym));
            gim_cobros_adicionales thisPayment = new gim_cobros_adicionales();

            //new dian

            //carga DIAN por sucursal
            DianBll dianBll = new DianBll(Convert.ToInt32(IdGym));
            gim_dian gdian = new gim_dian();
            gim_planes gplanes = new gim_planes();
            gim_planes gplanExt = new gim_planes();
            PlanesBll planesEF = new PlanesBll(Convert.ToInt32(IdGym));
            SucursalesBll gims = new SucursalesBll();
            gim_sucursales thisGim = new gim_sucursales();
            // The branch is needed first for its DIAN code, as in the list version.
            thisGim = gims.GetBranchById(Convert.ToInt32(IdSucu), Convert.ToInt32(IdGym));


            var cobroActual = 0;
            double valComision = 0;
            double valComNueva = 0;
            double valComisionTmp = 0;
            double valComNuevaTmp = 0;
            string watermonth = string.Empty;
            // The DIAN record decides whether tax is included and gives the fallback IVA rate.
            gdian = dianBll.GetDianByIdDian(Convert.ToInt32(thisGim.suc_intfkCodigoDianWeb), Convert.ToInt32(IdGym));
            string currencySymbol = "$";

            // Currency lookup: the branch symbol replaces "$" only when it is non-empty.
            DataTable commerceResult = gims.ConsultaDivisaSucursal(int.Parse(IdGym), int.Parse(IdSucu));
            if (commerceResult != null && commerceResult.Rows.Count > 0 && commerceResult.Rows[0]["div_strSimbolo"].ToString().Length > 0)
            {
                currencySymbol = commerceResult.Rows[0]["div_strSimbolo"].ToString();
            }
            if (gdian != null && listAux != null)
            {
                if (listAux != null)
                {
                    var item = listAux;
                    gplanes = planesEF.GetPlanByIdPlan(item.codigo, Convert.ToInt32(IdGym));

                    //  tomar fecha fin de venta, validar fecha fin venta
                    bool a_validarfechafinventa = gplanes.pla_reconocer_f_fin_venta.HasValue && Convert.ToBoolean(gplanes.pla_reconocer_f_fin_venta) ? true : false;
                    // A missing end date becomes today, so the date check passes.
                    DateTime fechaFinVenta = !gplanes.pla_fecha_fin_venta.HasValue ? DateTime.Now : Convert.ToDateTime(gplanes.pla_fecha_fin_venta);


                    int idgimnasio = Convert.ToInt32(IdGym);

                    // buscar la fecha retiro cliente, si existe  y esta exento no cobrar administración
                    gim_clientes gcl = new gim_clientes();
                    ClientesBll glistClient = new ClientesBll(idgimnasio);
                    // The client lookup decides exemption. An exempt client gets zero fees.
                    gcl = glistClient.GetClienteByIdentificacion(identifi, idgimnasio);
                    bool a_exentoCuotaAdministracion = false;
                    bool a_validarfechaRetiro = false;
                    DateTime? b_fechaRetiroCliente = System.DateTime.Now;

                    if (gcl != null)
                    {

                        // Only an explicit true marks the client as exempt from the administration
                        // fee.
                        a_exentoCuotaAdministracion = gcl.bitExentoCuotaAdministracion == true && gcl.bitExentoCuotaAdministracion.HasValue == true ? true : false;
                        b_fechaRetiroCliente = !gcl.FechaRetiroCliente.HasValue ? System.DateTime.Now : Convert.ToDateTime(gcl.FechaRetiroCliente);
                        a_validarfechaRetiro = gcl.FechaRetiroCliente.HasValue ? true : false;


                    }

                    // A positive value is the id of an existing charge for this client and plan.
                    cobroActual = administration.GetAdministrationCashing(item.codigo, identifi, Convert.ToInt32(IdGym));
                    if (cobroActual > 0 && !a_exentoCuotaAdministracion)
                    {

                        thisPayment = payment.GetCobroAdicionalByIdCobro(cobroActual, Convert.ToInt32(IdGym), Convert.ToInt32(IdSucu));
                        item.admin = true;
                        if (thisPayment != null)
                        {
                            valComision = Convert.ToDouble(thisPayment.valor_cobro);
                            // Percentage to fraction, null treated as 0 so the DIAN rate can take
                            // over.
                            valComNueva = Convert.ToDouble(thisPayment.por_iva == null ? 0 : thisPayment.por_iva) / 100;
                            //new dian
                            watermonth = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month);
                            // Existing charge: the displayed and to-pay amounts are the same.
                            valComisionTmp = valComision;
                            valComNuevaTmp = valComNueva;

                        }
                        else
                        {
                            valComision = 0;
                            valComNueva = 0;
                            watermonth = string.Empty;
                        }


                        ////new dian

                        if (valComNueva == 0)
                        {
                            // Zero rate falls back to the DIAN IVA percentage.
                            valComNueva = Convert.ToDouble((gdian.dia_iva_por)) / 100;

                        }



                        if (valComNuevaTmp == 0)
                        {
                            // The to-pay rate gets the DIAN fallback independently.
                            valComNuevaTmp = Convert.ToDouble((gdian.dia_iva_por)) / 100;

                        }

                    }
                    else if (!a_exentoCuotaAdministracion)
                    {
                        // No existing charge, so the plan's configured administration fee is used.
                        gplanExt = planesEF.GetPlanByIdPlan(item.codigo, Convert.ToInt32(IdGym));

                        if (gplanExt != null)
                        {
                            if (Convert.ToBoolean(gplanExt.pla_bitAdministration == null ? false : gplanExt.pla_bitAdministration) && gplanExt.pla_intAdministracion != null && gplanExt.pla_intAdministracion > 0)
                            {
                                // The fee definition is loaded by the plan's administration id.
                                thisPayment = payment.GetAddCashingById(Convert.ToInt32(IdGym), Convert.ToInt32(gplanExt.pla_intAdministracion));
                                if (thisPayment != null)
                                {
                                    valComisionTmp = Convert.ToDouble(thisPayment.valor_cobro == null ? 0 : thisPayment.valor_cobro);
                                    valComNuevaTmp = Convert.ToDouble(thisPayment.por_iva == null ? 0 : thisPayment.por_iva) / 100;

                                    // The month label comes from the fee's period configuration.
                                    watermonth = GetMonthAdministrationPay(Convert.ToInt32(gplanExt.pla_intAdministracion), Convert.ToInt32(IdGym));
                                    //new dian
                                    if (valComNuevaTmp == 0)
                                    {
                                        valComNuevaTmp = Convert.ToDouble((gdian.dia_iva_por)) / 100;

                                    }
                                }

                                // Marked as having administration even if the fee record is
                                // missing, leaving a zero amount.
                                item.admin = true;
                            }
                            else
                            {
                                item.admin = false;
                            }

                        }
                        else
                        {
                            item.admin = false;
                        }
                        // Only the to-pay amount applies when nothing has been charged yet.
                        valComision = 0;
                        valComNueva = 0;
                    }

                    item.month = watermonth;
                    // Tax-included prices are used as is; otherwise amounts are multiplied by one
                    // plus the rate.
                    if (gdian.dia_iva_incluido)
                    {
                        item.valorAdmin = valComision;
                        item.valorAdminToPay = valComisionTmp;
                    }
                    else
                    {
                        item.valorAdmin = valComision * (1.0 + valComNueva);
                        item.valorAdminToPay = valComisionTmp * (1.0 + valComNuevaTmp);
                    }
                    item.strSimboloMoneda = currencySymbol;
                    //valida que el plan no tenga fecha fin venta para no mostrarlo en lista   

                    if (a_validarfechafinventa)
                    {
                        // Date-only comparison keeps the plan available through its end date.
                        if (fechaFinVenta.Date >= DateTime.Now.Date)
                        {
                            planAuxReturn = item; //validar que el plan este antes de la fecha de fin de venta para mostrar plan                                
                        }
                    }
                    else
                    {
                        planAuxReturn = item;
                    }

                    valComision = 0;
                    valComisionTmp = 0;
                    valComNueva = 0;
                    valComNuevaTmp = 0;
                    watermonth = string.Empty;
                }

            }
            else
            {
                // Without a DIAN record the plan is returned with zero fees and the branch symbol.
                var itAux = listAux;
                itAux.valorAdmin = 0;
                itAux.valorAdminToPay = 0;
                itAux.strSimboloMoneda = currencySymbol;
                planAuxReturn = itAux;
            }


            // "$" in each benefit text is replaced with the branch currency symbol.
            var aux = planAuxReturn;
            for (int i = 0; i < aux.beneficios.Count; i++)
            {
                aux.beneficios[i] = aux.beneficios[i].Replace("$", currencySymbol);
            }


            return planAuxReturn;
        }
        /// <summary>
        /// Returns the localized name of the month billed for an administration fee, based on
        /// today's month. It scans the second table of the fee configuration, whose rows hold an
        /// initial month, a final month and a billing month. Every row whose range contains the
        /// current month overwrites the answer, so the last match wins. For example, in March a row
        /// with 1 to 6 and billing month 1 yields January's name. The result is empty when nothing
        /// matches.
        /// </summary>
        private static string GetMonthAdministrationPay(int addCashingAdmin, int gymId)
        {
            AdministrationBll administrationBLL = new AdministrationBll();
            DateTime dtMonth = DateTime.Today;
            string answer = string.Empty;

            // The DataSet is disposed by the using block once the month is read.
            using (DataSet adminConfig = administrationBLL.GetAdminFeeConfig("GetAdminFeeConfig", addCashingAdmin, gymId))
            {
                if (adminConfig != null)
                {
                    if (adminConfig.Tables.Count > 0)
                    {
                        if (adminConfig.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow drp in adminConfig.Tables[1].Rows)
                            {
                                // The range check is inclusive at both ends and works on month
                                // numbers only, so the year is ignored.
                                if (dtMonth.Month >= Convert.ToInt32(drp["pdb_intInitialMonthPeriod"].ToString()))
                                {
                                    if (dtMonth.Month <= Convert.ToInt32(drp["pdb_intFinalMonthPeriod"].ToString()))
                                    {
                                        answer = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(Convert.ToInt32(drp["pdb_intCashingMonth"].ToString()));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return answer;
        }

        #endregion

        #region cobrarInscripcion
        /// <summary>
        /// Reports true when the client has a current plan as returned by
        /// GetPlanActualDelClienteWithDiasinscripcion, and false when that lookup returns null.
        /// </summary>
        private static bool cobrarInscripcion(string identifi, int idGym)
        {
            gim_planes_usuario planUsuario = new gim_planes_usuario();
            PlanesUsuarioBll planU = new PlanesUsuarioBll();

            planUsuario = planU.GetPlanActualDelClienteWithDiasinscripcion(identifi, idGym);

            if (planUsuario == null)
            {
                return false;
            }

            return true;
        }

        #endregion


        #region consulta asesores comerciales
        /// <summary>
        /// Web method for the page's scripts that lists a gym's employees as key/value pairs. The
        /// key is the identification and the value is the full name. A gym id of 0 or a gym that
        /// fails validation raises an exception whose message is shown to the user. An empty
        /// employee list returns null instead of an empty list.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetCommercialAdviser(int gymId)
        {
            if (gymId.ToString() == "undefined" || gymId == 0 || gymId.ToString() == "")
            {
                throw new Exception("Debe ingresar desde su gimnasio.");
            }

            GimnasioBll gimnasioBll = new GimnasioBll(gymId);
            var result = new List<gim_empleados>();
            var fullResult = new List<EKeyValue>();
            EmpleadosBll empleadosBLL = new EmpleadosBll(gymId);

            if (gimnasioBll.ValidateGym(gymId))
            {
                result = empleadosBLL.GetEmployeesList(gymId);

                if (result != null && result.Count > 0)
                {
                    foreach (var a in result)
                    {
                        EKeyValue item = new EKeyValue();
                        item.key = a.emp_identifi;
                        // Null name parts become a single space, so a missing first surname still
                        // leaves spacing, for example "Nombre", null, "Apellido" gives "Nombre
                        // Apellido".
                        item.value = (a.emp_nombre == null ? " " : a.emp_nombre) + " " + (a.emp_primer_apellido == null ? " " : a.emp_primer_apellido)  + " " + (a.emp_segundo_apellido == null ? " " : a.emp_segundo_apellido);
                        fullResult.Add(item);
                    }
                }
                if (fullResult.Count > 0)
                {
                    return fullResult;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                throw new Exception("El gimnasio desde el que desea realizar el registro no existe en gymsoft, por favor verifique y vuelva a intentarlo.");
            }
        }
        #endregion

        #region Validate commerce
        /// <summary>
        /// Combines two checks with an effective OR. The result is true when commerce data exists
        /// for the gym and branch, or when the gym's configuration has the debit account enabled.
        /// </summary>
        static bool getDataCommerce(int idSuc, int cdgimnasio)
        {
            bool result = false;
            DataCommerceBll data = new DataCommerceBll(cdgimnasio);
            var listData = new List<eDataCommerce>();
            listData = data.getByGymBranch(cdgimnasio, idSuc);

            if (listData.Count > 0)
            {
                result = true;
            }
            eConfiguration valConfiguration = new eConfiguration();
            ConfiguracionBll confBLL = new ConfiguracionBll(cdgimnasio);
            valConfiguration = confBLL.getConfigurationDebitAccount(cdgimnasio);
            if (valConfiguration != null)
            {
                // A false debitAccount keeps the commerce result, and true forces the result to
                // true.
                result = valConfiguration.debitAccount == false ? result : valConfiguration.debitAccount;
            }
            return result;
        }
        #endregion

        #region cargar lista
        /// <summary>
        /// Id is parsed with Convert.ToInt32, so a non-numeric value throws a FormatException to
        /// the caller. Both paths return the same list, empty or not.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroTipoIdentificacion(string Id)
        {
            var fullRet = new List<eMaestro>();
            TipoIdentificacionBll mstrTipoIdent = new TipoIdentificacionBll();
            fullRet = mstrTipoIdent.ListaTipoIdentificacionRest(Convert.ToInt32(Id));
            if (fullRet.Count > 0)
            {
                return fullRet;
            }
            return fullRet;
        }

        /// <summary>
        /// Unlike the other lookups, an empty result is replaced by a single entry carrying only an
        /// error text. The caller must check the error field instead of testing for an empty list.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroEstrato(string Id)
        {
            var fullRet = new List<eMaestro>();
            EstratosBll mstrEstrato = new EstratosBll(Convert.ToInt32(Id));

            // The gym id both configures the business object and filters the strata.
            fullRet = mstrEstrato.estratosRest(Convert.ToInt32(Id));
            if (!(fullRet.Count > 0))
            {
                fullRet.Add(new eMaestro { error = "no se encuentran maestros para este id gimnasio" });
                return fullRet;
            }
            return fullRet;
        }

        /// <summary>
        /// Returns the sex lookup for the given id, which may be an empty list; the count test does
        /// not change the result.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroSexo(string Id)
        {
            var fullRet = new List<eMaestro>();
            SexosBll mstrSexo = new SexosBll();
            fullRet = mstrSexo.sexosRest(Convert.ToInt32(Id));
            if (fullRet.Count > 0)
            {
                return fullRet;
            }
            return fullRet;
        }

        /// <summary>
        /// Passes straight through to the plan's payment methods for the gym, with no checks or
        /// fallback.
        /// </summary>
        [WebMethod]
        public static List<PaymentMethod> loadPaymentMethod(int plan, int cdgimnasio)
        {
            DetallePlanesMetodosPagoBll bllPaymentMethod = new DetallePlanesMetodosPagoBll();
            var listPM = new List<PaymentMethod>();
            listPM = bllPaymentMethod.GetMetodosByIdPlan(plan, cdgimnasio);
            return listPM;
        }

        /// <summary>
        /// Bank list lookup by numeric id. Non-numeric input throws during parsing.
        /// </summary>
        [WebMethod]
        public static List<eBancs> MaestroBanco(string Id)
        {
            var fullRet = new List<eBancs>();
            PEL_ListaBancosBll mstrBanco = new PEL_ListaBancosBll();
            fullRet = mstrBanco.GetListaDeBancosMaestro(Convert.ToInt32(Id));
            if (fullRet.Count > 0)
            {
                return fullRet;
            }
            return fullRet;
        }

        /// <summary>
        /// Calls the same identification-type lookup as MaestroTipoIdentificacion, so the same Id
        /// gives the same list.
        /// </summary>
        [WebMethod]
        public static List<eMaestro> MaestroPersona(string Id)
        {
            var fullRet = new List<eMaestro>();
            TipoIdentificacionBll mstrTipoIdent = new TipoIdentificacionBll();
            fullRet = mstrTipoIdent.ListaTipoIdentificacionRest(Convert.ToInt32(Id));
            if (fullRet.Count > 0)
            {
                return fullRet;
            }
            return fullRet;

        }


        #endregion
    }
}
