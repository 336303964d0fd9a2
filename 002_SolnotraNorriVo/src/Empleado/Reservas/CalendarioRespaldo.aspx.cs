/*
 * Loads the reservations of one gym's classes through a stored procedure, filtered by the first
 * element of a dynamic JSON payload. The filter values become NULL parameters when they hold "no
 * filter" markers. Only the connection string is taken from the data context; the query runs on
 * its own SqlConnection. Each result row becomes a reservas object, and an empty result gives null
 * instead of a list.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : Page
    {
        /// <summary>
        /// Jsondato[0] must expose getcdclase, getcdhorario_clase and getFechaHora with a Value
        /// member, or a runtime binder exception is thrown; callers must handle a null return.
        /// </summary>
        public List<reservas> consultarReservas(int cdgimnasio, dynamic Jsondato)
        {
            using (var data = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
            {
                string conn = data.Connection.ConnectionString;

                using (SqlConnection conexion = new SqlConnection(conn))
                {
                    // A class code of "-1" means no class filter and is sent as DBNull, so the
                    // procedure receives SQL NULL; the cast to dynamic lets the conditional mix
                    // DBNull and string.
                    dynamic cdclase = Jsondato[0].getcdclase.Value.ToString().Trim() == "-1" ? DBNull.Value : (dynamic)Jsondato[0].getcdclase.Value.ToString().Trim();
                    // An empty or whitespace-only value is treated as no filter, the same way as
                    // "-1" for the class.
                    dynamic cdhorario_clase = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() == "" ? DBNull.Value : (dynamic)Jsondato[0].getcdhorario_clase.Value.ToString().Trim();
                    dynamic FechaHora = Jsondato[0].getFechaHora.Value.ToString().Trim() == "" ? DBNull.Value : (dynamic)Jsondato[0].getFechaHora.Value.ToString().Trim();
                    using (SqlCommand cmd = new SqlCommand("[spConsultarReservasClases]", conexion))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the command wait with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdclase", cdclase);
                        cmd.Parameters.AddWithValue("@cdhorario_clase", cdhorario_clase);
                        cmd.Parameters.AddWithValue("@FechaHora", FechaHora);

                

                        DataTable dtDatos = new DataTable("XD");
                        SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                        // Fill opens the closed connection itself and closes it again when it
                        // finishes.
                        adapter.Fill(dtDatos);
                        conexion.Close();
                        List<reservas> objListrespont = new List<reservas>();
                        if (dtDatos.Rows.Count == 0)
                        {
                            return null;
                        }
                        foreach (DataRow row in dtDatos.Rows)
                        {
                            reservas objreserva = new reservas();
                            objreserva.reserva = row["reserva"].ToString();
                            objreserva.identificacion = row["identificacion"].ToString();
                            objreserva.telefono = row["telefono"].ToString();
                            objreserva.cliente = row["cliente"].ToString();
                            objreserva.correo = row["correo"].ToString();
                            objreserva.estado = row["estado"].ToString();
                            // Only the exact text "Asistio" gets its accent; every other state is
                            // copied as it is.
                            if (objreserva.estado == "Asistio")
                            {
                                objreserva.estado = "Asistió";
                            }
                            objreserva.ubicacion = row["ubicacion"].ToString();
                            objListrespont.Add(objreserva);
                        }
                        return objListrespont;
                    }
                }
            }
       }
    }
}
