/*
 * Reads and writes version records through one stored procedure, spVersion, whose @action argument
 * picks the operation. Each public method opens its own connection from the strConexionSYLATOAdmin
 * connection string and binds the action name plus its inputs. It then either runs the command for
 * a row count or fills a DataTable. Single-record reads are mapped by ConvertToEntity and list
 * reads by ConvertToListEntity; both read the same columns the same way, so a column renamed in
 * the procedure's result must be changed in both. Besides the fixed procedure name, no state is
 * kept between calls.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.Entidades;

#endregion

namespace NorriVo.Core.BLL
{
    public class VersionBll
    {
        #region Attributes

        private string spName = "spVersion";

        #endregion

        # region methods

        /// <summary>
        /// Insert a record in Table Version
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool Insert(eVersion version)
        {
            // ConnectionStringSettings.ToString returns the connection string itself; if the named
            // entry is missing from configuration, the indexer yields null and this line throws
            // NullReferenceException before any database work.
            string cadena = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            int RowsAffected = 0;

            using (SqlConnection conn = new SqlConnection(cadena))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(this.spName, conn))
                {
                    // A timeout of 0 lets the command wait without limit, so a blocked or slow
                    // procedure blocks this call too.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The action text must match a branch the procedure recognises, and the
                    // parameters that follow are that branch's inputs. No version id is sent, so
                    // the key comes from the database side.
                    cmd.Parameters.AddWithValue("@action", "Insert");
                    cmd.Parameters.AddWithValue("@description", version.strVersion);
                    cmd.Parameters.AddWithValue("@state", version.bitState);
                    cmd.Parameters.AddWithValue("@del", version.bitDelete);
                    cmd.Parameters.AddWithValue("@dateCreation", version.creationDate);
                    cmd.Parameters.AddWithValue("@userCreation", version.creationUser);
                    cmd.Parameters.AddWithValue("@applicationId", version.applicationId);
                    cmd.Parameters.AddWithValue("@platformId", version.platformId);
                    // Success is read from the row count: one or more affected rows gives true,
                    // zero gives false. If the procedure turns row counting off, ExecuteNonQuery
                    // returns -1 and this reports false even when the insert happened.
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
        /// Updated a record in Table Version
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool Update(eVersion version)
        {
            string cadena = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            int RowsAffected = 0;

            using (SqlConnection conn = new SqlConnection(cadena))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand(this.spName, conn))
                {
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Unlike Insert, the row is targeted by @versionID, and the modification date
                    // and user are sent in place of the creation ones. The caller must therefore
                    // fill version.id, modifiedDate and modifiedUser.
                    cmd.Parameters.AddWithValue("@action", "Update");
                    cmd.Parameters.AddWithValue("@versionID", version.id);
                    cmd.Parameters.AddWithValue("@description", version.strVersion);
                    cmd.Parameters.AddWithValue("@state", version.bitState);
                    cmd.Parameters.AddWithValue("@del", version.bitDelete);
                    cmd.Parameters.AddWithValue("@dateModify", version.modifiedDate);
                    cmd.Parameters.AddWithValue("@userModify", version.modifiedUser);
                    cmd.Parameters.AddWithValue("@applicationId", version.applicationId);
                    cmd.Parameters.AddWithValue("@platformId", version.platformId);
                    // Zero affected rows, as when no row matches the id, gives false; the same -1
                    // row-count rule as in Insert applies.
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
        /// Gets a specific record from Table Version
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public eVersion GetSpecificVersion(int id)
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
                    cmd.Parameters.AddWithValue("@action", "GetSpecificVersion");
                    cmd.Parameters.AddWithValue("@versionID", id);
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        // The table is filled and mapped while the connection is still open,
                        // before the using blocks dispose it. An id with no match yields an empty
                        // table, and ConvertToEntity then returns a default eVersion rather than
                        // null, so a missing record cannot be detected by a null test.
                        adat.Fill(dt);
                        return ConvertToEntity(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a record of Table Version to an entity
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private eVersion ConvertToEntity(DataTable dt)
        {
            // The entity is created before the loop, so with zero rows it is returned with every
            // field at its default.
            eVersion version = new eVersion();
            if (dt != null)
            {
                // Each row overwrites the same object, so if the result holds several rows the
                // last one wins.
                foreach (DataRow dr in dt.Rows)
                {
                    // Values pass through ToString before conversion, so a NULL in VersionID,
                    // State, Del or DateCreation becomes an empty string and the Convert call
                    // throws FormatException. A bit column's text is "True" or "False", which
                    // Convert.ToBoolean parses.
                    version.id = Convert.ToInt32(dr["VersionID"].ToString());
                    version.strVersion = dr["Description"].ToString();
                    version.bitState = Convert.ToBoolean(dr["State"].ToString());
                    version.bitDelete = Convert.ToBoolean(dr["Del"].ToString());
                    // The creation date is reformatted with "HH", a 24-hour clock. For example,
                    // 14:05 on 2020-03-01 becomes "2020/03/01 14:05". Parsing the string form also
                    // depends on the current culture.
                    version.strCreationDate = Convert.ToDateTime(dr["DateCreation"].ToString()).ToString("yyyy/MM/dd HH:mm");
                    version.creationUser = dr["UserCreation"].ToString();
                    // The modification date is copied as raw text, not reformatted like the
                    // creation date. It therefore follows the current culture's date format, and a
                    // NULL becomes an empty string.
                    version.strModifiedDate = dr["DateModify"].ToString();
                    version.modifiedUser = dr["UserModify"].ToString();
                    // Unboxing to int? only succeeds when the column value is an int; another
                    // numeric SQL type would throw InvalidCastException. A NULL maps to null.
                    version.applicationId = dr["applicationId"] != DBNull.Value ? (int?)dr["applicationId"] : null;
                    version.platformId = dr["platformId"] != DBNull.Value ? (int?)dr["platformId"] : null;
                    // Reading a column that the result set lacks throws ArgumentException, so
                    // every action mapped here must return application and platform as well as the
                    // base columns.
                    version.application = dr["application"].ToString();
                    version.platform = dr["platform"].ToString();
                }
            }
            return version;
        }

        /// <summary>
        /// Gets all records from Table Version (with needed joins)
        /// </summary>
        /// <returns></returns>
        public List<eVersion> GetVersions()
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
                    // No filter is sent; which rows and joins come back is decided entirely by the
                    // procedure's GetVersions branch.
                    cmd.Parameters.AddWithValue("@action", "GetVersions");
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        return ConvertToListEntity(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the versions to fill the datatable
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="platformId"></param>
        /// <returns></returns>
        public List<eVersion> GetVersionsToTable(int? applicationId, int? platformId)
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
                    cmd.Parameters.AddWithValue("@action", "GetVersionsToTable");
                    // A null filter is not sent as DBNull; the parameter is left out of the call,
                    // so the procedure treats it as omitted. For example, (3, null) sends only
                    // @applicationId = 3.
                    if (applicationId != null)
                    {
                        cmd.Parameters.AddWithValue("@applicationId", applicationId);
                    }
                    if (platformId != null)
                    {
                        cmd.Parameters.AddWithValue("@platformId", platformId);
                    }
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        return ConvertToListEntity(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the versions to fill the datatable
        /// </summary>
        /// <returns></returns>
        public List<eVersion> GetAllToTable()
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
                    // Same shape as GetVersions but with a different action, so any difference in
                    // the rows returned lies in the procedure.
                    cmd.Parameters.AddWithValue("@action", "GetAllToTable");
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        return ConvertToListEntity(dt);
                    }
                }
            }
        }

        /// <summary>
        /// Convert all records from Table Version to an list of entities
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<eVersion> ConvertToListEntity(DataTable dt)
        {
            // A null or empty table yields an empty list, never null. The table must carry every
            // column read below, or the indexer throws ArgumentException.
            List<eVersion> lstVersions = new List<eVersion>();

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Unlike ConvertToEntity, a fresh entity is made for each row, so every row
                    // becomes its own list item in result order.
                    eVersion version = new eVersion();
                    // The column mapping matches ConvertToEntity line for line, with the same
                    // NULL, date-format and unboxing rules.
                    version.id = Convert.ToInt32(dr["VersionID"].ToString());
                    version.strVersion = dr["Description"].ToString();
                    version.bitState = Convert.ToBoolean(dr["State"].ToString());
                    version.bitDelete = Convert.ToBoolean(dr["Del"].ToString());
                    version.strCreationDate = Convert.ToDateTime(dr["DateCreation"].ToString()).ToString("yyyy/MM/dd HH:mm");
                    version.creationUser = dr["UserCreation"].ToString();
                    version.strModifiedDate = dr["DateModify"].ToString();
                    version.modifiedUser = dr["UserModify"].ToString();
                    version.applicationId = dr["applicationId"] != DBNull.Value ? (int?)dr["applicationId"] : null;
                    version.platformId = dr["platformId"] != DBNull.Value ? (int?)dr["platformId"] : null;
                    version.application = dr["application"].ToString();
                    version.platform = dr["platform"].ToString();
                    lstVersions.Add(version);
                }
            }
            return lstVersions;
        }

        /// <summary>
        /// Gets a specific version with it's novelties
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetSpecificVersionsWithNovelty(int id)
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
                    cmd.Parameters.AddWithValue("@action", "GetSpecificVersionsWithNovelty");
                    cmd.Parameters.AddWithValue("@versionID", id);
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        // The table is returned unmapped, with whatever columns the procedure
                        // produces, so callers read it by column name.
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Gets all applications to fill ddlList
        /// </summary>
        /// <returns></returns>
        public List<EKeyValue> GetApplications()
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
                    cmd.Parameters.AddWithValue("@action", "GetApplications");
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        List<EKeyValue> lstApplications = new List<EKeyValue>();

                        foreach (DataRow dr in dt.Rows)
                        {
                            // The id is stored as text in key, so callers that need the number
                            // must parse it back. An empty result gives an empty list.
                            lstApplications.Add(new EKeyValue()
                            {
                                key = dr["id"].ToString(),
                                value = dr["application"].ToString()
                            });
                        }

                        return lstApplications;
                    }
                }
            }
        }

        /// <summary>
        /// Gets all platforms to fill ddlList
        /// </summary>
        /// <returns></returns>
        public List<EKeyValue> GetPlatforms()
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
                    cmd.Parameters.AddWithValue("@action", "GetPlatforms");
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        List<EKeyValue> lstPlatforms = new List<EKeyValue>();

                        foreach (DataRow dr in dt.Rows)
                        {
                            // Same mapping as GetApplications, but the display text comes from the
                            // platform column.
                            lstPlatforms.Add(new EKeyValue()
                            {
                                key = dr["id"].ToString(),
                                value = dr["platform"].ToString()
                            });
                        }

                        return lstPlatforms;
                    }
                }
            }
        }

        /// <summary>
        /// Get the last version availables
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="platformId"></param>
        /// <returns></returns>
        public eVersion GetLastVersion(int? applicationId, int? platformId)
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
                    cmd.Parameters.AddWithValue("@action", "GetLastVersion");
                    // Unlike GetVersionsToTable, both filters are added even when null. The result
                    // goes through ConvertToEntity, so with several rows the last one is returned,
                    // and with none a default eVersion is returned.
                    cmd.Parameters.AddWithValue("@applicationId", applicationId);
                    cmd.Parameters.AddWithValue("@platformId", platformId);
                    using (SqlDataAdapter adat = new SqlDataAdapter(cmd))
                    {
                        adat.Fill(dt);
                        return ConvertToEntity(dt);
                    }
                }
            }
        }

        #endregion
    }
}
