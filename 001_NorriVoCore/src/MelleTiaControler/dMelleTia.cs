/*
 * Runs a fixed set of SQL Server stored procedures, plus one inline query, behind methods that
 * each build a SqlCommand, bind typed parameters, execute it and return either a DataTable or a
 * bool. Reads go through SqlDataAdapter.Fill into a new DataTable. Writes go through
 * ExecuteNonQuery and report whether any row was affected. Several procedures serve more than one
 * method and are told apart only by the operation-name parameter, so that string picks the branch
 * the procedure runs. Some methods create their own dConexion for the call, while the rest reuse
 * the objConexion field, so calls of the latter on one instance share one helper.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    /// <summary>
    /// Keeps no state besides objConexion. Procedure names and operation strings are literals here,
    /// so renaming a branch on the server means changing the matching literal in this class.
    /// </summary>
    public class dMelleTia
    {
        #region DECLARACIONES

        /// <summary>
        /// Serves every method that does not declare a local dConexion. Methods that do declare one
        /// shadow this field and never touch it, so only the field-based methods share this helper
        /// between calls.
        /// </summary>
        dConexion objConexion = new dConexion();

        #endregion DECLARACIONES

        #region DATOS GENERALES DESDE MELLETIA
        /// <summary>
        /// Método para listar todos los usuarios por id
        /// </summary>
        /// <param name="IdUsuario"></param>
        /// <returns> Retorna dataTable</returns>
        public DataTable listarUsuariosPorId(int IdUsuario)
        {
            // Any exception from building the command, filling the table or releasing the helper
            // is caught and rethrown as the same exception object. No partial or fallback table is
            // returned to the caller.
            try
            {
                SqlCommand oCmd = new SqlCommand();
                // This local helper shadows the field, so ObtenerConexionSP and DescargarConexion
                // here act on an object created for this call alone.
                dConexion objConexion = new dConexion();
                // The command runs on whatever connection ObtenerConexionSP returns. Fill opens
                // that connection if it is closed and closes it again afterwards, but leaves an
                // already open connection open.
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                // UspTransaccionestblUsuariosClientes backs several methods in this class. The
                // @Operacion text decides which query it runs, so the literal must match the
                // branch name the procedure expects, character for character.
                oCmd.CommandText = "UspTransaccionestblUsuariosClientes";
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ListarPorId";
                // For a stored procedure, parameters bind by name. The order of the Add calls does
                // not matter, but each name must match one the procedure declares.
                oCmd.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = IdUsuario;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                // Fill adds one row per result row and builds the columns from the result set.
                // When no user matches, the table still comes back with its columns and zero rows,
                // not null.
                oDAd.Fill(ods);
                // DescargarConexion is called only after Fill has loaded every row. The returned
                // DataTable is disconnected and does not depend on the connection afterwards.
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para listar todos los usuarios por cedula.
        /// </summary>
        /// <param name="cedula"></param>
        /// <returns> Retorna dataTable</returns>
        public DataTable listarUsuariosPorCedula(string cedula)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = "UspTransaccionestblUsuariosClientes";
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ListarPorCedula";
                // No size is given for this VarChar parameter, so SqlClient derives it from the
                // length of the cedula string passed in.
                oCmd.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = cedula;

                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para listar los usuarios por cedula y empresa.
        /// </summary>
        /// <param name="cedula"></param>
        /// <param name="empresa"></param>
        /// <returns> Retorna dataTable</returns>
        public DataTable listarUsuariosPorCedulaYEmpresa(string cedula, int empresa)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = "UspTransaccionestblUsuariosClientes";
                // This method uses the same procedure as the two above. Its branch narrows the
                // lookup by both the cedula and the company id, and both go in as parameters
                // rather than being joined into the SQL text.
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ListarPorCedulaYEmpresa";
                oCmd.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = cedula;
                oCmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = empresa;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para listar las conexiones segun su empresa y aplicacion
        /// </summary>
        /// <param name="IdEmpresa"></param>
        /// <param name="IdAplicacion"></param>
        /// <returns>retorna datatable</returns>
        public DataTable listarConexionPorEmpresaAplicacion(int IdEmpresa, int IdAplicacion)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                // This procedure differs from the user lookups, but it picks its branch through
                // the same @Operacion parameter name. Here it is keyed by company id and
                // application id.
                oCmd.CommandText = "UspTransaccionesWsMelleTia";
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ConexionPorEmpresaAplicacion";
                oCmd.Parameters.Add("@intpkIdEmpresa", SqlDbType.Int).Value = IdEmpresa;
                oCmd.Parameters.Add("@intpkIdAplicacion", SqlDbType.Int).Value = IdAplicacion;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para obtener los permisos que tiene un usuario
        /// </summary> 
        /// <param name="IdUsuario"></param>
        /// <param name="IdAplicacion"></param>
        /// <returns>retorna datatable</returns>
        public DataTable listarPermisosPorUsuario(int IdUsuario, int IdAplicacion)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = "UspTransaccionesWsMelleTia";
                // This method shares UspTransaccionesWsMelleTia with
                // listarConexionPorEmpresaAplicacion. Only the operation text and the user id
                // parameter differ, and the application id is sent the same way.
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "PermisosPorUsuario";
                oCmd.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = IdUsuario;
                oCmd.Parameters.Add("@intpkIdAplicacion", SqlDbType.Int).Value = IdAplicacion;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para obtener todos los datos de la empresa
        /// </summary> 
        /// <returns>retorna datatable</returns>
        public DataTable informacionEmpresas(int intIdEmpresa)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = "UspTransaccionestblEmpresas";
                // The ListarPorId text is the same as in listarUsuariosPorId, but it goes to the
                // company procedure. An operation string only has meaning together with the
                // procedure name it is sent to.
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ListarPorId";
                oCmd.Parameters.Add("intpkIdEmpresa", SqlDbType.Int).Value = intIdEmpresa;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para eliminar un logueo por idUsuario. 
        /// </summary>
        /// <param name="intIdUsuario"></param>
        /// <returns> Retorna verdadero si se ejecuta sin errores</returns>
        public bool EliminarLogueoXIdUsuario(int intIdUsuario)
        {
            try
            {
                //SE INSTANCIA EL SQLCOMMAND OBJETO QUE CONTIENE TODO LOS DATOS PRINCIPALES DE EJECUCIÓN DEL SP
                SqlCommand comand = new SqlCommand();
                // Unlike the methods above, this one uses the objConexion field. ExecuteNonQuery
                // needs an open connection, unlike Fill, so this path relies on ObtenerConexionSP
                // returning the connection already open.
                comand.Connection = objConexion.ObtenerConexionSP();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblLogueoClientes";
                // This procedure takes its operation name as @strOperacion and its user key as
                // @intIdUsuario. Parameter names differ from procedure to procedure, so a call
                // copied from another method must be renamed to match.
                comand.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "EliminarXIdUsuario";
                comand.Parameters.Add("@intIdUsuario", SqlDbType.Int).Value = intIdUsuario;
                // ExecuteNonQuery returns the number of rows the procedure affected, and the
                // method returns true only when that number is above zero. For example, two
                // deleted login rows give 2 and true, no matching rows give 0 and false, and a
                // procedure running with SET NOCOUNT ON reports -1, which also gives false.
                if (comand.ExecuteNonQuery() > 0)
                {
                    // The helper is released on both the true and the false branch before the
                    // method returns.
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

        /// <summary>
        /// Método para listar un logueo por idUsuario. 
        /// </summary>
        /// <param name="intIdUsuario"></param>
        /// <returns> Retorna datatable</returns>
        public DataTable ListarLogueoXIdUsuario(int intIdUsuario)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionSP();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblLogueoClientes";
                // This is the same procedure and operation parameter name as
                // EliminarLogueoXIdUsuario. The ListarXIdUsuario branch returns the rows as a
                // table instead of deleting them.
                instruccionSql.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "ListarXIdUsuario";
                instruccionSql.Parameters.Add("@intIdUsuario", SqlDbType.Int).Value = intIdUsuario;
                SqlDataAdapter data = new SqlDataAdapter(instruccionSql);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para listar session por idUsuario. 
        /// </summary>
        /// <param name="intIdUsuario"></param>
        /// <returns> Retorna datatable</returns>
        public DataTable ConsultarSessionPorIdUsuaio(int intIdUsuario)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionSP();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblSessiones";
                instruccionSql.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "ConsultarPorIdUsuaio";
                // The session procedure takes the user key as @intpkIdUsuario, while the login
                // procedure above uses @intIdUsuario for the same id.
                instruccionSql.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = intIdUsuario;
                SqlDataAdapter data = new SqlDataAdapter(instruccionSql);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para ingresar session. 
        /// </summary>
        /// <param name="intIdUsuario"></param>
        /// <param name="dtFecha"></param>
        /// <returns> Retorna verdadero si se ejecuta sin errores</returns>
        public bool GuardarSession(int intIdUsuario, DateTime dtFecha)
        {
            try
            {
                //SE INSTANCIA EL SQLCOMMAND OBJETO QUE CONTIENE TODO LOS DATOS PRINCIPALES DE EJECUCIÓN DEL SP
                SqlCommand comand = new SqlCommand();
                comand.Connection = objConexion.ObtenerConexionSP();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblSessiones";
                comand.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "Guardar";
                comand.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = intIdUsuario;
                // SqlDbType.DateTime has a narrower range than .NET DateTime. An unset
                // DateTime.MinValue, for example, makes the call throw an exception rather than
                // return false.
                comand.Parameters.Add("@dtmFecha", SqlDbType.DateTime).Value = dtFecha;
                // True means the procedure reported at least one affected row, for example 1 for a
                // single saved session.
                if (comand.ExecuteNonQuery() > 0)
                {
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

        /// <summary>
        /// Método para eliminar session por idUsuario. 
        /// </summary>
        /// <param name="intIdUsuario"></param>
        /// <returns> Retorna verdadero si se ejecuta sin errores</returns>
        public bool EliminarSession(int intIdUsuario)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionSP();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblSessiones";
                instruccionSql.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "EliminarPorIdUsuario";
                instruccionSql.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = intIdUsuario;
                // A false result only means the procedure reported no affected rows, for example
                // when the user had no session to delete. Real failures reach the caller as
                // rethrown exceptions, not as false.
                if (instruccionSql.ExecuteNonQuery() > 0)
                {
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

        /// <summary>
        /// Reports whether the company has any tblDetallePlanes row whose application id is 9. It
        /// loads the matching rows into a table and tests only their count.
        /// </summary>
        public bool ModuloMedico(int intIdEmpresa)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                // This is the only method here that sends inline SQL text instead of calling a
                // procedure. The company id still goes in as a parameter, while the application id
                // is fixed inside the text.
                oCmd.CommandType = System.Data.CommandType.Text;
                oCmd.CommandText = "SELECT * FROM tblDetallePlanes WHERE intfkIdAplicacion = 9 and intfkIdEmpresa = @intfkIdEmpresa";
                oCmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = intIdEmpresa;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                // Every matching row is loaded, but only the count is used. For example, two plan
                // rows give a Count of 2 and true, and no rows give 0 and false.
                if (ods.Rows.Count > 0)
                {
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

        /// <summary>
        /// Método para actualizar session por idUsuario. 
        /// </summary>
        /// <param name="intIdUsuario"></param>
        /// <param name="dtFecha"></param>
        /// <returns> Retorna verdadero si se ejecuta sin errores</returns>
        public bool ActualizarSession(int intIdUsuario, DateTime dtFecha)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionSP();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblSessiones";
                instruccionSql.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "ActualizarPorIdUsuario";
                instruccionSql.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = intIdUsuario;
                // The same DateTime range limit as in GuardarSession applies to dtFecha here.
                instruccionSql.Parameters.Add("@dtmFecha", SqlDbType.DateTime).Value = dtFecha;
                // Returns true only when the procedure reports a positive affected-row count. A
                // count of 0, or -1 when no count is reported, gives false.
                if (instruccionSql.ExecuteNonQuery() > 0)
                {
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

        /// <summary>
        /// Método para obtner los planes segun una empresa y aplicación
        /// </summary>
        /// <param name="intIdEmpresa"></param>
        /// <param name="intIdAplicacion"></param>
        /// <returns>retorna datatable</returns>
        public DataTable ListarPlanPorEmpresaAplicacion(int intIdEmpresa, int intIdAplicacion)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionSP();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                // Queries the plan detail procedure by company id and application id. The rows
                // come back in whatever shape the procedure produces.
                instruccionSql.CommandText = "UspTransaccionestblDetallePlanes";
                instruccionSql.Parameters.Add("Operacion", SqlDbType.VarChar).Value = "ListarPorEmpresaAplicacion";
                instruccionSql.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = intIdEmpresa;
                instruccionSql.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = intIdAplicacion;
                SqlDataAdapter data = new SqlDataAdapter(instruccionSql);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para obtner los usuarios conectados por empresa
        /// </summary>
        /// <param name="intIdEmpresa"></param>
        /// <param name="intIdAplicacion"></param>
        /// <param name="dtFecha"></param>
        /// <returns>retorna datatable</returns>
        public DataTable CantConectadosPorEmpresaAplicacion(int intIdEmpresa, int intIdAplicacion, DateTime dtFecha)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionSP();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblSessiones";
                // Any count this branch produces comes back inside the DataTable, not as the
                // return value. Callers read it from the rows and columns the procedure returns.
                instruccionSql.Parameters.Add("@strOperacion", SqlDbType.VarChar).Value = "CantConectadosEmpresaAplicacion";
                instruccionSql.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = intIdEmpresa;
                instruccionSql.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = intIdAplicacion;
                // dtFecha goes to the procedure together with both ids and has the same DateTime
                // range limit as in GuardarSession.
                instruccionSql.Parameters.Add("@dtmFecha", SqlDbType.DateTime).Value = dtFecha;
                SqlDataAdapter data = new SqlDataAdapter(instruccionSql);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Método para listar todos los usuarios por mero de plan que esten activos
        /// </summary>
        /// <param name="intIdEmpresa"></param>
        /// <param name="intIdAplicacion"></param>
        /// <returns> Retorna dataTable</returns>
        public DataTable ListarUsuariosMismoPlanActivos(int intIdEmpresa, int intIdAplicacion)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                // Back on the users procedure, this call is keyed by company id and application id
                // rather than by a user key. It goes through the shared field instead of a local
                // helper.
                oCmd.CommandText = "UspTransaccionestblUsuariosClientes";
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ListarUsuariosMismoPlanActivos";
                oCmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = intIdEmpresa;
                oCmd.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = intIdAplicacion;

                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Takes the same inputs and calls the same procedure as listarUsuariosPorCedulaYEmpresa.
        /// Only the operation text differs, selecting the ObtenerBitCc branch, and like that method
        /// it uses a local dConexion.
        /// </summary>
        public DataTable listarUsuariosPorCedulaYEmpresaBitCC(string cedula, int empresa)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                oCmd.CommandText = "UspTransaccionestblUsuariosClientes";
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ObtenerBitCc";
                oCmd.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = cedula;
                oCmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = empresa;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls spGymConNetyWeb for one idMelleTia value. It uses a local connection helper, so it
        /// does not touch the shared connection.
        /// </summary>
        public DataTable TablaGymConNetyWeb(int idmelleTia)
        {
            try
            {
                SqlCommand oCmd = new SqlCommand();
                dConexion objConexion = new dConexion();
                oCmd.Connection = objConexion.ObtenerConexionSP();
                oCmd.CommandType = CommandType.StoredProcedure;
                // The procedure here is spGymConNetyWeb, but it still selects its branch through a
                // parameter named @Operacion.
                oCmd.CommandText = "spGymConNetyWeb";
                oCmd.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "TablaGymConNetyWeb";
                oCmd.Parameters.Add("@idMelleTia", SqlDbType.Int).Value = idmelleTia;
                SqlDataAdapter oDAd = new SqlDataAdapter(oCmd);
                DataTable ods = new DataTable();
                // When no row matches the given id, the result is an empty table with columns, not
                // null.
                oDAd.Fill(ods);
                objConexion.DescargarConexion();
                return ods;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion DATOS GENERALES DESDE MELLETIA
    }
}
