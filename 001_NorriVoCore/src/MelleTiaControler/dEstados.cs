/*
 * Reads the list of states for one table: ListarPorTabla sends NombreTabla to
 * UspTransaccionestblEstados and returns the rows as a DataTable, releasing the connection in
 * finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.MelleTiaControler
{
    public class dEstados
    {
        dConexion objConexion = new dConexion();
        /// <summary>
        /// Only NombreTabla is sent; a table name the procedure does not match gives an empty table
        /// rather than null.
        /// </summary>
        public DataTable ListarPorTabla(eEstados objeEstados)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEstados";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorTabla";
                cmd.Parameters.Add("@strNombreTabla", SqlDbType.NVarChar).Value = objeEstados.NombreTabla;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                objConexion.DescargarConexion();
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objConexion.DescargarConexion();
            }
        }
    }
}
