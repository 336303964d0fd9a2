/*
 * Runs the app token stored procedures and returns each result as a DataTable named "Resultado".
 * TokenApp passes a token and a string id to spTokenApp. TokenAppClass and TokenAppClassClient
 * both call spTokenAppCliest with a class schedule, date and plans, and the client variant also
 * sends @cc. Each call takes the connection string from a fresh data context and runs the
 * procedure on its own SqlConnection. Any exception is rethrown to the caller.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class TokenAppBll
    {
        /// <summary>
        /// A gym id of zero, set by the parameterless constructor, makes instanciaOBJCn use the
        /// default data context.
        /// </summary>
        private int _cdgimnasio = 0;

        public TokenAppBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public TokenAppBll()
        {
            this._cdgimnasio = 0;
        }

        #region "Privados"

        /// <summary>
        /// Returns a new context on every call. Callers only read its connection string and dispose
        /// it afterwards.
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

        #endregion

        #region "TakenApp"
        public DataTable TokenApp(string Accion, int cdgimnasio, string id, string token)
        {
            try
            {
                using (var cn_IQ = instanciaOBJCn())
                {
                    var cnString = cn_IQ.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(cnString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spTokenApp", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // Zero disables the command timeout, so a slow procedure is never cut
                            // off by the client.
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@action", Accion);
                            cmd.Parameters.AddWithValue("@id", id);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@token", token);
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                DataTable dtTakenApp = new DataTable();
                                // Fill opens and closes the connection itself and loads the first
                                // result set into the table.
                                da.Fill(dtTakenApp);
                                dtTakenApp.TableName = "Resultado";
                                return dtTakenApp;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion



        #region "TakenAppClass"
        /// <summary>
        /// Sends no client identification. Whatever spTokenAppCliest returns for the schedule, date
        /// and plans under this action is passed back unchanged.
        /// </summary>
        public DataTable TokenAppClass(string Accion, int cdgimnasio, int cdhorario_clase, DateTime fecha_clase, string planes)
        {
            try
            {
                using (var cn_IQ = instanciaOBJCn())
                {
                    var cnString = cn_IQ.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(cnString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spTokenAppCliest", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@action", Accion);
                            cmd.Parameters.AddWithValue("@cdhorario_clase", cdhorario_clase);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            // The date is passed as a DateTime parameter, so its time part also
                            // reaches the procedure.
                            cmd.Parameters.AddWithValue("@fecha_clase", fecha_clase);
                            cmd.Parameters.AddWithValue("@planes", planes);
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                DataTable dtTakenAppClass = new DataTable();
                                da.Fill(dtTakenAppClass);
                                dtTakenAppClass.TableName = "Resultado";
                                return dtTakenAppClass;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region "TakenAppClassClient"
        public DataTable TokenAppClassClient(string Accion, int cdgimnasio, int cdhorario_clase, DateTime fecha_clase, string planes, string cc)
        {
            try
            {
                using (var cn_IQ = instanciaOBJCn())
                {
                    var cnString = cn_IQ.Connection.ConnectionString;
                    using (SqlConnection con = new SqlConnection(cnString))
                    {
                        using (SqlCommand cmd = new SqlCommand("spTokenAppCliest", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.CommandTimeout = 0;
                            cmd.Parameters.AddWithValue("@action", Accion);
                            cmd.Parameters.AddWithValue("@cdhorario_clase", cdhorario_clase);
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@fecha_clase", fecha_clase);
                            cmd.Parameters.AddWithValue("@planes", planes);
                            // The procedure receives every other parameter exactly as
                            // TokenAppClass sends it.
                            cmd.Parameters.AddWithValue("@cc", cc);
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                DataTable dtTakenAppClass = new DataTable();
                                da.Fill(dtTakenAppClass);
                                dtTakenAppClass.TableName = "Resultado";
                                // The table is named "Resultado", like the other two methods, so
                                // callers read all three results the same way.
                                return dtTakenAppClass;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

    }
}
