/*
 * Runs create, update and read operations for account types through one stored procedure. The
 * @action parameter picks the procedure branch, and @cdgimnasio scopes each call by gym. Each
 * database method takes only the connection string from a data context and opens its own
 * SqlConnection; Update also uses that context to load the current row. Insert asks GetNextId for
 * a key before sending the insert. Both writes record a movement entry with before and after JSON
 * once the procedure reports affected rows, and the read methods return the procedure's result as
 * a DataTable.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class AccountTypesBll
    {
        string spName = "spAccountTypes";

        /// <summary>
        /// Sets accountType.id on the caller's object from GetNextId, so after the call it holds
        /// the key that was sent. Returns true and logs an "I" movement only when ExecuteNonQuery
        /// reports at least one affected row.
        /// </summary>
        public bool Insert(eAccountType accountType)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                int cont = 0;
                // The data context supplies only its connection string; the command runs on a
                // separate connection opened here.
                string strconn = objContext.Connection.ConnectionString;

                using (SqlConnection conn = new SqlConnection(strconn))
                {
                    conn.Open();

                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = spName;
                        // A timeout of 0 lets the command wait without limit.
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@action", "Insert");
                        // The key is fetched on its own connection before the insert runs, so it
                        // depends on GetNextId seeing the rows that already exist for this gym.
                        accountType.id = GetNextId(accountType.gymId);
                        command.Parameters.AddWithValue("@id", accountType.id);
                        command.Parameters.AddWithValue("@account_type_description", accountType.description);
                        command.Parameters.AddWithValue("@cdgimnasio", accountType.gymId);
                        command.Parameters.AddWithValue("@creation_user", accountType.creationUser);

                        // ExecuteNonQuery returns the affected row count, or -1 when the procedure
                        // suppresses counts; only a positive count is treated as success.
                        cont = command.ExecuteNonQuery();
                        if (cont > 0)
                        {
                            MovementsBll objMov = new MovementsBll(accountType.gymId);
                            string EmpleadoSesion = objMov.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                            ConvertEntityToJSON<eAccountType> smc = new ConvertEntityToJSON<eAccountType>();
                            // An insert has no prior state, so the before-image passed to the
                            // movement log is the empty string and the after-image is the entity
                            // exactly as sent.
                            string vjson = string.Empty;
                            string njson = smc.GetJSONFromEntity(accountType);

                            objMov.InsertMovement("AccountTypes", "Tipos de cuenta", "I", accountType.gymId, vjson, njson);

                            return true;
                        }

                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Calls the procedure's GetNextId branch for a gym and reads the id column of the first
        /// returned row, falling back to 1 when no row comes back. The value is converted through
        /// its string form, so the column must hold a number.
        /// </summary>
        private int GetNextId(int gymId)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                DataTable dt = new DataTable();
                string strconn = objContext.Connection.ConnectionString;

                using (SqlConnection conn = new SqlConnection(strconn))
                {
                    conn.Open();

                    using (SqlCommand comando = new SqlCommand())
                    {
                        comando.Connection = conn;
                        comando.CommandText = spName;
                        comando.CommandTimeout = 0;
                        comando.CommandType = CommandType.StoredProcedure;

                        comando.Parameters.AddWithValue("@action", "GetNextId");
                        comando.Parameters.AddWithValue("@cdgimnasio", gymId);

                        using (SqlDataAdapter da = new SqlDataAdapter(comando))
                        {
                            da.Fill(dt);

                            if (dt != null && dt.Rows.Count > 0)
                                return Convert.ToInt32(dt.Rows[0]["id"].ToString());

                            return 1;
                        }
                    }
                }
        }
        }
        /// <summary>
        /// Loads the stored row through the data context to build the before-image and applies the
        /// new values to that loaded object in memory. It then runs the update procedure and, when
        /// rows are affected, logs a "U" movement from the two images. Throws when no row has the
        /// given id.
        /// </summary>
        public bool Update(eAccountType accountType)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                int cont = 0;
                string strconn = objContext.Connection.ConnectionString;

                using (SqlConnection conn = new SqlConnection(strconn))
                {
                    conn.Open();

                    using (SqlCommand command = new SqlCommand())
                    {
                        // The row is looked up by id alone; the gym is only passed to the
                        // procedure.
                        var resul = (from g in objContext.AccountTypes
                                     where g.id == accountType.id
                                     select g).FirstOrDefault();
                        if(resul == null) throw new Exception("No se encontró el registro a editar.");

                        #region MOVIMIENTOS
                        MovementsBll objMov = new MovementsBll(accountType.gymId);
                        string EmpleadoSesion = objMov.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                        ConvertEntityToJSON<eAccountTypeMovement> smc = new ConvertEntityToJSON<eAccountTypeMovement>();
                        eAccountTypeMovement objGymSchedule = GetAccountTypesEntityToMovement(resul);
                        // The before-image must be serialized here, ahead of the assignments
                        // below, because they change the same object that is mapped again for the
                        // after-image.
                        var vjson = smc.GetJSONFromEntity(objGymSchedule);
                        resul.account_type_description = accountType.description;
                        resul.modified_user = accountType.modifiedUser;
                        // These assignments only shape the after-image JSON, since the stored row
                        // is changed by the procedure call. modified_date here is therefore the
                        // local clock, not a value read back from the database.
                        resul.modified_date = DateTime.Now;
                        #endregion

                        command.Connection = conn;
                        command.CommandText = spName;
                        command.CommandTimeout = 0;
                        command.CommandType = CommandType.StoredProcedure;

                        command.Parameters.AddWithValue("@action", "Update");
                        command.Parameters.AddWithValue("@id", accountType.id);
                        command.Parameters.AddWithValue("@account_type_description", accountType.description);
                        command.Parameters.AddWithValue("@cdgimnasio", accountType.gymId);
                        command.Parameters.AddWithValue("@modified_user", accountType.modifiedUser);

                        cont = command.ExecuteNonQuery();
                        if (cont > 0)
                        {
                            #region MOVIMIENTOS
                            // Remaps the loaded object, which now holds the new description, user
                            // and date, to produce the after-image.
                            objGymSchedule = GetAccountTypesEntityToMovement(resul);
                            var njson = smc.GetJSONFromEntity(objGymSchedule);
                            objMov.InsertMovement("AccountTypes", "Tipos de cuenta", "U", accountType.gymId, vjson, njson);
                            #endregion

                            return true;
                        }

                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the listed columns of a loaded AccountTypes row into a movement entity so it can
        /// be serialized as JSON; the argument is read without a null check.
        /// </summary>
        public eAccountTypeMovement GetAccountTypesEntityToMovement(AccountTypes AccountTypesEntity)
        {
            eAccountTypeMovement accountType = new eAccountTypeMovement
            {
                id = AccountTypesEntity.id,
                account_type_description = AccountTypesEntity.account_type_description,
                cdgimnasio = AccountTypesEntity.cdgimnasio,
                creation_date = AccountTypesEntity.creation_date,
                creation_user = AccountTypesEntity.creation_user,
                modified_date = AccountTypesEntity.modified_date,
                modified_user = AccountTypesEntity.modified_user
            };

            return accountType;
        }

        /// <summary>
        /// Passes the caller's action string straight through as the procedure branch and returns
        /// whatever rows it yields for the gym; an empty table means no rows.
        /// </summary>
        public DataTable GetAccountTypes(int gymId, string action)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                DataTable dt = new DataTable();
                string strconn = objContext.Connection.ConnectionString;

                using (SqlConnection conn = new SqlConnection(strconn))
                {
                    conn.Open();

                    using (SqlCommand comando = new SqlCommand())
                    {
                        comando.Connection = conn;
                        comando.CommandText = spName;
                        comando.CommandTimeout = 0;
                        comando.CommandType = CommandType.StoredProcedure;

                        comando.Parameters.AddWithValue("@action", action);
                        comando.Parameters.AddWithValue("@cdgimnasio", gymId);

                        using (SqlDataAdapter da = new SqlDataAdapter(comando))
                        {
                            da.Fill(dt);

                            return dt;
                        }
                    }
                }
            }
        }

        public DataTable GetSpecificAccountType(int gymId, int id)
        {
            using (AbstractEntityDataContext objContext = new AbstractEntityDataContext())
            {
                DataTable dt = new DataTable();
                string strconn = objContext.Connection.ConnectionString;

                using (SqlConnection conn = new SqlConnection(strconn))
                {
                    conn.Open();

                    using (SqlCommand comando = new SqlCommand())
                    {
                        comando.Connection = conn;
                        comando.CommandText = spName;
                        comando.CommandTimeout = 0;
                        comando.CommandType = CommandType.StoredProcedure;

                        comando.Parameters.AddWithValue("@action", "GetSpecificAccountType");
                        comando.Parameters.AddWithValue("@id", id);
                        comando.Parameters.AddWithValue("@cdgimnasio", gymId);

                        using (SqlDataAdapter da = new SqlDataAdapter(comando))
                        {
                            da.Fill(dt);

                            return dt;
                        }
                    }
                }
            }
        }
        
    }
}
