/*
 * When the session's stored PayU reference matches the requested one, rebuilds PayU payment data
 * from the stored transaction. getSessionPAYU checks the session first. loadPaymentPayU then reads
 * the transaction and its detail by reference and gym code, finds the client by the detail's
 * identification, and fills a DatosPago that seeds PaymentDataPayU.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public class PaymentGateway_PAYU_PAYUCollect : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }




    /// <summary>
    /// The header row supplies only cdgimnasio. Amounts, branch, plan and start date come from the
    /// detail row, and description and currency are fixed values.
    /// </summary>
    private static PaymentDataPayU loadPaymentPayU(string reference, int cdgimnasio,bool renueve)
    {
        DatosPago payment=new DatosPago();
        PEL_TransaccionDetalle td = new PEL_TransaccionDetalle();
        PEL_Transaccion ts = new PEL_Transaccion();
        PEL_TransaccionesBll tsdk = new PEL_TransaccionesBll(cdgimnasio);
        ts = tsdk.GetTransactionByReferencia(reference,cdgimnasio);
        td = tsdk.GetTransactionDetalleByReferencia(reference, cdgimnasio);
        gim_clientes cliente = new gim_clientes();
        ClientesBll cliProc = new ClientesBll(cdgimnasio);
        cliente = cliProc.GetClienteByIdentificacionYGym(td.det_strIdentificacion, cdgimnasio);

        payment.cdgimnasio = ts.cdgimnasio;
        payment.idBranch = td.det_intIdSucursal;
        payment.totalValue = td.det_dcmValor_CI;
        payment.value_SI = td.det_dcmValor_SI;
        payment.valueAdi_SI = td.det_dcmValorAdi_SI;
        payment.description = "UNICO";
        payment.reference = reference;
        payment.currency = "COP";
        payment.email = cliente.cli_mail;
        payment.automaticDebit = 1;
        payment.initDate = Convert.ToDateTime(td.det_dtmFechaInicio);
        payment.idPlan = td.det_intIdPlan;
        payment.idClient = td.det_strIdentificacion;
        payment.nameClient = cliente.cli_nombres;
        PaymentDataPayU sessionPAyu = new PaymentDataPayU(payment,renueve);
        // A null address or phone becomes an empty string.
        sessionPAyu.billingAddress =cliente.cli_direccio==null?"": cliente.cli_direccio;
        sessionPAyu.payerPhone =cliente.cli_celular == null ? "" : cliente.cli_celular;

        return sessionPAyu;
    }

    /// <summary>
    /// EnableSession lets this static page method read HttpContext.Current.Session.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static PaymentDataPayU getSessionPAYU(int cdgimnasio, string reference, bool rn)
    {
        // A missing session entry casts to null, so the method returns null unless the stored
        // reference equals the requested one.
        if ((string)HttpContext.Current.Session["ReferenciaPAYU"] != reference) return null;
        return loadPaymentPayU(reference, cdgimnasio,rn);
    }



}
