/*
 * Runs the denied check-ins report stored procedure for a date range, company, identification and
 * branch, and returns its rows as a DataTable named tblReporte.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    /// Clase BLL para el informe de marcaciones denegadas

    public class MarcacionesDenegadasBLL
    {
        private int _cdgimnasio = 0;

        public MarcacionesDenegadasBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// A gym id of 0 from the constructor still falls back to the parameterless context.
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

        public DataTable ListarReporte(string startDate, string endDate, int company, string identification, int branchId)
        {
            using (var dc = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                // Only the connection string is reused; the report runs on a new SqlConnection
                // that Fill opens and closes, and conn.Close is called afterwards.
                string cnString = Convert.ToString(dc.Connection.ConnectionString);
                SqlConnection conn = new SqlConnection(cnString);
                SqlCommand cmd = new SqlCommand("spInformeMarcacionesDenegadas", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // Zero means no command time limit.
                cmd.CommandTimeout = 0;
                // Dates are parsed with the current culture; text that does not parse throws
                // FormatException before the procedure runs, and a null string becomes
                // DateTime.MinValue.
                cmd.Parameters.AddWithValue("@startDate", Convert.ToDateTime(startDate));
                cmd.Parameters.AddWithValue("@endDate", Convert.ToDateTime(endDate));
                cmd.Parameters.AddWithValue("@branchId", branchId);
                cmd.Parameters.AddWithValue("@identification", identification);
                cmd.Parameters.AddWithValue("@company", company);

                new SqlDataAdapter(cmd).Fill(dt);
                conn.Close();
                dt.TableName = "tblReporte";

                return dt;
            }
        }
    }
}
