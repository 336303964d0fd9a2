/*
 * Serves the points-program report page and its page methods. Page_Load only checks for a
 * logged-in employee and throws "SessionFailed" if there is none. The client script loads the
 * branch and points-program dropdowns through web methods, then calls GetProgramaPuntos, which
 * requires both dates and turns each result row into an eProgramaPuntos object. Each web method
 * reads Session["Empleado"] and throws "DeadSession" when it is missing.
 */
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Informes
{
    using NorriVo = global::NorriVo;
    public class InformeProgramadePuntos : System.Web.UI.Page
    {
        /// <summary>
        /// These public fields are never assigned in this class, so they keep their initial values.
        /// </summary>
        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];
            if (objSession == null)
            {
                // A page request without a session fails with an exception here instead of
                // rendering.
                throw new Exception("SessionFailed");
            }
        }

        [WebMethod]
        public static List <DropDownInfoEntityString> CargarSucursales()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<DropDownInfoEntityString> list = new List<NorriVo.Core.Entidades.DropDownInfoEntityString>();
            List<DropDownInfoEntityString> lsAO = new List<DropDownInfoEntityString>();

          
            int cdgimnasio = objSession.cdgimnasio;            
            var userbranch = new SucursalesIngresoUsrBll(cdgimnasio);

            var funciones = new NorriVo.Core.BLL.SucursalesBll(cdgimnasio);
            list = funciones.GetDropDownListInfo(cdgimnasio);
            lsAO = list.OrderBy(o => o.Description).ToList();
           

            return lsAO;
        }


        [WebMethod]
        public static List<eProgramaPuntos> GetProgramaPuntos(string branchId , string fechaInicial, string FechaFinal , string ProgramaPuntos,
            string AcumulaPor, string estado)
        {
            var objDt = new DataTable();
            DateTime dtInicio, dtFinal;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }

            // Both dates are required; null or empty text throws before anything is parsed.
            if (String.IsNullOrEmpty(fechaInicial) || String.IsNullOrEmpty(FechaFinal))
            {
                throw new Exception("Debe ingresar las fechas para realizar la consulta.");
            }

            // The dates are parsed with the server's current culture, and any time part is kept
            // and passed on to the query.
            dtInicio = Convert.ToDateTime(fechaInicial);
            dtFinal = Convert.ToDateTime(FechaFinal);


            List<eProgramaPuntos> list = new List<eProgramaPuntos>();
            var InformeBll = new NorriVo.Core.BLL.InformeBll(objSession.cdgimnasio);
        
            // branchId, AcumulaPor, ProgramaPuntos and estado are forwarded as received.
            objDt = InformeBll.GetProgramaPuntos(objSession.cdgimnasio, branchId, dtInicio, dtFinal, AcumulaPor, ProgramaPuntos, estado);

            if (objDt != null)
            {
                if (objDt.Rows.Count > 0)
                {
                    foreach (DataRow row in objDt.Rows)
                    {
                        eProgramaPuntos obj = new eProgramaPuntos();
                        obj.nombrePrograma = row["Programa"].ToString();
                        // Puntos and FechaInicio must not be database nulls, because Convert
                        // throws InvalidCastException on DBNull.
                        obj.puntos = Convert.ToInt32(row["Puntos"]);
                        obj.fechaInicio = Convert.ToDateTime(row["FechaInicio"]);
                        // FechaFinal may be a database null, which maps to a null fechaFinal.
                        if (row["FechaFinal"] != DBNull.Value)
                        {
                            obj.fechaFinal = Convert.ToDateTime(row["FechaFinal"]);
                        }
                        else {
                            obj.fechaFinal = null;
                        }
                        obj.nombre = row["Nombre"].ToString();
                        obj.Tipo = row["TipoAcumula"].ToString();
                        obj.Estado = row["Estado"].ToString();
                        list.Add(obj);
                    }
                }
            }


            // When the table is null or has no rows, an empty list is returned, not null.
            return list;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> consultaProgramaDePuntos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");

            var funciones = new ProgramaPuntosBLL(objSession.cdgimnasio);
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            // Points programs of the gym for the filter dropdown, sorted by Description.
            list = funciones.GetDropDownListInfo_consultaProgramaDePuntos(objSession.cdgimnasio);
            var lsAO = list.OrderBy(o => o.Description).ToList();
            return lsAO;        
        }

        /// <summary>
        /// One report row sent to the client. fechaFinal is nullable because programs may have no
        /// end date in the data.
        /// </summary>
        public class eProgramaPuntos
        {
            public string nombrePrograma { get; set; }
            public int  puntos { get; set; }
            public DateTime fechaInicio { get; set; }
            public DateTime? fechaFinal { get; set; }
            public string nombre { get; set; }
            public string Tipo { get; set; }
            public string Estado { get; set; }
        }

    }
}
