/*
 * Runs the stored procedure UspTransaccionestblUsuarios for three operations, and the text sent in
 * @strOperacion picks which one: saving a user from an eUsuarios, listing all users, or listing
 * one user by id. Each method builds a new SqlCommand on the connection it gets from the shared
 * objConexion, adds the operation name and any field values as parameters, and runs the command.
 * It then calls DescargarConexion before returning. Saving reports success as a row count above
 * zero. The two listing methods return a DataTable filled from the procedure's result.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class dUsuarios
    {
        #region Objeto de invocación para la clase dConexion
        /// <summary>
        /// All three methods share this object. Each method asks it for a connection and later
        /// calls DescargarConexion on it, so every call made on one dUsuarios instance goes through
        /// this single dConexion.
        /// </summary>
        private dConexion objConexion = new dConexion();
        #endregion
        #region Métodos de negocio

        #region Guardar
        /// <summary>
        /// Nos permite guardar un registro en la BD a través
        /// del SP
        /// </summary>
        /// <param name="objeUsuarios">objeto de entidad</param>
        /// <returns>booleano</returns>
        public bool Guardar(eUsuarios objeUsuarios)
        {
            try
            {
                // Saving sends every eUsuarios field, with @intpkIdUsuario taken from
                // intIdUsuario, and reads nothing back. An object whose intIdUsuario was never set
                // sends 0 as the id.
                SqlCommand cmdguardar = new SqlCommand();
                cmdguardar.Connection = objConexion.ObtenerConexion();
                cmdguardar.CommandType = CommandType.StoredProcedure;
                cmdguardar.CommandText = "UspTransaccionestblUsuarios";

                cmdguardar.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "Guardar";
                cmdguardar.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = objeUsuarios.intIdUsuario;
                // Size 50 limits how much of the string is sent. A 60-character user name reaches
                // the procedure as its first 50 characters. The same limit applies to @strNombres
                // and @strApellidos.
                cmdguardar.Parameters.Add("@strNombreUsuario", SqlDbType.VarChar, 50).Value = objeUsuarios.strNombreUsuario;
                cmdguardar.Parameters.Add("@bitEsAdministrador", SqlDbType.Bit).Value = objeUsuarios.bitEsAdministrador;
                cmdguardar.Parameters.Add("@strNombres", SqlDbType.VarChar, 50).Value = objeUsuarios.strNombres;
                cmdguardar.Parameters.Add("@strApellidos", SqlDbType.VarChar, 50).Value = objeUsuarios.strApellidos;
                cmdguardar.Parameters.Add("@bitGenero", SqlDbType.Bit).Value = objeUsuarios.bitGenero;

                // ExecuteNonQuery returns the number of rows the procedure reports as affected.
                // One affected row returns true. Zero rows, or -1 when the procedure reports no
                // counts, returns false.
                if (cmdguardar.ExecuteNonQuery() > 0)
                {
                    // DescargarConexion is called on both the true branch and the false branch, so
                    // the connection is released whichever result is returned.
                    objConexion.DescargarConexion();
                    return true;
                }
                else
                {
                    objConexion.DescargarConexion();
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Listar Todos
        /// <summary>
        /// Nos permite listar los registros
        /// </summary>
        /// <returns>Tabla de registros</returns>
        public DataTable ListarTodos()
        {
            try
            {
                // Only the operation name is sent, so the procedure alone decides which rows and
                // columns come back.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexion();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuarios";
                cmdListado.Parameters.Add("@strOperacion", SqlDbType.VarChar, 50).Value = "ListarTodos";

                SqlDataAdapter objSAdapter = new SqlDataAdapter(cmdListado);
                DataTable dtabla = new DataTable();
                // Fill runs the procedure and loads its first result set into dtabla. If no rows
                // match, the method returns a table with no rows, not null.
                objSAdapter.Fill(dtabla);

                // This call comes after Fill has finished, because the adapter reads through the
                // connection while it fills the table.
                objConexion.DescargarConexion();

                return dtabla;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region ListarPorId
        /// <summary>
        /// Listar los datos de un registro por id
        /// </summary>
        /// <param name="objeUsuarios">eUsuarios</param>
        /// <returns>tabla de registros</returns>
        public DataTable ListarPorId(eUsuarios objeUsuarios)
        {
            try
            {
                // Only the operation name and intIdUsuario are sent, so the other eUsuarios fields
                // can be left unset. An id that matches no row returns an empty table.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexion();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuarios";
                cmdListado.Parameters.Add("@strOperacion", SqlDbType.VarChar, 50).Value = "ListarPorId";
                cmdListado.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = objeUsuarios.intIdUsuario;

                SqlDataAdapter objSAdapter = new SqlDataAdapter(cmdListado);
                DataTable dtabla = new DataTable();
                objSAdapter.Fill(dtabla);

                objConexion.DescargarConexion();

                return dtabla;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #endregion
    }
}
