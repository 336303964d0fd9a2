/*
 * Serves the global list of payment gateways to client script through page methods. Each public
 * WebMethod first requires an admin object under Session["Admin"] and throws "SessionFailed" when
 * it is missing. It then hands off to a private static overload of the same name, which builds a
 * PaymentGateway entity and calls PaymentGatewayBll. The public and private methods share names
 * and differ only in parameters, so C# overload resolution picks the private one from the extra
 * user argument. The audit user always comes from the session's NombreUsuario, never from the
 * caller, and a gateway cannot be deleted while any gym still references it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;

public partial class Admin_PaymentGateway_PaymentGateway : System.Web.UI.Page
{
    /// <summary>
    /// Does no work; static page methods run without this page's lifecycle, so each WebMethod
    /// checks the session itself.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Returns whatever PaymentGatewayBll.getPaymentGateway() yields, unfiltered; the list created
    /// first is immediately replaced by that result.
    /// </summary>
    private static List<PaymentGateway> getListPaymentGateway()
    {
        try
        {
            List<PaymentGateway> listMetodosPago = new List<PaymentGateway>();
            PaymentGatewayBll paymentBll = new PaymentGatewayBll();
            listMetodosPago = paymentBll.getPaymentGateway();

            return listMetodosPago;
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Builds a new gateway with only the name, creation time and creating user filled in and Del
    /// set to false, and returns the BLL's success flag.
    /// </summary>
    private static bool savePaymentGateway(string description, string user)
    {
        try
        {
            PaymentGatewayBll paymentBll = new PaymentGatewayBll();

            PaymentGateway paymentGateway = new PaymentGateway();
            paymentGateway.Name = description;
            paymentGateway.DateCreation = DateTime.Now;
            paymentGateway.UserCreation = user;
            paymentGateway.Del = false;

            return paymentBll.savePaymentGateway(paymentGateway);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Sends a partial entity whose creation fields stay at their defaults; only Name, the id, the
    /// modification stamp and Del=false carry values, and which columns get written depends on
    /// PaymentGatewayBll.updatePaymentGateway.
    /// </summary>
    private static bool updatePaymentGateway(string description, int id, string user)
    {
        try
        {
            PaymentGatewayBll paymentBll = new PaymentGatewayBll();
            PaymentGateway paymentGateway = new PaymentGateway();

            paymentGateway.Name = description;
            paymentGateway.PaymentGatewayID = id;
            paymentGateway.DateModification = DateTime.Now;
            paymentGateway.UserModification = user;
            paymentGateway.Del = false;

            return paymentBll.updatePaymentGateway(paymentGateway);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Loads the stored record first, so the BLL receives its saved values plus the new
    /// modification stamp.
    /// </summary>
    private static bool deletePaymentGateway(int id, string user)
    {
        try
        {
            PaymentGatewayBll paymentBll = new PaymentGatewayBll();
            PaymentGateway paymentGateway = new PaymentGateway();

            paymentGateway = paymentBll.getPaymentGateway(id);

            GimnasioBll gimnasioBll = new GimnasioBll(99);
            List<gim_gimnasio> lstGyms = new List<gim_gimnasio>();

            // Any gym still linked to this gateway blocks the delete; a null or empty list lets it
            // proceed to the existence check.
            lstGyms = gimnasioBll.ListaDegimnasiosByPaymentGateway(id);
            if(lstGyms!=null)
            {
                if(lstGyms.Count>0)
                {
                    string gyms = "";
                    foreach (var item in lstGyms)
                    {
                        // Each name gets a trailing comma, so gyms A and B produce "A,B," inside
                        // the message.
                        gyms += item.gim_nombre_gimnasio + ",";
                    }

                    throw new Exception("No se puede eliminar debido a que los gimnasios:" + gyms + " estan asociados a esta pasarela");
                }
            }
            

            // A null lookup means no gateway has this id, and that is reported as an exception
            // rather than as false.
            if (paymentGateway != null)
            {
                paymentGateway.DateModification = DateTime.Now;
                paymentGateway.UserModification = user;

                return paymentBll.deletePaymentGateway(paymentGateway);
            }
            else
            {
                throw new Exception("No existe pasarela con este código");
            }
            
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [System.Web.Services.WebMethod]
    public static List<PaymentGateway> getPaymentGateway()
    {
        try
        {
            ObjSession session_Adm = new ObjSession();

            // The ObjSession constructed just above is discarded; only the cast Session["Admin"]
            // value matters, and null means no admin is logged in.
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }

            return getListPaymentGateway();
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }

    [System.Web.Services.WebMethod]
    public static bool savePaymentGateway(string description)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }

            // Passing the session user selects the private two-argument overload.
            return savePaymentGateway(description, session_Adm.NombreUsuario);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [System.Web.Services.WebMethod]
    public static bool updatePaymentGateway(string description, int id)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }

            return updatePaymentGateway(description, id, session_Adm.NombreUsuario);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [System.Web.Services.WebMethod]
    public static bool deletePaymentGateway(int id)
    {
        try
        {
            ObjSession session_Adm = new ObjSession();

            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                throw new Exception("SessionFailed");
            }

            // Messages thrown inside the private overload, such as the linked-gyms refusal, reach
            // the client as the page method's failure.
            return deletePaymentGateway(id, session_Adm.NombreUsuario);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

    }
}
