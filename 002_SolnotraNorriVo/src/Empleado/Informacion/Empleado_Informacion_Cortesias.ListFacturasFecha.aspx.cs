/*
 * Fetches rows for a gym branch between two optional dates by calling the stored procedure
 * spCortesiasMigracionWeb, and returns the DataTable as filled. The first element of the posted
 * JSON gives getFechaDesde, getFechaHasta and gettipo; blank values become DBNull. The dates are
 * parsed and sent again as "yyyy/MM/dd" text, so any time of day is dropped.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using ClosedXML.Excel;
using Newtonsoft.Json.Linq;
using MercadoPago.Common;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : System.Web.UI.Page
    {

        [WebMethod]
        public static DataTable listFacturasFecha(int cdgimnasio,int idsucursal,dynamic Jsondato)
        {
            // Trimmed blanks become DBNull, and a non-blank date must be parseable by
            // Convert.ToDateTime under the server's current culture, or the call throws.
            dynamic fechaDesde = (Jsondato[0].getFechaDesde.Value.ToString().Trim() != "") ? Jsondato[0].getFechaDesde.Value.ToString().Trim() : System.DBNull.Value;
            dynamic fechaHasta = (Jsondato[0].getFechaHasta.Value.ToString().Trim() != "") ? Jsondato[0].getFechaHasta.Value.ToString().Trim() : System.DBNull.Value;
            dynamic gym = (Jsondato[0].gettipo.Value.ToString().Trim() != "") ? Jsondato[0].gettipo.Value.ToString().Trim() : System.DBNull.Value;

            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                // Convertir el String a DateTime  
                DateTime? diaDesde = (fechaDesde is DBNull) ? (DateTime?)null : (DateTime?)Convert.ToDateTime(fechaDesde);
                DateTime? diaHasta = (fechaHasta is DBNull) ? (DateTime?)null : (DateTime?)Convert.ToDateTime(fechaHasta);

                DataTable dt = new DataTable("XD");
                String connectionString = context.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("[spCortesiasMigracionWeb]", conn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // A CommandTimeout of 0 removes the time limit on the procedure.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        // The value of gettipo is what goes in as @filtro.
                        cmd.Parameters.AddWithValue("@filtro", gym);
                        cmd.Parameters.AddWithValue("@plusu_sucursal", idsucursal);
                        // A missing date is sent as DBNull; a present one is sent as "yyyy/MM/dd"
                        // text rather than as a DateTime, leaving the conversion to the procedure.
                        cmd.Parameters.AddWithValue("@fechadesde", diaDesde.HasValue ? (object)diaDesde.Value.ToString("yyyy/MM/dd") : DBNull.Value);
                        cmd.Parameters.AddWithValue("@fechahasta", diaHasta.HasValue ? (object)diaHasta.Value.ToString("yyyy/MM/dd") : DBNull.Value);
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        // Fill opens and closes the connection itself, and the table is returned
                        // with whatever columns the procedure produced.
                        da.Fill(dt);
                        conn.Close();
                        return dt;
                    }
                }
            }

        }
    }
} 
