/*
 * Handles recurring direct-debit collection for a gym from static page methods. Two transaction
 * builders turn a debit record, its bank account and plan values into a pending transaction header
 * and detail. They get the detail start date from calculateInitDate, which uses GetUltimoPlan,
 * GetPlan and GetUltimaCortesia and can abort with a message when a plan rule fails. The web
 * methods each read the "Empleado" session object, throw when it is missing, and pass its gym code
 * (cdgimnasio) to business-layer classes. Those methods upload bank response files, run a mass
 * charge from an encoded base, and list payment methods or permissions. The mass-charge results
 * are collected into a one-column table that dataTableJSON turns into the JSON string sent back.
 */
using System;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System.Data.OleDb;
using System.Collections.Generic;
using NorriVo.Core.Entidades;
using ClosedXML.Excel;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Linq;
using System.ComponentModel.Design;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Data.SqlTypes;
using Solnotra.NorriVo.wsMelleTia;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices.ComTypes;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_DetalleTransacciones : System.Web.UI.Page
    {
        /// <summary>
        /// Builds a pending debit transaction and its detail, inserts both with a single
        /// InsertTransaction call, and returns the generated reference. It differs from
        /// createTransacctionCollectPending in three ways. The reference uses
        /// accountDebitAccountID. The self-registration ID replaces the client ID when it is
        /// non-empty. Each promo code is copied only when its lookup finds a matching record.
        /// </summary>
        private static String createTransacctionCollectPendingDavivienda(eValuePlan values, int cdgimnasio, eDebitAccount debitAccount, eAccountDebitAccount account, DateTime dtCollect)
        {
            PEL_Transaccion TRX = new PEL_Transaccion();
            PEL_TransaccionDetalle TRXDetail = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll TransaccionBll = new PEL_TransaccionesBll(cdgimnasio);

            // The reference is 12 timestamp digits (yyMMddHHmmss) followed by the account ID, the
            // gym code and an identification, with no separators. For account 57, gym 3 and
            // self-registration ID 1020, it is the timestamp digits followed by "5731020". A null
            // or empty self-registration ID falls back to debitAccount.clientID.
            if (account.ClientID_Autoregistro != null)
            {
                if (account.ClientID_Autoregistro != "")
                {
                    TRX.tran_strReferencia = (DateTime.Now.ToString("yyMMddHHmmss")) + debitAccount.accountDebitAccountID.ToString() + cdgimnasio + account.ClientID_Autoregistro;
                }
                else
                {
                    TRX.tran_strReferencia = (DateTime.Now.ToString("yyMMddHHmmss")) + debitAccount.accountDebitAccountID.ToString() + cdgimnasio + debitAccount.clientID;
                }
            }
            else
            {
                TRX.tran_strReferencia = (DateTime.Now.ToString("yyMMddHHmmss")) + debitAccount.accountDebitAccountID.ToString() + cdgimnasio + debitAccount.clientID;
            }
            var Funciones = new Solnotra.NorriVo.AppCode.Funciones();

            // The transaction ID is the account ID when Funciones.IsNumeric2 accepts its text, and
            // 1 otherwise. The same text is also stored as strTransactionId and as the token used.
            TRX.tran_intTransactionId = Funciones.IsNumeric2(account.accountDebitAccountID.ToString()) ? Convert.ToInt32(account.accountDebitAccountID) : 1;
            TRX.strTransactionId = account.accountDebitAccountID.ToString();
            TRX.tran_strAutorizacion_CUS = "";
            TRX.tran_strCodigoFranquicia = account.bankCode;
            TRX.tran_strReasonCode = "";
            // This reason text, together with the "PENDIENTE DC" state and tran_bitUsada false,
            // marks the row as still waiting for the bank's answer.
            TRX.tran_strReasonText = "La transacción se encuentra pendiente de respuesta";
            TRX.tran_strNombreBanco = account.bankName;
            TRX.tran_strTipoMoneda = "COP";
            TRX.tran_strTokenUtilizado = account.accountDebitAccountID.ToString();
            TRX.tran_strMedioPago = "DC";
            TRX.tran_strTipoPago = "RECURRENTE DC";
            TRX.tran_dtmFecha = DateTime.Now;
            TRX.tran_strEstado = "PENDIENTE DC";
            TRX.tran_bitUsada = false;
            TRX.tran_modificado = 1;
            TRX.cdgimnasio = cdgimnasio;
            TRX.bits_replica = "111111111111111111111111111111";

            // The detail is tied to its header by the reference, so this must run after the
            // reference has been built.
            TRXDetail.FK_strReferencia = TRX.tran_strReferencia;

            // Same choice as the reference, but the fallback here is account.clientID, while the
            // reference falls back to debitAccount.clientID.
            if (account.ClientID_Autoregistro != null)
            {
                if (account.ClientID_Autoregistro != "")
                {
                    TRXDetail.det_strIdentificacion = account.ClientID_Autoregistro;
                }
                else
                {
                    TRXDetail.det_strIdentificacion = account.clientID;
                }
            }
            else
            {
                TRXDetail.det_strIdentificacion = account.clientID;

            }

            TRXDetail.det_strTipoCompra = "PAGO DC";
            TRXDetail.det_intIdSucursal = debitAccount.branchID;
            TRXDetail.det_strNombreSucursal = debitAccount.branchName;
            TRXDetail.det_intIdPlan = debitAccount.planID;
            TRXDetail.det_strNombrePlan = debitAccount.planName;
            TRXDetail.det_dcmValor_SI = values.valuePlanWithoutIva;
            TRXDetail.det_dcmValor_CI = values.valuePlanWithIva;
            TRXDetail.det_dcmValorAdi_SI = values.valueAdditionalPaymentWithoutIva;
            TRXDetail.det_dcmValorAdi_CI = values.valueAdditionalPaymentWithIva;
            // calculateInitDate can throw for a missing debit configuration or a failed plan rule,
            // and that stops the method before anything is inserted.
            TRXDetail.det_dtmFechaInicio = calculateInitDate(debitAccount.clientID, dtCollect, cdgimnasio);
            TRXDetail.det_strIdentificacionMemb = "";
            TRXDetail.det_strCorreoMembresia = "";
            TRXDetail.det_modificado = 1;
            TRXDetail.cdgimnasio = cdgimnasio;
            TRXDetail.bits_replica = "111111111111111111111111111111";
            TRXDetail.det_intAdminCashingId = null;
            TRXDetail.det_dcmValorAdmin_SI = values.valueAdminPaymentWithoutIva;
            TRXDetail.det_dcmValorAdmin_CI = values.valueAdminPaymentWithIva;
            TRXDetail.det_dcmCommissionValueDA_SI = values.valueCommissionDAWithoutIVA;
            TRXDetail.det_dcmCommissionValueDA_CI = values.valueCommissionDAWithIVA;

            ModComProgramActividadBll ModComBll = new ModComProgramActividadBll(cdgimnasio);
            // The three lookups check the activity, agreement and campaign codes. Each code is
            // copied into the detail only when its lookup returns a record, so an unknown code
            // leaves its detail field unset.
            gim_ModCom_Det ActividadModCom = ModComBll.Getgim_ModCom_Det_CodigoPromocion(debitAccount.clientID, debitAccount.strCodigoPromoActividad);

            EmpresasClientesBll empresaClienteBll = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes ConvenioModCom = new gim_empresasclientes();
            ConvenioModCom = empresaClienteBll.getEmpresaByPromocionalCode(debitAccount.strCodigoPromoConvenio, cdgimnasio);

            gim_Campanas CampanaModCom = new gim_Campanas();
            CampanasBLL CampanaBll = new CampanasBLL(cdgimnasio);
            CampanaModCom = CampanaBll.consultarCampana(cdgimnasio, debitAccount.strCodigoPromoCampana);

            if (ActividadModCom != null)
            {
                TRXDetail.det_strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
            }
            if (ConvenioModCom != null)
            {
                TRXDetail.det_strCodigoConvenio = debitAccount.strCodigoPromoConvenio;
            }
            if (CampanaModCom != null)
            {
                TRXDetail.det_strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;
            }

            // Header and detail are written together here. The reference is returned only after
            // this call completes without throwing.
            TransaccionBll.InsertTransaction(TRX, TRXDetail);

            return TRX.tran_strReferencia;
        }

        /// <summary>
        /// Builds the same pending transaction as the method above, with two differences. The
        /// reference uses debitAccount.debitAccountID and always debitAccount.clientID. The detail
        /// identification is always account.clientID.
        /// </summary>
        private static String createTransacctionCollectPending(eValuePlan values, int cdgimnasio, eDebitAccount debitAccount, eAccountDebitAccount account, DateTime dtCollect)
        {
            PEL_Transaccion TRX = new PEL_Transaccion();
            PEL_TransaccionDetalle TRXDetail = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll TransaccionBll = new PEL_TransaccionesBll(cdgimnasio);

            // For debit 12, gym 3 and client 1020, the reference is the 12 timestamp digits
            // followed by "1231020".
            TRX.tran_strReferencia = (DateTime.Now.ToString("yyMMddHHmmss")) + debitAccount.debitAccountID.ToString() + cdgimnasio + debitAccount.clientID;

            var Funciones = new Solnotra.NorriVo.AppCode.Funciones();

            TRX.tran_intTransactionId = Funciones.IsNumeric2(account.accountDebitAccountID.ToString()) ? Convert.ToInt32(account.accountDebitAccountID) : 1;
            TRX.strTransactionId = account.accountDebitAccountID.ToString();
            TRX.tran_strAutorizacion_CUS = "";
            TRX.tran_strCodigoFranquicia = account.bankCode;
            TRX.tran_strReasonCode = "";
            TRX.tran_strReasonText = "La transacción se encuentra pendiente de respuesta";
            TRX.tran_strNombreBanco = account.bankName;
            TRX.tran_strTipoMoneda = "COP";
            TRX.tran_strTokenUtilizado = account.accountDebitAccountID.ToString();
            TRX.tran_strMedioPago = "DC";
            TRX.tran_strTipoPago = "RECURRENTE DC";
            TRX.tran_dtmFecha = DateTime.Now;
            TRX.tran_strEstado = "PENDIENTE DC";
            TRX.tran_bitUsada = false;
            TRX.tran_modificado = 1;
            TRX.cdgimnasio = cdgimnasio;
            TRX.bits_replica = "111111111111111111111111111111";

            TRXDetail.FK_strReferencia = TRX.tran_strReferencia;
            TRXDetail.det_strIdentificacion = account.clientID;
            TRXDetail.det_strTipoCompra = "PAGO DC";
            TRXDetail.det_intIdSucursal = debitAccount.branchID;
            TRXDetail.det_strNombreSucursal = debitAccount.branchName;
            TRXDetail.det_intIdPlan = debitAccount.planID;
            TRXDetail.det_strNombrePlan = debitAccount.planName;
            TRXDetail.det_dcmValor_SI = values.valuePlanWithoutIva;
            TRXDetail.det_dcmValor_CI = values.valuePlanWithIva;
            TRXDetail.det_dcmValorAdi_SI = values.valueAdditionalPaymentWithoutIva;
            TRXDetail.det_dcmValorAdi_CI = values.valueAdditionalPaymentWithIva;
            TRXDetail.det_dtmFechaInicio = calculateInitDate(debitAccount.clientID, dtCollect, cdgimnasio);
            TRXDetail.det_strIdentificacionMemb = "";
            TRXDetail.det_strCorreoMembresia = "";
            TRXDetail.det_modificado = 1;
            TRXDetail.cdgimnasio = cdgimnasio;
            TRXDetail.bits_replica = "111111111111111111111111111111";
            TRXDetail.det_intAdminCashingId = null;
            TRXDetail.det_dcmValorAdmin_SI = values.valueAdminPaymentWithoutIva;
            TRXDetail.det_dcmValorAdmin_CI = values.valueAdminPaymentWithIva;
            TRXDetail.det_dcmCommissionValueDA_SI = values.valueCommissionDAWithoutIVA;
            TRXDetail.det_dcmCommissionValueDA_CI = values.valueCommissionDAWithIVA;

            ModComProgramActividadBll ModComBll = new ModComProgramActividadBll(cdgimnasio);
            gim_ModCom_Det ActividadModCom = ModComBll.Getgim_ModCom_Det_CodigoPromocion(debitAccount.clientID, debitAccount.strCodigoPromoActividad);

            // Here each promo code is copied whenever it is not null, including empty strings,
            // without checking it against the activity, agreement or campaign tables.
            if (debitAccount.strCodigoPromoActividad != null)
            {
                TRXDetail.det_strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
            }
            if (debitAccount.strCodigoPromoConvenio != null)
            {
                TRXDetail.det_strCodigoConvenio = debitAccount.strCodigoPromoConvenio;
            }
            if (debitAccount.strCodigoPromoCampana != null)
            {
                TRXDetail.det_strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;
            }

            TransaccionBll.InsertTransaction(TRX, TRXDetail);

            return TRX.tran_strReferencia;
        }

        /// <summary>
        /// Returns whatever the business layer gives back, replacing the placeholder object.
        /// calculateInitDate treats a null result as a client with no plans.
        /// </summary>
        private static gim_planes_usuario GetUltimoPlan(String Identificacion, int cdgimnasio)
        {
            PlanesUsuarioBll PlanesUsuariobll = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario objPlan = new gim_planes_usuario();

            objPlan = PlanesUsuariobll.GetUltimoPlanDelCliente(Identificacion, cdgimnasio);

            return objPlan;
        }
        /// <summary>
        /// Returns the client's latest courtesy plan as the business layer gives it.
        /// calculateInitDate ignores a null result.
        /// </summary>
        private static gim_planes_usuario_especiales GetUltimaCortesia(String Identificacion, int cdgimnasio)
        {
            PlanesUsuarioEspecialBll planesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales objcortesia = new gim_planes_usuario_especiales();

            objcortesia = planesUsuarioEspecialBll.GetUltimaCortesiaDelCliente(Identificacion, cdgimnasio);

            return objcortesia;
        }

        /// <summary>
        /// Loads a plan and enforces two sale rules before returning it. Each failure throws a
        /// message naming client cc: the end-of-sale date has passed while that check is enabled,
        /// or the client has not yet been billed the configured prerequisite plan. A missing plan
        /// also throws.
        /// </summary>
        private static gim_planes GetPlan(int IdPlan, int cdgimnasio, string cc)
        {
            PlanesBll planesBll = new PlanesBll(cdgimnasio);
            gim_planes objPlan = new gim_planes();

            objPlan = planesBll.GetPlanByIdPlan(IdPlan, cdgimnasio);

            if (objPlan != null)
            {
                // The end-of-sale check applies only when the flag is present and true. A missing
                // end-of-sale date defaults to now, and since today is not earlier than today, the
                // check then passes.
                bool Active = objPlan.pla_reconocer_f_fin_venta != null && Convert.ToBoolean(objPlan.pla_reconocer_f_fin_venta) ? true : false;
                DateTime FinVenta = objPlan.pla_fecha_fin_venta == null ? DateTime.Now : Convert.ToDateTime(objPlan.pla_fecha_fin_venta);
                if (Active)
                {
                    if (FinVenta.Date < DateTime.Now.Date)
                    {
                        throw new Exception("El cliente " + cc + " con el plan  " + objPlan.pla_descripc + " tiene activado el parametro de validacion de fecha fin de venta y esta ya paso fecha actual: " + DateTime.Now.ToShortDateString() + " - fecha configurada de fin de venta: " + FinVenta.Date.ToShortDateString());
                    }
                }

                //validación plan pre requisito
                String PlanPre = "";
                PlanesUsuarioBll planesUsuariobll = new PlanesUsuarioBll(cdgimnasio);

                if (objPlan.pla_planprerrequisito != null)
                {
                    PlanPre = objPlan.pla_planprerrequisito.ToString();
                }
                else
                {
                    PlanPre = "";
                }

                // Only a prerequisite that is set to something other than "" or "0" is checked. If
                // TablaPlanesCliente returns no rows of that plan for client cc, the prerequisite
                // plan is loaded just to put its name in the error.
                if (PlanPre != "" && PlanPre != "0")
                {
                    DataTable TablaPlanPrerrequisito = new DataTable("tblPrerequisito");
                    TablaPlanPrerrequisito = planesUsuariobll.TablaPlanesCliente(cdgimnasio, cc, Convert.ToInt32(PlanPre));

                    if (TablaPlanPrerrequisito.Rows.Count <= 0)
                    {
                        gim_planes objPlanPrerrequisito = planesBll.GetPlanByIdPlan(Convert.ToInt32(PlanPre), cdgimnasio);
                        throw new Exception("No se puede procesar,  el cliente  " + cc + " con el plan: " + objPlan.pla_descripc + ", ya que este plan tiene configurado un plan prerrequisito llamado: " + objPlanPrerrequisito.pla_descripc + " que no se ha facturado aun.");
                    }
                }
            }
            else
            {
                throw new Exception("No existe el plan: " + IdPlan + ". No se puede continuar con esta recurrencia.");
            }

            return objPlan;
        }

        /// <summary>
        /// Picks the start date for the new period. If the latest plan, plus its enrollment-grace
        /// days, still reaches today, the start is that plan's expiry; otherwise a fallback date is
        /// used. A courtesy that ends later then wins, and the result moves one day later unless
        /// the gym keeps the same date. It throws when the debit configuration is missing.
        /// </summary>
        private static DateTime calculateInitDate(string clientID, DateTime dtCollect, int cdgimnasio)
        {
            DateTime DatePlan = default;
            ConfiguracionBll Configbll = new ConfiguracionBll(cdgimnasio);
            eConfiguration config = new eConfiguration();
            config = Configbll.getConfigurationDebitAccount(cdgimnasio);
            if (config == null)
                throw new Exception("No se encontro configuracón para debito a tu cuenta");
            gim_planes_usuario ultimoPlan = new gim_planes_usuario();
            ultimoPlan = GetUltimoPlan(clientID, cdgimnasio);
            gim_clientes infoUsuario = new gim_clientes();
            ClientesBll ClienteBll = new ClientesBll(cdgimnasio);
            infoUsuario = ClienteBll.GetClienteByIdentificacionGym(clientID, cdgimnasio);

            // With firstSelfRegistrationPayment set, the fallback is the client's own
            // cli_fechaInicioPlan when present, and dtCollect only when it is null. Without the
            // flag, the fallback is always dtCollect.
            if (config.firstSelfRegistrationPayment)
            {
                //Si el usuario no tiene planes 
                if (ultimoPlan == null)
                {
                    if (infoUsuario.cli_fechaInicioPlan == null)
                    {
                        DatePlan = dtCollect;
                    }
                    else
                    {
                        DatePlan = Convert.ToDateTime(infoUsuario.cli_fechaInicioPlan);
                    }
                }
                else
                {
                    gim_planes planPaquete = new gim_planes();
                    // Going through GetPlan also enforces the end-of-sale and prerequisite rules,
                    // so a start date cannot be computed for a plan that fails them.
                    planPaquete = GetPlan(Convert.ToInt32(ultimoPlan.plusu_codigo_plan), cdgimnasio, clientID);

                    if (planPaquete == null)
                    {
                        throw new Exception("No se encontro plan");
                    }
                    DateTime FechaFinPlan = default;
                    // Grace adds pla_diasinscripcion (0 when null) to the expiry. With expiry day
                    // D and 5 days, a collection on D+3 still counts as current and starts at D,
                    // while a collection on D+7 uses the fallback.
                    FechaFinPlan = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto).AddDays(Convert.ToInt32(planPaquete.pla_diasinscripcion == null ? 0 : planPaquete.pla_diasinscripcion));
                    if (FechaFinPlan.Date < DateTime.Now.Date)
                    {
                        if (infoUsuario.cli_fechaInicioPlan == null)
                        {
                            DatePlan = dtCollect;
                        }
                        else
                        {
                            DatePlan = Convert.ToDateTime(infoUsuario.cli_fechaInicioPlan);
                        }
                    }
                    else
                    {
                        DatePlan = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto);
                    }
                }
            }
            else
            {
                if (ultimoPlan == null)
                {
                    DatePlan = dtCollect;
                }
                else
                {
                    gim_planes planPaquete = new gim_planes();
                    // Same check as the flagged branch, but an expired plan always falls back to
                    // dtCollect.
                    planPaquete = GetPlan(Convert.ToInt32(ultimoPlan.plusu_codigo_plan), cdgimnasio, clientID);

                    if (planPaquete == null)
                    {
                        throw new Exception("No se encontro plan");
                    }
                    DateTime FechaFinPlan = default;
                    FechaFinPlan = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto).AddDays(Convert.ToInt32(planPaquete.pla_diasinscripcion == null ? 0 : planPaquete.pla_diasinscripcion));
                    if (FechaFinPlan.Date < DateTime.Now.Date)
                    {
                        DatePlan = dtCollect;
                    }
                    else
                    {
                        DatePlan = Convert.ToDateTime(ultimoPlan.plusu_fecha_vcto);
                    }
                }
            }
            gim_planes_usuario_especiales CortesiasUser = new gim_planes_usuario_especiales();
            CortesiasUser = GetUltimaCortesia(clientID, cdgimnasio);

            if (CortesiasUser != null)
            {
                // A courtesy ending later than the date chosen so far moves the start to that
                // courtesy's expiry, so a paid period does not overlap free time.
                if (CortesiasUser.plusu_fecha_vcto > DatePlan)
                {
                    DatePlan = Convert.ToDateTime(CortesiasUser.plusu_fecha_vcto);
                }
            }
            GimnasioBll gimnasioBll = new GimnasioBll(cdgimnasio);
            gim_gimnasio infoGym = new gim_gimnasio();
            infoGym = gimnasioBll.GetGymById(cdgimnasio);
            // When gim_ConservaIgualFechaInicio is true, the chosen date is kept. Otherwise the
            // period starts the next day, so a chosen day D becomes D+1.
            if (infoGym.gim_ConservaIgualFechaInicio == true)
            {
                DatePlan = Convert.ToDateTime(DatePlan);
            }
            else
            {
                DatePlan = Convert.ToDateTime(DatePlan).AddDays(1);
            }

            return DatePlan;
        }

        /// <summary>
        /// Entry point for a bank response upload. It needs an employee session, then passes the
        /// session's gym and user identification to the private overload.
        /// </summary>
        [WebMethod]
        public static List<eResponseUploadFile> uploadResponseCollect(string file64, string name)
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new System.Exception("SessionFailed");
            return (uploadResponseCollect(file64, name, objSesion.cdgimnasio, objSesion.IdentificacionUsuario));
        }

        /// <summary>
        /// Writes the decoded file to disk, resolves the gym's integration bank, checks the file
        /// structure against that bank's code, stores the upload, and returns the per-line
        /// processing results. Validation and processing read the file by path, so the write must
        /// come first.
        /// </summary>
        private static List<eResponseUploadFile> uploadResponseCollect(string file64, string name, int cdgimnasio, string user)
        {
            //guardar achivo
            String folder = System.Configuration.ConfigurationManager.AppSettings["pathSaveFileUploadCollect"].ToString() + "ResponseCollect" + cdgimnasio + ".txt";
            // Invalid Base64 throws here, before any file is touched.
            byte[] msg = System.Convert.FromBase64String(file64);
            // The path is fixed per gym, for example "ResponseCollect7.txt" for gym 7, appended
            // directly to the configured folder. Any earlier response file for that gym is deleted
            // and replaced.
            if (System.IO.File.Exists(folder ?? ""))
            {
                System.IO.File.Delete(folder ?? "");
            }
            System.IO.File.WriteAllBytes(folder ?? "", msg);
            //validar meotodo de pago generado
            ConfiguracionBll configbll = new ConfiguracionBll(cdgimnasio);
            eConfiguration config = new eConfiguration();
            config = configbll.getConfiguration(cdgimnasio);
            // A gym without an integration bank is rejected at this point, after its file has
            // already been written.
            if (config.integrationWith == null)
            {
                throw new System.Exception("El gimnasio no tiene configurado este módulo.");
            }
            BankBll BankBLL = new BankBll();
            eBank Bank = new eBank();
            Bank = BankBLL.get(config.integrationWith);
            if (Bank == null)
            {
                throw new System.Exception("No se encontró el banco asociado a la integración");
            }
            FileUploadCollectBll FileUploadCollectBll = new FileUploadCollectBll();
            // The base64 content is stored in the database only after the structure check passes.
            // A failed check throws without storing anything.
            if (FileUploadCollectBll.validateFileCollect(folder, Bank.bankCode, cdgimnasio))
            {
                //guardar archivo bd
                eFileUploadCollect efile = new eFileUploadCollect();
                efile.name = name;
                efile.fileCollect = file64;
                efile.bankID = config.integrationWith;
                efile.cdgimnasio = cdgimnasio;
                FileUploadCollectBll.Insert(efile);
                //validar
                return FileUploadCollectBll.processFileCollect(folder, Bank.bankCode, cdgimnasio, user);
            }
            else
            {
                throw new System.Exception("Estructura del archivo incorrecta");
            }
        }

        /// <summary>
        /// Returns one key/value pair per payment method, with the ID as text for the key and the
        /// description for the value. A null or empty query result gives an empty list.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> LoadPaymentMethod()
        {
            ObjSession objSesion = new ObjSession();
            MetodosPagoBll mpbLL = new MetodosPagoBll();
            List<EKeyValue> elist = new List<EKeyValue>();
            List<gim_metodos_pago> metodoPagos = new List<gim_metodos_pago>();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new System.Exception("SessionFailed");
            metodoPagos = mpbLL.GetMetodoByGimn();
            if (metodoPagos != null && metodoPagos.Count > 0)
            {
                EKeyValue local;
                foreach (var metodo in metodoPagos)
                {
                    local = new EKeyValue();
                    local.key = metodo.mp_id.ToString();
                    local.value = metodo.mp_descripcion;
                    elist.Add(local);
                }
            }
            return elist;
        }
        /// <summary>
        /// Asks the wsMelleTia service for the user's permissions using the session identification
        /// and cdgimnasio_MSW. It returns null rather than an empty list when no rows come back,
        /// and a missing session throws "DeadSession". The using block disposes the service client
        /// on every path.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification()
        {
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null)
            {
                throw new Exception("DeadSession");
            }
            List<PermissionDetail> permissionDetails = new List<PermissionDetail>();
            using (wsMelleTia.wsMelleTiaSoapClient serviciopaw = new wsMelleTia.wsMelleTiaSoapClient())
            {
                var dtPermission = serviciopaw.ConsultarPermisos(0, "ListarPorIdentification", objSesion.IdentificacionUsuario, objSesion.cdgimnasio_MSW);
                if (dtPermission.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtPermission.Rows)
                    {
                        PermissionDetail permissionDetail = new PermissionDetail();
                        // Fields are read by column position (0, 1, 2, 3 and 8), so the service's
                        // column order must stay the same.
                        permissionDetail.idPermissionDetail = Convert.ToInt32(dr[0].ToString());
                        permissionDetail.idRoll = Convert.ToInt32(dr[1].ToString());
                        permissionDetail.idPermission = Convert.ToInt32(dr[2].ToString());
                        permissionDetail.activo = Convert.ToBoolean(dr[3].ToString());
                        permissionDetail.valuePermission = dr[8] == null ? "" : dr[8].ToString();
                        permissionDetails.Add(permissionDetail);
                    }
                }
                else
                {
                    return null;
                }
                return permissionDetails;
            }
        }
        [WebMethod]

        public static string CargaMasivaDeCobrosExcel(string BaseEncoding, DateTime dateFrom, DateTime dateTo, DateTime dateCollect)
        {
            DataTable dtAPL = new DataTable();

            string card = "";
            string message = "";
            DataTable dtAPL2 = new DataTable();
            // This single-column table becomes the reply. Every return path adds at least one row,
            // so the client always gets at least one message.
            dtAPL2.Columns.Add("rpta", typeof(string));

            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("SessionFailed");


            DebitAccountBll obj = new DebitAccountBll(objSesion.cdgimnasio);
            List<eBankCollect> BanksCollect = new List<eBankCollect>();

            int cdgimnasio = objSesion.cdgimnasio;
            String Rpta01 = obj.getCollectDebitAccountBancoConfigurado(cdgimnasio, dateFrom, dateTo, dateCollect);

            if (Rpta01 == "012")
            {
                BanksCollect = obj.getCollectDebitAccountBBVA(cdgimnasio, dateFrom, dateTo, dateCollect);

                if (BanksCollect != null && BanksCollect.Count > 0)
                {
                    DataTable dtBase = new DataTable();
                    // The base is read once from BaseEncoding with the session's gym, user and
                    // branch, then passed to each company's update.
                    dtBase = obj.CargaMasivaCobros(BaseEncoding, objSesion.cdgimnasio, objSesion.IdentificacionUsuario, objSesion.IdSucursal);

                    foreach (var Bank in BanksCollect)
                    {
                        // Each result whose table has rows adds one line built from its first row,
                        // for example "Empresa: North, OK Cantidad: 4". The result table must have
                        // "rpta" and "cantidad" columns. Companies with no result rows add
                        // nothing.
                        dtAPL = updateCollectDownloadBBVA2(Bank, cdgimnasio, dtBase);
                        if (dtAPL != null && dtAPL.Rows.Count > 0)
                        {
                            card = "Empresa: " + Bank.nameGym + ", " + dtAPL.Rows[0]["rpta"].ToString() + " Cantidad: " + dtAPL.Rows[0]["cantidad"].ToString();
                            dtAPL2.Rows.Add();
                            dtAPL2.Rows[dtAPL2.Rows.Count - 1]["rpta"] = card;
                        }
                    }
                    if (dtAPL2 != null && dtAPL2.Rows.Count > 0)
                    {
                        message = dataTableJSON(dtAPL2);
                        return message;
                    }
                    else
                    {
                        // Reached when no company produced a result row, which gives one generic
                        // error message.
                        card = "Ocrrurio un poblema al cobrar";
                        dtAPL2.Rows.Add();
                        dtAPL2.Rows[dtAPL2.Rows.Count - 1]["rpta"] = card;
                        message = dataTableJSON(dtAPL2);
                        return message;
                    }
                }
                else
                {
                    card = "No se encontraron DEBITOS a cobrar";
                    dtAPL2.Rows.Add();
                    dtAPL2.Rows[dtAPL2.Rows.Count - 1]["rpta"] = card;
                    message = dataTableJSON(dtAPL2);
                    return message;
                }
            }
            else
            {
                card = "No se encontro el Banco Configurado";
                dtAPL2.Rows.Add();
                dtAPL2.Rows[dtAPL2.Rows.Count - 1]["rpta"] = card;
                message = dataTableJSON(dtAPL2);
                return message;
            }
        }
        // convierte a datatable a formato json
        public static String dataTableJSON(DataTable dt)
        {
            try
            {
                //Serializando y formateando los datos
                System.Web.Script.Serialization.JavaScriptSerializer jSearializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                jSearializer.MaxJsonLength = Int32.MaxValue;
                List<Dictionary<string, object>> tableRows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row;
                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    tableRows.Add(row);
                }
                return jSearializer.Serialize(tableRows);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        // valida si una cadena solo contiene números
        public static bool SonNumeros(string cadena)
        {
            string stringtolower = cadena;
            // Recorremos cada carácter de la cadena.
            for (int c = 0; c < stringtolower.Length; c++)
            {
                char char22 = stringtolower[c];

                // Comprobamos si el carácter es un número.
                if (!char.IsDigit(char22))
                {
                    // Si el carácter no es un número, devolvemos false.
                    return false;
                }
            }
            // Si todos los caracteres de la cadena son números, devolvemos true.
            return true;
        }
    }
}
