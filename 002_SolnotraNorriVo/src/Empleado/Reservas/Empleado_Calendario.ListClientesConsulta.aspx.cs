/*
 * Loads every client of one gym, with risk and plan columns, by running the spConsultarClientePlan
 * stored procedure and mapping each result row into a Cliente. The data context only supplies the
 * gym's connection string, and a separate SqlConnection runs the query. Callers get null instead
 * of an empty list when no rows come back.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_Calendario : System.Web.UI.Page
    {
        #region consultasClientes

        public static List<Cliente> listClientesConsulta(int cdgimnasio)
        {
            var nclientes = new ClientesBll(cdgimnasio);
            var clientes = new List<Cliente>();

            using (var edc = new AbstractEntityDataContext(cdgimnasio))
            {
                var strCnn = edc.Connection.ConnectionString;
                using (var cnnSql = new SqlConnection(strCnn))
                {
                    using (var cmdSql = new SqlCommand("[spConsultarClientePlan]", cnnSql))
                    {
                        cmdSql.CommandType = CommandType.StoredProcedure;
                        // A timeout of zero removes the time limit, so the call waits as long as
                        // the procedure runs.
                        cmdSql.CommandTimeout = 0;
                        cmdSql.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        var dtClientes = new DataTable("XD");
                        var sda = new SqlDataAdapter(cmdSql);
                        // Fill opens the closed connection itself and closes it again after
                        // loading the rows.
                        sda.Fill(dtClientes);
                        cnnSql.Close();
                        foreach (DataRow row in dtClientes.Rows)
                        {
                            var cliente = new Cliente();
                            cliente.identificacion = row["cli_identifi"].ToString();
                            // A DBNull name part adds an empty string, so a client without a
                            // second surname gets a trailing space, as in "Ana Ruiz ".
                            cliente.cliente = row["cli_nombres"] + " " + row["cli_primer_apellido"] + " " + row["cli_segundo_apellido"];
                            cliente.correo = row["cli_mail"].ToString();
                            cliente.telefono = row["cli_telefono"].ToString();
                            cliente.riesgo = row["ALTO"].ToString();
                            cliente.plan = row["PLANN"].ToString();
                            clientes.Add(cliente);
                        }

                        // Callers must check for null before iterating the result.
                        if (clientes.Count == 0)
                        {
                            return null;
                        }
                        else
                        {
                            return clientes;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
