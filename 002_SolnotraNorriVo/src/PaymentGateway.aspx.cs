/*
 * Manages payment gateway settings per gym through page methods: listing a gym's gateways,
 * creating one, editing one and fetching one for editing. Each public method requires
 * Session["Admin"] and throws "SessionFailed" when it is missing. It then delegates to a private
 * static helper that builds PaymentGatewayBll with the gym id, so each call works against that
 * gym. On save and edit, the user on the incoming ePaymentGateway is overwritten with the
 * session's NombreUsuario before it reaches the BLL.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_PaymentGateway : System.Web.UI.Page
{
    private ObjSession session_Adm = new ObjSession();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The session check runs only on the first GET; postbacks skip it and rely on the page
        // methods' own checks.
        if (!IsPostBack)
        {
            session_Adm = (ObjSession)Session["Admin"];

            if (Session["Admin"] == null)
            {
                // Redirect with false leaves the request running, so the return stops any further
                // work in this handler.
                Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                return;
            }
        }
    }

    [System.Web.Services.WebMethod]
    public static List<ePaymentGateway> getPaymentsGateway(int gymID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }

            return getListPaymentGateway(gymID);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }

    private static List<ePaymentGateway> getListPaymentGateway(int cdgimnasio)
    {
        try
        {
            // The gym id is given both to the constructor and to the query.
            PaymentGatewayBll paymentBll = new PaymentGatewayBll(cdgimnasio);

            return paymentBll.getePaymentGateway(cdgimnasio);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [System.Web.Services.WebMethod]
    public static void savePaymentGatewayAdmin(ePaymentGateway paymentGateway)
    {
        ObjSession session_Adm = new ObjSession();

        try
        {
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
                throw new Exception("SessionFailed");

            // Any user value sent by the client is replaced here, so the audit user always comes
            // from the session.
            paymentGateway.user = session_Adm.NombreUsuario;

            savePaymentGateway(paymentGateway);

        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }

    private static void savePaymentGateway(ePaymentGateway paymentGateway)
    {
        try
        {
            // The BLL is bound to the gym carried by the entity itself, so the caller must set
            // cdgimnasio.
            PaymentGatewayBll paymentBll = new PaymentGatewayBll(paymentGateway.cdgimnasio);
            paymentBll.saveNewPaymentGateway(paymentGateway);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [System.Web.Services.WebMethod]
    public static void saveEditPaymentGatewayAdmin(ePaymentGateway paymentGateway)
    {
        ObjSession session_Adm = new ObjSession();

        try
        {
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
                throw new Exception("SessionFailed");

            paymentGateway.user = session_Adm.NombreUsuario;

            saveEditPaymentGateway(paymentGateway);

        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }

    private static void saveEditPaymentGateway(ePaymentGateway paymentGateway)
    {
        try
        {
            PaymentGatewayBll paymentBll = new PaymentGatewayBll(paymentGateway.cdgimnasio);
            paymentBll.saveEditPaymentGateway(paymentGateway);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [System.Web.Services.WebMethod]
    public static ePaymentGateway getDataPaymentGatewayAdmin(int gymID, int paymentGatewayID)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
                throw new Exception("SessionFailed");

            return getDataPaymentGateway(gymID, paymentGatewayID);

        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }

    private static ePaymentGateway getDataPaymentGateway(int cdgimnasio, int paymentGatewayID)
    {
        try
        {
            PaymentGatewayBll paymentBll = new PaymentGatewayBll(cdgimnasio);

            // The BLL takes the gateway id first and the gym id second, the reverse of this
            // method's parameter order.
            return paymentBll.getDataPaymentGateway(paymentGatewayID, cdgimnasio);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }
}
