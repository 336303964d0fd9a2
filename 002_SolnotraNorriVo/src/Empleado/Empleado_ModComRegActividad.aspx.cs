/*
 * Builds a filtered list of activity records for one gym. It reads filter values from the first
 * element of a dynamic JSON array, passes them to the stored procedure
 * spCargarRegistroActividades_Det, and maps each returned row into a datosFiltrados object. Each
 * row also gets a display color chosen from its state code and date. For activity types 1 and 2, a
 * flag records whether getMvtoActividad returns any history entries. An empty result comes back as
 * null rather than an empty list.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComRegActividad : System.Web.UI.Page
    {
        /// <summary>
        /// Expects JSON_data[0] to expose filter_estado, filter_responsable, filter_fecha_desde,
        /// filter_fecha_hasta, filter_actividad, filter_email and filter_tipo, each with a Value;
        /// because the binding is dynamic, a missing member fails only at run time.
        /// </summary>
        private List<datosFiltrados> filtrarActividades(dynamic JSON_data, int cdgimnasio)
        {
            using (var dataContext = new AbstractEntityDataContext(cdgimnasio))
            {
                // The command gets its own SqlConnection built from the data context's connection
                // string, so the query runs on a separate connection from the context's.
                using (SqlCommand cmd = new SqlConnection(dataContext.Connection.ConnectionString).CreateCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "spCargarRegistroActividades_Det";

                    cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();
                    cmd.Parameters.Add("@estado", SqlDbType.Int).Value = JSON_data[0].filter_estado.Value.ToString().Trim() == "TODOS" ? DBNull.Value : (object)JSON_data[0].filter_estado.Value.ToString().Trim();
                    cmd.Parameters.Add("@empleado", SqlDbType.Int).Value = JSON_data[0].filter_responsable.Value.ToString().Trim() == "TODOS" ? DBNull.Value : (object)JSON_data[0].filter_responsable.Value.ToString().Trim();
                    // Dates are parsed with the server culture and sent again as MM/dd/yyyy text;
                    // an unparseable date throws before the query runs.
                    cmd.Parameters.AddWithValue("@fechadesde", (JSON_data[0].filter_fecha_desde.Value.ToString().Trim() == string.Empty) ? DBNull.Value : Convert.ToDateTime(JSON_data[0].filter_fecha_desde.Value.ToString().Trim()).ToString("MM/dd/yyyy"));
                    cmd.Parameters.AddWithValue("@fechahasta", (JSON_data[0].filter_fecha_hasta.Value.ToString().Trim() == string.Empty) ? DBNull.Value : Convert.ToDateTime(JSON_data[0].filter_fecha_hasta.Value.ToString().Trim()).ToString("MM/dd/yyyy"));
                    cmd.Parameters.Add("@actividad", SqlDbType.Int).Value = JSON_data[0].filter_actividad.Value.ToString().Trim() == "TODAS" ? DBNull.Value : (object)JSON_data[0].filter_actividad.Value.ToString().Trim();
                    cmd.Parameters.Add("@email", SqlDbType.VarChar).Value = (JSON_data[0].filter_email.Value.ToString().Trim() == string.Empty) ? DBNull.Value : (object)JSON_data[0].filter_email.Value.ToString().Trim();
                    cmd.Parameters.Add("@tipocliente", SqlDbType.Int).Value = (JSON_data[0].filter_tipo.Value.ToString().Trim() == "0") ? DBNull.Value : (object)JSON_data[0].filter_tipo.Value.ToString().Trim();
                    
                    DataTable dt = new DataTable();
                    // Fill opens the connection itself when it is closed, which is why no explicit
                    // Open call comes before it.
                    new SqlDataAdapter(cmd).Fill(dt);
                    cmd.Connection.Close();

                    var listado = new List<datosFiltrados>();

                    // Callers must check for null, since a query that returns no rows yields null
                    // instead of an empty list.
                    if (dt.Rows.Count == 0)
                        return null;

                    foreach (DataRow item in dt.Rows)
                    {
                        var datos = new datosFiltrados();
                        datos.strIdentificacion = item["strCliIdentifi"].ToString();
                        datos.strNombreActividad = item["Actividad"].ToString();
                        datos.strCodigo = item["intID"].ToString();
                        datos.strActividad = item["TipoActividad"].ToString();
                        datos.strCliente = item["strNombre"].ToString();
                        datos.strTelefono = item["telefonoCliente"].ToString();
                        datos.strCelular = item["celularCliente"].ToString();
                        datos.strEmail = item["emailCliente"].ToString();
                        datos.strFecha = item["dtmfecha"].ToString();
                        datos.strFechaCreacion = item["dtmfechaCreacion"].ToString();
                        datos.strResponsable = item["strNombreEmp"].ToString();
                        datos.strResultado = item["strResultado"].ToString();
                        datos.strEstado = item["strEstado"].ToString();
                        datos.strTipoCliente = item["strTipo"].ToString();
                        datos.intIDResponsable = Convert.ToInt32(item["intIDResponsable"]);
                        datos.IDEnc = Convert.ToInt32(item["IDEnc"]);

                        // strFecha is parsed again from the row's string form; a null dtmfecha
                        // becomes an empty string and makes this conversion throw.
                        DateTime fechaComparar = Convert.ToDateTime(datos.strFecha);
                        // States 1 and 4 are colored by how near the date is: with now at 10:00 on
                        // the 5th, a date on the 4th gives danger, the 7th at 09:00 gives warning,
                        // and the 7th at 11:00 gives none.
                        if (item["intEstado"].ToString() == "1" || item["intEstado"].ToString() == "4")
                        {
                            if (fechaComparar < DateTime.Now)
                            {
                                datos.strColorFila = "danger";
                            }
                            else if (fechaComparar >= DateTime.Now && fechaComparar <= DateTime.Now.AddDays(2))
                            {
                                datos.strColorFila = "warning";
                            }
                            else
                            {
                                datos.strColorFila = "none";
                            }
                        }
                        else if (item["intEstado"].ToString() == "2")
                        {
                            // State 2 shows as success and state 7 as anulated; every other state
                            // not handled above gets none.
                            datos.strColorFila = "success";
                        }
                        else if (item["intEstado"].ToString() == "7")
                        {
                            datos.strColorFila = "anulated";
                        }
                        else
                        {
                            datos.strColorFila = "none";
                        }

                        // History is looked up only for activity types 1 and 2; every other type
                        // keeps boolHistorial false without calling getMvtoActividad.
                        datos.inttipoActividad = Convert.ToInt32(item["intIDTipoActividad"]);
                        datos.boolHistorial = false;
                        // VALIDAR SI TIENE HISTORIAL
                        if (datos.inttipoActividad == 1 || datos.inttipoActividad == 2)
                        {
                            List<MvtoActividad> comentarios = new List<MvtoActividad>();
                            // The activity's intID, held as text in strCodigo, is converted back
                            // to an int for the lookup; only whether the returned list is
                            // non-empty is used.
                            comentarios = getMvtoActividad(Convert.ToInt32(datos.strCodigo));
                            if (comentarios.Count > 0)
                                datos.boolHistorial = true;
                        }
                        listado.Add(datos);
                    }
                    return listado;
                }
            } 
        }
    }
}
