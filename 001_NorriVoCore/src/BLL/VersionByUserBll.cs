/*
 * Stores and looks up a dateOfView entry for a version, user id and user type through the
 * spVersionByUser stored procedure, where an @action argument chooses the branch. Insert and
 * Update send the same four values, and GetSpecificRecord looks a row up by version, user and user
 * type and returns the raw table. Each call opens and disposes its own connection, and nothing is
 * shared between calls but the procedure name.
 */
using NorriVo.Core.Entidades;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class VersionByUserBll
    {
        #region Attributes

        private string spName = "spVersionByUser";
        #endregion

        #region Methods

        /// <summary>
        /// Insert a record in Table VersionByUser
        /// </summary>
        /// <param name="versionByUser"></param>
        /// <returns></returns>
        public bool Insert(eVersionByUser versionByUser)
        {
            int RowsAffected = 0;
            string cadena = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();

            using (SqlConnection conn = new SqlConnection(cadena))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(this.spName, conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 removes the limit, so a slow procedure holds this call until
                    // it returns.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "Insert");
                    cmd.Parameters.AddWithValue("@versionID", versionByUser.versionId);
                    cmd.Parameters.AddWithValue("@userID", versionByUser.userId);
                    cmd.Parameters.AddWithValue("@userType", versionByUser.userType);
                    cmd.Parameters.AddWithValue("@dateOfView", versionByUser.dateOfView);
                    // True only for a positive row count; zero affected rows, or -1 when the
                    // procedure reports no count, gives false.
                    RowsAffected = cmd.ExecuteNonQuery();
                    if (RowsAffected > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Updated a record in Table VersionByUser
        /// </summary>
        /// <param name="versionByUser"></param>
        /// <returns></returns>
        public bool Update(eVersionByUser versionByUser)
        {
            int RowsAffected = 0;
            string cadena = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();

            using (SqlConnection conn = new SqlConnection(cadena))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(this.spName, conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    // Only the action differs from Insert: the same four values are sent, and
                    // which of them identify the row is decided by the procedure's Update branch.
                    cmd.Parameters.AddWithValue("@action", "Update");
                    cmd.Parameters.AddWithValue("@versionID", versionByUser.versionId);
                    cmd.Parameters.AddWithValue("@userID", versionByUser.userId);
                    cmd.Parameters.AddWithValue("@userType", versionByUser.userType);
                    cmd.Parameters.AddWithValue("@dateOfView", versionByUser.dateOfView);
                    RowsAffected = cmd.ExecuteNonQuery();
                    if (RowsAffected > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Gets a specific record from Table VersionByUser
        /// </summary>
        /// <param name="versionId"></param>
        /// <param name="userId"></param>
        /// <param name="userType"></param>
        /// <returns></returns>
        public DataTable GetSpecificRecord(int versionId, string userId, string userType)
        {
            DataTable dt = new DataTable();
            string cadena = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();

            using (SqlConnection conn = new SqlConnection(cadena))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(this.spName, conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "GetSpecificRecord");
                    cmd.Parameters.AddWithValue("@versionID", versionId);
                    cmd.Parameters.AddWithValue("@userID", userId);
                    cmd.Parameters.AddWithValue("@userType", userType);
                    // Fill runs on the already open connection, and the table is returned as is.
                    // It is empty when nothing matches, so callers check Rows.Count to learn
                    // whether the record exists.
                    SqlDataAdapter adat = new SqlDataAdapter(cmd);
                    adat.Fill(dt);
                    return dt;
                }
            }
        }
        #endregion
    }
}
