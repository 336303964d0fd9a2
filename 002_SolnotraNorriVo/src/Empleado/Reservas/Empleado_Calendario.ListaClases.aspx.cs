/*
 * Looks up the available places for one class schedule by reading the first element of a dynamic
 * JSON payload, turning its date and hour strings into procedure parameters, and calling the
 * stored procedure spConsultarDatosClase against the connection string of the gym's data context.
 * Each returned row becomes a ReservaClientes whose CUPOS holds that row's CUPO_DISPO value. An
 * empty result is reported as null, not as an empty list.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        /// <summary>
        /// Only Jsondato[0] is read; its getcdhorario_clase, getFecha and getHora values drive the
        /// query. Callers must check for null before using the result.
        /// </summary>
        public List<ReservaClientes> listaClases(Int32 cdgimnasio, dynamic Jsondato)
        {
            List<ReservaClientes> list = new List<ReservaClientes>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                var idhorario = Jsondato[0].getcdclase.Value.ToString().Trim() == "-1" ? DBNull.Value : (object)Jsondato[0].getcdclase.Value.ToString().Trim();
                var cdcliente = Jsondato[0].getFechaHora.Value.ToString().Trim() == string.Empty ? DBNull.Value : (object)Jsondato[0].getFechaHora.Value.ToString().Trim();
                // A blank trimmed value becomes DBNull.Value, so the @cdhorario parameter reaches
                // the procedure as SQL NULL rather than an empty string.
                var row = Jsondato[0].getcdhorario_clase.Value.ToString().Trim() == string.Empty ? DBNull.Value : (object)Jsondato[0].getcdhorario_clase.Value.ToString().Trim();
                var getmamEmpleado = Jsondato[0].getFecha.Value.ToString().Trim() == string.Empty ? DBNull.Value : (object)Jsondato[0].getFecha.Value.ToString().Trim();
                var fechaHora = Jsondato[0].getHora.Value.ToString().Trim() == string.Empty ? DBNull.Value : (object)Jsondato[0].getHora.Value.ToString().Trim();
               
                // Only the connection string is taken from the context; the query runs on a
                // separately created SqlConnection that the using block disposes.
                String connectionString = context.Connection.ConnectionString;
                using (SqlConnection cnn = new SqlConnection(connectionString))
                {
                    using (SqlCommand comand = new SqlCommand("[spConsultarDatosClase]", cnn))
                    {
                        comand.CommandType = CommandType.StoredProcedure;
                        string mam = Convert.ToString(getmamEmpleado);
                        // A DBNull date converts to an empty string; at most the first 10
                        // characters of the date value are kept.
                        mam = mam.Substring(0, Math.Min(10, mam.Length)).Trim();
                        // Dashes become slashes, so a date such as "YYYY-MM-DD hh:mm" is first cut
                        // to "YYYY-MM-DD" and then sent as "YYYY/MM/DD".
                        string Fecha = mam.Replace("-", "/");
                        mam = Convert.ToString(fechaHora);
                        // Takes up to nine characters from position 10, or the whole hour value when it
                        // is shorter; "2024-03-05 08:00:00" yields "08:00:00" after
                        // trimming.
                        string Hora = mam.Length > 10 ? mam.Substring(10, Math.Min(9, mam.Length - 10)).Trim() : mam.Trim();
                        // A timeout of zero lets the procedure run with no time limit.
                        comand.CommandTimeout = 0;
                        comand.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        comand.Parameters.AddWithValue("@cdhorario", row);
                        comand.Parameters.AddWithValue("@Fecha", Fecha);
                        comand.Parameters.AddWithValue("@Hora", Hora);
                        DataTable dtbl = new DataTable("Clases");
                        SqlDataAdapter adapter = new SqlDataAdapter(comand);
                        // Fill opens the still-closed connection itself, runs the procedure and
                        // adds one DataTable row per result row.
                        adapter.Fill(dtbl);
                        cnn.Close();
                        if (dtbl.Rows.Count > 0)
                        {
                            foreach (DataRow rw in dtbl.Rows)
                            {
                                var ReservaListar = new ReservaClientes();
                                // Only the CUPO_DISPO column is copied; a database NULL there
                                // becomes an empty string through ToString.
                                ReservaListar.CUPOS = rw["CUPO_DISPO"].ToString();                              
                                list.Add(ReservaListar);
                            }
                        }

                        if (list.Count == 0)
                        {
                            return null;
                        }
                        else
                        {
                            return list;
                        }
                    }
                }
            }
        }

    }
}
