/*
 * Serves the mobile app log report through two static web methods that read the employee session
 * and query LogAppMobileBLL for that gym. LoadDataReport checks the session, both date strings and
 * their order before querying a date range, while GetLogsFromServer queries one client on one
 * date. Both return null instead of an empty list when nothing matches.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Solnotra.NorriVo.Informes.AppMobile
{
    public partial class RptLogsAppMobile : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        [WebMethod]
        public static List<eLogAppMobile> LoadDataReport(string clientIdentify, string startDate, string endDate)
        {
            ObjSession _objSession = new ObjSession();
            LogAppMobileBLL selectReportBLL = new LogAppMobileBLL();
            List<eLogAppMobile> listData = new List<eLogAppMobile>();
            _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];            

            //Campos obligatorios
            if (_objSession == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }
            if (String.IsNullOrEmpty(startDate) || String.IsNullOrEmpty(endDate))
            {
                throw new Exception("Debe ingresar un rango de fechas para poder consultar los planes nuevos, renovados y continuos.");
            }

            // Convert.ToDateTime parses with the server's current culture, so the client must send
            // dates in that format; an unparsable string throws a FormatException.
            DateTime startD = Convert.ToDateTime(startDate);
            DateTime endD = Convert.ToDateTime(endDate);

            if (startD > endD)
            {
                throw new Exception("La Fecha de Inicio debe ser menor o igual que la Fecha Fin, por favor verifique e intente nuevo.");
            }

            listData = selectReportBLL.selectDataReport(_objSession.cdgimnasio,startD, endD, clientIdentify);

            // An empty result is returned as null, so the client must handle null rather than an
            // empty array.
            if (listData.Count > 0)
                return listData;
            else return null;
        }


        [WebMethod]
        public static List<global::NorriVo.Core.DAL.LogAppMobile> GetLogsFromServer(string clientId , string date) {
            ObjSession _objSession = new ObjSession();
            LogAppMobileBLL selectReportBLL = new LogAppMobileBLL();
            List<global::NorriVo.Core.DAL.LogAppMobile> listData = new List<global::NorriVo.Core.DAL.LogAppMobile>();
            _objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            
            // The date is parsed before the session check, so a bad date string throws a
            // FormatException even when no one is logged in.
            DateTime Fecha = Convert.ToDateTime( date );
            
            // Campos obligatorios
            if ( _objSession == null )
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            listData = selectReportBLL.selectLogsByGym( _objSession.cdgimnasio , clientId , Fecha );
            
            if (listData.Count > 0)
                return listData;
            else
                return null;
        }

    }
}
