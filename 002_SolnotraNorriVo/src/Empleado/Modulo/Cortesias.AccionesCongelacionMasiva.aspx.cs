/*
 * Runs a bulk membership freeze through a stored procedure and turns its result into either a
 * plain message or an HTML summary. The static method reads the first element of a dynamic JSON
 * array and maps blank fields to DBNull. It takes the connection string from the gym's data
 * context, then calls the procedure on a separate SqlConnection. A one-column result is returned
 * as the procedure's message. A wider result becomes one HTML fragment per returned row.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using MSCaptcha;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Web.Services.Protocols;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Jsondato must hold at least one element. Each property read here is used as
        /// .Value.ToString(), so a missing property or null value throws before any database work.
        /// </summary>
        public static string accionesCongelacionMasiva(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario,dynamic Jsondato)
        {
            try
            {
                // For the action type, "-1" means nothing was chosen. The other fields treat a
                // trimmed empty string as blank. Either case becomes DBNull.Value.
                object strTipoAccionUpd = (Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() != "-1") ? Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() : (object)DBNull.Value;
                object numero_fact = (Jsondato[0].plusu_numero_fact.Value.ToString().Trim() != string.Empty) ? Jsondato[0].plusu_numero_fact.Value.ToString().Trim() : (object)DBNull.Value;
                // Day count and reason stay as strings or DBNull, so the stored procedure does any
                // conversion.
                object dias_congelados = (Jsondato[0].plusu_dias_congelados.Value.ToString().Trim() != string.Empty) ? Jsondato[0].plusu_dias_congelados.Value.ToString().Trim() : (object)DBNull.Value;
                object fechainiciocongelacion = (Jsondato[0].plusu_fecha_inicio.Value.ToString().Trim() != string.Empty) ? Jsondato[0].plusu_fecha_inicio.Value.ToString().Trim() : (object)DBNull.Value;
                object fechavcto = (Jsondato[0].plusu_fecha_vcto.Value.ToString().Trim() != string.Empty) ? Jsondato[0].plusu_fecha_vcto.Value.ToString().Trim() : (object)DBNull.Value;
                object finsucursal = (Jsondato[0].intsucursal.Value.ToString().Trim() != string.Empty) ? Jsondato[0].intsucursal.Value.ToString().Trim() : (object)DBNull.Value;
                object descripc_anulada = (Jsondato[0].plusu_descripc_anulada.Value.ToString().Trim() != string.Empty) ? Jsondato[0].plusu_descripc_anulada.Value.ToString().Trim() : (object)DBNull.Value;
                string result = "";
                // The context is opened only to get the connection string for the gym given by
                // cdgimnasio.
                using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
                {
                    string conString = db.Connection.ConnectionString;

                    using (SqlConnection con = new SqlConnection(conString))
                    {
                        using (SqlCommand cmd = new SqlCommand("[spCongelacionMasiva_CortesiasAbonados]", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of zero lets ADO.NET wait without limit for the bulk
                            // operation.
                            cmd.CommandTimeout = 0;
                            // The branch sent is the idsucursal argument, not the intsucursal
                            // field from the JSON. The action name is fixed to
                            // "CongelacionMasiva".
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@intsucursal", idsucursal);
                            cmd.Parameters.AddWithValue("@accion", "CongelacionMasiva");
                            // Convert.ToDateTime on DBNull.Value throws InvalidCastException, so a
                            // blank start or end date fails here. Strings are parsed with the
                            // server's current culture.
                            cmd.Parameters.AddWithValue("@fechafin_congelacion", Convert.ToDateTime(fechavcto));
                            cmd.Parameters.AddWithValue("@fechainicio_congelacion", Convert.ToDateTime(fechainiciocongelacion));
                            cmd.Parameters.AddWithValue("@dias_congelados", dias_congelados);
                            cmd.Parameters.AddWithValue("@identificacion_usuario", indentificacionusuario);
                            cmd.Parameters.AddWithValue("@nombre_usuario", plusu_usuario);
                            cmd.Parameters.AddWithValue("@motivo", descripc_anulada);
                            DataTable dt = new DataTable("XD");
                            
                            // Fill opens the closed connection itself and closes it again
                            // afterwards. The explicit Close and Dispose run before the using
                            // blocks end.
                            new SqlDataAdapter(cmd).Fill(dt);
                            con.Close();
                            con.Dispose();
                            // No rows leaves result as the empty string.
                            if (dt.Rows.Count > 0)
                            {
                                int cantidadcolumnas = dt.Columns.Count;
                                // When rows exist, at least one column exists, so this branch
                                // means exactly one column. It is read as "respuesta", the
                                // procedure's message.
                                if (cantidadcolumnas <= 1)
                                {
                                    result = dt.Rows[0]["respuesta"].ToString();
                                }
                                else
                                {
                                    // Each row adds one fragment with no separator between
                                    // fragments. For example, Sucursal "Norte", quantity 3, from
                                    // 10 to 12 gives "<b>Sucursal: Norte</b> Cantidad
                                    // congelaciones: 3 (desde: 10 hasta: 12)" followed by the ID,
                                    // dates, days and responsible user.
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        // Only the branch name and the two user columns pass
                                        // through HtmlEncode. Counts, IDs and dates are inserted
                                        // with their plain ToString text.
                                        result += "<b>Sucursal: " + System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["Sucursal"].ToString()) + "</b>" +
                                                  " Cantidad congelaciones: " + dt.Rows[i]["intcantidadCongelacion"].ToString() + " (desde: "+ dt.Rows[i]["intdesde_fac"].ToString() + " hasta: " + dt.Rows[i]["inthasta_fac"].ToString()+")" +
                                                  " <b>ID de registro: " + dt.Rows[i]["id"].ToString() + " - Fecha de registro: "+ dt.Rows[i]["fechaRegistro"].ToString() + ""+
                                                  "</b> Fecha de congelación: " + dt.Rows[i]["fechainicio_congelacion"].ToString() + " - " + dt.Rows[i]["fechafin_congelacion"].ToString() +
                                                  " dias congelados: " + dt.Rows[i]["dias_congelados"].ToString() +
                                                  "<br><b>Responsable: " + System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["identificacion_usuario"].ToString()) + "-" +
                                                                            System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["nombre_usuario"].ToString()) +"</b>";
                                    }
                                }
                            }
                            return result;
                        }
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Any conversion, binding or SQL error reaches the caller as an exception.
                throw ex;
            }
            
        }
    }
}
