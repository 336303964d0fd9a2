/*
 * Reads filter values from the first element of a dynamic array and runs the stored procedure
 * spConsultarUbicacionesClase with them, using the connection string of the gym's data context.
 * Blank values, and a class code of "-1", are sent to the procedure as NULL. Each returned row
 * becomes an Ubicaciones holding CLIENTE and UBICACION. When no rows come back, the method returns
 * null instead of an empty list.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


namespace Solnotra.NorriVo.Empleado.Reservas

{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        /// <summary>
        /// Jsondato needs an element at index 0 whose getcdclase, getFechaHora, getcdhorario_clase,
        /// getFecha and getHora members each expose Value; if a member is missing, the dynamic
        /// binder throws at run time.
        /// </summary>
        public List<Ubicaciones> listDatosUbicaciones(int cdgimnasio, dynamic Jsondato)
        {
            List<Ubicaciones> Lis = new List<Ubicaciones>();
            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                // The value is trimmed before the check, so " -1 " also counts as no class and is
                // sent as NULL.
                dynamic dtoCliente = (Jsondato[0].getcdclase.Value.ToString().Trim() != "-1") ? Jsondato[0].getcdclase.Value.ToString().Trim() : (System.DBNull.Value);
                dynamic dto = (Jsondato[0].getFechaHora.Value.ToString().Trim() != "") ? Jsondato[0].getFechaHora.Value.ToString().Trim() : (System.DBNull.Value);
                dynamic dtoTipo = (Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != "") ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : (System.DBNull.Value);
                dynamic dtoFechaInicio = (Jsondato[0].getFecha.Value.ToString().Trim() != "") ? Jsondato[0].getFecha.Value.ToString().Trim() : (System.DBNull.Value);
                dynamic dtoHoraInicio = (Jsondato[0].getHora.Value.ToString().Trim() != "") ? Jsondato[0].getHora.Value.ToString().Trim() : (System.DBNull.Value);


                string sqlConexionString = context.Connection.ConnectionString;
                // Opens a second connection from the context's connection string.
                // SqlDataAdapter.Fill opens it when it is closed and closes it again afterwards.
                using (SqlConnection sqlConexion = new SqlConnection(sqlConexionString))
                {
                    using (SqlCommand sqlComando = new SqlCommand("[spConsultarUbicacionesClase]", sqlConexion))
                    {
                        sqlComando.CommandType = CommandType.StoredProcedure;

                        // A DBNull converts to an empty string here, so the trimming below yields
                        // "". That string is never sent, because @Fecha checks for DBNull first.
                        string horaclase = Convert.ToString(dtoFechaInicio);
                        // Keeps only the first 10 characters, the date part, when getFecha is that
                        // long. Dashes become slashes before the value is sent as
                        // @Fecha.
                        horaclase = horaclase.Substring(0, Math.Min(10, horaclase.Length)).Trim();
                        horaclase = horaclase.Replace("-", "/");
                        string horaInicioValido = Convert.ToString(dtoHoraInicio);

                        // Takes up to 9 characters starting at index 10 when getHora holds a
                        // date-then-time layout. A value of 10 characters or fewer is used as it
                        // is, and a blank value is sent as NULL.
                        horaInicioValido = horaInicioValido.Length > 10 ? horaInicioValido.Substring(10, Math.Min(9, horaInicioValido.Length - 10)).Trim() : horaInicioValido;


                        // A timeout of 0 lets the procedure run with no time limit.
                        sqlComando.CommandTimeout = 0;

                        sqlComando.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        sqlComando.Parameters.AddWithValue("@cdclase", dtoCliente);
                        sqlComando.Parameters.AddWithValue("@cdhorario", dtoTipo);
                        // The DBNull checks use the original values, not the trimmed strings. For
                        // example, a 19-character getFecha is sent as its first 10 characters,
                        // with dashes replaced by slashes.
                        sqlComando.Parameters.AddWithValue("@Fecha", dtoFechaInicio is DBNull ? (object)DBNull.Value : horaclase);
                        sqlComando.Parameters.AddWithValue("@Hora", dtoHoraInicio is DBNull ? (object)DBNull.Value : horaInicioValido);

                        var dtHistorial = new DataTable("Ubicaciones");
                        var dbAdaptador = new SqlDataAdapter(sqlComando);
                        dbAdaptador.Fill(dtHistorial);
                        sqlConexion.Close();

                        if (dtHistorial.Rows.Count > 0)
                        {
                            foreach (DataRow r in dtHistorial.Rows)
                            {
                                Ubicaciones data = new Ubicaciones();

                                data.CLIENTE = r["CLIENTE"].ToString();
                                // UBICACION is converted through its string form, so an empty or
                                // non-numeric value throws FormatException.
                                data.UBICACION = Convert.ToInt32(r["UBICACION"].ToString());


                                Lis.Add(data);
                            }
                        }

                        // Callers must handle null here, since an empty result never comes back as
                        // an empty list.
                        if (Lis.Count == 0)
                        {
                            return null;
                        }
                        else
                        {
                            return Lis;
                        }

                    }
                }
            }
        }
    }
    
}
