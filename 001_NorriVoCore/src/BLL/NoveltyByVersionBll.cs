/*
 * Manages version novelties by calling the stored procedure spNoveltyByVersion over ADO.NET, on
 * the connection string named strConexionSYLATOAdmin. The @action parameter picks the operation.
 * Insert and Update send the entity's fields and return true only when ExecuteNonQuery reports a
 * positive row count. The three reads fill a DataTable and map its rows to eNoveltyByVersion
 * through ConvertToListEntity or ConvertToEntity. Each call opens and disposes its own connection,
 * and commands run with a CommandTimeout of 0, which means no time limit.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class NoveltyByVersionBll
    {
        private string spName = "spNoveltyByVersion";

        public Boolean Insert(eNoveltyByVersion novelty)
        {
            int returnParam = 0;
            // If no connection string has this name, the indexer returns null and ToString throws
            // a NullReferenceException.
            var connectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                using (var cmd = new SqlCommand(spName, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 makes ADO.NET wait indefinitely for the procedure to finish.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "Insert");
                    cmd.Parameters.AddWithValue("@versionID", novelty.versionId);
                    cmd.Parameters.AddWithValue("@noveltyType", novelty.noveltyType);
                    // The parameter name is spelled "@tittle" and has to match the procedure's
                    // parameter exactly, because AddWithValue binds by name.
                    cmd.Parameters.AddWithValue("@tittle", novelty.title);
                    cmd.Parameters.AddWithValue("@description", novelty.noveltyDescription);
                    cmd.Parameters.AddWithValue("@state", novelty.bitState);
                    cmd.Parameters.AddWithValue("@del", novelty.bitDelete);
                    cmd.Parameters.AddWithValue("@order", novelty.intOrder);
                    cmd.Parameters.AddWithValue("@dateCreation", novelty.creationDate);
                    cmd.Parameters.AddWithValue("@userCreation", novelty.creationUser);
                    // ExecuteNonQuery returns the number of affected rows, or -1 when the
                    // procedure suppresses row counts. Only a positive count leads to true.
                    returnParam = cmd.ExecuteNonQuery();

                    // The using blocks also dispose the connection. Disposing a SqlConnection more
                    // than once has no further effect.
                    cn.Close();
                    cn.Dispose();

                    if (returnParam > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        public Boolean Update(eNoveltyByVersion novelty)
        {
            int returnParam = 0;
            var connectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();
                using (var cmd = new SqlCommand(spName, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "Update");
                    cmd.Parameters.AddWithValue("@noveltyByVersionID", novelty.id);
                    cmd.Parameters.AddWithValue("@versionID", novelty.versionId);
                    cmd.Parameters.AddWithValue("@noveltyType", novelty.noveltyType);
                    cmd.Parameters.AddWithValue("@tittle", novelty.title);
                    cmd.Parameters.AddWithValue("@description", novelty.noveltyDescription);
                    cmd.Parameters.AddWithValue("@state", novelty.bitState);
                    cmd.Parameters.AddWithValue("@del", novelty.bitDelete);
                    cmd.Parameters.AddWithValue("@order", novelty.intOrder);
                    cmd.Parameters.AddWithValue("@dateModify", novelty.modifiedDate);
                    cmd.Parameters.AddWithValue("@userModify", novelty.modifiedUser);
                    returnParam = cmd.ExecuteNonQuery();

                    cn.Close();
                    cn.Dispose();

                    if (returnParam > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns every novelty the procedure yields for this action, or an empty list when there
        /// are none.
        /// </summary>
        public List<eNoveltyByVersion> GetNovelties()
        {
            DataTable dtResult = new DataTable();
            var connectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();

                using (var cmd = new SqlCommand(spName, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "GetNovelties");

                    using (var sda = new SqlDataAdapter(cmd))
                    {
                        // Fill runs on the connection opened above and loads the whole result set
                        // before it is mapped.
                        sda.Fill(dtResult);

                        return ConvertToListEntity(dtResult);
                    }
                }
            }
        }

        /// <summary>
        /// Maps each row to a new entity by column name, so the procedure's result set must contain
        /// every column read here. A null or empty table gives an empty list. A DBNull in an
        /// integer column becomes an empty string and makes Convert.ToInt32 throw a
        /// FormatException. A DBNull in State or Del makes Convert.ToBoolean throw.
        /// </summary>
        private List<eNoveltyByVersion> ConvertToListEntity(DataTable dt)
        {
            List<eNoveltyByVersion> lstResult = new List<eNoveltyByVersion>();

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        eNoveltyByVersion itemToAdd = new eNoveltyByVersion();
                        itemToAdd.id = Convert.ToInt32(row["NoveltyByVersionID"].ToString());
                        itemToAdd.versionId = Convert.ToInt32(row["VersionID"].ToString());
                        itemToAdd.strVersion = row["Version"].ToString();
                        itemToAdd.noveltyType = row["NoveltyType"].ToString();
                        itemToAdd.title = row["Tittle"].ToString();
                        itemToAdd.noveltyDescription = row["description"].ToString();
                        itemToAdd.bitState = Convert.ToBoolean(row["State"]);
                        itemToAdd.bitDelete = Convert.ToBoolean(row["Del"]);
                        itemToAdd.intOrder = Convert.ToInt32(row["Order"].ToString());
                        // "HH" is the 24-hour clock, so 14:05 and 02:05 show as distinct times.
                        itemToAdd.strCreationDate = (Convert.ToDateTime(row["DateCreation"])).ToString("yyyy/MM/dd HH:mm");
                        itemToAdd.creationUser = row["UserCreation"].ToString();
                        // The modification date is not formatted. It uses the default culture's
                        // ToString and becomes an empty string when the column is DBNull.
                        itemToAdd.strModifiedDate = row["DateModify"].ToString();
                        itemToAdd.modifiedUser = row["UserModify"].ToString();
                        itemToAdd.application = row["application"].ToString();
                        itemToAdd.platform = row["platform"].ToString();
                        // Converted straight from the object rather than through ToString, so a
                        // DBNull here throws an InvalidCastException.
                        itemToAdd.applicationId = Convert.ToInt32(row["applicationId"]);
                        itemToAdd.platformId = Convert.ToInt32(row["platformId"]);
                        lstResult.Add(itemToAdd);
                    }
                }

            }
            return lstResult;
        }

        /// <summary>
        /// Never returns null. When no row comes back, the result is an entity whose fields were
        /// not filled from data.
        /// </summary>
        public eNoveltyByVersion GetSpecificNovelty(int id)
        {
            DataTable dtResult = new DataTable();
            var connectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();

                using (var cmd = new SqlCommand(spName, cn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "GetSpecificNovelty");
                    cmd.Parameters.AddWithValue("@noveltyByVersionID", id);

                    using (var sda = new SqlDataAdapter(cmd))
                    {
                        sda.Fill(dtResult);

                        return ConvertToEntity(dtResult);
                    }
                }
            }
        }

        /// <summary>
        /// Every row writes to the same object, so if several rows come back, the last one wins. A
        /// null or empty table returns the entity just as it was constructed.
        /// </summary>
        private eNoveltyByVersion ConvertToEntity(DataTable dt)
        {
            eNoveltyByVersion itemToAdd = new eNoveltyByVersion();

            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        itemToAdd.id = Convert.ToInt32(row["NoveltyByVersionID"].ToString());
                        itemToAdd.versionId = Convert.ToInt32(row["VersionID"].ToString());
                        itemToAdd.strVersion = row["Version"].ToString();
                        itemToAdd.noveltyType = row["NoveltyType"].ToString();
                        itemToAdd.title = row["Tittle"].ToString();
                        itemToAdd.noveltyDescription = row["description"].ToString();
                        itemToAdd.bitState = Convert.ToBoolean(row["State"]);
                        itemToAdd.bitDelete = Convert.ToBoolean(row["Del"]);
                        itemToAdd.intOrder = Convert.ToInt32(row["Order"].ToString());
                        // Uses the same fixed 24-hour creation-date format as the list mapper, so
                        // both paths show identical text.
                        itemToAdd.strCreationDate = (Convert.ToDateTime(row["DateCreation"])).ToString("yyyy/MM/dd HH:mm");
                        itemToAdd.creationUser = row["UserCreation"].ToString();
                        itemToAdd.strModifiedDate = row["DateModify"].ToString();
                        itemToAdd.modifiedUser = row["UserModify"].ToString();
                        itemToAdd.application = row["application"].ToString();
                        itemToAdd.platform = row["platform"].ToString();
                        itemToAdd.applicationId = Convert.ToInt32(row["applicationId"]);
                        itemToAdd.platformId = Convert.ToInt32(row["platformId"]);
                    }
                }

            }
            return itemToAdd;
        }

        public List<eNoveltyByVersion> GetNoveltiesByVersion(int versionId, string userType)
        {
            DataTable dtResult = new DataTable();
            var connectionString = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                cn.Open();

                using (var cmd = new SqlCommand(spName, cn))
                {
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@action", "GetNoveltiesByVersion");
                    cmd.Parameters.AddWithValue("@versionID", versionId);
                    cmd.Parameters.AddWithValue("@noveltyType", userType);

                    using (var sda = new SqlDataAdapter(cmd))
                    {
                        sda.Fill(dtResult);

                        return ConvertToListEntity(dtResult);
                    }
                }
            }
        }
    }
}
