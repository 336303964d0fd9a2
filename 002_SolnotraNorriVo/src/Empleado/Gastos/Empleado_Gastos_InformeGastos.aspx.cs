/*
 * Builds the data for an expense report page. On first load with an employee session, it reads the
 * gym's configuration and, if a report day limit is set, stores it in the public diasReporte
 * field. The rows themselves come from the selectReportWS page method. That method takes the
 * "Empleado" session, parses the JSON filter text and passes it to selectReport together with the
 * session's gym code and currency symbol. selectReport maps each row of the DataTable returned by
 * GastosBll into an rpt_gastos object. With no session, neither path does any work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;

using ClosedXML.Excel;

using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Gastos
{
    public class Empleado_Gastos_InformeGastos : System.Web.UI.Page
    {
        /// <summary>
        /// One report row as it is serialized to the caller. Every value is text except idSucursal.
        /// selectReport never sets the total fields or pcomparativo, so they stay null.
        /// </summary>
        [Serializable]
        public class rpt_gastos
        {
            public string anio { get; set; }
            public string mes { get; set; }
            public string sucursal { get; set; }
            public string tipoGasto { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string valor { get; set; }
            public string totalTipoGasto { get; set; }
            public string totalSucursal { get; set; }
            public string totalMes { get; set; }
            public string totalAnio { get; set; }
            public string total { get; set; }
            public int idSucursal { get; set; }
            public string pcomparativo { get; set; }
            public string FormadePago { get; set; }
            public string FechaCreacion { get; set; }
            public string dtmFechaGasto { get; set; }
            public string NumeroEgreso { get; set; }
            public string simboloMoneda { get; set; }
        }


        public string ListEmpresa = "";
        public string ConfiguradoSuc = "";
        /// <summary>
        /// Starts at "31" and is replaced by the configured limit only when a configuration and its
        /// limit both exist.
        /// </summary>
        public string diasReporte = "31";

        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

            // The configuration is read only on the first request, and only when a session exists;
            // otherwise the default stays.
            if (!IsPostBack)
            {
                if (objSession != null)
                {
                    DataTable dt = new DataTable("dtSuc");

                    int intSuc = objSession.intSucursal_Permitida;

                    int cdgimnasio = objSession.cdgimnasio;

                    string idUsuario = objSession.IdentificacionUsuario;
                    Boolean isAdmin = false;

                    // Actualización de días del reporte
                    tblConfiguracion conf = new tblConfiguracion();
                    ConfiguracionBll confBll = new ConfiguracionBll(cdgimnasio);

                    // The lookup is by the session's gym code. A null result leaves diasReporte at
                    // "31".
                    conf = confBll.GetConfiguration(cdgimnasio);

                    if (conf != null)
                    {
                        if (conf.intLimitNumberDaysReports != null)
                        {
                            // A configured limit of 60, for example, becomes the text "60".
                            diasReporte = conf.intLimitNumberDaysReports == null ? "31" : conf.intLimitNumberDaysReports.ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns one rpt_gastos per DataTable row, in the table's order. An empty table gives an
        /// empty list. Each row is stamped with the caller's currency symbol. ID_SUCURSAL is
        /// converted to int, so a DBNull there throws. FechaPago and dtmFechaGasto are parsed from
        /// their string form with the current culture and rewritten as dd-MM-yyyy, so an empty
        /// value throws a FormatException. FechaCreacion is filled from the FechaPago column.
        /// </summary>
        private List<rpt_gastos> selectReport(int cdgimnasio, dynamic JSON_Datos, string strSimboloMoneda)
        {
            List<rpt_gastos> report = new List<rpt_gastos>();
            GastosBll obj = new GastosBll();

            // The deserialized filter object goes to the BLL untouched; this code reads none of
            // its fields.
            DataTable dt = obj.selectReport(cdgimnasio, JSON_Datos);
            foreach (DataRow dr in dt.Rows)
            {
                report.Add(new rpt_gastos
                {
                    anio = dr["ANIO"].ToString(),
                    mes = dr["MES"].ToString(),
                    sucursal = dr["SUCURSAL"].ToString(),
                    tipoGasto = dr["TIPO_GASTO"].ToString(),
                    grupo = dr["GRUPO"].ToString(),
                    subgrupo = dr["SUBGRUPO"].ToString(),
                    valor = dr["VALOR"].ToString(),
                    simboloMoneda = strSimboloMoneda,
                    idSucursal = Convert.ToInt32(dr["ID_SUCURSAL"]),
                    FechaCreacion = Convert.ToDateTime(dr["FechaPago"].ToString()).ToString("dd-MM-yyyy"),
                    NumeroEgreso = dr["NumeroEgreso"].ToString(),
                    FormadePago = dr["FormaPago"].ToString(),
                    dtmFechaGasto = Convert.ToDateTime(dr["dtmFechaGasto"].ToString()).ToString("dd-MM-yyyy")
                }
                );
            }
            

            return report;
        }

        /// <summary>
        /// A static page method that can be called from script. It creates a page instance only to
        /// reach the instance method selectReport. With no session it returns null rather than
        /// throwing.
        /// </summary>
        [WebMethod]
        public static List<rpt_gastos> selectReportWS(string dato)
        {
            Empleado_Gastos_InformeGastos objForm = new Empleado_Gastos_InformeGastos();
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) return null;
            // Deserializing without a target type yields a JSON token, read through dynamic so the
            // BLL can access its members by name.
            dynamic json_Datos = JsonConvert.DeserializeObject(dato);
            return objForm.selectReport(objSession.cdgimnasio, json_Datos, objSession.strSimboloMoneda);
        }
    }
}
