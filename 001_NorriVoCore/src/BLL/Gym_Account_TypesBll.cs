/*
 * Maps gym-to-account-type links onto the stored procedure sp_Gym_Account_Types, with the @action
 * parameter choosing whether it inserts, deletes or returns them. Each method builds a data
 * context only to borrow its connection string, then opens its own SqlConnection and runs the
 * procedure with no command timeout. Writes report success as a positive affected-row count, and
 * reads come back as an untyped DataTable. No state is shared between calls, so they can run in
 * any order.
 */
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL {
    public class Gym_Account_TypesBll {

        private string spName = "sp_Gym_Account_Types";

        public bool Insert(int gymId, int account_type_id, string creation_user) {

            using (DAL.AbstractEntityDataContext contextDb = new DAL.AbstractEntityDataContext()) {
                int rows = 0;
                string sqlconn = contextDb.Connection.ConnectionString;
                using (SqlConnection sqlconection = new SqlConnection(sqlconn)) {
                    sqlconection.Open();
                    using (SqlCommand Sql = new SqlCommand()) {
                        Sql.Connection = sqlconection;
                        Sql.CommandText = spName;
                        // A timeout of zero lets the call wait indefinitely instead of failing
                        // after the default 30 seconds.
                        Sql.CommandTimeout = 0;
                        Sql.CommandType = CommandType.StoredProcedure;
                        Sql.Parameters.AddWithValue("@action", "Insert");
                        Sql.Parameters.AddWithValue("@gymId", gymId);
                        Sql.Parameters.AddWithValue("@account_type_id", account_type_id);
                        Sql.Parameters.AddWithValue("@creation_user", creation_user);
                        // ExecuteNonQuery returns -1 when the procedure suppresses row counts, and
                        // this check turns that into false even if the insert ran.
                        rows = Sql.ExecuteNonQuery();
                        if (rows > 0) return true; else return false;
                    }
                }
            }
        }

        public bool Delete(int gymId) {

            using (DAL.AbstractEntityDataContext contextDb = new DAL.AbstractEntityDataContext()) {
                int rows = 0;
                string sqlconn = contextDb.Connection.ConnectionString;
                using (SqlConnection sqlconection = new SqlConnection(sqlconn)) {
                    sqlconection.Open();
                    using (SqlCommand Sql = new SqlCommand()) {
                        Sql.Connection = sqlconection;
                        Sql.CommandText = spName;
                        Sql.CommandTimeout = 0;
                        Sql.CommandType = CommandType.StoredProcedure;
                        Sql.Parameters.AddWithValue("@action", "Delete");
                        // Only the gym id is sent with Delete, so the scope of the removal is set
                        // inside the procedure.
                        Sql.Parameters.AddWithValue("@gymId", gymId);
                        rows = Sql.ExecuteNonQuery();
                        Sql.Dispose();
                        // The connection is closed before returning, and the enclosing using
                        // blocks then dispose the command and connection again on exit.
                        sqlconection.Close();
                        sqlconection.Dispose();
                        if (rows > 0) return true; else return false;
                    }
                }
            }
        }

        public DataTable GetSelectedAccountTypesByGym(int gymId) {

            using (DAL.AbstractEntityDataContext contextDb = new DAL.AbstractEntityDataContext()) {
                DataTable tableResult = new DataTable();
                string sqlconn = contextDb.Connection.ConnectionString;
                using (SqlConnection sqlconection = new SqlConnection(sqlconn)) {
                    sqlconection.Open();
                    using (SqlCommand Sql = new SqlCommand()) {
                        Sql.Connection = sqlconection;
                        Sql.CommandText = spName;
                        Sql.CommandTimeout = 0;
                        Sql.CommandType = CommandType.StoredProcedure;
                        Sql.Parameters.AddWithValue("@action", "GetSelectedAccountTypesByGym");
                        Sql.Parameters.AddWithValue("@gymId", gymId);
                        using (SqlDataAdapter da = new SqlDataAdapter(Sql)) {
                            // Fill leaves the already-open connection open until the using block
                            // closes it. With no matching rows the table comes back empty rather
                            // than null.
                            da.Fill(tableResult);
                            return tableResult;
                        }
                    }
                }
            }

        }

    }

}
