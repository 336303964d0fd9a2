/*
 * Reads the clients of one gym, given by its code, from the stored procedure
 * spConsultarClientePlan and maps each result row to a Cliente with name, contact, risk and plan
 * text. When no rows come back, callers get null instead of an empty list.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Http;
using System.Web.Configuration;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Reservas

{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        public static List<Cliente> listClientesConsulta(int cdgimnasio)
        {
            ClientesBll clientesBll = new ClientesBll(cdgimnasio);

            List<Cliente> listClientes = new List<Cliente>();
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Only the connection string is taken from the data context; the query runs on its
                // own SqlConnection.
                var conn = db.Connection.ConnectionString;
                using (SqlConnection connection = new SqlConnection(conn))
                {
                    using (SqlCommand sqlCmd = new SqlCommand("[spConsultarClientePlan]", connection))
                    {
                        sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // A timeout of zero lets the procedure run with no time limit.
                        sqlCmd.CommandTimeout = 0;
                        sqlCmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        var dtClientes = new System.Data.DataTable("XD");
                        SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                        // Fill opens the closed connection, loads every row and closes it again,
                        // so the loop below reads only from memory.
                        da.Fill(dtClientes);
                        connection.Close();

                        foreach (System.Data.DataRow dr in dtClientes.Rows)
                        {
                            Cliente cliente = new Cliente();

                            cliente.identificacion = dr["cli_identifi"].ToString();
                            // Null columns become empty text, so a client with no second surname
                            // ends with a trailing space.
                            cliente.cliente = dr["cli_nombres"].ToString() + " " + dr["cli_primer_apellido"].ToString() + " " + dr["cli_segundo_apellido"].ToString();
                            cliente.correo = dr["cli_mail"].ToString();
                            cliente.telefono = dr["cli_telefono"].ToString();
                            cliente.riesgo = dr["ALTO"].ToString();
                            cliente.plan = dr["PLANN"].ToString();
                            listClientes.Add(cliente);
                        }


                        // Callers must check for null, not for a count of zero.
                        if (listClientes.Count == 0)
                        {
                            return null;
                        }

                        return listClientes;
                    }
                }
            }
        }
    }
}
