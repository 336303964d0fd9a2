/*
 * Loads the client and seat number of each booked location for a class session by calling the
 * stored procedure spConsultarUbicacionesClase. The method reads filters from the first element of
 * a dynamic JSON array and turns blank values (or "-1" for the class code) into database NULLs. It
 * reuses the gym's data-context connection string on a fresh SqlConnection, then maps each result
 * row to an Ubicaciones object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Jsondato must hold at least one element whose get* members expose a Value. Returns null
        /// instead of an empty list when the procedure yields no rows.
        /// </summary>
        public List<Ubicaciones> listDatosUbicaciones(int cdgimnasio, dynamic Jsondato)
        {
            var lstunicaciones = new List<Ubicaciones>();

            using (var DbContext = new AbstractEntityDataContext(cdgimnasio))
            {
                // "-1" marks "no class selected" and is sent as NULL, while the other fields use
                // an empty string for that.
                var rcdclase = Jsondato[0].getcdclase.Value.ToString().Trim() != "-1" ?
                     Jsondato[0].getcdclase.Value.ToString().Trim() : DBNull.Value;

                var rFechaHora = Jsondato[0].getFechaHora.Value.ToString().Trim() != "" ?
                     Jsondato[0].getFechaHora.Value.ToString().Trim() : DBNull.Value;

                var rcdhorario = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != "" ?
                     Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : DBNull.Value;

                var rfecha = Jsondato[0].getFecha.Value.ToString().Trim() != "" ?
                     Jsondato[0].getFecha.Value.ToString().Trim() : DBNull.Value;

                var rHora = Jsondato[0].getHora.Value.ToString().Trim() != "" ?
                     Jsondato[0].getHora.Value.ToString().Trim() : DBNull.Value;

                // Only the connection string is taken from the data context; the query itself runs
                // on its own SqlConnection.
                string connectionString = DbContext.Connection.ConnectionString;

                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("[spConsultarUbicacionesClase]", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        string datehora = Convert.ToString(rfecha);
                        // Keeps the first 10 characters as the date and swaps '-' for '/'; if
                        // getFecha is empty, rfecha is DBNull, which converts to "" and is sent
                        // as NULL.
                        datehora = datehora.Length >= 10 ? datehora.Substring(0, 10).Trim() : datehora.Trim();
                        datehora = datehora.Replace("-", "/");

                        string horareal = Convert.ToString(rHora);
                        // Takes 9 characters starting at index 10 when getHora holds a full
                        // date-time string; a shorter value is kept whole and an empty one is sent as NULL.
                        horareal = horareal.Length >= 19 ? horareal.Substring(10, 9).Trim() : horareal.Trim();

                        // A timeout of zero lets the procedure run with no time limit.
                        cmd.CommandTimeout = 0;

                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdclase", rcdclase);                        
                        cmd.Parameters.AddWithValue("@cdhorario", rcdhorario);                        
                        // A value starting "yyyy-MM-dd" reaches the procedure as "yyyy/MM/dd".
                        cmd.Parameters.AddWithValue("@Fecha", datehora != "" ? (object)datehora : DBNull.Value);
                        cmd.Parameters.AddWithValue("@Hora", horareal != "" ? (object)horareal : DBNull.Value);

                        DataTable dt = new DataTable("Ubicaciones");
                        SqlDataAdapter da = new SqlDataAdapter(cmd);

                        // Fill opens the closed connection itself and closes it again when done.
                        da.Fill(dt);

                        con.Close();

                        if (dt.Rows.Count > 0)
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                Ubicaciones ubicacion = new Ubicaciones();
                                ubicacion.CLIENTE = row["CLIENTE"].ToString();
                                // UBICACION is converted through its string form, so a NULL column
                                // becomes "" and Convert.ToInt32 throws a FormatException.
                                ubicacion.UBICACION = Convert.ToInt32(row["UBICACION"].ToString());
                                lstunicaciones.Add(ubicacion);
                            }
                        }


                        // Callers must check for null, not for an empty list.
                        if (lstunicaciones.Count == 0)
                        {
                            return null;
                        }
                        else
                        {
                            return lstunicaciones;
                        }
                    }
                }

            }
        }
    }
}
