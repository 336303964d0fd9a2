/*
 * Records a payment result that arrives in the query string as a transaction header row and one
 * detail row. Page_Load checks that the required parameters are present, reads them and turns the
 * gym and branch codes into integers. It then rejects empty or zero values, builds both entities
 * linked by a newly generated referencia and passes them to InsertTransaction. Every failure,
 * whether in validation or in the insert, ends up in the catch of Page_Load, which only logs it,
 * so the request completes the same way either way.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.DAL;

public partial class RespuestaPagoPOST : System.Web.UI.Page
{
    Errores.dLogs error = new Errores.dLogs();
    Funciones fun = new Funciones();
    protected void Page_Load(object sender, EventArgs e)
    {
        int cdgimnasio = 0;
        try
        {
            //VALIDACIONES DE PARAMETROS
            error.EscribirError("Inicia transacción.");
            // The presence checks must run before the values are read further down, because
            // calling ToString on a missing parameter would throw a NullReferenceException.
            if (Request.QueryString["referencia"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro referencia.Identificacion Cliente: " + Request.QueryString["referencia"]);
            // nrotransaccion is optional: when it is missing or empty it becomes "0".
            string transaccion;            if (Request.QueryString["nrotransaccion"] == "" || Request.QueryString["nrotransaccion"] == null) transaccion = "0"; else { transaccion = Request.QueryString["nrotransaccion"].ToString(); };
            if (Request.QueryString["moneda"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro moneda.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (Request.QueryString["respuesta"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro valor.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (Request.QueryString["cuentanro"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro cuentanro.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (Request.QueryString["metodousado"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro metodousado.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            // autorizacion is optional as well and falls back to an empty string.
            string autorizacion; if (Request.QueryString["autorizacion"] == "" || Request.QueryString["autorizacion"] == null) autorizacion = ""; else { autorizacion = Request.QueryString["autorizacion"].ToString(); };
            
            if (Request.QueryString["extra3"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro extra3(sucursal).Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (Request.QueryString["cdgimnasio"] == null) throw new Exception("No se puede almacenar la transacción porque no se encontró el parámetro cdgimnasio.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());

            //OBTENCION DE PARAMETROS
            string cdgim = Request.QueryString["cdgimnasio"].ToString();
            // The gym code goes through fun.extraerNumeros before the integer conversion, and a
            // result of 0 is rejected by a later check.
            cdgimnasio = Convert.ToInt32(fun.extraerNumeros(cdgim));
            // Dots are removed from the client identification, so "1.234.567" is stored as
            // "1234567".
            string identificacionCliente =Request.QueryString["referencia"].ToString().Replace(".", "");
            // The referencia stored on both rows is not the query-string referencia. It is built
            // from the current time to hundredths of a second (a 16-digit text) followed by the
            // gym code.
            string referencia = DateTime.Now.ToString("yyyyMMddHHmmssff") + cdgimnasio.ToString();
            string transactionId = transaccion;
            string moneda = Request.QueryString["moneda"].ToString();
            // valor has no presence check, but Convert.ToDecimal of a null string returns 0, so a
            // missing value is caught by the valor == 0 check below. Parsing follows the server's
            // current culture.
            decimal valor =Convert.ToDecimal( Request.QueryString["valor"]);
            string codigoRespuesta = Request.QueryString["respuesta"].ToString();
            string token =Request.QueryString["cuentanro"].ToString();
            string metodoUsado= Request.QueryString["metodousado"].ToString();
            string autorizacionCUS = autorizacion;
            string str_cdgsucursal = Request.QueryString["extra3"].ToString();
            int cdgsucursal = Convert.ToInt32(fun.extraerNumeros(str_cdgsucursal));


            //INGRESO DE PARAMETROS
            if (String.IsNullOrEmpty(referencia.Trim())) throw new Exception("No se puede almacenar la transacción porque el parámetro referencia está vacío.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (String.IsNullOrEmpty(moneda.Trim())) throw new Exception("No se puede almacenar la transacción porque el parámetro moneda está vacío.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            // This single check covers both a missing valor and an explicit zero.
            if (valor == 0) throw new Exception("No se puede almacenar la transacción porque el parámetro valor está vacío.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (String.IsNullOrEmpty(token.Trim())) throw new Exception("No se puede almacenar la transacción porque el parámetro cuentanro está vacío.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (String.IsNullOrEmpty(metodoUsado.Trim())) throw new Exception("No se puede almacenar la transacción porque el parámetro metodousado está vacío.");
            // Zero here means the gym code could not be turned into a non-zero integer, and the
            // same rule applies to the branch code on the next check.
            if (cdgimnasio == 0) throw new Exception("No se puede almacenar la transacción porque el parámetro gimnasio está vacío.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());
            if (cdgsucursal == 0) throw new Exception("No se puede almacenar la transacción porque el parámetro extra3 está vacío.Identificacion Cliente: " + Request.QueryString["referencia"].ToString());

            // The header row records the gateway's response code as tran_strEstado. Fields the
            // callback does not supply are set to empty strings rather than left null.
            PEL_Transaccion Transaction = new PEL_Transaccion();
            Transaction.cdgimnasio = cdgimnasio;
            Transaction.tran_bitUsada = false;
            Transaction.tran_dtmFecha = DateTime.Now;
            // A transaction id that fun.IsNumeric2 rejects is stored as 1 in the integer column,
            // while strTransactionId keeps the raw text, so "AB12" gives 1 and "AB12". The default
            // "0" gives 0.
            Transaction.tran_intTransactionId = fun.IsNumeric2(transactionId.ToString()) ? Convert.ToInt32(transactionId) : 1;
            Transaction.strTransactionId = transactionId.ToString();
            Transaction.tran_modificado = 1;
            Transaction.tran_strAutorizacion_CUS = autorizacionCUS;
            Transaction.tran_strCodigoFranquicia = "";
            Transaction.tran_strEstado = codigoRespuesta;
            Transaction.tran_strMedioPago = metodoUsado;
            Transaction.tran_strNombreBanco = "";
            Transaction.tran_strReasonCode = "";
            Transaction.tran_strReasonText = "";
            Transaction.tran_strReferencia = referencia;
            Transaction.tran_strTipoMoneda = moneda;
            Transaction.tran_strTipoPago = "";
            Transaction.tran_strTokenUtilizado = token;

            // The detail row is tied to the header only through FK_strReferencia, which is set to
            // the same generated referencia.
            PEL_TransaccionDetalle TransactionDet = new PEL_TransaccionDetalle();
            TransactionDet.cdgimnasio = cdgimnasio;
            // The full amount goes into both the _CI and the _SI value fields, and the additional
            // amounts are zero.
            TransactionDet.det_dcmValor_CI = valor;
            TransactionDet.det_dcmValor_SI = valor;
            TransactionDet.det_dcmValorAdi_CI = 0;
            TransactionDet.det_dcmValorAdi_SI = 0;
            TransactionDet.det_dtmFechaInicio = DateTime.Now;
            // No plan is known from this callback, so the plan id is 0 and the plan, branch-name
            // and purchase-type texts are empty.
            TransactionDet.det_intIdPlan = 0;
            TransactionDet.det_modificado = 1;
            TransactionDet.det_strCodigoReferido = "";
            TransactionDet.det_strCorreoMembresia = "";
            TransactionDet.det_strIdentificacion = identificacionCliente;
            TransactionDet.det_strIdentificacionMemb = "";
            TransactionDet.det_strNombrePlan = "";
            TransactionDet.det_strNombreSucursal = "";
            TransactionDet.det_strTipoCompra = "";
            TransactionDet.FK_strReferencia = referencia;
            TransactionDet.det_intIdSucursal = cdgsucursal;

            error.EscribirError("Procesando la transacción Referencia: " + referencia + " TransactionId: "+ transactionId+".");
            // The bool returned here is ignored because InsertTransaction reports failure by
            // throwing.
            InsertTransaction(Transaction, TransactionDet);
            error.EscribirError("Finzalizó correctamente la transacción Referencia: " + referencia + " TransactionId: " + transactionId+".");
        }
        catch (Exception Ex)
        {
            // The exception is only logged. Nothing is rethrown and no error status is set, so the
            // caller cannot tell success from failure.
            error.EscribirError(Ex);
        }

    }

    /// <summary>
    /// Inserts the header and then the detail through one data context chosen by the gym code. Each
    /// row gets its own SubmitChanges, so the header is saved before the detail that references it.
    /// </summary>
    public bool InsertTransaction(PEL_Transaccion Transaction, PEL_TransaccionDetalle TransactionDet)
    {        
        try
        {
            using (AbstractEntityDataContext aEDC = new AbstractEntityDataContext(Transaction.cdgimnasio))
            {
                // A CommandTimeout of 0 removes the time limit on the commands this context sends.
                aEDC.CommandTimeout = 0;
                // tran_modificado and det_modificado are set to 1 here even if the caller set them
                // already, so every row written by this method carries that flag.
                Transaction.tran_modificado = 1;
                // Both rows get the same bits_replica string.
                Transaction.bits_replica = "111111111111111111111111111111";
                aEDC.PEL_Transaccion.InsertOnSubmit(Transaction);
                aEDC.SubmitChanges();

                TransactionDet.det_modificado = 1;
                TransactionDet.bits_replica = "111111111111111111111111111111";
                aEDC.PEL_TransaccionDetalle.InsertOnSubmit(TransactionDet);
                aEDC.SubmitChanges();
                return true;
            }

        }
        catch (Exception Ex) { throw new Exception("No se pudo insertar la transacción " +Transaction.tran_strReferencia +  " ex: " + Ex.Message); }

    }
}
