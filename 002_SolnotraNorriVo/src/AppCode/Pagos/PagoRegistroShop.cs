/*
 * Builds the `DatosPago` payment record for a gym membership purchase, either from registration
 * input (`eDatosRegistro`) or from a stored transaction and its detail line. Each public builder
 * looks up the client, then the plan and branch for the gym. It resolves the currency and the
 * payment-type label, copies identity and contact data, and finally fills the amount fields. The
 * two `eDatosRegistro` builders compute amounts by calling a `DatosPago` calculation method chosen
 * by the promotional code type, while the two subscription builders copy amounts already stored on
 * the transaction detail. Renewal variants take their start date from `getDateInitRenueve`. The
 * class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.AppCode.Pagos
{
    /// <summary>
    /// Stateless builder; every method creates its own business-layer objects per call, so an
    /// instance can be reused or created per request.
    /// </summary>
    public class PagoRegistroShop
    {
        public PagoRegistroShop() { }

        /// <summary>
        /// Builds payment data for a first registration: client, plan and branch must all resolve,
        /// otherwise an exception with a Spanish message is thrown; amounts come from one of five
        /// branches selected by `withCode` and `typeCode`.
        /// </summary>
        public DatosPago getDatosPago(eDatosRegistro datosRegistro)
        {
            try
            {
                // Every business-layer object is constructed with the gym code from the request,
                // so lookups are scoped to that gym.
                ClientesBll clientBLL = new ClientesBll(datosRegistro.cdgimnasio);
                DatosPago datos = new DatosPago();
                gim_clientes gimClient = new gim_clientes();
                gimClient = clientBLL.GetClienteByIdentificacionYGym(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                // Falls back to a lookup by identification as a string when the first lookup by
                // identification and gym finds nothing.
                if (gimClient == null) 
                {
                    gimClient = clientBLL.GetClienteByIdentifiString(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
                }
                PlanesBll planBLL = new PlanesBll(datosRegistro.cdgimnasio);
                gim_planes plan = planBLL.GetPlanByIdPlan(datosRegistro.idPlan, datosRegistro.cdgimnasio);
                SucursalesBll sucurBLL = new SucursalesBll(datosRegistro.cdgimnasio);
                gim_sucursales sucur = sucurBLL.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
                // The client null check comes after the plan and branch lookups, so those queries
                // still run when the client is missing.
                if (gimClient == null) throw new Exception("Ocurrió un error al consultar el cliente en nuestro sistema. Por favor intente nuevamente");
                // A gym code of 0 is rejected here, before any field of the result is filled.
                if (datosRegistro.cdgimnasio == 0)
                {
                    throw new Exception("Error al crear datos del pago (cdgimnasio=0)");
                }
                int codeDoc = 0;
                // The client's identification type is converted to an int so it can be used as the
                // key for the equivalence lookup below.
                codeDoc = Convert.ToInt32(gimClient.cli_tipo_identifi);
                EquivalenciasBLL equiBLL = new EquivalenciasBLL();
                // Maps the client's identification type code to its equivalence string for the
                // gym; when no equivalence is found, `typeDocument` stays empty.
                gim_Equivalencias equi = equiBLL.GetEquivalencia("gim_tipo_identificacion", codeDoc, gimClient.cdgimnasio,3,0);
                string typeDocument = "";
                if (equi != null)
                {
                    typeDocument = equi.equi_strEquivalencia;
                }
                string automaticDebit = "";
                // Turns the numeric payment method into the label stored in `typePay`: 1 UNICO, 2
                // RECURRENTE, 3 DEBITO A TU CUENTA; any other value leaves the label empty.
                switch (datosRegistro.metodoPago.ToString())
                {
                    case "1": automaticDebit = "UNICO"; break;
                    case "2": automaticDebit = "RECURRENTE"; break;
                    case "3": automaticDebit = "DEBITO A TU CUENTA"; break;
                }
                // The currency defaults to COP and is replaced only when the branch query returns
                // at least one row with a non-empty `equi_strEquivalencia`; only the first row is
                // read.
                string SimboloPago = "COP";
                SucursalesBll suBll = new SucursalesBll(datosRegistro.cdgimnasio);
                DataTable dt = suBll.ConsultaDivisaSucursalEquivalencia(datosRegistro.cdgimnasio,datosRegistro.idBranch);
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["equi_strEquivalencia"].ToString().Length > 0)
                {
                    SimboloPago = dt.Rows[0]["equi_strEquivalencia"].ToString();
                }
                // Overwrites the request's identification with the value stored on the client
                // record; `idClient`, the reference and every amount calculation below use this
                // stored value, so this assignment must stay before them.
                datosRegistro.identifiClient = gimClient.cli_identifi;
                datos.typeIdentifi = typeDocument;
                datos.idBranch = datosRegistro.idBranch;
                datos.idPlan = datosRegistro.idPlan;
                datos.idClient = datosRegistro.identifiClient;
                datos.cdgimnasio = gimClient.cdgimnasio;
                datos.currency = SimboloPago;
                datos.userAgent = datosRegistro.userAgent;
                datos.description = "PROCESO DE REGISTRO";
                // The same `metodoPago` is parsed again as an int; a non-numeric value throws a
                // `FormatException` here even though the switch above tolerated it.
                datos.automaticDebit = Convert.ToInt32(datosRegistro.metodoPago.ToString());
                // `dateInit` must be a string `Convert.ToDateTime` can parse with the current
                // culture; otherwise it throws.
                datos.initDate = Convert.ToDateTime(datosRegistro.dateInit);
                datos.ipAdress = "192.168.1.254";
                datos.typePay = automaticDebit;
                // The reference is a 12-digit `yyMMddHHmmss` timestamp followed by the gym code
                // and the identification; for gym 7 and identification 123 it ends in "7123". Two
                // calls for the same client within one second produce the same reference.
                datos.reference = (DateTime.Now.ToString("yyMMddHHmmss") + "" + datosRegistro.cdgimnasio + "" + datosRegistro.identifiClient).ToString();

                datos.nameClient = datosRegistro.nameClient;
                datos.surname = datosRegistro.lastName;
                datos.email = datosRegistro.mail;
                datos.referredCode = "";
                datos.aggreementCode = "";
                datos.actPromoCode = "";
                // A referral code (`typeCode` 2) is recorded before the amount branches run; the
                // other code fields stay empty unless their branch sets them.
                if (datosRegistro.withCode && datosRegistro.typeCode == 2)
                {
                    datos.referredCode = datosRegistro.promotionalCode;
                }
                // Amounts are only computed when both plan and branch exist; otherwise the else
                // block throws.
                if(plan != null && sucur != null)
                {
                    datos.namePLan = plan.pla_descripc;
                    datos.nameBranch = sucur.suc_strNombre;
                    List<decimal> valores = new List<decimal>();
                    // `typeCode` 1 is an agreement code: the promotional code is used as the
                    // company NIT, and the company's subgroup is passed to the discounted
                    // calculation.
                    if (datosRegistro.withCode && datosRegistro.typeCode == 1)
                    {
                        datos.aggreementCode = datosRegistro.promotionalCode;
                        EmpresasClientesBll eBLL = new EmpresasClientesBll(datosRegistro.cdgimnasio);
                        gim_empresasclientes empre = new gim_empresasclientes();
                        empre = eBLL.eGetEmpresaByNit(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);
                        // Each calculation returns a list read by index up to 7, so it must hold
                        // at least eight values: 0 and 1 are base SI and CI, 2 and 3 are the
                        // additional SI and CI values, 4 is the cashing admin id, 5 and 6 are
                        // admin SI and CI, and 7 is the total discounted.
                        valores = datos.calcularValoresConDescuento(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), empre.emprcli_intsubgrupo, datosRegistro.cdgimnasio, datosRegistro.identifiClient);
                        if (valores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                        // With values [100, 119, 20, 23.8, 5, 10, 11.9, 0], `totalValue` is 119 +
                        // 23.8 = 142.8, `value_SI` is 100 + 20 + 10 = 130 and `value_CI` is 119 +
                        // 23.8 + 11.9 = 154.7; in this builder `totalValue` leaves out index 6.
                        datos.totalValue = valores[1] + valores[3];
                        datos.value_SI = valores[0] + valores[2] + valores[5];
                        datos.value_CI = valores[1] + valores[3] + valores[6];
                        datos.valueAdi_SI = valores[2];
                        datos.valueAdi_CI = valores[3];
                        datos.cashingAdminId = Convert.ToInt32(valores[4]);
                        datos.cashingAdminSI = valores[5];
                        datos.cashingAdminCI = valores[6];
                        datos.totalDescontado = valores[7];
                    }
                    else if(datosRegistro.withCode && datosRegistro.typeCode == 3)
                    {
                        // `typeCode` 3 is an activity promotion code, priced by the
                        // activity-discount calculation, which receives the promotional code
                        // itself.
                        datos.actPromoCode = datosRegistro.promotionalCode;
                        ModComProgramActividadBll mBLL = new ModComProgramActividadBll(datosRegistro.cdgimnasio);
                        gim_ModCom_Det moaD = new gim_ModCom_Det();
                        moaD = mBLL.Getgim_ModCom_Det_CodigoPromocion(datosRegistro.identifiClient, datosRegistro.promotionalCode);
                        valores = datos.calcularValorConDescActividad(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient, datosRegistro.promotionalCode);
                        if (valores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                        datos.totalValue = valores[1] + valores[3];
                        datos.value_SI = valores[0] + valores[2] + valores[5];
                        datos.value_CI = valores[1] + valores[3] + valores[6];
                        datos.valueAdi_SI = valores[2];
                        datos.valueAdi_CI = valores[3];
                        datos.cashingAdminId = Convert.ToInt32(valores[4]);
                        datos.cashingAdminSI = valores[5];
                        datos.cashingAdminCI = valores[6];
                        datos.totalDescontado = valores[7];
                        // Only the activity-promotion branch rejects a zero total; with values [0,
                        // 0, 0, 0, 0, 0, 0, 0] this throws instead of returning.
                        if (datos.totalValue == 0)
                        {
                            throw new Exception("No se puede continuar la compra, ya que el valor del plan a cobrar es 0");
                        }
                    }
                    else if (datosRegistro.withCode && datosRegistro.typeCode == 2)
                    {
                        datos.referredCode = datosRegistro.promotionalCode;
                        gim_Referido refer = new gim_Referido();
                        ReferidoBll refeBLL = new ReferidoBll();
                        refer = refeBLL.GetReferidoByCodigoAndGym(datosRegistro.promotionalCode.Trim(), datosRegistro.cdgimnasio);
                        // The referral branch uses the undiscounted calculation, the same one as
                        // the no-code branch; only `referredCode` marks the difference.
                        valores = datos.calcularValores(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient);
                        if (valores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                        datos.totalValue = valores[1] + valores[3];
                        datos.value_SI = valores[0] + valores[2] + valores[5];
                        datos.value_CI = valores[1] + valores[3] + valores[6];
                        datos.valueAdi_SI = valores[2];
                        datos.valueAdi_CI = valores[3];
                        datos.cashingAdminId = Convert.ToInt32(valores[4]);
                        datos.cashingAdminSI = valores[5];
                        datos.cashingAdminCI = valores[6];
                        datos.totalDescontado = valores[7];
                    }
                    else if (datosRegistro.withCode && datosRegistro.typeCode == 4)
                    {
                        // `typeCode` 4 is a campaign code; the campaign is read so that its fixed
                        // discount amount can be subtracted after the campaign calculation runs.
                        datos.codigoCampana = datosRegistro.promotionalCode;
                        gim_Campanas gimCampana = new gim_Campanas();
                        CampanasBLL cBLL = new CampanasBLL(datosRegistro.cdgimnasio);
                        gimCampana = cBLL.consultarCampana(datosRegistro.cdgimnasio, datos.codigoCampana);
                        valores = datos.calcularValorConDescCampana(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient, datosRegistro.promotionalCode);
                        if (valores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");

                        // A missing campaign or a null `valorDescuento` yields a discount of 0,
                        // which sends control to the plain assignment branch below.
                        decimal descuento2 = 0;
                        if(gimCampana != null)
                        {
                            descuento2 = Convert.ToDecimal(gimCampana.valorDescuento == null ? 0 : gimCampana.valorDescuento);
                        }

                        // When a positive discount exists, the SI and CI totals are reduced by the
                        // same amount and each is clamped at zero.
                        if (descuento2>0)
                        {
                            decimal totalSI, totalCI, totalSIDescontado, totalCIDescontado;
                            totalSI = totalCI = totalSIDescontado = totalCIDescontado = 0;

                            totalSI = (valores[0] + valores[2] + valores[5]);
                            totalCI = (valores[1] + valores[3] + valores[6]);

                            // Example: totalSI 130 and totalCI 154.7 with a discount of 50 give 80
                            // and 104.7; with a discount of 200 both clamp to 0.
                            totalSIDescontado = totalSI - descuento2;
                            totalCIDescontado = totalCI - descuento2;
                            if (totalCIDescontado < 0)
                            {
                                totalCIDescontado = 0;
                            }
                            if(totalSIDescontado <0)
                            {
                                totalSIDescontado = 0;
                            }


                            // In this branch `totalValue` equals the discounted CI total, which
                            // includes index 6; the additional and admin fields keep their
                            // undiscounted values.
                            datos.totalValue = totalCIDescontado;
                            datos.value_SI = totalSIDescontado;
                            datos.value_CI = totalCIDescontado;
                            datos.valueAdi_SI = valores[2];
                            datos.valueAdi_CI = valores[3];
                            datos.cashingAdminId = Convert.ToInt32(valores[4]);
                            datos.cashingAdminSI = valores[5];
                            datos.cashingAdminCI = valores[6];
                            datos.totalDescontado = valores[7];
                        }
                        else
                        {
                            // Without a positive campaign discount, the values are assigned
                            // exactly as in the other branches.
                            datos.totalValue = valores[1] + valores[3];
                            datos.value_SI = valores[0] + valores[2] + valores[5];
                            datos.value_CI = valores[1] + valores[3] + valores[6];
                            datos.valueAdi_SI = valores[2];
                            datos.valueAdi_CI = valores[3];
                            datos.cashingAdminId = Convert.ToInt32(valores[4]);
                            datos.cashingAdminSI = valores[5];
                            datos.cashingAdminCI = valores[6];
                            datos.totalDescontado = valores[7];
                        }

                    }
                    else
                    {
                        // No promotional code, or an unrecognised `typeCode`, falls through to the
                        // undiscounted calculation.
                        valores = datos.calcularValores(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient);
                        if (valores == null) throw new Exception("No se pudo realizar el cálculo de los valores.");
                        datos.totalValue = valores[1] + valores[3];
                        datos.value_SI = valores[0] + valores[2] + valores[5];
                        datos.value_CI = valores[1] + valores[3] + valores[6];
                        datos.valueAdi_SI = valores[2];
                        datos.valueAdi_CI = valores[3];
                        datos.cashingAdminId = Convert.ToInt32(valores[4]);
                        datos.cashingAdminSI = valores[5];
                        datos.cashingAdminCI = valores[6];

                        datos.totalDescontado = valores[7];
                    }
                }
                else
                {
                    // Reached when the plan or the branch lookup returned null.
                    throw new Exception("Error al crear datos del pago (plan=null || suc=null)");
                }
                return datos;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds payment data for a renewal purchase; unlike registration, the start date is
        /// derived from the client's current plan, and `cobroInsc` set to true zeroes the
        /// additional values (indexes 2 and 3) before totals are formed.
        /// </summary>
        public DatosPago getDatosPagoRenovacion(eDatosRegistro datosRegistro, bool cobroInsc)
        {
            ClientesBll clientBLL = new ClientesBll(datosRegistro.cdgimnasio);
            DatosPago datos = new DatosPago();
            gim_clientes gimClient = new gim_clientes();
            // Client lookup uses the same two-step fallback as the registration builder.
            gimClient = clientBLL.GetClienteByIdentificacionYGym(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            if (gimClient == null)
            {
                gimClient = clientBLL.GetClienteByIdentifiString(datosRegistro.identifiClient, datosRegistro.cdgimnasio);
            }
            // The start date is resolved from the found client's identification and gym, so the
            // client must have been found before this call.
            DateTime initDate = getDateInitRenueve(gimClient.cli_identifi,gimClient.cdgimnasio);
            PlanesBll planBLL = new PlanesBll(gimClient.cdgimnasio);
            gim_planes plan = planBLL.GetPlanByIdPlan(datosRegistro.idPlan,datosRegistro.cdgimnasio);
            SucursalesBll sucurBLL = new SucursalesBll();
            gim_sucursales sucur = sucurBLL.GetSucursalById(datosRegistro.idBranch, datosRegistro.cdgimnasio);
            // There is no check for a gym code of 0 in this builder.
            if (gimClient == null) throw new Exception("Ocurrió un error al consultar el cliente en nuestro sistema. Por favor intente nuevamente");
            int codeDoc = 0;
            codeDoc = Convert.ToInt32(gimClient.cli_tipo_identifi);
            EquivalenciasBLL equiBLL = new EquivalenciasBLL();
            gim_Equivalencias equi = equiBLL.GetEquivalencia("gim_tipo_identificacion", codeDoc, gimClient.cdgimnasio,3,0);
            string typeDocument = "";
            if (equi != null)
            {
                typeDocument = equi.equi_strEquivalencia;
            }
            string automaticDebit = "";
            // The label is chosen from metodoPago, which is also assigned to datos.automaticDebit
            // further down.
            switch (Convert.ToInt32(datosRegistro.metodoPago.ToString()))
            {
                case 1: automaticDebit = "UNICO"; break;
                case 2: automaticDebit = "RECURRENTE"; break;
                case 3: automaticDebit = "DEBITO A TU CUENTA"; break;
            }

            string SimboloPago = "COP";
            SucursalesBll suBll = new SucursalesBll(datosRegistro.cdgimnasio);
            DataTable dt = suBll.ConsultaDivisaSucursalEquivalencia(datosRegistro.cdgimnasio, datosRegistro.idBranch);
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["equi_strEquivalencia"].ToString().Length > 0)
            {
                SimboloPago = dt.Rows[0]["equi_strEquivalencia"].ToString();
            }
            // Replaces the request identification with the stored one before it is used for
            // `idClient`, the reference and the calculations.
            datosRegistro.identifiClient = gimClient.cli_identifi;
            datos.typeIdentifi = typeDocument;
            datos.idBranch = datosRegistro.idBranch;
            datos.idPlan = datosRegistro.idPlan;
            datos.idClient = datosRegistro.identifiClient;
            datos.cdgimnasio = gimClient.cdgimnasio;
            datos.currency = SimboloPago;
            datos.userAgent = datosRegistro.userAgent;
            // The description distinguishes renewals ("COMPRA NORMAL") from registrations
            // ("PROCESO DE REGISTRO").
            datos.description = "COMPRA NORMAL";
            datos.automaticDebit = Convert.ToInt32(datosRegistro.metodoPago.ToString());
            // The start date comes from `getDateInitRenueve`; `dateInit` on the request is not
            // read in this builder.
            datos.initDate = initDate;
            datos.ipAdress = "192.168.1.254";
            datos.typePay = automaticDebit;
            // Same reference format as registration: a timestamp to the second, then the gym code,
            // then the stored identification.
            datos.reference = (DateTime.Now.ToString("yyMMddHHmmss") + "" + datosRegistro.cdgimnasio + "" + datosRegistro.identifiClient).ToString();

            datos.nameClient = datosRegistro.nameClient;
            datos.surname = datosRegistro.lastName;
            datos.email = datosRegistro.mail;

            datos.referredCode = "";
            datos.aggreementCode = "";
            datos.actPromoCode = "";
            if (datosRegistro.withCode && datosRegistro.typeCode == 2)
            {
                datos.referredCode = datosRegistro.promotionalCode;
            }
            // The branch selection by `typeCode` mirrors the registration builder; the differences
            // are the `cobroInsc` zeroing and index 6 being part of `totalValue`.
            if (plan != null && sucur != null)
            {
                datos.namePLan = plan.pla_descripc;
                datos.nameBranch = sucur.suc_strNombre;
                List<decimal> valores = new List<decimal>();
                if (datosRegistro.withCode && datosRegistro.typeCode == 1)
                {
                    datos.aggreementCode = datosRegistro.promotionalCode;
                    EmpresasClientesBll eBLL = new EmpresasClientesBll(datosRegistro.cdgimnasio);
                    gim_empresasclientes empre = new gim_empresasclientes();
                    empre = eBLL.eGetEmpresaByNit(datosRegistro.promotionalCode, datosRegistro.cdgimnasio);
                    valores = datos.calcularValoresConDescuento(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), empre.emprcli_intsubgrupo, datosRegistro.cdgimnasio, datosRegistro.identifiClient);
                    if (valores == null)
                    {
                        throw new Exception("No se pudo realizar el cálculo de los valores.");
                    }
                    // Zeroing indexes 2 and 3 removes them from every total and also stores 0 in
                    // `valueAdi_SI` and `valueAdi_CI`. With values [100, 119, 20, 23.8, 5, 10,
                    // 11.9, 0], `totalValue` becomes 119 + 0 + 11.9 = 130.9.
                    if (cobroInsc)
                    {
                        valores[2] = 0;
                        valores[3] = 0;
                    }
                    // Here `totalValue` equals `value_CI`, both being indexes 1, 3 and 6.
                    datos.totalValue = valores[1] + valores[3] + valores[6];
                    datos.value_SI = valores[0] + valores[2] + valores[5];
                    datos.value_CI = valores[1] + valores[3] + valores[6];
                    datos.valueAdi_SI = valores[2];
                    datos.valueAdi_CI = valores[3];
                    datos.cashingAdminId = Convert.ToInt32(valores[4]);
                    datos.cashingAdminSI = valores[5];
                    datos.cashingAdminCI = valores[6];
                    datos.totalDescontado = valores[7];
                }
                else if (datosRegistro.withCode && datosRegistro.typeCode == 3)
                {
                    datos.actPromoCode = datosRegistro.promotionalCode;
                    ModComProgramActividadBll mBLL = new ModComProgramActividadBll(datosRegistro.cdgimnasio);
                    gim_ModCom_Det moaD = new gim_ModCom_Det();
                    moaD = mBLL.Getgim_ModCom_Det_CodigoPromocion(datosRegistro.identifiClient, datosRegistro.promotionalCode);
                    valores = datos.calcularValorConDescActividad(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient, datosRegistro.promotionalCode);
                    if (valores == null)
                    {
                        throw new Exception("No se pudo realizar el cálculo de los valores.");
                    }
                    // The zeroing happens before the zero-total check below, so zeroing the
                    // additional values can make the plan total reach 0 and throw.
                    if (cobroInsc)
                    {
                        valores[2] = 0;
                        valores[3] = 0;
                    }
                    datos.totalValue = valores[1] + valores[3] + valores[6];
                    datos.value_SI = valores[0] + valores[2] + valores[5];
                    datos.value_CI = valores[1] + valores[3] + valores[6];
                    datos.valueAdi_SI = valores[2];
                    datos.valueAdi_CI = valores[3];
                    datos.cashingAdminId = Convert.ToInt32(valores[4]);
                    datos.cashingAdminSI = valores[5];
                    datos.cashingAdminCI = valores[6];
                    datos.totalDescontado = valores[7];
                    // As in registration, only the activity-promotion branch refuses a zero total.
                    if (datos.totalValue == 0)
                    {
                        throw new Exception("No se puede continuar la compra, ya que el valor del plan a cobrar es 0");
                    }
                }
                else if (datosRegistro.withCode && datosRegistro.typeCode == 2)
                {
                    datos.referredCode = datosRegistro.promotionalCode;
                    gim_Referido refer = new gim_Referido();
                    ReferidoBll refeBLL = new ReferidoBll();
                    refer = refeBLL.GetReferidoByCodigoAndGym(datosRegistro.promotionalCode.Trim(), datosRegistro.cdgimnasio);
                    // The referral code affects no amount; the standard calculation is used.
                    valores = datos.calcularValores(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient);
                    if (valores == null)
                    {
                        throw new Exception("No se pudo realizar el cálculo de los valores.");
                    }
                    if (cobroInsc)
                    {
                        valores[2] = 0;
                        valores[3] = 0;
                    }
                    datos.totalValue = valores[1] + valores[3] + valores[6];
                    datos.value_SI = valores[0] + valores[2] + valores[5];
                    datos.value_CI = valores[1] + valores[3] + valores[6];
                    datos.valueAdi_SI = valores[2];
                    datos.valueAdi_CI = valores[3];
                    datos.cashingAdminId = Convert.ToInt32(valores[4]);
                    datos.cashingAdminSI = valores[5];
                    datos.cashingAdminCI = valores[6];
                    datos.totalDescontado = valores[7];
                }
                else if (datosRegistro.withCode && datosRegistro.typeCode == 4)
                {
                    datos.codigoCampana = datosRegistro.promotionalCode;
                    gim_Campanas gimCampana = new gim_Campanas();
                    CampanasBLL cBLL = new CampanasBLL(datosRegistro.cdgimnasio);
                    gimCampana = cBLL.consultarCampana(datosRegistro.cdgimnasio, datos.codigoCampana);
                    // The campaign is queried with the code stored on `datos.codigoCampana`, which
                    // holds the same promotional code.
                    valores = datos.calcularValorConDescCampana(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient, datosRegistro.promotionalCode);
                    if (valores == null)
                    {
                        throw new Exception("No se pudo realizar el cálculo de los valores.");
                    }
                    decimal descuento = 0;
                    if (gimCampana != null)
                    {
                        descuento = Convert.ToDecimal(gimCampana.valorDescuento == null ? 0 : gimCampana.valorDescuento);
                    }

                    // The campaign's fixed discount is applied only when it is positive; both
                    // sub-branches apply the `cobroInsc` zeroing first.
                    if (descuento > 0)
                    {
                        // The zeroing must come before `totalSI` and `totalCI` are summed so that
                        // the discount is taken from the reduced totals.
                        if (cobroInsc)
                        {
                            valores[2] = 0;
                            valores[3] = 0;
                        }
                        decimal totalSI, totalCI, totalSIDescontado, totalCIDescontado;
                        totalSI = totalCI = totalSIDescontado = totalCIDescontado = 0;

                        totalSI = (valores[0] + valores[2] + valores[5]);
                        totalCI = (valores[1] + valores[3] + valores[6]);

                        // Example: with `cobroInsc` true and values [100, 119, 20, 23.8, 5, 10,
                        // 11.9, 0], totalCI is 130.9; a discount of 30 leaves 100.9, and a
                        // discount of 150 clamps to 0.
                        totalSIDescontado = totalSI - descuento;
                        totalCIDescontado = totalCI - descuento;

                        if (totalCIDescontado < 0)
                        {
                            totalCIDescontado = 0;
                        }
                        if (totalSIDescontado < 0)
                        {
                            totalSIDescontado = 0;
                        }

                        datos.totalValue = totalCIDescontado;
                        datos.value_SI = totalSIDescontado;
                        datos.value_CI = totalCIDescontado;
                        datos.valueAdi_SI = valores[2];
                        datos.valueAdi_CI = valores[3];
                        datos.cashingAdminId = Convert.ToInt32(valores[4]);
                        datos.cashingAdminSI = valores[5];
                        datos.cashingAdminCI = valores[6];
                        datos.totalDescontado = valores[7];
                    }
                    else
                    {
                        // Same zeroing for a campaign without a positive discount, followed by the
                        // plain renewal totals.
                        if (cobroInsc)
                        {
                            valores[2] = 0;
                            valores[3] = 0;
                        }
                        datos.totalValue = valores[1] + valores[3] + valores[6];
                        datos.value_SI = valores[0] + valores[2] + valores[5];
                        datos.value_CI = valores[1] + valores[3] + valores[6];
                        datos.valueAdi_SI = valores[2];
                        datos.valueAdi_CI = valores[3];
                        datos.cashingAdminId = Convert.ToInt32(valores[4]);
                        datos.cashingAdminSI = valores[5];
                        datos.cashingAdminCI = valores[6];
                        datos.totalDescontado = valores[7];
                    }
                }
                else
                {
                    // Default renewal pricing when no recognised code is present.
                    valores = datos.calcularValores(datosRegistro.idPlan, datosRegistro.idBranch, Convert.ToInt32(plan.pla_planinscripcion), datosRegistro.cdgimnasio, datosRegistro.identifiClient);
                    if (valores == null)
                    {
                        throw new Exception("No se pudo realizar el cálculo de los valores.");
                    }
                    // The zeroing here also mutates the list returned by the calculation, which is
                    // local to this call.
                    if (cobroInsc)
                    {
                        valores[2] = 0;
                        valores[3] = 0;
                    }
                    datos.totalValue = valores[1] + valores[3] + valores[6];
                    datos.value_SI = valores[0] + valores[2] + valores[5];
                    datos.value_CI = valores[1] + valores[3] + valores[6];
                    datos.valueAdi_SI = valores[2];
                    datos.valueAdi_CI = valores[3];
                    datos.cashingAdminId = Convert.ToInt32(valores[4]);
                    datos.cashingAdminSI = valores[5];
                    datos.cashingAdminCI = valores[6];
                    datos.totalDescontado = valores[7];
                }
            }
            else
            {
                throw new Exception("Error al crear datos del pago (plan=null || suc=null)");
            }
            return datos;
        }

        /// <summary>
        /// Returns the start date for a renewal: today when the client has no current plan record
        /// or its `fecha_vcto_ins` is before today, otherwise the plan's `fecha_vcto`.
        /// </summary>
        private DateTime getDateInitRenueve(string cli_identifi, int cdgimnasio)
        {
            try
            {
                ePlanActualInscripcion planAc = new ePlanActualInscripcion();
                PlanesUsuarioBll pBLL = new PlanesUsuarioBll(cdgimnasio);
                // The lookup result can be null, which is handled by the check below.
                planAc = pBLL.GetVencimientoPlanDelClienteConDiasInscripcion(cli_identifi, cdgimnasio);
                // Only the date parts are compared. A `fecha_vcto_ins` earlier than today returns
                // today at midnight; one that falls today or later keeps the stored `fecha_vcto`.
                if (planAc == null || planAc.fecha_vcto_ins.Date < DateTime.Now.Date)
                {
                    return DateTime.Now.Date;
                }
                else
                {
                    // This returns `fecha_vcto` with its time part, while the test above was made
                    // on `fecha_vcto_ins`.
                    return planAc.fecha_vcto;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the caller's address for the current HTTP request, so it must run inside a
        /// request where `HttpContext.Current` is set.
        /// </summary>
        public string getPublicIP()
        {
            try
            {
                string ipAddress = string.Empty;

                // When the request carries an X-Forwarded-For header, its full value is returned
                // as sent, which may be a comma-separated chain of addresses.
                if (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
                {
                    ipAddress = (HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString());
                }
                else if (HttpContext.Current.Request.UserHostAddress.Length != 0)
                {
                    // Without the header, the direct peer address is used; if that is empty too,
                    // an empty string is returned.
                    ipAddress = HttpContext.Current.Request.UserHostAddress;
                }
                return ipAddress;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds payment data for a recurring charge from a saved transaction and its detail
        /// line; amounts are copied from the detail instead of being recalculated.
        /// </summary>
        public DatosPago getDatosPagoBySubscription(PEL_Transaccion tran, PEL_TransaccionDetalle tranDet, string dateInit,string reference)
        {
            ClientesBll clientBLL = new ClientesBll(tranDet.cdgimnasio);
            DatosPago datos = new DatosPago();
            gim_clientes gimClient = new gim_clientes();
            // The client is looked up with the detail's identification but the header's gym code;
            // the `ClientesBll` itself is built with the detail's gym code.
            gimClient = clientBLL.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion,tran.cdgimnasio);
            if (gimClient == null)
            {
                gimClient = clientBLL.GetClienteByIdentifiString(tranDet.det_strIdentificacion, tran.cdgimnasio);
            }
            PlanesBll planBLL = new PlanesBll(tran.cdgimnasio);
            gim_planes plan = planBLL.GetPlanByIdPlan(tranDet.det_intIdPlan, tran.cdgimnasio);
            SucursalesBll sucurBLL = new SucursalesBll();
            gim_sucursales sucur = sucurBLL.GetSucursalById(tranDet.det_intIdSucursal, tran.cdgimnasio);
            if (gimClient == null) throw new Exception("Ocurrió un error al consultar el cliente en nuestro sistema. Por favor intente nuevamente");
            
            string automaticDebit = "";
            // Subscription charges are always recurring, so the switch below always yields
            // "RECURRENTE".
            datos.automaticDebit = 2;//Recurrente
            switch (datos.automaticDebit)
            {
                case 1: automaticDebit = "UNICO"; break;
                case 2: automaticDebit = "RECURRENTE"; break;
                case 3: automaticDebit = "DEBITO A TU CUENTA"; break;
            }

            datos.idBranch = tranDet.det_intIdSucursal;
            datos.idPlan = tranDet.det_intIdPlan;
            datos.idClient = tranDet.det_strIdentificacion;
            datos.cdgimnasio = gimClient.cdgimnasio;
            string SimboloPago = "COP";
            SucursalesBll suBll = new SucursalesBll(tran.cdgimnasio);
            DataTable dt = suBll.ConsultaDivisaSucursalEquivalencia(tran.cdgimnasio, tranDet.det_intIdSucursal);
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["equi_strEquivalencia"].ToString().Length > 0)
            {
                SimboloPago = dt.Rows[0]["equi_strEquivalencia"].ToString();
            }
            datos.currency = SimboloPago;
            // A fixed user agent string is stored because no browser request is tied to this call.
            datos.userAgent = "Chrome/59.0.3071.86";
            datos.description = "PROCESO DE REGISTRO";
            // `dateInit` must be parseable by `Convert.ToDateTime`; it becomes the start date
            // unchanged.
            datos.initDate = Convert.ToDateTime(dateInit);
            // `getPublicIP` reads `HttpContext.Current`, so this builder must also run during an
            // HTTP request.
            datos.ipAdress = getPublicIP();
            datos.typePay = automaticDebit;
            // The caller's reference is kept as given instead of generating a new timestamp-based
            // one.
            datos.reference = reference;

            // Name, surname and email come from the client record; the surname joins both last
            // names with a space, so a missing second last name leaves a trailing space.
            datos.nameClient = gimClient.cli_nombres;
            datos.surname = gimClient.cli_primer_apellido + " " + gimClient.cli_segundo_apellido;
            datos.email = gimClient.cli_mail;
            datos.referredCode = tranDet.det_strCodigoReferido;
            // Null agreement and activity-promotion codes become empty strings; the referral code
            // is copied as is and may stay null.
            datos.aggreementCode = tranDet.det_strCodigoConvenio == null ? "" : tranDet.det_strCodigoConvenio;
            datos.actPromoCode = tranDet.det_strCodigoPromoActividad == null ? "" : tranDet.det_strCodigoPromoActividad;

            if (plan != null && sucur != null)
            {
                datos.namePLan = plan.pla_descripc;
                datos.nameBranch = sucur.suc_strNombre;
                List<decimal> valores = new List<decimal>();

                // `totalValue` is the stored CI value; the SI, CI and additional amounts come
                // straight from the detail line.
                datos.totalValue = tranDet.det_dcmValor_CI;
                datos.value_SI = tranDet.det_dcmValor_SI;
                datos.value_CI = tranDet.det_dcmValor_CI;
                datos.valueAdi_SI = tranDet.det_dcmValorAdi_SI;
                datos.valueAdi_CI = tranDet.det_dcmValorAdi_CI;
                // Nullable admin fields on the detail default to 0 when absent.
                datos.cashingAdminId = Convert.ToInt32(tranDet.det_intAdminCashingId == null ? 0 : tranDet.det_intAdminCashingId);
                datos.cashingAdminCI = Convert.ToDecimal(tranDet.det_dcmValorAdmin_CI == null ? 0 : tranDet.det_dcmValorAdmin_CI);
                datos.cashingAdminSI = Convert.ToDecimal(tranDet.det_dcmValorAdmin_SI == null ? 0 : tranDet.det_dcmValorAdmin_SI);

            }
            else
            {
                throw new Exception("Error al crear datos del pago (plan=null || suc=null)");
            }
            return datos;
        }

        /// <summary>
        /// Renewal variant of the subscription builder: same copying of stored amounts, but the
        /// start date comes from `getDateInitRenueve` and the description is "COMPRA NORMAL".
        /// </summary>
        public DatosPago getDatosPagoBySubscriptionRenovacion(PEL_Transaccion tran, PEL_TransaccionDetalle tranDet, string dateInit, string reference)
        {
            ClientesBll clientBLL = new ClientesBll(tranDet.cdgimnasio);
            DatosPago datos = new DatosPago();
            gim_clientes gimClient = new gim_clientes();
            gimClient = clientBLL.GetClienteByIdentificacionYGym(tranDet.det_strIdentificacion,tran.cdgimnasio);
            if (gimClient == null)
            {
                gimClient = clientBLL.GetClienteByIdentifiString(tranDet.det_strIdentificacion, tran.cdgimnasio);
            }
            PlanesBll planBLL = new PlanesBll(tranDet.cdgimnasio);
            gim_planes plan = planBLL.GetPlanByIdPlan(tranDet.det_intIdPlan, tran.cdgimnasio);
            SucursalesBll sucurBLL = new SucursalesBll(tranDet.cdgimnasio);
            gim_sucursales sucur = sucurBLL.GetSucursalById(tranDet.det_intIdSucursal, tran.cdgimnasio);
            if (gimClient == null) throw new Exception("Ocurrió un error al consultar el cliente en nuestro sistema. Por favor intente nuevamente");
            string automaticDebit = "";
            datos.automaticDebit = 2;//Recurrente
            switch (datos.automaticDebit)
            {
                case 1: automaticDebit = "UNICO"; break;
                case 2: automaticDebit = "RECURRENTE"; break;
                case 3: automaticDebit = "DEBITO A TU CUENTA"; break;
            }

            // Computed from the client's current plan; the `dateInit` argument is not used for the
            // start date in this builder.
            DateTime initDate = getDateInitRenueve(gimClient.cli_identifi,gimClient.cdgimnasio);
            datos.idBranch = tranDet.det_intIdSucursal;
            datos.idPlan = tranDet.det_intIdPlan;
            datos.idClient = tranDet.det_strIdentificacion;
            datos.cdgimnasio = gimClient.cdgimnasio;
            string SimboloPago = "COP";
            SucursalesBll suBll = new SucursalesBll(gimClient.cdgimnasio);
            DataTable dt = suBll.ConsultaDivisaSucursalEquivalencia(gimClient.cdgimnasio, tranDet.det_intIdSucursal);
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["equi_strEquivalencia"].ToString().Length > 0)
            {
                SimboloPago = dt.Rows[0]["equi_strEquivalencia"].ToString();
            }
            datos.currency = SimboloPago;
            datos.userAgent = "Chrome/59.0.3071.86";
            datos.description = "COMPRA NORMAL";
            // The renewal start date is either today or the current plan's `fecha_vcto`, following
            // the rule in `getDateInitRenueve`.
            datos.initDate = initDate;
            datos.ipAdress = getPublicIP();
            datos.typePay = automaticDebit;
            datos.reference = reference;

            datos.nameClient = gimClient.cli_nombres;
            datos.surname = gimClient.cli_primer_apellido + " " + gimClient.cli_segundo_apellido;
            datos.email = gimClient.cli_mail;
            datos.referredCode = tranDet.det_strCodigoReferido;
            datos.aggreementCode = tranDet.det_strCodigoConvenio == null ? "" : tranDet.det_strCodigoConvenio;
            datos.actPromoCode = tranDet.det_strCodigoPromoActividad == null ? "" : tranDet.det_strCodigoPromoActividad;

            if (plan != null && sucur != null)
            {
                datos.namePLan = plan.pla_descripc;
                datos.nameBranch = sucur.suc_strNombre;
                List<decimal> valores = new List<decimal>();

                // Amounts are copied from the detail exactly as in the non-renewal subscription
                // builder; no `cobroInsc` adjustment applies here.
                datos.totalValue = tranDet.det_dcmValor_CI;
                datos.value_SI = tranDet.det_dcmValor_SI;
                datos.value_CI = tranDet.det_dcmValor_CI;
                datos.valueAdi_SI = tranDet.det_dcmValorAdi_SI;
                datos.valueAdi_CI = tranDet.det_dcmValorAdi_CI;
                datos.cashingAdminId = Convert.ToInt32(tranDet.det_intAdminCashingId == null ? 0 : tranDet.det_intAdminCashingId);
                datos.cashingAdminCI = Convert.ToDecimal(tranDet.det_dcmValorAdmin_CI == null ? 0 : tranDet.det_dcmValorAdmin_CI);
                datos.cashingAdminSI = Convert.ToDecimal(tranDet.det_dcmValorAdmin_SI == null ? 0 : tranDet.det_dcmValorAdmin_SI);

            }
            else
            {
                throw new Exception("Error al crear datos del pago (plan=null || suc=null)");
            }
            return datos;
        }

    }
}
