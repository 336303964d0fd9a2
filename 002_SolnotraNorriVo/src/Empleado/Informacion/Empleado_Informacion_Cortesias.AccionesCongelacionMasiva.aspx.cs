/*
 * Runs a bulk freeze for a gym branch through a single call to the stored procedure
 * spCongelacionMasiva_CortesiasAbonados and turns what it returns into text for the page. The page
 * method reads the first element of the posted JSON array. A blank field, or "-1" for the action,
 * becomes DBNull. It then opens a SqlConnection with the connection string of the gym's
 * AbstractEntityDataContext and fills a DataTable. When the result has several columns, each row
 * becomes one HTML-encoded summary. When it has one column, the procedure's own message is
 * returned.
 */
using MercadoPago.Common;
using MercadoPago.DataStructures.Payment;
using MercadoPago.Resources;
using MSCaptcha;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using System.ServiceModel.Configuration;
using System.Runtime.Remoting.Messaging;
using System.Web.Services;
using System.Web.UI.WebControls.WebParts;



namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : System.Web.UI.Page
    {
        [WebMethod]
        public static string accionesCongelacionMasiva(int cdgimnasio, int idsucursal, string plusu_usuario,string indentificacionusuario,dynamic Jsondato)
        {
            try
            {
                // Each value is trimmed before the test, so a field holding only spaces also
                // becomes DBNull; the action uses "-1" as its empty marker, while the other fields
                // use the empty string.
                dynamic accion = Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() != "-1" ? Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() : DBNull.Value;

                dynamic plusu_numero_fact = Jsondato[0].plusu_numero_fact.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_numero_fact.Value.ToString().Trim() : DBNull.Value;

                dynamic dias_congelados = Jsondato[0].plusu_dias_congelados.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_dias_congelados.Value.ToString().Trim() : DBNull.Value;

                dynamic fechainicio_congelacion = Jsondato[0].plusu_fecha_inicio.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_fecha_inicio.Value.ToString().Trim() : DBNull.Value;

                dynamic fechafin_congelacion = Jsondato[0].plusu_fecha_vcto.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_fecha_vcto.Value.ToString().Trim() : DBNull.Value;

                dynamic intsucursal = Jsondato[0].intsucursal.Value.ToString().Trim() != string.Empty ? Jsondato[0].intsucursal.Value.ToString().Trim() : DBNull.Value;

                dynamic motivo = Jsondato[0].plusu_descripc_anulada.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_descripc_anulada.Value.ToString().Trim() : DBNull.Value;
                
                string respuesta = "";

                using (AbstractEntityDataContext dataContext = new AbstractEntityDataContext(cdgimnasio))
                {
                    string connectionString = dataContext.Connection.ConnectionString;

                    using (SqlConnection cn = new SqlConnection(connectionString))
                    {
                        using (SqlCommand cmd = new SqlCommand("[spCongelacionMasiva_CortesiasAbonados]", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A CommandTimeout of 0 lets the procedure run with no time limit,
                            // which a freeze across many memberships can need.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            // The branch sent is the idsucursal argument, and @accion is always
                            // the fixed text "CongelacionMasiva".
                            cmd.Parameters.AddWithValue("@intsucursal", idsucursal);
                            cmd.Parameters.AddWithValue("@accion", "CongelacionMasiva");
                            // A blank date has become DBNull, which Convert.ToDateTime rejects
                            // with an exception, so both dates must be present for the call to
                            // run; any such exception is rethrown to the caller.
                            cmd.Parameters.AddWithValue("@fechafin_congelacion", Convert.ToDateTime(fechafin_congelacion));
                            cmd.Parameters.AddWithValue("@fechainicio_congelacion", Convert.ToDateTime(fechainicio_congelacion));
                            cmd.Parameters.AddWithValue("@dias_congelados", dias_congelados);
                            cmd.Parameters.AddWithValue("@identificacion_usuario", indentificacionusuario);
                            cmd.Parameters.AddWithValue("@nombre_usuario", plusu_usuario);
                            cmd.Parameters.AddWithValue("@motivo", motivo);

                            DataTable dt = new DataTable("XD");
                            SqlDataAdapter da = new SqlDataAdapter(cmd);
                            // SqlDataAdapter.Fill opens the closed connection itself and closes it
                            // again after reading.
                            da.Fill(dt);
                            cn.Close();
                            cn.Dispose();

                            // When the procedure returns no rows, respuesta stays "" and an empty
                            // string goes back.
                            if (dt.Rows.Count > 0)
                            {
                                int totalcols = dt.Columns.Count;
                                // More than one column means rows of freeze records; a single
                                // column means a status message is read from the column
                                // "respuesta" of the first row.
                                if (totalcols > 1)
                                {
                                    for (int ii = 0; ii < dt.Rows.Count; ii++)
                                    {
                                        // Every database value is HTML-encoded so that it shows as
                                        // text rather than markup, and the rows are appended
                                        // directly one after another, so each row's "Sucursal"
                                        // part starts right after the previous "Responsable" part.
                                        respuesta = respuesta + "<b>Sucursal: " + HttpUtility.HtmlEncode(dt.Rows[ii]["Sucursal"].ToString()) + "</b>" + " Cantidad congelaciones: " + HttpUtility.HtmlEncode(dt.Rows[ii]["intcantidadCongelacion"].ToString()) + " (desde: " + HttpUtility.HtmlEncode(dt.Rows[ii]["intdesde_fac"].ToString()) + " hasta: " + HttpUtility.HtmlEncode(dt.Rows[ii]["inthasta_fac"].ToString()) + ") " +
                                                    "<b>ID de registro: " + HttpUtility.HtmlEncode(dt.Rows[ii]["id"].ToString()) + " - Fecha de registro: " + HttpUtility.HtmlEncode(dt.Rows[ii]["fechaRegistro"].ToString()) + "</b> Fecha de congelación: " + HttpUtility.HtmlEncode(dt.Rows[ii]["fechainicio_congelacion"].ToString()) + " - " +
                                                    HttpUtility.HtmlEncode(dt.Rows[ii]["fechafin_congelacion"].ToString()) + " dias congelados: " + HttpUtility.HtmlEncode(dt.Rows[ii]["dias_congelados"].ToString()) +
                                                    "<br>" +
                                                    "<b>Responsable: " + HttpUtility.HtmlEncode(dt.Rows[ii]["identificacion_usuario"].ToString()) + "-" + HttpUtility.HtmlEncode(dt.Rows[ii]["nombre_usuario"].ToString()) + "</b>";
                                    }
                                }
                                else
                                {
                                    respuesta = dt.Rows[0]["respuesta"].ToString();//posicion del retorno en el store
                                }
                            }
                        }
                    }
                }

                return respuesta;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
