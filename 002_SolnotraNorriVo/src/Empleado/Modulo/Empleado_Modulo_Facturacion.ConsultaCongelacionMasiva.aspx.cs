/*
 * Looks up the mass freezes currently in force for one gym branch and returns them as an HTML
 * summary for the billing page. The method takes the connection string from the gym's data context
 * and calls a stored procedure with the action "ConsultaCongelacionActual". It writes one line of
 * markup for each row the procedure returns. When there are no rows it returns an empty string.
 */
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Page method. The result is either an empty string, meaning no current mass freezes, or
        /// an HTML fragment that starts with a count header and adds one line per record.
        /// </summary>
        [WebMethod]
        public static string ConsultaCongelacionMasiva(int cdgimnasio, int idsucursal)
        {
            try
            {
                string pagescontador = "";
                // The data context is opened only to read the connection string for this gym. The
                // query itself runs on a separate SqlConnection.
                using (var db = new AbstractEntityDataContext(cdgimnasio))
                {
                    var connectionString = db.Connection.ConnectionString;
                    using (SqlConnection connection = new SqlConnection(connectionString))
                    {
                        using (SqlCommand dcmd = new SqlCommand("[spCongelacionMasiva_CortesiasAbonados]", connection))
                        {
                            dcmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of 0 means no limit in ADO.NET, so the call waits for the
                            // procedure however long it runs.
                            dcmd.CommandTimeout = 0;                            
                            dcmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            dcmd.Parameters.AddWithValue("@intsucursal", idsucursal);                           
                            // The "@accion" value picks which operation the shared stored
                            // procedure performs. Here it asks for the freezes currently in force.
                            dcmd.Parameters.AddWithValue("@accion", "ConsultaCongelacionActual");
                            DataTable Tableconsulta = new DataTable("XD");
                            SqlDataAdapter da = new SqlDataAdapter(dcmd);
                            // SqlDataAdapter.Fill opens a closed connection and closes it again
                            // when done, which is why no explicit Open is needed.
                            da.Fill(Tableconsulta);
                            connection.Close();
                            connection.Dispose();
                          
                            if(Tableconsulta.Rows.Count > 0) 
                            {
                                // The header gives the row count. For example, two rows produce
                                // "Registros: 2".
                                pagescontador = "Ya existen registros de congelaciones masivas vigentes.  <b>Registros: " + Tableconsulta.Rows.Count.ToString() + "</b> ";
                                int i = 1;
                                for (int k = 0; k < Tableconsulta.Rows.Count; k++)
                                {
                                    // Each value is HTML-encoded because the string is inserted
                                    // into the page as markup. Every listed column must be in the
                                    // result, or the indexer throws. The record number i is always
                                    // k + 1, starting at 1.
                                    pagescontador += "<br> Registro #:" + i.ToString() + "  <b>Sucursal: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["Sucursal"].ToString()) + "</b> Cantidad congelaciones: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["intcantidadCongelacion"].ToString()) + " (desde: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["intdesde_fac"].ToString()) + " hasta: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["inthasta_fac"].ToString()) + ")"
                                       + " <b>ID de registro: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["id"].ToString()) + " - Fecha de registro: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["fechaRegistro"].ToString()) + "</b>"
                                        + " Fecha de congelación: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["fechainicio_congelacion"].ToString()) + "-" + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["fechafin_congelacion"].ToString()) + " dias congelados: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["dias_congelados"].ToString())
                                        + " Responsable: " + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["identificacion_usuario"].ToString()) + "-" + HttpUtility.HtmlEncode(Tableconsulta.Rows[k]["nombre_usuario"].ToString())
                                        + "";
                                    i = i + 1;
                                }
                            }

                            // Zero rows leave the string empty, and the caller receives an empty
                            // string.
                            return pagescontador; 
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }      
    }
}
