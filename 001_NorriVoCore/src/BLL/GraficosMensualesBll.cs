/*
 * Loads chart data for a gym: monthly and yearly sales come from stored procedures that are filled
 * into a DataSet, and clients whose plans are about to expire come from a view converted to a
 * DataTable. Each method opens a data context through instanciaOBJCn. The database it picks
 * depends on the gym code given to the constructor, not on the cdGimnasio argument each method
 * passes as a filter.
 */
using NorriVo.Core.DAL;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class GraficosMensualesBll
    {
        /// <summary>
        /// Zero means no gym was given, and instanciaOBJCn then uses the context's parameterless
        /// constructor.
        /// </summary>
        private int _cdgimnasio = 0;

        public GraficosMensualesBll(int cdgimnasio)
    {
        _cdgimnasio = cdgimnasio;
    }

        public GraficosMensualesBll()
    {
       _cdgimnasio = 0;
    }        
        
        /// <summary>
        /// Called once per query; the caller's using block disposes the returned context.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio==0)
            {
                return new AbstractEntityDataContext();
            }

            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        public DataSet CargarDatosMensuales(int cdGimnasio, int idSucursal, string strEmpleados)
        {
            using (AbstractEntityDataContext contexto = instanciaOBJCn())
            {
                var ds = new DataSet();

                // The context only supplies the connection string; the procedure runs on a
                // separate connection, which this using block closes.
                using (var conn = new SqlConnection(contexto.Connection.ConnectionString.ToString()))
                {
                    conn.Open();
                    using (var command = conn.CreateCommand())
                    {
                        command.CommandText = "dbo.spCargarVentasMesGraficos"; //stored procedure name
                        command.CommandType = CommandType.StoredProcedure;

                        SqlParameter param;
                        // The second assignment replaces Structured, so the parameter is sent as
                        // Int.
                        param = command.Parameters.AddWithValue("@cdGimnasio", cdGimnasio); param.SqlDbType = SqlDbType.Structured; param.SqlDbType = System.Data.SqlDbType.Int;
                        param = command.Parameters.AddWithValue("@intSucursal", idSucursal); param.SqlDbType = System.Data.SqlDbType.Int;
                        param = command.Parameters.AddWithValue("@strEmpleado", strEmpleados); param.SqlDbType = SqlDbType.VarChar;
                        using (var dataAdapter = new SqlDataAdapter(command))
                        {
                            // Fill adds one table per result set the procedure returns, named
                            // Table, Table1 and so on.
                            dataAdapter.Fill(ds);
                        }
                    }
                }
                
                // A DataSet holds no connection, so it stays readable after both using blocks
                // dispose.
                return ds;
            }
        }

        public DataSet CargarDatosAnuales(int Ano, int cdGimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext contexto = instanciaOBJCn())
            {
                var ds = new DataSet();

                using (var conn = new SqlConnection(contexto.Connection.ConnectionString.ToString()))
                {
                    conn.Open();
                    using (var command = conn.CreateCommand())
                    {
                        command.CommandText = "dbo.spCargarVentasAnoGrafico"; //stored procedure name
                        command.CommandType = CommandType.StoredProcedure;

                        SqlParameter param;
                        // @intAno selects the year; the other two parameters are set the same way
                        // as in CargarDatosMensuales.
                        param = command.Parameters.AddWithValue("@intAno", Ano); param.SqlDbType = System.Data.SqlDbType.Int;
                        param = command.Parameters.AddWithValue("@cdGimnasio", cdGimnasio); param.SqlDbType = SqlDbType.Structured; param.SqlDbType = System.Data.SqlDbType.Int;
                        param = command.Parameters.AddWithValue("@intSucursal", idSucursal); param.SqlDbType = System.Data.SqlDbType.Int;

                        using (var dataAdapter = new SqlDataAdapter(command))
                        {
                            dataAdapter.Fill(ds);
                        }
                    }
                }

                return ds;
            }
        }

        public DataTable CargarDatosClientesPlanesaVencer(int cdGimnasio)
        {
            using (AbstractEntityDataContext contexto = instanciaOBJCn())
            {
                DataTable plne = new DataTable();
                // The gym filter is applied to the view before the rows are enumerated for
                // conversion.
                var query =
            contexto.vw_ClientesPlanesaVenc.Where(
                        vw => vw.cdgimnasio == cdGimnasio).AsEnumerable();

                FuncionesGenerales fungen = new FuncionesGenerales();

                plne = fungen.LINQToDataTable(query);

                // Callers can find the table by this name.
                plne.TableName = "Clientes";

                return plne;
            }
        }
    }

}
