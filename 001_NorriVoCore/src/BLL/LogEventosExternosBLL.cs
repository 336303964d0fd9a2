/*
 * Writes one external event log entry through the spLogEventosExternos stored procedure and
 * returns whatever table the procedure produces, named Resultado. The constructor's gym id only
 * chooses which data context supplies the connection string; the cdgimnasio argument is the value
 * that gets logged.
 */
using NorriVo.Core.DAL;
using System;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class LogEventosExternosBll
    {
        private int _cdgimnasio = 0;

        public LogEventosExternosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public LogEventosExternosBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Zero selects the parameterless context; any other value goes to the gym-specific
        /// constructor.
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

        public DataTable RegistrarLogEventosExternos(int cdgimnasio, string IDCLIENTE, string TIPO, string METODO, string DESCRIPCION)
        {
            // declaración de los parámetros a usar en la llamada al stored procedure
            try
            {
                using (var dc = instanciaOBJCn())
                {
                    // Only the connection string is taken from the context; the command runs on a
                    // separate SqlConnection that its using block disposes.
                    string cnStringBODEGA = Convert.ToString(dc.Connection.ConnectionString);
                    using (SqlConnection conn = new SqlConnection(cnStringBODEGA))
                    {
                        using (var cmd = new SqlCommand("spLogEventosExternos", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A timeout of zero removes the command time limit, so a blocked
                            // procedure waits indefinitely.
                            cmd.CommandTimeout = 0;
                            // parámetros de entrada y su obtención
                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            // A null string passed as TIPO, METODO, DESCRIPCION or IDCLIENTE is
                            // sent without a value, and SQL Server then uses the parameter's
                            // declared default or rejects the call.
                            cmd.Parameters.AddWithValue("@TIPO", TIPO);
                            cmd.Parameters.AddWithValue("@METODO", METODO);
                            cmd.Parameters.AddWithValue("@DESCRIPCION", DESCRIPCION);
                            cmd.Parameters.AddWithValue("@IDCLIENTE", IDCLIENTE);
                            
                            // ejecutar el stored procedure con los parámetros
                            using (SqlDataAdapter sda = new SqlDataAdapter(cmd))
                            {
                                DataTable dt = new DataTable();
                                sda.Fill(dt);
                                dt.TableName = "Resultado";
                                return dt;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
