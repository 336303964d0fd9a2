/*
 * Exposes two page web methods that read the employee object from the ASP.NET session and query
 * business-layer classes for the session's gym. One returns a configuration flag about changing
 * the validity of shared plans. The other maps courtesy plan rows for an invoice into a list of
 * FacturasCortesias objects returned to the calling page script. Both throw a "DeadSession"
 * exception when no employee session exists.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Web.Services;
using Newtonsoft.Json;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the bitVigenciaPlanesCompartidos setting of the session's gym configuration, or
        /// false when no configuration is found.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Boolean consultaPermitirCambioVigenciaCortesias()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            bool casificado = false;

            // This check must run before session.cdgimnasio is read; the "DeadSession" message
            // reaches the client as the web method's error.
            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            tblConfiguracion confi = new tblConfiguracion();
            ConfiguracionBll confiBll = new ConfiguracionBll(session.cdgimnasio);
            confi = confiBll.GetConfiguration(session.cdgimnasio);

            if (confi != null)
            {
                // Convert.ToBoolean turns the stored flag into the bool sent back to the page.
                casificado = Convert.ToBoolean(confi.bitVigenciaPlanesCompartidos);
                return casificado;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Lists courtesy plans linked to one invoice, filtered by the session's gym and branch
        /// (IdSucursal) plus the given invoice and resolution ids.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<FacturasCortesias> ConsultaFacturasCortesias(int facturaid, int resolucionid)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("DeadSession");
            }

            List <FacturasCortesias> listCortesias = new List<FacturasCortesias>();
            DataTable tabla= new DataTable();
            PlanesUsuarioBll ObjPlanesU = new PlanesUsuarioBll(session.cdgimnasio);
            tabla = ObjPlanesU.ConsultaFacturasCortesias(session.cdgimnasio, facturaid, session.IdSucursal, resolucionid);
            // When the query returns no rows, an empty list is returned rather than null.
            if (tabla.Rows.Count > 0 )
            {
                foreach (DataRow row  in tabla.Rows)
                {
                    FacturasCortesias cortesias = new FacturasCortesias();
                    cortesias.TipoDePlan = row["TipoDePlan"].ToString();
                    cortesias.NumeroDelPlan = Convert.ToInt32(row["NumeroDelPlan"]);
                    cortesias.IdentificacionDelAfiliado = row["IdentificacionDelAfiliado"].ToString();
                    cortesias.NombreDelAfiliado = row["NombreDelAfiliado"].ToString();
                    // Dates are sent as text produced by ToString, so their format follows the
                    // server's culture.
                    cortesias.FechaInicioActual = row["FechaInicioActual"].ToString();
                    cortesias.FechaVctoActual = row["FechaVctoActual"].ToString();
                    cortesias.facttiquetesentradas = row["facttiquetesentradas"].ToString();
                    listCortesias.Add(cortesias);
                }
            }
            return listCortesias;
        }
    }
}
