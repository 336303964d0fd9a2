/*
 * Backs the notification admin page. The first load renders the gym dropdown as an HTML string,
 * and two page methods return a gym's message templates and the gym list to client script. Every
 * entry point checks Session["Admin"]: the page redirects to the login page when it is missing,
 * while the page methods throw "SesionMuerta".
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_Notificaciones_Notificacion : System.Web.UI.Page
{
    private ObjSession session_Adm = new ObjSession();

    /// <summary>
    /// Holds the option markup; it stays empty on postbacks because it is only built when the
    /// request is not a postback.
    /// </summary>
    public String dlGymList = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            hdMensajeError.Value = "";
            session_Adm = (ObjSession)Session["Admin"];

            if (Session["Admin"] == null)
            {
                // Redirect with false does not end the request, so the return is what keeps the
                // dropdown code from running.
                Response.Redirect(ResolveUrl("~/Admin/IniciaSesion.aspx"), false);
                return;
            }

            if (!IsPostBack)
            {
                List<gim_gimnasio> listaGimnasios = new List<gim_gimnasio>();
                GimnasioBll gymBll = new GimnasioBll(99);
                listaGimnasios = gymBll.ListaDegimnasios();

                // A leading option with value 0 stands for no selection; gyms 3 "Norte" and 8
                // "Sur" give that option followed by options with value='3' and value='8'.
                dlGymList = "<option value='0'>--Seleccione--</option>";
                foreach (gim_gimnasio item in listaGimnasios)
                {
                    // Names are HTML-encoded so that characters such as < or & show as text; the
                    // numeric cdgimnasio is inserted as is.
                    dlGymList += "<option  value='" + item.cdgimnasio + "'>" + HttpUtility.HtmlEncode(item.gim_nombre_gimnasio) + "</option>";
                }
            }
        }
        catch (System.Exception ex)
        {
            hdMensajeError.Value = ex.Message;
        }
    }

    /// <summary>
    /// Asks ModComPlantillasMsgBll for the templates of the given type that belong to one gym and
    /// returns them unchanged.
    /// </summary>
    private static List<gim_ModCom_plantillasMsg> ListaTemplates(int typeTemplate, int cdgimnasio)
    {
        try
        {
            List<gim_ModCom_plantillasMsg> lstTemplates = new List<gim_ModCom_plantillasMsg>();
            ModComPlantillasMsgBll templatesBLL = new ModComPlantillasMsgBll(99);
            lstTemplates = templatesBLL.GetPlantillasMsgByGym(typeTemplate, cdgimnasio);
            return lstTemplates;
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    private static List<gim_gimnasio> ListaGimnasios()
    {
        try
        {
            List<gim_gimnasio> listaGymnasios = new List<gim_gimnasio>();
            GimnasioBll objGym = new GimnasioBll(99);
            listaGymnasios = objGym.ListaDegimnasios();

            return listaGymnasios;
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    [WebMethod]
    public static List<gim_ModCom_plantillasMsg> CargarTemplates(int typeTemplate, int cdgimnasio)
    {
        List<gim_ModCom_plantillasMsg> lstTemplates = new List<gim_ModCom_plantillasMsg>();
        ObjSession session_Adm = new ObjSession();

        try
        {
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                // Throwing makes the page method fail, so the client receives an error instead of
                // an empty list.
                throw new Exception("SesionMuerta");
            }
            else
            {
                lstTemplates = ListaTemplates(typeTemplate, cdgimnasio);
            }
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

        return lstTemplates;
    }

    [WebMethod]
    public static List<gim_gimnasio> CargarGimnasios()
    {
        List<gim_gimnasio> lstGimnasios = new List<gim_gimnasio>();
        ObjSession session_Adm = new ObjSession();

        try
        {
            session_Adm = (ObjSession)HttpContext.Current.Session["Admin"];

            if (session_Adm == null)
            {
                throw new Exception("SesionMuerta");
            }
            else
            {
                lstGimnasios = ListaGimnasios();
            }
        }
        catch (System.Exception ex)
        {
            throw ex;
        }

        return lstGimnasios;
    }
}
