/*
 * Serves a billing page's dropdowns through two session-enabled page methods that return JSON
 * lists, one of payment forms and one of client companies. Both take the same path: read the
 * employee session, stop when it is gone, take the gym code from the session, ask the matching
 * business-layer object for its dropdown entries, and sort them by description before returning.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Services;
using System.Collections.Generic;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System.Data.SqlClient;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Modulo {
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page {
        #region GetDatosEmpresa
        /// <summary>
        /// EnableSession lets this static method read HttpContext.Current.Session; the session
        /// lookup below depends on it.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession=true)]
        [ScriptMethod(ResponseFormat=ResponseFormat.Json)]
		public static List<DropDownInfoEntityString> GetlistFormaPago(int cdgimnasio)
		{
            // The payment forms are the session's gym's, whatever gym the caller names.
            ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing employee session ends the call with an exception whose message is
            // DeadSession, before any data is read.
            if (session == null) { throw new Exception("DeadSession"); }
            cdgimnasio = session.cdgimnasio;
            Funciones Oiden = new Funciones();
            
            List<DropDownInfoEntityString> lstdrop = new List<DropDownInfoEntityString>();

            FormasPagoBll bll = new FormasPagoBll(cdgimnasio);
            lstdrop = bll.GetDropDownListInfo(cdgimnasio);
            // OrderBy is stable, so entries with equal descriptions keep the business layer's
            // order; for example "Tarjeta", "Efectivo" come back as "Efectivo", "Tarjeta".
            List<DropDownInfoEntityString> lstdrops = lstdrop.OrderBy(o => o.Description).ToList();



            return lstdrops;
			
		} 
        #endregion

        [System.Web.Services.WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static List<DropDownInfoEntityString> GetlistEmpresasCliente(int cdgimnasio)
        {
            // The client companies are the session's gym's, whatever gym the caller names.
            ObjSession session = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Same DeadSession check as the payment-form method.
            if (session == null) { throw new Exception("DeadSession"); }
            cdgimnasio = session.cdgimnasio;
            Funciones Oiden = new Funciones();
            
            List<DropDownInfoEntityString> lstdrop = new List<DropDownInfoEntityString>();

            EmpresasClientesBll bll = new EmpresasClientesBll(cdgimnasio);
            lstdrop = bll.GetDropDownListInfoFact(cdgimnasio);
            // Sorted the same way as the payment forms.
            List<DropDownInfoEntityString> lstdrops = lstdrop.OrderBy(o => o.Description).ToList();

            return lstdrops;
            
        }


    }

}
