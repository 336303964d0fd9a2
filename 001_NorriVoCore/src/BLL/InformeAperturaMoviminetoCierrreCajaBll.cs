/*
 * Runs the cash-register opening, movement and closing report stored procedure for one branch,
 * date range and employee, and returns every result set it produces in a DataSet. The connection
 * string comes from a new default data context, and the command itself runs on a plain ADO.NET
 * connection.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class InformeAperturaMoviminetoCierrreCajaBll
    {
        /// <summary>
        /// Each result set the procedure returns becomes one DataTable in ds, in the order
        /// returned. Any exception from opening the connection or running the procedure reaches the
        /// caller, so no partly filled DataSet is returned.
        /// </summary>
        public DataSet GetInformeAperturaMovimientoCierraCaja(int intSucursal, DateTime fechaInicial, DateTime fechaFinal, int intEmpleado)
        {
            DataSet ds = new DataSet();
            try
            {
                var cn = new AbstractEntityDataContext();
                string StrConn = cn.Connection.ConnectionString;

                using (SqlConnection oCnn = new SqlConnection(StrConn))
                {
                    SqlCommand oCmd = new SqlCommand("sp_informeAperturaMovimientoCierreCaja", oCnn);
                    oCmd.CommandType = System.Data.CommandType.StoredProcedure;
                    oCmd.CommandTimeout = 0;

                    oCmd.Parameters.AddWithValue("@sucursal", intSucursal);
                    oCmd.Parameters.AddWithValue("@fechaInicial", fechaInicial);
                    oCmd.Parameters.AddWithValue("@fechaFinal", fechaFinal);
                    oCmd.Parameters.AddWithValue("@empleado", intEmpleado);
                    SqlDataAdapter sqlDat = new SqlDataAdapter(oCmd);
                    sqlDat.Fill(ds);
                    oCnn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
    }
}
