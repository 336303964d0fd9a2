/*
 * Runs a stored procedure that returns no result set, binding its parameters from a list of
 * eGenericEntity items. Each item's valueAux decides how its value is converted before binding:
 * "int" uses Convert.ToInt32, "bool" uses Convert.ToBoolean, and any other tag binds the value
 * unchanged. The connection string comes either from an AbstractEntityDataContext built for each
 * call from the stored _cdgimnasio, or straight from the caller. The only shared state is
 * _cdgimnasio, and every call opens and disposes its own connection.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace NorriVo.Core.BLL
{
    public class DataSql
    {


        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless data context, and any other value is
        /// passed to the context constructor.
        /// </summary>
        private int _cdgimnasio = 0;
        public DataSql()
        {
            _cdgimnasio = 0;
        }
        public DataSql(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns a new context that the caller must dispose; both executeNonQuery overloads wrap
        /// it in a using block.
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

        public void executeNonQuery(List<eGenericEntity> param, string sp)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                // Only the connection string is taken from the context; the command runs on a
                // separate SqlConnection that is opened and closed here.
                var connectionString = objCn.Connection.ConnectionString;
                using (var con = new SqlConnection(connectionString))
                {
                    con.Open();
                    using (var cmd = new SqlCommand(sp, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // With a timeout of 0, SqlCommand waits without limit, so a long-running
                        // procedure blocks the caller until it finishes.
                        cmd.CommandTimeout = 0;
                        foreach (var p in param)
                        {
                            // Matching is case-sensitive, so "INT" falls to default and is bound
                            // unconverted. Convert.ToInt32 turns "12" into 12, but "abc" throws
                            // FormatException before the procedure runs.
                            switch (p.valueAux)
                            {
                                case "int":
                                    cmd.Parameters.AddWithValue(p.key, System.Convert.ToInt32(p.value));
                                    break;
                                case "varchar":
                                    cmd.Parameters.AddWithValue(p.key, p.value);
                                    break;
                                case "bool":
                                    cmd.Parameters.AddWithValue(p.key, System.Convert.ToBoolean(p.value));
                                    break;
                                default:
                                    cmd.Parameters.AddWithValue(p.key, p.value);
                                    break;
                            }
                        }

                        // Any rows-affected count is discarded.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Binds parameters the same way as the other overload, but runs against the supplied
        /// connectionString instead of the context's.
        /// </summary>
        public void executeNonQuery(List<eGenericEntity> param, string sp, string connectionString)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {

                using (var con = new SqlConnection(connectionString))
                {
                    con.Open();
                    using (var cmd = new SqlCommand(sp, con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        foreach (var p in param)
                        {
                            switch (p.valueAux)
                            {
                                case "int":
                                    cmd.Parameters.AddWithValue(p.key, System.Convert.ToInt32(p.value));
                                    break;
                                case "varchar":
                                    cmd.Parameters.AddWithValue(p.key, p.value);
                                    break;
                                case "bool":
                                    cmd.Parameters.AddWithValue(p.key, System.Convert.ToBoolean(p.value));
                                    break;
                                default:
                                    cmd.Parameters.AddWithValue(p.key, p.value);
                                    break;
                            }
                        }

                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
