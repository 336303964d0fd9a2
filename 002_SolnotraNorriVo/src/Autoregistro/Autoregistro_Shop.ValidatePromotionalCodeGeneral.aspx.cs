/*
 * Handles the self-registration shop's payment and promo-code web calls, with each step going
 * through business-layer objects built per call for the gym id. One method reports a stored
 * OpenPay payment: it looks up the transaction, its detail and the client, then dispatches on the
 * transaction state. Another checks a promotional code against referral, agreement (convenio),
 * campaign and commercial activity sources, in that order, and returns priced plan values tagged
 * with the code type. Two private helpers deal with promo-code purchases. One invoices a
 * transaction after claiming it as in process. The other stores a new pending transaction with its
 * detail and then marks a used activity code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.DAL;
using System.Web.Configuration;
using System.Drawing.Imaging;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json.Linq;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the payment answer from data already stored under referenciaTranC. It throws when
        /// either the transaction or its detail is missing, and when the client cannot be found.
        /// Otherwise it picks one of three answer builders by tran_strEstado. Only the approved
        /// builder receives the used token and automaticDebit.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRespPago EnviarDatosOpenPayRecurrencia(int cdgimnasio, int BranchID, string referenciaTranC, string referencia, int automaticDebit, String dateInit)
        {
            PEL_TransaccionesBll objPELbll = new PEL_TransaccionesBll(cdgimnasio);

            PEL_Transaccion transaccionNow = new PEL_Transaccion();
            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();

            string sReferenciaInicial = referenciaTranC;

            // The transaction header is looked up first, and a null result stops the call before
            // the detail lookup runs.
            transaccionNow = objPELbll.GetTransactionByReferenciaSIN_BIT(sReferenciaInicial, cdgimnasio);
            if (transaccionNow == null) //No existe la transaccion
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            transaccionDetalle = objPELbll.GetTransactionDetalleByReferencia(sReferenciaInicial, cdgimnasio);
            if (transaccionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            gim_clientes clienteOpenPay = new gim_clientes();
            ClientesBll cl = new ClientesBll(cdgimnasio);
            // Client lookup tries GetClienteByIdentificacion first and falls back to
            // GetClienteByIdentificacionStringYGym with the same identification. The call throws
            // only when both return null.
            clienteOpenPay = cl.GetClienteByIdentificacion(transaccionDetalle.det_strIdentificacion, cdgimnasio);
            if (clienteOpenPay == null)
            {
                clienteOpenPay = cl.GetClienteByIdentificacionStringYGym(transaccionDetalle.det_strIdentificacion, cdgimnasio);
            }
            if (clienteOpenPay != null)
            {
                // States are matched as exact strings. Any value other than APROBADA, PENDIENTE or
                // RECHAZADA, including a different casing, ends in the final exception.
                if (transaccionNow.tran_strEstado == "APROBADA")
                {
                    return getAnswerPayApprovedOpenpay(transaccionNow, transaccionDetalle, clienteOpenPay, transaccionNow.tran_strTokenUtilizado, automaticDebit);
                }
                else
                {
                    if (transaccionNow.tran_strEstado == "PENDIENTE")
                    {
                        return getAnswerPayPendingOpenpay(transaccionNow, transaccionDetalle, clienteOpenPay);
                    }
                    else
                    {
                        if (transaccionNow.tran_strEstado == "RECHAZADA")
                        {
                            return getAnswerPayRejectedOpenpay(transaccionNow, transaccionDetalle, clienteOpenPay);
                        }
                        else
                        {
                            throw new Exception("No se encontro estado de la Transacción");
                        }
                    }
                }
            }
            else
            {
                throw new Exception("No se encontro registro del cliente");
            }
        }

        /// <summary>
        /// Page-callable entry point that passes every argument to ValidarCodigoPromocionales
        /// unchanged. Invalid codes reach the caller as exceptions, not as an error result.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eListaValoresPlan validatePromotionalCodeGeneral(int cdgimnasio, string codigo, int idBranch, string planId, string idClient, bool rn, float totalActual)
        {
            return ValidarCodigoPromocionales(cdgimnasio, codigo, idBranch, planId, idClient, rn, totalActual);
        }

        /// <summary>
        /// Checks the code against four sources in a fixed order. A referral match returns at once.
        /// Agreement, campaign and activity matches each assign planEnterprise, so when more than
        /// one source matches, the later section's plan is the one returned. The result's error
        /// field carries the type code of the matched source: 1 agreement, 2 referral, 3
        /// commercial, 4 campaign. planEnterprise starts as a new empty instance rather than null.
        /// </summary>
        private static eListaValoresPlan ValidarCodigoPromocionales(int cdgimnasio, string codigo, int idBranch, string planId, string idClient, bool rn, float totalActual)
        {
            var codigoPmGeneral = new eCodigoPromocionalesGeneral();
            eListaValoresPlan planEnterprise = new eListaValoresPlan();


            gim_Referido referidoPromo = new gim_Referido();
            ReferidoBll refPBll = new ReferidoBll(cdgimnasio);


            eListaValoresPlan planReferido = new eListaValoresPlan();
            gim_empresas nitEmpresa = new gim_empresas();
            EmpresasBll nEBll = new EmpresasBll(cdgimnasio);
            nitEmpresa = nEBll.getNitEmpresa(cdgimnasio, 2, idBranch);

            //●Validaciones
            referidoPromo = refPBll.GetReferidoByCodigoAndGym(codigo.Trim(), cdgimnasio);
            // A referral whose ref_Estado is true counts as already used and is rejected. A
            // referral with a false state continues as a valid referral code.
            if (referidoPromo != null)
            {
                if (referidoPromo.ref_Estado == true)
                {
                    throw new Exception("Este código de referido ya ha sido utilizado. Por favor ingresa otro.");
                }
            }
            else
            {
                referidoPromo = null;
            }
            // The referral path returns only the type code "2" in error on an otherwise empty
            // plan. It skips the agreement, campaign and activity lookups and the admin-cashing
            // step. codigoPmGeneral is local, so its other fields do not reach the caller.
            if (referidoPromo != null)
            {
                codigoPmGeneral.CodigoPromocional = codigo.Trim();
                codigoPmGeneral.descuento = 0;

                codigoPmGeneral.intTipoCodigoPromocional = 2;

                codigoPmGeneral.TipoCodigoPromocional = "Referido";

                planReferido.error = codigoPmGeneral.intTipoCodigoPromocional.ToString();

                planEnterprise = planReferido;

                return planEnterprise;
            }
            else
            {
                #region codigo promo tipo Convenio        
                Funciones objFunciones = new Funciones();
                EmpresasClientesBll eBll = new EmpresasClientesBll(cdgimnasio);
                gim_empresasclientes empEmpresa = new gim_empresasclientes();
                // The company lookup counts as an agreement code only when emprcli_bitconvenio
                // converts to true. In every other case empEmpresa is left null, so the final
                // all-sources check treats the agreement as not found.
                empEmpresa = eBll.getEmpresaByPromocionalCode(codigo, cdgimnasio);

                if (empEmpresa == null)
                {
                    empEmpresa = null;
                }
                else if (Convert.ToBoolean(empEmpresa.emprcli_bitconvenio) == false)
                {
                    empEmpresa = null;
                }
                else if (empEmpresa != null)
                {

                    if (Convert.ToBoolean(empEmpresa.emprcli_bitconvenio) == true)
                    {
                        SubgruposBll SgBll = new SubgruposBll();
                        gim_subgrupos Sg = SgBll.GetSubgrupo(empEmpresa.emprcli_intsubgrupo, cdgimnasio);
                        double descuento = 0;

                        if (Sg != null)
                        {
                            // subg_decdescuento is a percentage turned into a fraction, for
                            // example 15 becomes 0.15. Exactly 100 gives 1 and is rejected. With
                            // no subgroup, the discount stays 0.
                            descuento = Convert.ToDouble(Sg.subg_decdescuento) / 100;
                            if (descuento == 1)
                            {
                                throw new Exception("El valor del descuento es igual o superior al valor de la venta, por lo tanto solo es posible continuar si el valor a pagar es superior a 0.");
                            }
                        }

                        if (empEmpresa != null)
                        {
                            int? CantEmpresa;
                            CantEmpresa = 00;
                            int idSubgrupo = 0;
                            int numBenficiario = 0;


                            // emprcli_intnumempleados is the beneficiary cap. numBenficiario
                            // counts the clients in the company's subgroup, and the subgroup id
                            // falls back to 0 when it is null.
                            CantEmpresa = empEmpresa.emprcli_intnumempleados;//NUMERO DE BENEFICIARIOS
                            if (empEmpresa.emprcli_intsubgrupo != null)
                            {
                                idSubgrupo = Convert.ToInt32(empEmpresa.emprcli_intsubgrupo);
                            }

                            #region
                            List<gim_clientes> listacliEnt = new List<gim_clientes>();
                            ClientesBll objCliBLL = new ClientesBll(cdgimnasio);
                            listacliEnt = objCliBLL.ListaClientesSubGrupos(cdgimnasio, idSubgrupo);
                            if (listacliEnt != null)
                            {
                                numBenficiario = listacliEnt.Count();
                            }
                            #endregion

                            // When the cap is 0 or null, the beneficiary check and the plan load
                            // are both skipped, and planEnterprise stays as it was. With a cap of
                            // 10, eleven subgroup clients throw, while exactly ten pass, because
                            // the comparison is strictly greater.
                            if (CantEmpresa != 0 && CantEmpresa != null)
                            {
                                if (numBenficiario != 0)
                                {
                                    if (numBenficiario > CantEmpresa)
                                    {
                                        throw new Exception("Este codigo Promocional de Convenio ya supero la cantidad de beneficiarios permitidos en el sistema que son: " + empEmpresa.emprcli_intnumempleados);
                                    }

                                    codigoPmGeneral.CodigoPromocional = codigo.Trim();
                                    codigoPmGeneral.descuento = descuento;
                                    codigoPmGeneral.intTipoCodigoPromocional = 1;
                                    codigoPmGeneral.TipoCodigoPromocional = "Convenio";

                                    // The plan is priced with the company's RealNIT and the
                                    // fractional discount. planId is parsed with Convert.ToInt32,
                                    // which throws on non-numeric text.
                                    planEnterprise = eloadPlanEnterprise(empEmpresa.RealNIT, cdgimnasio, idBranch, rn, idClient, descuento, Convert.ToInt32(planId));
                                    if (planEnterprise == null)
                                    {
                                        throw new Exception("El código promocional ingresado no es válido. El convenio no tiene ningun plan vinculado.");
                                    }

                                }
                                else /*numero de beneficiaros 0 o ninguno*/
                                {

                                    // In this branch numBenficiario is 0, so against a positive
                                    // cap the comparison does not throw. The plan is then loaded
                                    // exactly as in the branch above.
                                    if (numBenficiario > CantEmpresa)
                                    {
                                        throw new Exception("Este codigo Promocional de Convenio ya supero la cantidad de beneficiarios permitidos en el sistema que son: " + empEmpresa.emprcli_intnumempleados);
                                    }


                                    codigoPmGeneral.CodigoPromocional = codigo.Trim();
                                    codigoPmGeneral.descuento = descuento;
                                    codigoPmGeneral.intTipoCodigoPromocional = 1;
                                    codigoPmGeneral.TipoCodigoPromocional = "Convenio";

                                    planEnterprise = eloadPlanEnterprise(empEmpresa.RealNIT, cdgimnasio, idBranch, rn, idClient, descuento, Convert.ToInt32(planId));
                                    if (planEnterprise == null)
                                    {
                                        throw new Exception("El código promocional ingresado no es válido. El convenio no tiene ningun plan vinculado.");
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Codigo Promo Campana
                gim_Campanas camColectCode = new gim_Campanas();
                List<gim_Campanas_Det> lstNew_Camp_Det = new List<gim_Campanas_Det>();
                CampanasBLL CampanaBll = new CampanasBLL(cdgimnasio);
                // The campaign is looked up by the raw code. A found campaign must have a true
                // Estado, or the call throws. When no campaign is found, the section is skipped.
                camColectCode = CampanaBll.consultarCampana(cdgimnasio, codigo);
                if (camColectCode == null)
                {
                    camColectCode = null;
                }
                else
                {

                    if (camColectCode != null)
                    {
                        if (Convert.ToBoolean(camColectCode.Estado) == true)
                        {
                            bool conDatIncioF = false;
                            // The validity window is enforced only when both fechaInicio and
                            // fechaFinaliza are set. A campaign missing either date has no date
                            // limit.
                            conDatIncioF = (camColectCode.fechaInicio == null || camColectCode.fechaFinaliza == null) ? false : true;
                            if (conDatIncioF)
                            {
                                if (camColectCode.fechaInicio != null && camColectCode.fechaFinaliza != null)
                                {
                                    // When HoraInicia or HoraFin is present, it replaces the
                                    // matching date as the bound. The start check below compares
                                    // full timestamps only when HoraInicia is set. Otherwise it
                                    // compares calendar days inclusively, so a campaign ending
                                    // today without times stays valid for all of today.
                                    DateTime dtFechaIni = ((camColectCode.HoraInicia == null) ? Convert.ToDateTime(camColectCode.fechaInicio) : Convert.ToDateTime(camColectCode.HoraInicia));
                                    DateTime dtFechaFin = ((camColectCode.HoraFin == null) ? Convert.ToDateTime(camColectCode.fechaFinaliza) : Convert.ToDateTime(camColectCode.HoraFin));
                                    if (camColectCode.HoraInicia == null)
                                    {
                                        if (dtFechaIni.Date > DateTime.Now.Date)
                                        {
                                            throw new Exception("El código promocional de Tipo Campaña  aun no está vigente, Fecha inicia: " + dtFechaIni.Date.ToString("dd/MM/yyyy") + " - Fecha finaliza: " + dtFechaFin.Date.ToString("dd/MM/yyyy"));
                                        }
                                        if (dtFechaFin.Date < DateTime.Now.Date)
                                        {
                                            throw new Exception("El código promocional de Tipo Campaña ya no está vigente, Fecha inicia: " + dtFechaIni.Date.ToString("dd/MM/yyyy") + " - Fecha finaliza: " + dtFechaFin.Date.ToString("dd/MM/yyyy"));
                                        }
                                    }
                                    else
                                    {
                                        if (dtFechaIni > DateTime.Now)
                                        {
                                            throw new Exception("El código promocional de Tipo Campaña  aun no está vigente, Fecha inicia: " + dtFechaIni.ToString("dd/MM/yyyy hh:mm") + " - Fecha finaliza: " + dtFechaFin.ToString("dd/MM/yyyy hh:mm"));
                                        }
                                        if (dtFechaFin < DateTime.Now)
                                        {
                                            throw new Exception("El código promocional de Tipo Campaña ya no está vigente, Fecha inicia: " + dtFechaIni.ToString("dd/MM/yyyy hh:mm") + " - Fecha finaliza: " + dtFechaFin.ToString("dd/MM/yyyy hh:mm"));
                                        }
                                    }
                                }
                            }

                            // The plan restriction applies only when the campaign has detail rows.
                            // In that case a row must match planId as a string, the gym and the
                            // code. An empty or null detail list lets the campaign apply to any
                            // plan.
                            lstNew_Camp_Det = CampanaBll.ListcampanasDet(cdgimnasio, codigo);
                            if (lstNew_Camp_Det != null && lstNew_Camp_Det.Count > 0)
                            {
                                List<gim_Campanas_Det> listcampCode = new List<gim_Campanas_Det>();
                                listcampCode = lstNew_Camp_Det.Where(p => p.idPlan == planId && p.cdgimnasio == cdgimnasio && p.fk_CodigoPromocional == codigo).ToList();
                                if (listcampCode == null || listcampCode.Count==0)
                                {
                                    throw new Exception("El código promocional no es válido ya que no aplica a la campaña de descuento del plan seleccionado");
                                }
                            }
                            // Usage is capped only when CantidadDeUsos is set. With a limit of 5
                            // and Usos at 5, the code is rejected.
                            if (camColectCode.CantidadDeUsos != null && camColectCode.Usos >= camColectCode.CantidadDeUsos)
                            {
                                throw new Exception("La cantidad de usos del código promocional es de : " + camColectCode.CantidadDeUsos + " y ya se a usado: " + camColectCode.Usos);
                            }

                            else
                            {
                                double porcentajeD = 0;
                                double vlrDescuento = 0;
                                // Both discount kinds are checked independently. When both are
                                // positive, the fixed-value load runs second and its plan replaces
                                // the percentage one. A percentage of exactly 100 is rejected
                                // before loading.
                                if (camColectCode.PorcentajeDescuento != null && camColectCode.PorcentajeDescuento > 0)
                                {
                                    if (camColectCode.PorcentajeDescuento == 100)
                                    {
                                        throw new Exception("El valor del descuento es igual o superior al valor de la venta, por lo tanto solo es posible continuar si el valor a pagar es superior a 0.");
                                    }
                                    porcentajeD = Convert.ToDouble(camColectCode.PorcentajeDescuento);
                                    planEnterprise = eloadPlansCampanaPorcentajeDescuento(codigo, cdgimnasio, idBranch, rn, idClient, porcentajeD, Convert.ToInt32(planId));
                                }
                                if (camColectCode.valorDescuento != null && camColectCode.valorDescuento > 0)
                                {
                                    // The fixed discount is compared with totalActual supplied by
                                    // the caller. For example, a discount of 50000 against a total
                                    // of 50000 is rejected, while 49999 passes.
                                    if (camColectCode.valorDescuento >= totalActual)
                                    {
                                        throw new Exception("El valor del descuento es igual o superior al valor de la venta, por lo tanto solo es posible continuar si el valor a pagar es superior a 0.");
                                    }
                                    vlrDescuento = Convert.ToDouble(camColectCode.valorDescuento);
                                    planEnterprise = eloadPlansCampanaValorDescuento(codigo, cdgimnasio, idBranch, rn, idClient, vlrDescuento, Convert.ToInt32(planId));
                                }

                                // If neither discount is positive, planEnterprise still holds
                                // whatever the agreement section or initialisation left. It then
                                // passes this check and is tagged as a campaign. Empty terms
                                // become an empty string, and descuento is read back from the
                                // loaded plan's porcentajeDesc_Promo.
                                if (planEnterprise != null)
                                {
                                    codigoPmGeneral.CodigoPromocional = codigo.Trim();
                                    codigoPmGeneral.descuento = Convert.ToDouble(planEnterprise.porcentajeDesc_Promo);
                                    codigoPmGeneral.intTipoCodigoPromocional = 4;
                                    codigoPmGeneral.TipoCodigoPromocional = "Campaña";
                                    planEnterprise.terminosCondiciones = camColectCode.Terminos_Condiciones == null ? "" : camColectCode.Terminos_Condiciones;

                                    planReferido = planEnterprise;

                                    planEnterprise = planReferido;
                                }
                                else
                                {
                                    throw new Exception("El código promocional ingresado no es válido.");
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("El código promocional de tipo campaña se encontro pero no esta en estado Activo");
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontro el código promocional en Campañas");
                    }
                }
                #endregion

                #region Code Promomocional Actividad
                ModComProgramActividadBll ObjBLLProAct = new ModComProgramActividadBll(cdgimnasio);
                gim_ModCom_Det codigoPm = new gim_ModCom_Det();
                ModComProgramActividadBll.eActividadDetalle promoTransaccionProgramActiv =
                    new ModComProgramActividadBll.eActividadDetalle();

                // The activity code lookup also receives idClient. A record returned with a null
                // codigopromocional is reported as not belonging to the given identification.
                promoTransaccionProgramActiv = ObjBLLProAct.Getgim_ModCom_Det_Code2(cdgimnasio, codigo, idClient);

                if (promoTransaccionProgramActiv != null)
                {
                    if (promoTransaccionProgramActiv.codigopromocional != null)
                    {
                        // Only the state "Activo" leads to pricing. "Usado", null and any other
                        // state each throw their own message.
                        if (promoTransaccionProgramActiv.Estado_CodPro == "Activo")
                        {
                            if (promoTransaccionProgramActiv.fechacodigoini != null)
                            {
                                DateTime feInicio = Convert.ToDateTime(promoTransaccionProgramActiv.fechacodigoini);
                                // Start and end dates are compared by calendar day, so a code is
                                // valid on both its first and its last day.
                                if (DateTime.Now.Date < feInicio.Date)
                                {

                                    throw new Exception("El código promocional no es válido. Inicia el: " + feInicio);
                                }
                            }
                            if (promoTransaccionProgramActiv.fechafincodigopromocional != null)
                            {
                                DateTime feFinpromo = Convert.ToDateTime(promoTransaccionProgramActiv.fechafincodigopromocional);
                                if (DateTime.Now.Date > feFinpromo.Date)
                                {
                                    throw new Exception("El código promocional no es válido, se encuentra: Vencido. Finalizó el: " + feFinpromo);
                                }
                            }

                            double PorcentajeDescuento = 0;
                            double ValorDescuento = 0;

                            // A non-null percentage takes precedence, even 0, which loads the plan
                            // with no discount. The fixed value is consulted only when the
                            // percentage is null. When both are null, planEnterprise keeps the
                            // value left by earlier sections.
                            if (promoTransaccionProgramActiv.PorcentajeDescuento_CodPro != null)
                            {
                                PorcentajeDescuento = Convert.ToDouble(promoTransaccionProgramActiv.PorcentajeDescuento_CodPro);

                                if (PorcentajeDescuento == 100)
                                {
                                    throw new Exception("El valor del descuento es igual o superior al valor de la venta, por lo tanto solo es posible continuar si el valor a pagar es superior a 0.");
                                }

                                planEnterprise = eloadPlansPromoActPorcentajeDescuento(codigo, cdgimnasio, idBranch, rn, idClient, PorcentajeDescuento, Convert.ToInt32(planId));
                            }
                            else
                            {
                                if (promoTransaccionProgramActiv.ValorDescuento_CodPro != null)
                                {
                                    ValorDescuento = Convert.ToDouble(promoTransaccionProgramActiv.ValorDescuento_CodPro);
                                    if (ValorDescuento >= totalActual)
                                    {
                                        throw new Exception("El valor del descuento es igual o superior al valor de la venta, por lo tanto solo es posible continuar si el valor a pagar es superior a 0.");
                                    }
                                    planEnterprise = eloadPlansPromoActValorDescuento(codigo, cdgimnasio, idBranch, rn, idClient, ValorDescuento, Convert.ToInt32(planId));
                                }
                            }


                            // Type 3 is set here. This plan replaces any agreement or campaign
                            // plan chosen earlier in the method.
                            if (planEnterprise != null)
                            {
                                codigoPmGeneral.CodigoPromocional = codigo.Trim();
                                codigoPmGeneral.descuento = Convert.ToDouble(planEnterprise.porcentajeDesc_Promo);
                                codigoPmGeneral.intTipoCodigoPromocional = 3;
                                codigoPmGeneral.TipoCodigoPromocional = "Comercial";
                            }
                            else
                            {
                                throw new Exception("El código promocional ingresado no es válido.");
                            }
                        }
                        else
                        {
                            if (promoTransaccionProgramActiv.Estado_CodPro == "Usado")
                            {
                                throw new Exception("El código promocional no es válido, su estado es Usado");
                            }
                            else
                            {
                                if (promoTransaccionProgramActiv.Estado_CodPro == null)
                                {
                                    throw new Exception("El código promocional no es válido, su estado es incorrecto");
                                }
                                else
                                {
                                    throw new Exception("El código promocional no es válido, se encuentra: " + promoTransaccionProgramActiv.Estado_CodPro);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("No se encontró el código promocional. no corresponde a la identificación ingresada.");
                    }
                }
                #endregion

                // Rejects the code only when no source produced a record. referidoPromo is always
                // null at this point, because a found referral has already returned or thrown.
                if (empEmpresa == null && referidoPromo == null && promoTransaccionProgramActiv == null && camColectCode == null)
                {
                    throw new Exception("El código promocional ingresado no es válido.");
                }

                eListaValoresPlan planAvalidate = new eListaValoresPlan();
                if (planEnterprise != null)
                {
                    // The plan goes through eValidateAdminCashing with the branch and gym passed
                    // as strings. error is then overwritten with the type code, so the caller
                    // reads the matched source from that field.
                    planAvalidate = eValidateAdminCashing(idBranch.ToString(), cdgimnasio.ToString(), idClient, planEnterprise);
                    planAvalidate.error = codigoPmGeneral.intTipoCodigoPromocional.ToString();
                    return planAvalidate;
                }
                else
                {
                    return planEnterprise;
                }
            }
        }

        /// <summary>
        /// Invoices a promo-code transaction in a fixed order. MarcarEnProceso acts as the guard,
        /// and a false result throws the wait message. On success, the stored state becomes EN
        /// PROCESO before generarFactura runs. After a successful invoice, the transaction is
        /// re-read through a gym-scoped business object and set to FACTURA GENERADA. A failed
        /// invoice throws and leaves the state at EN PROCESO.
        /// </summary>
        private static bool generateInvoiceCOD_PROMO(string referenceCollect, int cdgimnasio)
        {
            PEL_Transaccion transaccionNow = new PEL_Transaccion();
            PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll objPELbll = new PEL_TransaccionesBll();

            transaccionNow = objPELbll.GetTransactionByReferencia(referenceCollect, cdgimnasio);
            transaccionDetalle = objPELbll.GetTransactionDetalleByReferencia(referenceCollect, cdgimnasio);

            if (objPELbll.MarcarEnProceso(referenceCollect, cdgimnasio))
            {
                transaccionNow.strTransaccionProcesada = "EN PROCESO";
                objPELbll.updateTransaction(transaccionNow);
                if (generarFactura(transaccionNow, transaccionDetalle))
                {
                    PEL_TransaccionesBll objPELbll2 = new PEL_TransaccionesBll(cdgimnasio);
                    PEL_Transaccion transaccionUp = new PEL_Transaccion();
                    transaccionUp = objPELbll2.Get(referenceCollect, cdgimnasio);
                    transaccionUp.strTransaccionProcesada = "FACTURA GENERADA";
                    objPELbll2.updateTransaction(transaccionUp);
                    return true;
                }
                else
                {
                    throw new Exception("Su pago fue aprobado pero ocurrio un error al generra la factura");
                }
            }
            else
            {
                throw new Exception("Se encontro que la trasaccion: " + transaccionNow.tran_strReferencia + " ya se encuentra en proceso por favor espera un aproximado de 15 minutos mientras la pasarela termina el proceso");
            }
        }

        /// <summary>
        /// Stores a PENDIENTE transaction and its detail for a promo-code purchase, filled from the
        /// DatosPago fields and from the merchant data configured for the gym, branch and payment
        /// method. It returns true once the insert succeeds and throws otherwise.
        /// </summary>
        private static bool saveTransactionDataFast_CODIGOSPROMOCIONALES(DatosPago dp)
        {
            string nombreAux = "";
            // Payment methods 1, 2 and 3 map to display labels. Any other value leaves the label
            // empty for tran_strTipoPago, while PaymentMethodID still stores the raw number.
            switch (dp.automaticDebit)
            {
                case 1:
                    nombreAux = "UNICO";
                    break;
                case 2:
                    nombreAux = "SUBSCRIPCIÓN";
                    break;
                case 3:
                    nombreAux = "DEBITO A TU CUENTA";
                    break; ;
                default:
                    break;
            }
            Funciones objFunciones = new Funciones();
            Errores.dLogs logs = new Errores.dLogs();
            PEL_Transaccion transaccion = new PEL_Transaccion();
            DataCommerceBll dcBLL = new DataCommerceBll(dp.cdgimnasio);
            eDataCommerce dc = new eDataCommerce();
            // The identifier, transactional key, merchant id and account id on the transaction are
            // all copied from this configuration record.
            dc = dcBLL.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, dp.automaticDebit);
            transaccion.cdgimnasio = dp.cdgimnasio;
            transaccion.tran_bitUsada = false;
            transaccion.tran_dtmFecha = DateTime.Now;
            transaccion.tran_intTransactionId = 0;
            transaccion.tran_modificado = 1;
            transaccion.tran_strEstado = "PENDIENTE";
            transaccion.tran_strReferencia = dp.reference == null ? "" : dp.reference;
            transaccion.tran_strTipoPago = nombreAux == null ? "" : nombreAux;
            transaccion.tran_Identificador = dc.identifier;
            transaccion.tran_LlaveTransaccional = dc.transactionalKey;
            transaccion.tran_LlaveMD5 = "";
            transaccion.MerchantID = dc.merchantID;
            transaccion.AccountID = dc.accountID;
            transaccion.PaymentMethodID = dp.automaticDebit;
            transaccion.tran_strAutorizacion_CUS = "";
            transaccion.tran_strCodigoFranquicia = "";
            transaccion.tran_strMedioPago = "0";
            transaccion.tran_strNombreBanco = "Codigo Promo";
            transaccion.tran_strReasonCode = "";
            transaccion.tran_strReasonText = "";
            transaccion.tran_strTipoMoneda = "";
            transaccion.tran_strTokenUtilizado = "";
            transaccion.tran_PaymentGatewayId = objFunciones.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;
            PEL_TransaccionDetalle detalle = new PEL_TransaccionDetalle();
            detalle.cdgimnasio = dp.cdgimnasio;
            detalle.det_dcmValor_CI = dp.value_CI;
            detalle.det_dcmValor_SI = dp.value_SI;
            detalle.det_dcmValorAdi_CI = dp.valueAdi_CI;
            detalle.det_dcmValorAdi_SI = dp.valueAdi_SI;
            detalle.det_dtmFechaInicio = dp.initDate;
            detalle.det_intIdPlan = dp.idPlan;
            detalle.det_intIdSucursal = dp.idBranch;
            detalle.det_modificado = 1;
            detalle.det_strCodigoReferido = dp.referredCode;
            detalle.det_strCodigoConvenio = dp.aggreementCode;
            detalle.det_strCodigoPromoActividad = dp.actPromoCode;
            detalle.det_strCodigoPromoCampana = dp.codigoCampana;
            // A numeric client id is stored trimmed, so " 12345 " becomes "12345". Non-numeric
            // input is resolved to the client's cli_identifi through GetClienteByIdentifiString,
            // and falls back to the trimmed input when no client matches.
            if (objFunciones.IsNumeric(dp.idClient.Trim()))
            {
                detalle.det_strIdentificacion = dp.idClient.Trim();
            }
            else
            {
                gim_clientes clienteApp = new gim_clientes();
                ClientesBll clienteBorrarApp = new ClientesBll(dp.cdgimnasio);
                clienteApp = clienteBorrarApp.GetClienteByIdentifiString(dp.idClient.Trim(), dp.cdgimnasio);
                if (clienteApp != null)
                {
                    detalle.det_strIdentificacion = clienteApp.cli_identifi.ToString().Trim();
                }
                else
                {
                    detalle.det_strIdentificacion = dp.idClient.Trim();
                }
            }
            detalle.det_strIdentificacionMemb = "";
            detalle.det_strNombrePlan = dp.namePLan;
            detalle.det_strNombreSucursal = dp.nameBranch;
            detalle.det_strTipoCompra = "COMPRA NORMAL";
            detalle.FK_strReferencia = dp.reference;
            detalle.det_intAdminCashingId = dp.cashingAdminId;
            detalle.det_dcmValorAdmin_CI = dp.cashingAdminCI;
            detalle.det_dcmValorAdmin_SI = dp.cashingAdminSI;
            PEL_TransaccionesBll objPELBLL = new PEL_TransaccionesBll(dp.cdgimnasio);
            if (objPELBLL.InsertTransaction(transaccion, detalle))
            {
                // The activity promo code is updated only after the insert succeeds, so a failed
                // insert leaves the code untouched. Empty or null activity codes skip the update.
                if (detalle != null && (detalle.det_strCodigoPromoActividad != null && detalle.det_strCodigoPromoActividad != ""))
                {
                    validatePromotionalCodePromoUpdate(detalle.cdgimnasio, detalle.det_strCodigoPromoActividad, detalle.det_strIdentificacion);
                }
                LogPagosBll objLogBll = new LogPagosBll();
                // InsertLogPago is expected to return 1. Any other result is only written to the
                // error log and does not change the true return value.
                if (objLogBll.InsertLogPago(transaccion.tran_strReferencia, transaccion.cdgimnasio, null, null, null) != 1)
                {
                    logs.EscribirError("No se guardo el log de pago para la transaccion" + transaccion.tran_strReferencia.ToString());
                }
                return true;
            }
            else
            {
                throw new Exception("Su transacción se realizó exitosamente pero ocurrió un error almacenandola en nuestro sistema. Por favor comuníquese con su gimnasio. IdTransaction: " + transaccion.tran_intTransactionId);
            }
        }
    }
}
