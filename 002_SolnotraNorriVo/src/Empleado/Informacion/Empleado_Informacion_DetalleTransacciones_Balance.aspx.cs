/*
 * Records one approved recurring debit charge for a client by building a transaction header and
 * its detail line, then storing both through PEL_TransaccionesBll. The header gets a reference
 * built from the current time and the account ids, plus fixed approval text, currency and state.
 * The detail links back through that reference and carries branch, plan, amounts and a start date.
 * Promotion, agreement and campaign codes are kept only if their lookups find a match.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorriVo.Core.Entidades;
using Openpay;
using Solnotra.NorriVo.AppCode;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using Microsoft.Reporting.WebForms;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_DetalleTransacciones : System.Web.UI.Page
    {
        #region Metodos
        /// <summary>
        /// Returns the generated reference so the caller can link to the stored transaction. The
        /// insert happens inside, so each call writes a new pair of records.
        /// </summary>
        private static string createTransacctionCollectAPPROVED_BBVA(eValuePlan values, int cdgimnasio, eDebitAccount debitAccount, eAccountDebitAccount account, DateTime dtCollect)
        {
            PEL_Transaccion pel_transaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle pel_transacciondetalle = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll pel_transbll = new PEL_TransaccionesBll(cdgimnasio);
            // Null and empty ClientID_Autoregistro both fall back to debitAccount.clientID. Only a
            // non-empty value is used in the reference.
            if (account.ClientID_Autoregistro != null)
            {
                if (account.ClientID_Autoregistro != "")
                {

                    // The reference is a 12-digit timestamp followed by the debit account id,
                    // cdgimnasio and the client id, with no separators. For example, ids 57 and 3
                    // with client "1020" append "5731020" after the timestamp.
                    var confirmation = DateTime.Now.ToString("yyMMddHHmmss") + debitAccount.accountDebitAccountID.ToString() + cdgimnasio + account.ClientID_Autoregistro;
                    pel_transaccion.tran_strReferencia = confirmation.ToString();
                }
                else
                {
                    var confirmation = DateTime.Now.ToString("yyMMddHHmmss") + debitAccount.accountDebitAccountID.ToString() + cdgimnasio + debitAccount.clientID;
                    pel_transaccion.tran_strReferencia = confirmation.ToString();
                }

            }
            else
            {
                var confirmation = DateTime.Now.ToString("yyMMddHHmmss") + debitAccount.accountDebitAccountID.ToString() + cdgimnasio + debitAccount.clientID;
                pel_transaccion.tran_strReferencia = confirmation.ToString();
            }

            Funciones funciones = new Funciones();

            // If Funciones.IsNumeric2 rejects the account id text, the numeric transaction id
            // falls back to 1. The string copy below still keeps the real id.
            pel_transaccion.tran_intTransactionId = funciones.IsNumeric2(account.accountDebitAccountID.ToString()) ? Convert.ToInt32(account.accountDebitAccountID) : 1;
            pel_transaccion.strTransactionId = account.accountDebitAccountID.ToString();
            pel_transaccion.tran_strAutorizacion_CUS = "";
            pel_transaccion.tran_strCodigoFranquicia = "";
            pel_transaccion.tran_strReasonCode = "";
            pel_transaccion.tran_strReasonText = "La transacción se encuentra aprobada";
            pel_transaccion.tran_strNombreBanco = "";
            pel_transaccion.tran_strTipoMoneda = "COP";
            // The account id also fills the token field, so header ids, token and reference all
            // trace back to the same debit account.
            pel_transaccion.tran_strTokenUtilizado = account.accountDebitAccountID.ToString();
            pel_transaccion.tran_strMedioPago = "DC";
            pel_transaccion.tran_strTipoPago = "RECURRENTE DC";
            pel_transaccion.tran_dtmFecha = DateTime.Now;
            pel_transaccion.tran_strEstado = "APPROVED DC";
            pel_transaccion.tran_bitUsada = true;
            pel_transaccion.tran_modificado = 1;
            pel_transaccion.cdgimnasio = cdgimnasio;
            pel_transaccion.bits_replica = "111111111111111111111111111111";

            // The detail is tied to its header only through this shared reference, so it must be
            // set after the reference above.
            pel_transacciondetalle.FK_strReferencia = pel_transaccion.tran_strReferencia;

            // This uses the same null-or-empty fallback as the reference, but it reads clientID
            // from account rather than debitAccount.
            if (account.ClientID_Autoregistro != null)
            {
                if (account.ClientID_Autoregistro != "")
                {
                    pel_transacciondetalle.det_strIdentificacion = account.ClientID_Autoregistro;
                }
                else
                {
                    pel_transacciondetalle.det_strIdentificacion = account.clientID;
                }
            }
            else
            {
                pel_transacciondetalle.det_strIdentificacion = account.clientID;
            }

            pel_transacciondetalle.det_strTipoCompra = "PAGO DC";
            pel_transacciondetalle.det_intIdSucursal = debitAccount.branchID;
            pel_transacciondetalle.det_strNombreSucursal = debitAccount.branchName;
            pel_transacciondetalle.det_intIdPlan = debitAccount.planID;
            pel_transacciondetalle.det_strNombrePlan = debitAccount.planName;
            // The plan, additional, admin and DA commission amounts are copied from values as
            // pairs. _SI takes the WithoutIva figure and _CI the WithIva one.
            pel_transacciondetalle.det_dcmValor_SI = values.valuePlanWithoutIva;
            pel_transacciondetalle.det_dcmValor_CI = values.valuePlanWithIva;
            pel_transacciondetalle.det_dcmValorAdi_SI = values.valueAdditionalPaymentWithoutIva;
            pel_transacciondetalle.det_dcmValorAdi_CI = values.valueAdditionalPaymentWithIva;
            // The start date comes from calculateInitDate using the client, the collection date
            // and cdgimnasio, not from the current time.
            pel_transacciondetalle.det_dtmFechaInicio = calculateInitDate(debitAccount.clientID, dtCollect, cdgimnasio);
            pel_transacciondetalle.det_strIdentificacionMemb = "";
            pel_transacciondetalle.det_strCorreoMembresia = "";
            pel_transacciondetalle.det_modificado = 1;
            pel_transacciondetalle.cdgimnasio = cdgimnasio;
            pel_transacciondetalle.bits_replica = "111111111111111111111111111111";

            //actualización de la comisión del administrador
            pel_transacciondetalle.det_intAdminCashingId = null;
            pel_transacciondetalle.det_dcmValorAdmin_SI = values.valueAdminPaymentWithoutIva;
            pel_transacciondetalle.det_dcmValorAdmin_CI = values.valueAdminPaymentWithIva;

            pel_transacciondetalle.det_dcmCommissionValueDA_SI = values.valueCommissionDAWithoutIVA;
            pel_transacciondetalle.det_dcmCommissionValueDA_CI = values.valueCommissionDAWithIVA;

            //ProgramActividadBll
            ModComProgramActividadBll programActividadbll = new ModComProgramActividadBll(cdgimnasio);
            // All three lookups run on every call, even when a code is empty. Each result only
            // decides whether its code is copied below.
            gim_ModCom_Det modComDet = programActividadbll.Getgim_ModCom_Det_CodigoPromocion(debitAccount.clientID, debitAccount.strCodigoPromoActividad);
            //Convenios
            EmpresasClientesBll empresasClientesbll = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes empresas = new gim_empresasclientes();
            empresas = empresasClientesbll.getEmpresaByPromocionalCode(debitAccount.strCodigoPromoConvenio, cdgimnasio);
            //Campañas
            gim_Campanas campana = new gim_Campanas();
            CampanasBLL campanasbll = new CampanasBLL(cdgimnasio);
            campana = campanasbll.consultarCampana(cdgimnasio, debitAccount.strCodigoPromoCampana);
            // A code whose lookup returns null leaves its detail field unset, so unmatched codes
            // are not stored.
            if (modComDet != null)
            {
                pel_transacciondetalle.det_strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
            }
            if (empresas != null)
            {
                pel_transacciondetalle.det_strCodigoConvenio = debitAccount.strCodigoPromoConvenio;
            }
            if (campana != null)
            {
                pel_transacciondetalle.det_strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;
            }

            // Header and detail are passed to the insert together, after every field has been
            // filled.
            pel_transbll.InsertTransaction(pel_transaccion, pel_transacciondetalle);

            return pel_transaccion.tran_strReferencia;
        }
        #endregion
    }
}
