/*
 * Runs a bulk freeze of invoices for one gym and branch. It reads the first element of the JSON
 * payload and turns each blank field into DBNull, then calls the stored procedure
 * spCongelacionMasiva_Facturas with the action "CongelacionMasiva". It turns the returned rows
 * into an HTML summary. A result with more than one column gives one entry per row; a one-column
 * result gives its "respuesta" text; no rows gives an empty string.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

using NorriVo.Core;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        /// <summary>
        /// Static page method that client script calls. Jsondato must be an array whose first
        /// element exposes each field through .Value, as JSON token values do.
        /// </summary>
        [WebMethod]
        public static string accionesCongelacionMasiva(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {
            try
            {
                // The text "-1", after trimming, counts as no selection and becomes DBNull.Value.
                // Any other action text is kept as a trimmed string.
                object objstrTipoAccionUpd = Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() != "-1" ? Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() : DBNull.Value;
                // Each optional field is trimmed. Empty text becomes DBNull.Value so that the
                // database receives NULL instead of an empty string.
                object strNumFacturaDesde = Jsondato[0].plusu_numero_fact.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_numero_fact.Value.ToString().Trim() : DBNull.Value;
                object intDiasCongelados = Jsondato[0].plusu_dias_congelados.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_dias_congelados.Value.ToString().Trim() : DBNull.Value;
                object dtfechaInicio = Jsondato[0].plusu_fecha_inicio.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_fecha_inicio.Value.ToString().Trim() : DBNull.Value;
                object dtfechaVcto = Jsondato[0].plusu_fecha_vcto.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_fecha_vcto.Value.ToString().Trim() : DBNull.Value;
                object dtObjS = Jsondato[0].plusu_descripc_anulada.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_descripc_anulada.Value.ToString().Trim() : DBNull.Value;
                string mensaje = "";

                // The data context only supplies the connection string for this gym's database.
                // The command runs on its own SqlConnection.
                using (AbstractEntityDataContext app = new AbstractEntityDataContext(cdgimnasio))
                using (var cn = new SqlConnection(app.Connection.ConnectionString))
                using (var cmd = new SqlCommand("[spCongelacionMasiva_Facturas]", cn))
                {

                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the procedure run without a time limit. That matters for
                    // a bulk update over many invoices.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@intsucursal", idsucursal);
                    cmd.Parameters.AddWithValue("@accion", "CongelacionMasiva");
                    // Both dates go through Convert.ToDateTime before the call. The payload must
                    // therefore carry parseable start and end dates.
                    cmd.Parameters.AddWithValue("@fechafin_congelacion", Convert.ToDateTime(dtfechaVcto));
                    cmd.Parameters.AddWithValue("@fechainicio_congelacion", Convert.ToDateTime(dtfechaInicio));
                    cmd.Parameters.AddWithValue("@dias_congelados", intDiasCongelados);
                    cmd.Parameters.AddWithValue("@identificacion_usuario", indentificacionusuario);
                    cmd.Parameters.AddWithValue("@nombre_usuario", plusu_usuario);
                    cmd.Parameters.AddWithValue("@motivo", dtObjS);
                    var dt = new DataTable("XD");
                    var sda = new SqlDataAdapter(cmd);
                    // Fill opens the closed connection, runs the procedure and closes the
                    // connection again.
                    sda.Fill(dt);
                    cn.Close();
                    cn.Dispose();

                    if (dt.Rows.Count > 0)
                    {
                        // The column count tells the two result shapes apart. Several columns mean
                        // freeze detail rows; a single column carries a plain "respuesta" message.
                        if (dt.Columns.Count > 1)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Every database value is HTML-encoded because the message is
                                // built as HTML markup. Rows are appended back to back, and the
                                // only line break is the one inside each row before the
                                // responsible user.
                                mensaje += "<b>Sucursal: " + HttpUtility.HtmlEncode(dt.Rows[i]["Sucursal"].ToString()) + "</b> Cantidad congelaciones: "
                                    + HttpUtility.HtmlEncode(dt.Rows[i]["intcantidadCongelacion"].ToString()) + " (desde: " + HttpUtility.HtmlEncode(dt.Rows[i]["intdesde_fac"].ToString())
                                    + " hasta: " + HttpUtility.HtmlEncode(dt.Rows[i]["inthasta_fac"].ToString()) + ") <b>ID de registro: " + HttpUtility.HtmlEncode(dt.Rows[i]["id"].ToString())
                                    + " - Fecha de registro: " + HttpUtility.HtmlEncode(dt.Rows[i]["fechaRegistro"].ToString())
                                    + "</b> Fecha de congelación: " + HttpUtility.HtmlEncode(dt.Rows[i]["fechainicio_congelacion"].ToString()) + " - " + HttpUtility.HtmlEncode(dt.Rows[i]["fechafin_congelacion"].ToString()) + " dias congelados: " + HttpUtility.HtmlEncode(dt.Rows[i]["dias_congelados"].ToString())
                                    + "<br><b>Responsable: " + HttpUtility.HtmlEncode(dt.Rows[i]["identificacion_usuario"].ToString()) + "-" + HttpUtility.HtmlEncode(dt.Rows[i]["nombre_usuario"].ToString()) + "</b>";
                            }
                        }
                        else
                        {
                            // Only the first row's message is returned, and it is returned without
                            // HTML encoding.
                            mensaje = dt.Rows[0]["respuesta"].ToString();
                        }
                    }

                    return mensaje;
                }

            }
            catch (Exception Exc)
            {
                // Any failure, including date conversion or SQL errors, goes back to the calling
                // script as an exception.
                throw Exc;
            }
        }
    }
}
