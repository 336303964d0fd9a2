using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The social networks a gym offers for signing in (Gym_Social_Networks), kept the same way
    /// as the gym's account types (Gym_Account_TypesBll): one stored procedure,
    /// sp_Gym_Social_Networks, chosen by @action.
    /// </summary>
    public class Social_NetworksBll
    {
        private string spName = "sp_Gym_Social_Networks";

        /// <summary>
        /// A value of zero selects the shared database. Any other value is passed on to open that
        /// club's own database.
        /// </summary>
        private int _cdgimnasio = 0;

        public Social_NetworksBll()
        {
            _cdgimnasio = 0;
        }

        public Social_NetworksBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        private DAL.AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new DAL.AbstractEntityDataContext();
            else
                return new DAL.AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Runs the procedure with the action and parameters given; returns the rows it selects
        /// (an empty table when it selects none).
        /// </summary>
        private DataTable Execute(string action, params SqlParameter[] parameters)
        {
            using (DAL.AbstractEntityDataContext contextDb = instanciaOBJCn())
            {
                // The LINQ to SQL context is used only to read its connection string; the command
                // runs on a separate SqlConnection.
                string sqlconn = contextDb.Connection.ConnectionString;
                using (SqlConnection sqlconection = new SqlConnection(sqlconn))
                {
                    sqlconection.Open();
                    using (SqlCommand Sql = new SqlCommand())
                    {
                        Sql.Connection = sqlconection;
                        Sql.CommandText = spName;
                        Sql.CommandTimeout = 0;
                        Sql.CommandType = CommandType.StoredProcedure;
                        Sql.Parameters.AddWithValue("@action", action);
                        Sql.Parameters.AddRange(parameters);
                        DataTable tableResult = new DataTable();
                        using (SqlDataAdapter da = new SqlDataAdapter(Sql))
                        {
                            da.Fill(tableResult);
                        }
                        return tableResult;
                    }
                }
            }
        }

        /// <summary>
        /// Links the network to the gym with its application id and key.
        /// </summary>
        public void Insert(eSocialNetwork socialNetwork)
        {
            Execute("Insert",
                new SqlParameter("@gymId", socialNetwork.gymId),
                new SqlParameter("@social_network_id", socialNetwork.id),
                new SqlParameter("@application_id", (object)socialNetwork.applicationId ?? DBNull.Value),
                new SqlParameter("@application_key", (object)socialNetwork.applicationKey ?? DBNull.Value),
                new SqlParameter("@creation_user", (object)socialNetwork.creation_user ?? DBNull.Value));
        }

        /// <summary>
        /// Removes every network linked to the gym.
        /// </summary>
        public void DeleteSocialNetworksByGym(int gymId)
        {
            Execute("Delete", new SqlParameter("@gymId", gymId));
        }

        /// <summary>
        /// Every network, with isCheck telling whether the gym has it and the gym's application id
        /// and key (columns id, social_network_name, isCheck, application_id, application_key).
        /// </summary>
        public DataTable GetSelectedSocialNetworksByGym(int gymId)
        {
            return Execute("GetSelectedSocialNetworksByGym", new SqlParameter("@gymId", gymId));
        }

        /// <summary>
        /// The networks the gym has, for its sign-in page.
        /// </summary>
        public List<eSocialNetwork> GetActiveSocialNetworks(int gymId)
        {
            List<eSocialNetwork> list = new List<eSocialNetwork>();
            foreach (DataRow item in GetSelectedSocialNetworksByGym(gymId).Rows)
            {
                if (!Convert.ToBoolean(item["isCheck"].ToString()))
                    continue;
                list.Add(new eSocialNetwork
                {
                    gymId = gymId,
                    id = Convert.ToInt32(item["id"].ToString()),
                    isCheck = true,
                    social_network_name = item["social_network_name"].ToString(),
                    applicationId = item["application_id"].ToString(),
                    applicationKey = item["application_key"].ToString()
                });
            }
            return list;
        }
    }
}
