/*
 * Reads training-monitor data for one client from a single stored procedure, choosing the query
 * mode through @tipo: "consultaInicial" for the list of dates, and "consultaEspecifica" plus
 * @fechaBusqueda for the data of one date. A data context picked by the gym code given to the
 * constructor supplies only the connection string, and a plain ADO.NET connection runs the
 * command. Both query methods catch every exception and return whatever they had filled.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class MonitorEntrenamientoBll
    {
        /// <summary>
        /// Zero selects the default data context, and any other value is passed to the context
        /// constructor. It is set once at construction.
        /// </summary>
        private int _cdgimnasio = 0;
        
        public MonitorEntrenamientoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public MonitorEntrenamientoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Picks the context constructor from _cdgimnasio. Callers wrap the result in using, so
        /// they own and dispose it.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// The cdgimnasio argument only feeds the procedure parameter, while the connection still
        /// comes from the gym given to the constructor, so the two can differ. On any exception the
        /// table comes back as it stands, usually empty, so callers see no difference between a
        /// failure and a client with no dates.
        /// </summary>
        public DataTable GetFechasMonitorByCliente(int cdgimnasio, String strIdentificacion)
        {
            DataTable dtbl = new DataTable();
            try
            {
                using (var cn = instanciaOBJCn())
                {
                    string StrConn = cn.Connection.ConnectionString;
                    using (SqlConnection oCnn = new SqlConnection(StrConn))
                    {
                        using (SqlCommand oCmd = new SqlCommand("sp_consultarInformeMonitorEntrenamientoApp", oCnn))
                        {
                            oCmd.CommandType = System.Data.CommandType.StoredProcedure;

                            // Zero removes the command timeout, so a slow procedure holds the
                            // caller for as long as it runs.
                            oCmd.CommandTimeout = 0;
                            oCmd.Parameters.AddWithValue("@tipo", "consultaInicial");
                            oCmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                            oCmd.Parameters.AddWithValue("@strIdentificacion", strIdentificacion);

                            SqlDataAdapter sqlDat = new SqlDataAdapter(oCmd);
                            sqlDat.Fill(dtbl);
                            oCnn.Dispose();
                            oCnn.Close();

                            return dtbl;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return dtbl;
            }
        }

        public DataSet GetDataMonitorByCliente(int cdgimnasio, String strIdentificacion, DateTime fecha) 
        {
            DataSet ds = new DataSet();
            try
            {
                using (var cn = instanciaOBJCn())
                {
                    string StrConn = cn.Connection.ConnectionString;
                    using (SqlConnection oCnn = new SqlConnection(StrConn))
                    {
                        using (SqlCommand oCmd = new SqlCommand("sp_consultarInformeMonitorEntrenamientoApp", oCnn))
                        {
                            oCmd.CommandType = System.Data.CommandType.StoredProcedure;

                            oCmd.CommandTimeout = 0;
                            oCmd.Parameters.AddWithValue("@tipo", "consultaEspecifica");
                            oCmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                            oCmd.Parameters.AddWithValue("@strIdentificacion", strIdentificacion);
                            oCmd.Parameters.AddWithValue("@fechaBusqueda", fecha);

                            SqlDataAdapter sqlDat = new SqlDataAdapter(oCmd);
                            sqlDat.Fill(ds);
                            oCnn.Dispose();
                            oCnn.Close();

                            return ds;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return ds;
            }
        }
    }
}
