/*
 * Fetches a gym's class reservations through the stored procedure spConsultarReservasClases and
 * turns each returned row into a reservas object. The filters (class, class schedule and
 * date-time) come from the first element of a dynamic JSON array. The gym code selects the data
 * context, whose connection string opens a separate SqlConnection.
 */
using NorriVo.Core.DAL;
using Solnotra.NorriVo.Empleado;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {

        /// <summary>
        /// Jsondato[0] must expose getcdclase, getFechaHora and getcdhorario_clase, each with a
        /// Value, or the dynamic binding throws at runtime; callers must handle a null return.
        /// </summary>
        public List<reservas> consultarReservas(int cdgimnasio, dynamic Jsondato)
        {
            using (var dal = new AbstractEntityDataContext(cdgimnasio))
            {
                string connectionString = dal.Connection.ConnectionString;
                using (SqlConnection connection = new SqlConnection(connectionString))
                {

                    object cdclase, cdhorario_clase;
                    object FechaHora;

                    // A class of "-1" and an empty date-time or schedule all become DBNull, so the
                    // procedure gets NULL for that filter; for example "-1", "" and "" send three
                    // NULLs.
                    if (Jsondato[0].getcdclase.Value.ToString().Trim() != "-1") cdclase = Jsondato[0].getcdclase.Value.ToString().Trim(); else cdclase = DBNull.Value;
                    if (Jsondato[0].getFechaHora.Value.ToString().Trim() != string.Empty) FechaHora = Jsondato[0].getFechaHora.Value.ToString().Trim(); else FechaHora = DBNull.Value;
                    if (Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty) cdhorario_clase = Jsondato[0].getcdhorario_clase.Value.ToString().Trim(); else cdhorario_clase = DBNull.Value;

                    using (SqlCommand command = new SqlCommand("[spConsultarReservasClases]", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the query run with no time limit.
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        command.Parameters.AddWithValue("@cdclase", cdclase);
                        command.Parameters.AddWithValue("@cdhorario_clase", cdhorario_clase);
                        command.Parameters.AddWithValue("@FechaHora", FechaHora);
                        DataTable dt = new DataTable("XD");
                        SqlDataAdapter da = new SqlDataAdapter(command);
                        // Fill opens the closed connection itself and closes it again afterwards.
                        da.Fill(dt);
                        connection.Close();

                        List<reservas> myReservas = new List<reservas>();

                        // No rows gives null, not an empty list.
                        if (dt.Rows.Count == 0)
                        {
                            return null;
                        }

                        foreach (DataRow dr in dt.Rows)
                        {
                            var r = new reservas();
                            // A DBNull column becomes an empty string; a column missing from the
                            // result throws.
                            r.reserva = dr["reserva"].ToString();
                            r.identificacion = dr["identificacion"].ToString();
                            r.telefono = dr["telefono"].ToString();
                            r.cliente = dr["cliente"].ToString();
                            r.correo = dr["correo"].ToString();
                            r.estado = dr["estado"].ToString();
                            // Only the stored value "Asistio" is rewritten, to add the accent;
                            // other states pass through unchanged.
                            if(r.estado == "Asistio")
                            {
                                r.estado = "Asistió";
                            }
                            r.ubicacion = dr["ubicacion"].ToString();

                            myReservas.Add(r);
                        }

                        return myReservas;
                    }
                }
            }
        }

      

        
    }
}
