/*
 * Turns a list of invoice clients into collection records for a debit file, laid out according to
 * the code passed in ("07", "51" or "012"); any other code yields null instead of a list. For each
 * client the method looks up a campaign discount and equivalence codes, asks calculateValue for
 * the amounts due, subtracts the discount, and renders the total as zero-padded integer text plus
 * a two-digit decimal part. A record is kept only if the client has no latest plan, or if that
 * plan's definition is found and passes its end-of-sale and prerequisite rules. fillLongitud is
 * the trim-then-pad-or-cut helper that the "51" and "012" layouts use for most of their
 * fixed-width text fields. In all three layouts the records are eCollect07 objects that also carry
 * the unformatted amount breakdown next to the text fields.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace NorriVo.Core.BLL
{
    public partial class DebitAccountBll
    {
        /// <summary>
        /// Walks list once and returns the kept records in input order. Clients dropped by the plan
        /// rules are skipped without notice. A missing equivalence throws, which aborts the whole
        /// build, so no partial list comes back. dateCollect only reaches calculateValue; the
        /// end-of-sale check below compares against the current clock instead.
        /// </summary>
        public List<object> getListCollect(List<eInvoiceClient> list, string code, int cdgimnasio, DateTime dateCollect)
        {
            // Result list. The default branch replaces it with null, so callers must handle null
            // as well as an empty list. An empty input with a known code gives an empty list.
            List<object> lstColect = new List<object>();
            // These helpers are created once per call and shared by every iteration. equivalencia
            // is overwritten by each lookup, so it never carries a value over from the previous
            // client.
            EquivalenciasBLL _equiBLL = new EquivalenciasBLL();
            gim_Equivalencias equivalencia = new gim_Equivalencias();
            // Both plan helpers are bound to the gym id and serve only the plan filter that
            // decides whether each built record is added.
            PlanesUsuarioBll _planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
            PlanesBll _planesBll = new PlanesBll(cdgimnasio);

            switch (code)
            {
                // Layout "07" sizes its fields with the string's own PadLeft/PadRight followed by
                // Substring, not with fillLongitud, so numeric fields are zero-filled on the left.
                case "07":
                    {
                        foreach (var item in list)
                        {
                            // Fresh BLL instances for the promotion, agreement and campaign
                            // lookups are created on every iteration, keyed by the client's
                            // promotion codes.
                            ModComProgramActividadBll _modiftyCommerceBLL = new ModComProgramActividadBll(cdgimnasio);
                            gim_ModCom_Det _MCDetalle = new gim_ModCom_Det();
                            _MCDetalle = _modiftyCommerceBLL.Getgim_ModCom_Det_CodigoPromocion(item.clientID, item.strCodigoPromoActividad);

                            EmpresasClientesBll _empresaBLL = new EmpresasClientesBll(cdgimnasio);
                            gim_empresasclientes _empresa = new gim_empresasclientes();
                            _empresa = _empresaBLL.getEmpresaByPromocionalCode(item.strCodigoPromoConvenio, cdgimnasio);
                            var _gim_Campanas = new gim_Campanas();
                            CampanasBLL Campanas = new CampanasBLL(cdgimnasio);
                            // The campaign is found by the client's campaign code. A null result
                            // means the discount stays zero.
                            _gim_Campanas = Campanas.consultarCampana(cdgimnasio, item.strCodigoPromoCampana);
                            // The identifier is left-padded with zeros to 13 characters, cut to
                            // the first 13 and prefixed with "6", giving 14 characters. For
                            // example, "12345" becomes "0000000012345", then "60000000012345". A
                            // longer identifier keeps only its first 13 characters.
                            string payerNit = "6" + item.payerNit.PadLeft(13, '0').Substring(0, 13).ToString();
                            // The name is forced to exactly 20 characters: "Ana" gets 17 trailing
                            // spaces, and longer names are cut to their first 20 characters.
                            string payerName = item.payerName.PadRight(20, ' ').Substring(0, 20);
                            // Bank code becomes 9 zero-filled characters ("7" becomes
                            // "000000007"), and the account number below becomes 17 in the same
                            // way; longer values are cut from the right.
                            string bankCode = item.bankCode.PadLeft(9, '0').Substring(0, 9).ToString();
                            string accountNumber = item.accountNumber.PadLeft(17, '0').Substring(0, 17).ToString();
                            // Maps the client's account type through the "AccountTypes"
                            // equivalence table. If no mapping exists, the code throws and the
                            // whole build stops.
                            equivalencia = _equiBLL.GetEquivalencia("AccountTypes", item.accountType, cdgimnasio, 5, 0);

                            if (equivalencia == null)
                                throw new Exception("No se encontró la equivalencia para los tipos de identificación. Por lo tanto, no es posible generar el archivo.");

                            // Keeps at most the first two characters of the equivalence: "CAH"
                            // becomes "CA", while a one-character value such as "S" stays one
                            // character and is not padded.
                            string accountType = equivalencia.equi_strEquivalencia.Length > 2 ? equivalencia.equi_strEquivalencia.Substring(0, 2) : equivalencia.equi_strEquivalencia;

                            // calculateValue returns the amount breakdown; its four with-IVA parts
                            // are summed below to form the amount to debit.
                            var valueToPay = calculateValue(item, cdgimnasio, dateCollect);
                            decimal dCantidad = 0.0m;
                            decimal descuento = 0.0m;
                            if (_gim_Campanas != null)
                            {
                                // The campaign's discount is taken as a fixed amount to subtract,
                                // not as a rate.
                                descuento = Convert.ToDecimal(_gim_Campanas.valorDescuento);
                            }
                            // Only a positive discount is subtracted; zero or negative values
                            // leave the plain sum. Both branches clamp the total at zero. Example:
                            // 100000 + 20000 + 0 + 5000 − 30000 = 95000, while a discount of
                            // 150000 would give −25000, which becomes 0.
                            if (descuento > 0.0m)
                            {
                                dCantidad = valueToPay.valuePlanWithIva + valueToPay.valueAdditionalPaymentWithIva + valueToPay.valueAdminPaymentWithIva + valueToPay.valueCommissionDAWithIVA - descuento;
                                if (dCantidad < 0.0m)
                                    dCantidad = 0.0m;
                            }
                            else
                            {
                                dCantidad = valueToPay.valuePlanWithIva + valueToPay.valueAdditionalPaymentWithIva + valueToPay.valueAdminPaymentWithIva + valueToPay.valueCommissionDAWithIVA;
                                if (dCantidad < 0.0m)
                                    dCantidad = 0.0m;
                            }
                            // The integer part is floored and left-padded with zeros to 15
                            // characters: 95000.5 becomes "000000000095000". PadLeft never
                            // truncates, so a value with more than 15 digits stays longer.
                            string value = Math.Floor(dCantidad).ToString().PadLeft(15, '0');
                            string decimalvalue = "00";
                            // The pattern captures the digits that follow a comma in the decimal's
                            // default string form. When that text holds no comma, there is no
                            // match and the default "00" stands.
                            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<=[\,])[0-9]+");

                            if (reg.IsMatch(dCantidad.ToString()))
                            {
                                decimalvalue = reg.Match(dCantidad.ToString()).Value;
                            }

                            // Normalises the decimal part to exactly two digits: "5" becomes "50",
                            // "50" stays, and "123" becomes "12" by truncation, not rounding.
                            decimalvalue = decimalvalue.ToString().PadRight(2, '0').Substring(0, 2);

                            // Both references are right-padded with spaces to 30 characters.
                            // PadRight does not cut, so a longer id remains longer than 30.
                            string clientId = item.clientID.ToString().PadRight(30, ' ');
                            string debitAccountID = item.debitAccountID.ToString().PadRight(30, ' ');
                            // billablePeriods "00", a blank 20-character cycle and
                            // indicatorValidation "N" are fixed for every record. The raw with-IVA
                            // and without-IVA amounts and the whole breakdown are copied alongside
                            // the formatted text.
                            eCollect07 collect07 = new eCollect07
                            {
                                payerNit = payerNit,
                                bankCode = bankCode,
                                billablePeriods = "00",
                                cycle = string.Empty.ToString().PadRight(20, ' '),
                                indicatorValidation = "N",
                                numberAccount = accountNumber,
                                payerName = payerName,
                                reference1 = clientId,
                                reference2 = debitAccountID,
                                accountType = accountType,
                                value = value,
                                decimalValue = decimalvalue,
                                valuePlanWithIva = valueToPay.valuePlanWithIva,
                                valuePlanWithOutIva = valueToPay.valuePlanWithoutIva,
                                valueInscriptionWithIva = valueToPay.valueAdditionalPaymentWithIva,
                                valueInscriptionWithOutIva = valueToPay.valueAdditionalPaymentWithoutIva,
                                valueAdministrationWithIva = valueToPay.valueAdminPaymentWithIva,
                                valueAdministrationWithOutIva = valueToPay.valueAdminPaymentWithoutIva,
                                valueCommissionDAWithIVA = valueToPay.valueCommissionDAWithIVA,
                                valueCommissionDAWithoutIVA = valueToPay.valueCommissionDAWithoutIVA,
                                debitAccountID = item.debitAccountID,
                                valuesPLan = valueToPay
                            };

                            // The plan filter starts here. A client with no latest plan is always
                            // kept. A client whose latest plan code does not resolve to a plan
                            // definition is dropped, because the add sits inside the planesIdPlan
                            // null check.
                            gim_planes_usuario planUsuario = new gim_planes_usuario();
                            gim_planes planesIdPlan = new gim_planes();
                            planUsuario = _planesUsuarioBll.GetUltimoPlanDelCliente(item.clientID.ToString(), cdgimnasio);
                            if (planUsuario != null)
                            {
                                planesIdPlan = _planesBll.GetPlanByIdPlan(Convert.ToInt32(planUsuario.plusu_codigo_plan), cdgimnasio);

                                bool record = true;

                                if (planesIdPlan != null)
                                {
                                    // The end-of-sale rule applies only when the flag has a value
                                    // and it is true. A null end date becomes now, which is never
                                    // before today, so it never excludes the client.
                                    bool stopRecord = planesIdPlan.pla_reconocer_f_fin_venta.HasValue && Convert.ToBoolean(planesIdPlan.pla_reconocer_f_fin_venta);
                                    DateTime endDateSail = planesIdPlan.pla_fecha_fin_venta == null ? DateTime.Now : Convert.ToDateTime(planesIdPlan.pla_fecha_fin_venta);
                                    if (stopRecord)
                                    {
                                        // This compares calendar dates against today, not against
                                        // dateCollect. For example, with the flag set, an end date
                                        // of yesterday excludes the client, while an end date of
                                        // today keeps it.
                                        if (endDateSail.Date < DateTime.Now.Date)
                                        {
                                            record = false;
                                        }
                                    }

                                    string planPrerrequisito = "";
                                    PlanesUsuarioBll _planesUsuBol = new PlanesUsuarioBll(cdgimnasio);

                                    // "" and "0" both mean no prerequisite plan. Any other value
                                    // goes through Convert.ToInt32, which throws on non-numeric
                                    // text.
                                    planPrerrequisito = planesIdPlan.pla_planprerrequisito == null ? "" : planesIdPlan.pla_planprerrequisito.ToString();
                                    if (planPrerrequisito != "" && planPrerrequisito != "0")
                                    {
                                        DataTable _TablePrerequisito = new DataTable("tblPrerequisito");
                                        _TablePrerequisito = _planesUsuBol.TablaPlanesCliente(cdgimnasio, item.clientID.ToString(), Convert.ToInt32(planPrerrequisito));

                                        // The client must have at least one row in their plan
                                        // table for the prerequisite plan; with no rows, the
                                        // record is dropped.
                                        if (_TablePrerequisito.Rows.Count <= 0)
                                        {
                                            record = false;
                                        }
                                    }

                                    // record starts true and either rule can only clear it, so
                                    // both the end-of-sale rule and the prerequisite rule must
                                    // pass.
                                    if (record)
                                    {
                                        lstColect.Add(collect07);
                                    }
                                }
                            }
                            else
                            {
                                // A client with no latest plan skips every plan rule and is kept.
                                lstColect.Add(collect07);
                            }
                        }
                        break;
                    }

                // Layout "51" adds an identification-type equivalence, builds every text field
                // through fillLongitud (trimmed and space-padded on the right), and uses 16 digits
                // for the integer part.
                case "51":
                    {
                        foreach (var item in list)
                        {
                            ModComProgramActividadBll _modiftyCommerceBLL = new ModComProgramActividadBll(cdgimnasio);
                            gim_ModCom_Det _MCDetalle = new gim_ModCom_Det();
                            _MCDetalle = _modiftyCommerceBLL.Getgim_ModCom_Det_CodigoPromocion(item.clientID, item.strCodigoPromoActividad);

                            EmpresasClientesBll _empresaBLL = new EmpresasClientesBll(cdgimnasio);
                            gim_empresasclientes _empresa = new gim_empresasclientes();
                            _empresa = _empresaBLL.getEmpresaByPromocionalCode(item.strCodigoPromoConvenio, cdgimnasio);
                            var _gim_Campanas = new gim_Campanas();
                            CampanasBLL Campanas = new CampanasBLL(cdgimnasio);
                            _gim_Campanas = Campanas.consultarCampana(cdgimnasio, item.strCodigoPromoCampana);

                            // The identification type and then the account type are mapped through
                            // their equivalence tables. Each lookup throws if no mapping is found,
                            // ending the build.
                            equivalencia = _equiBLL.GetEquivalencia("gim_tipo_identificacion", item.holderIdType, cdgimnasio, 5, 0);

                            if (equivalencia == null)
                                throw new Exception("No se encontró la equivalencia para los tipos de identificación. Por lo tanto, no es posible generar el archivo.");

                            // Like the account type, the identification code is cut to at most two
                            // characters; fillLongitud below then space-pads a one-character code
                            // to 2.
                            string typeId = equivalencia.equi_strEquivalencia.Length > 2 ? equivalencia.equi_strEquivalencia.Substring(0, 2) : equivalencia.equi_strEquivalencia;

                            equivalencia = _equiBLL.GetEquivalencia("AccountTypes", item.accountType, cdgimnasio, 5, 0);

                            if (equivalencia == null)
                                throw new Exception("No se encontró la equivalencia para los tipos de cuenta. Por lo tanto, no es posible generar el archivo.");

                            string accountType = equivalencia.equi_strEquivalencia.Length > 2 ? equivalencia.equi_strEquivalencia.Substring(0, 2) : equivalencia.equi_strEquivalencia;

                            // The amount rules match layout "07": sum the four with-IVA parts,
                            // subtract only a positive discount, and clamp at zero.
                            var valueToPay = calculateValue(item, cdgimnasio, dateCollect);
                            decimal dCantidad = 0.0m;
                            decimal descuento = 0.0m;
                            if (_gim_Campanas != null)
                            {
                                descuento = Convert.ToDecimal(_gim_Campanas.valorDescuento);
                            }
                            if (descuento > 0.0m)
                            {
                                dCantidad = valueToPay.valuePlanWithIva + valueToPay.valueAdditionalPaymentWithIva + valueToPay.valueAdminPaymentWithIva + valueToPay.valueCommissionDAWithIVA - descuento;
                                if (dCantidad < 0.0m)
                                    dCantidad = 0.0m;
                            }
                            else
                            {
                                dCantidad = valueToPay.valuePlanWithIva + valueToPay.valueAdditionalPaymentWithIva + valueToPay.valueAdminPaymentWithIva + valueToPay.valueCommissionDAWithIVA;
                                if (dCantidad < 0.0m)
                                    dCantidad = 0.0m;
                            }
                            // The integer part is padded to 16 digits so that, together with the
                            // two decimal digits, it fills the 18-character value field. For
                            // example, 95000.5 becomes "0000000000095000" plus "50". If the
                            // integer part ran past 16 digits, fillLongitud would cut the value to
                            // 18 characters from the left, dropping the decimal digits.
                            string value = Math.Floor(dCantidad).ToString().PadLeft(16, '0');
                            string decimalvalue = "00";
                            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<=[\,])[0-9]+");

                            if (reg.IsMatch(dCantidad.ToString()))
                            {
                                decimalvalue = reg.Match(dCantidad.ToString()).Value;
                            }

                            decimalvalue = decimalvalue.ToString().PadRight(2, '0').Substring(0, 2);

                            // Field widths are bank 4, id type 2, client 16, account type 2,
                            // account number 16 (hyphens removed first, so "123-456-78" becomes
                            // "12345678" plus 8 spaces), name 30, value 18, nit 13, reference2 30,
                            // description 15 (the fixed text is cut to 15) and mail 40. reference2
                            // comes from AccountDebitAccountID, while debitAccountID keeps the
                            // client's own id.
                            eCollect07 collect07 = new eCollect07
                            {
                                bankCode = fillLongitud(item.bankCode.ToString(), 4, " "),
                                reference1 = fillLongitud(typeId, 2, " "),
                                clientID = fillLongitud(item.clientID, 16, " "),
                                accountType = fillLongitud(accountType, 2, " "),
                                numberAccount = fillLongitud(item.accountNumber.Replace("-", ""), 16, " "),
                                payerName = fillLongitud(item.payerName, 30, " "),
                                value = fillLongitud(value + decimalvalue, 18, " "),
                                typeReference = "000",
                                nit = fillLongitud(item.nit, 13, " "),
                                reference2 = fillLongitud(item.AccountDebitAccountID.ToString(), 30, " "),
                                description = fillLongitud("Compra en SYLATO", 15, " "),
                                mail = fillLongitud(item.mail, 40, " "),
                                decimalValue = decimalvalue,
                                valuePlanWithIva = valueToPay.valuePlanWithIva,
                                valuePlanWithOutIva = valueToPay.valuePlanWithoutIva,
                                valueInscriptionWithIva = valueToPay.valueAdditionalPaymentWithIva,
                                valueInscriptionWithOutIva = valueToPay.valueAdditionalPaymentWithoutIva,
                                valueAdministrationWithIva = valueToPay.valueAdminPaymentWithIva,
                                valueAdministrationWithOutIva = valueToPay.valueAdminPaymentWithoutIva,
                                valueCommissionDAWithIVA = valueToPay.valueCommissionDAWithIVA,
                                valueCommissionDAWithoutIVA = valueToPay.valueCommissionDAWithoutIVA,
                                debitAccountID = item.debitAccountID,
                                valuesPLan = valueToPay
                            };

                            // This is the same plan filter as in layout "07": no latest plan keeps
                            // the client, an unresolved plan drops it, and otherwise both the
                            // end-of-sale and prerequisite rules must pass.
                            gim_planes_usuario planUsuario = new gim_planes_usuario();
                            gim_planes planesIdPlan = new gim_planes();
                            planUsuario = _planesUsuarioBll.GetUltimoPlanDelCliente(item.clientID.ToString(), cdgimnasio);
                            if (planUsuario != null)
                            {
                                planesIdPlan = _planesBll.GetPlanByIdPlan(Convert.ToInt32(planUsuario.plusu_codigo_plan), cdgimnasio);

                                bool record = true;

                                if (planesIdPlan != null)
                                {
                                    // A null or false flag skips the date check, and a null end
                                    // date becomes today, which never counts as past.
                                    bool stopRecord = planesIdPlan.pla_reconocer_f_fin_venta.HasValue && Convert.ToBoolean(planesIdPlan.pla_reconocer_f_fin_venta);
                                    DateTime endDateSail = planesIdPlan.pla_fecha_fin_venta == null ? DateTime.Now : Convert.ToDateTime(planesIdPlan.pla_fecha_fin_venta);
                                    if (stopRecord)
                                    {
                                        if (endDateSail.Date < DateTime.Now.Date)
                                        {
                                            record = false;
                                        }
                                    }

                                    string planPrerrequisito = "";
                                    PlanesUsuarioBll _planesUsuBol = new PlanesUsuarioBll(cdgimnasio);

                                    planPrerrequisito = planesIdPlan.pla_planprerrequisito == null ? "" : planesIdPlan.pla_planprerrequisito.ToString();
                                    // A prerequisite other than "" or "0" requires at least one
                                    // row for that plan in the client's plan table.
                                    if (planPrerrequisito != "" && planPrerrequisito != "0")
                                    {
                                        DataTable _TablePrerequisito = new DataTable("tblPrerequisito");
                                        _TablePrerequisito = _planesUsuBol.TablaPlanesCliente(cdgimnasio, item.clientID.ToString(), Convert.ToInt32(planPrerrequisito));

                                        if (_TablePrerequisito.Rows.Count <= 0)
                                        {
                                            record = false;
                                        }
                                    }

                                    if (record)
                                    {
                                        lstColect.Add(collect07);
                                    }
                                }
                            }
                            else
                            {
                                // A client without any latest plan is added with no checks.
                                lstColect.Add(collect07);
                            }
                        }
                        break;
                    }

                // Layout "012" builds the same fixed-width fields as "51", except that its record
                // gets no accountType value.
                case "012":
                    {
                        foreach (var item in list)
                        {
                            ModComProgramActividadBll _modiftyCommerceBLL = new ModComProgramActividadBll(cdgimnasio);
                            gim_ModCom_Det _MCDetalle = new gim_ModCom_Det();
                            _MCDetalle = _modiftyCommerceBLL.Getgim_ModCom_Det_CodigoPromocion(item.clientID, item.strCodigoPromoActividad);

                            EmpresasClientesBll _empresaBLL = new EmpresasClientesBll(cdgimnasio);
                            gim_empresasclientes _empresa = new gim_empresasclientes();
                            _empresa = _empresaBLL.getEmpresaByPromocionalCode(item.strCodigoPromoConvenio, cdgimnasio);
                            var _gim_Campanas = new gim_Campanas();
                            CampanasBLL Campanas = new CampanasBLL(cdgimnasio);
                            _gim_Campanas = Campanas.consultarCampana(cdgimnasio, item.strCodigoPromoCampana);

                            // The identification-type mapping is required; if none is found the
                            // build throws and stops.
                            equivalencia = _equiBLL.GetEquivalencia("gim_tipo_identificacion", item.holderIdType, cdgimnasio, 5, 0);

                            if (equivalencia == null)
                                throw new Exception("No se encontró la equivalencia para los tipos de identificación. Por lo tanto, no es posible generar el archivo.");

                            string typeId = equivalencia.equi_strEquivalencia.Length > 2 ? equivalencia.equi_strEquivalencia.Substring(0, 2) : equivalencia.equi_strEquivalencia;

                            equivalencia = _equiBLL.GetEquivalencia("AccountTypes", item.accountType, cdgimnasio, 5, 0);

                            // aux holds the same breakdown that valueToPay holds in the other
                            // layouts. The total follows the same discount and zero-clamp rules.
                            var aux = calculateValue(item, cdgimnasio, dateCollect);
                            decimal dCantidad = 0.0m;
                            decimal descuento = 0.0m;
                            if (_gim_Campanas != null)
                            {
                                descuento = Convert.ToDecimal(_gim_Campanas.valorDescuento);
                            }
                            if (descuento > 0.0m)
                            {
                                dCantidad = aux.valuePlanWithIva + aux.valueAdditionalPaymentWithIva + aux.valueAdminPaymentWithIva + aux.valueCommissionDAWithIVA - descuento;
                                if (dCantidad < 0.0m)
                                    dCantidad = 0.0m;
                            }
                            else
                            {
                                dCantidad = aux.valuePlanWithIva + aux.valueAdditionalPaymentWithIva + aux.valueAdminPaymentWithIva + aux.valueCommissionDAWithIVA;
                                if (dCantidad < 0.0m)
                                    dCantidad = 0.0m;
                            }
                            // The integer part is 16 zero-filled digits plus two decimal digits,
                            // giving an 18-character value, exactly as in layout "51".
                            string value = Math.Floor(dCantidad).ToString().PadLeft(16, '0');
                            string decimalvalue = "00";
                            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<=[\,])[0-9]+");

                            if (reg.IsMatch(dCantidad.ToString()))
                            {
                                decimalvalue = reg.Match(dCantidad.ToString()).Value;
                            }

                            decimalvalue = decimalvalue.ToString().PadRight(2, '0').Substring(0, 2);

                            // Widths match layout "51": bank 4, id type 2, client 16, account
                            // number 16 without hyphens, name 30, value 18, nit 13, reference2 30,
                            // description 15 and mail 40.
                            eCollect07 collect07 = new eCollect07
                            {
                                bankCode = fillLongitud(item.bankCode.ToString(), 4, " "),
                                reference1 = fillLongitud(typeId, 2, " "),
                                clientID = fillLongitud(item.clientID, 16, " "),
                                numberAccount = fillLongitud(item.accountNumber.Replace("-", ""), 16, " "),
                                payerName = fillLongitud(item.payerName, 30, " "),
                                value = fillLongitud(value + decimalvalue, 18, " "),
                                typeReference = "000",
                                nit = fillLongitud(item.nit, 13, " "),
                                reference2 = fillLongitud(item.AccountDebitAccountID.ToString(), 30, " "),
                                description = fillLongitud("Compra en SYLATO", 15, " "),
                                mail = fillLongitud(item.mail, 40, " "),
                                decimalValue = decimalvalue,
                                valuePlanWithIva = aux.valuePlanWithIva,
                                valuePlanWithOutIva = aux.valuePlanWithoutIva,
                                valueInscriptionWithIva = aux.valueAdditionalPaymentWithIva,
                                valueInscriptionWithOutIva = aux.valueAdditionalPaymentWithoutIva,
                                valueAdministrationWithIva = aux.valueAdminPaymentWithIva,
                                valueAdministrationWithOutIva = aux.valueAdminPaymentWithoutIva,
                                valueCommissionDAWithIVA = aux.valueCommissionDAWithIVA,
                                valueCommissionDAWithoutIVA = aux.valueCommissionDAWithoutIVA,
                                debitAccountID = item.debitAccountID,
                                valuesPLan = aux
                            };

                            // The plan filter is identical to the other two layouts. Only records
                            // that pass it, or that belong to clients with no latest plan, reach
                            // lstColect.
                            gim_planes_usuario planUsuario = new gim_planes_usuario();
                            gim_planes planesIdPlan = new gim_planes();
                            planUsuario = _planesUsuarioBll.GetUltimoPlanDelCliente(item.clientID.ToString(), cdgimnasio);
                            if (planUsuario != null)
                            {
                                planesIdPlan = _planesBll.GetPlanByIdPlan(Convert.ToInt32(planUsuario.plusu_codigo_plan), cdgimnasio);

                                bool record = true;

                                if (planesIdPlan != null)
                                {
                                    // As above, an unset or false flag, or a null end date, keeps
                                    // the client.
                                    bool stopRecord = planesIdPlan.pla_reconocer_f_fin_venta.HasValue && Convert.ToBoolean(planesIdPlan.pla_reconocer_f_fin_venta);
                                    DateTime endDateSail = planesIdPlan.pla_fecha_fin_venta == null ? DateTime.Now : Convert.ToDateTime(planesIdPlan.pla_fecha_fin_venta);
                                    if (stopRecord)
                                    {
                                        if (endDateSail.Date < DateTime.Now.Date)
                                        {
                                            record = false;
                                        }
                                    }

                                    string planPrerrequisito = "";
                                    PlanesUsuarioBll _planesUsuBol = new PlanesUsuarioBll(cdgimnasio);

                                    planPrerrequisito = planesIdPlan.pla_planprerrequisito == null ? "" : planesIdPlan.pla_planprerrequisito.ToString();
                                    // A numeric prerequisite plan must appear at least once among
                                    // the client's plans, or the record is dropped.
                                    if (planPrerrequisito != "" && planPrerrequisito != "0")
                                    {
                                        DataTable _TablePrerequisito = new DataTable("tblPrerequisito");
                                        _TablePrerequisito = _planesUsuBol.TablaPlanesCliente(cdgimnasio, item.clientID.ToString(), Convert.ToInt32(planPrerrequisito));

                                        if (_TablePrerequisito.Rows.Count <= 0)
                                        {
                                            record = false;
                                        }
                                    }

                                    if (record)
                                    {
                                        lstColect.Add(collect07);
                                    }
                                }
                            }
                            else
                            {
                                lstColect.Add(collect07);
                            }
                        }
                        break;
                    }

                // Any code other than "07", "51" or "012" returns null rather than an empty list,
                // even when the input list is empty.
                default:
                    lstColect = null;
                    break;
            }

            return lstColect;
        }

        /// <summary>
        /// Trims dato at both ends, then either right-pads it by appending caracter (longitud −
        /// length) times or cuts it to its first longitud characters. For example, ("  ABC ", 5, "
        /// ") gives "ABC  " and ("ABCDEFG", 4, " ") gives "ABCD". A null dato fails at Trim. A
        /// caracter longer than one character is appended whole each time, so the result would
        /// exceed longitud.
        /// </summary>
        public string fillLongitud(string dato, int longitud, string caracter)
        {
            dato = dato.Trim();
            if (dato.Length < longitud)
            {
                string dif = string.Empty;

                // dato is not changed inside the loop, so the loop runs exactly longitud minus the
                // trimmed length times.
                for (int i = 0; i < (longitud - dato.Length); i++)
                {
                    dif += caracter;
                }

                dato += dif;
            }
            else
            {
                // Input already exactly longitud long also lands here, and Substring returns it
                // unchanged.
                dato = dato.Substring(0, longitud);
            }
            return dato;
        }
    }
}
