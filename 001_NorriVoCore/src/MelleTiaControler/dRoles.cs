/*
 * Runs the role procedure UspTransaccionestblRoles behind an insert, an update, several list
 * queries and two validation queries. Each method selects its branch through the @Operacion text.
 * Every method gets its connection from ObtenerConexionMelleTia on the objConexion field, so calls
 * on one instance share that helper. Writes turn the affected-row count into a bool, and Guardar
 * also copies the new id back into the eRoles object it was given. DescargarConexion is called
 * before each return and again in each finally block.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    /// <summary>
    /// Methods that take an eRoles read its properties without a null check. A null argument
    /// therefore ends in a NullReferenceException, which is caught and rethrown to the caller.
    /// </summary>
    public class dRoles
    {
        #region DECLARACIONES

        /// <summary>
        /// Shared by every method in this class. Because each method releases the helper explicitly
        /// and again in finally, DescargarConexion runs twice on a normal return and once when an
        /// exception is rethrown.
        /// </summary>
        dConexion objConexion = new dConexion();

        #endregion DECLARACIONES

        #region MÉTODOS

        /// <summary>
        /// Método para insertar un rol.
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns> Retorna verdadero si se ejecuta sin errores</returns>
        public bool Guardar(eRoles objeRoles)
        {
            try
            {
                //SE INSTANCIA EL SQLCOMMAND OBJETO QUE CONTIENE TODO LOS DATOS PRINCIPALES DE EJECUCIÓN DEL SP
                SqlCommand comand = new SqlCommand();
                // Role calls use ObtenerConexionMelleTia rather than the ObtenerConexionSP used by
                // dMelleTia. ExecuteNonQuery requires the connection this returns to be open.
                comand.Connection = objConexion.ObtenerConexionMelleTia();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblRoles";
                comand.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                comand.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeRoles.IdAplicacion;
                comand.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeRoles.IdEmpresa;
                comand.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeRoles.Nombre;
                comand.Parameters.Add("@strDescripcion", SqlDbType.NVarChar).Value = objeRoles.Descripcion;
                comand.Parameters.Add("@intfkEstado", SqlDbType.NVarChar).Value = objeRoles.Estado;
                SqlParameter ParIdRol = new SqlParameter("@intpkIdRol", SqlDbType.Int);
                // A ReturnValue parameter receives the integer from the procedure's RETURN
                // statement, not a procedure parameter of the same name. Its Value is only filled
                // once ExecuteNonQuery has finished.
                ParIdRol.Direction = ParameterDirection.ReturnValue;
                comand.Parameters.Add(ParIdRol);
                if (comand.ExecuteNonQuery() > 0)
                {
                    // The new id is copied into the caller's object only when rows were affected,
                    // and on a false result IdRol keeps its earlier value. For example, a RETURN
                    // of 15 with one row inserted leaves objeRoles.IdRol at 15.
                    objeRoles.IdRol = Convert.ToInt32(ParIdRol.Value);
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
            finally { objConexion.DescargarConexion(); }

        }

        /// <summary>
        /// Método para actualizar un rol.
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns> Retorna verdadero si se ejecuta sin errores</returns>
        public bool Actualizar(eRoles objeRoles)
        {
            try
            {
                //SE INSTANCIA EL SQLCOMMAND OBJETO QUE CONTIENE TODO LOS DATOS PRINCIPALES DE EJECUCIÓN DEL SP
                SqlCommand comand = new SqlCommand();
                comand.Connection = objConexion.ObtenerConexionMelleTia();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblRoles";
                comand.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Actualizar";
                // Unlike in Guardar, the key goes in as an input here, so IdRol must already be
                // set. Every other role field is sent along with it.
                comand.Parameters.Add("@intpkIdRol", SqlDbType.Int).Value = objeRoles.IdRol;
                comand.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeRoles.IdAplicacion;
                comand.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeRoles.IdEmpresa;
                comand.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeRoles.Nombre;
                comand.Parameters.Add("@strDescripcion", SqlDbType.NVarChar).Value = objeRoles.Descripcion;
                comand.Parameters.Add("@intfkEstado", SqlDbType.NVarChar).Value = objeRoles.Estado;

                // Returns true only for a positive affected-row count, for example 1 for one
                // updated row. A count of 0, or -1 when no count is reported, gives false.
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
            finally { objConexion.DescargarConexion(); }

        }

        /// <summary>
        /// Método para listar todos los roles.
        /// </summary>
        /// <returns> Retorna dataTable</returns>
        public DataTable ListarTodos()
        {
            // Read operations fill a DataTable through SqlDataAdapter. The connection comes
            // already set from ObtenerConexionMelleTia, and the adapter uses that connection as it
            // stands.
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionMelleTia();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblRoles";
                instruccionSql.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarTodos";
                // Fill opens the connection itself only if it is closed and then closes it again.
                // A connection that is already open is left open.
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
            finally { objConexion.DescargarConexion(); }
        }

        /// <summary>
        /// Método para listar rol por ID.
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns> Retorna dataTable</returns>
        public DataTable ListarPorId(eRoles objeRoles)
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionMelleTia();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblRoles";
                instruccionSql.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorId";
                // Only IdRol is read from objeRoles. An id with no match gives an empty table with
                // columns, not null.
                instruccionSql.Parameters.Add("@intpkIdRol", SqlDbType.Int).Value = objeRoles.IdRol;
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
            finally { objConexion.DescargarConexion(); }
        }

        /// <summary>
        /// Método para listar los roles activos.
        /// </summary>
        /// <returns> Retorna dataTable</returns>
        public DataTable ListarActivos()
        {
            try
            {
                SqlCommand instruccionSql = new SqlCommand();
                instruccionSql.Connection = objConexion.ObtenerConexionMelleTia();
                instruccionSql.CommandType = CommandType.StoredProcedure;
                instruccionSql.CommandText = "UspTransaccionestblRoles";
                // This call takes no key, so the procedure branch alone decides which rows are
                // returned.
                instruccionSql.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarActivos";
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
            finally { objConexion.DescargarConexion(); }
        }

        /// <summary>
        /// Método para validar un rol segun su nombre, aplicación y empresa.
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns>Retorna datatable</returns>
        public DataTable Validar(eRoles objeRoles)
        {
            try
            {
                SqlCommand comand = new SqlCommand();


                comand.Connection = objConexion.ObtenerConexionMelleTia();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblRoles";
                comand.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Validar";
                // Name, application id and company id are sent together. The method returns the
                // matching rows as they come, leaving the caller to interpret them.
                comand.Parameters.Add("@strNombre", SqlDbType.VarChar).Value = objeRoles.Nombre;
                comand.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeRoles.IdAplicacion;
                comand.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeRoles.IdEmpresa;

                SqlDataAdapter data = new SqlDataAdapter(comand);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { objConexion.DescargarConexion(); }
        }

        /// <summary>
        /// Método para validar si el rol está asociado a una empresa que este utilizando un plan vijente.
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns> 1 -> rol asociado a una empresa con plan vijente, no lo puede eliminar.
        /// 0 -> rol NO asociado a una empresa con plan vijente, lo puede eliminar</returns>
        public DataTable ValidarRolConEmpresasAsociadasAPlanVijente(eRoles objeRoles)
        {
            try
            {
                SqlCommand comand = new SqlCommand();


                comand.Connection = objConexion.ObtenerConexionMelleTia();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblRoles";
                comand.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ValidarRolConEmpresasAsociadasAPlanVijente";
                // Only IdRol is sent. The flag described above arrives inside the returned table,
                // so the caller must read it from there rather than receiving an int.
                comand.Parameters.Add("@intpkIdRol", SqlDbType.Int).Value = objeRoles.IdRol;

                SqlDataAdapter data = new SqlDataAdapter(comand);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { objConexion.DescargarConexion(); }
        }

        /// <summary>
        /// Método para listar roles por empresa y aplicacion
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns>retorna datatable</returns>
        public DataTable ListarRolesPorEmpresaAplicacion(eRoles objeRoles)
        {
            try
            {
                SqlCommand comand = new SqlCommand();


                comand.Connection = objConexion.ObtenerConexionMelleTia();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblRoles";
                comand.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarRolesPorEmpresaAplicacion";
                // Filters by both company id and application id. ListarRolesPorEmpresa below makes
                // the same call without the application id.
                comand.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeRoles.IdEmpresa;
                comand.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeRoles.IdAplicacion;
                SqlDataAdapter data = new SqlDataAdapter(comand);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { objConexion.DescargarConexion(); }
        }

        /// <summary>
        /// Método para listar roles por empresa
        /// </summary>
        /// <param name="objeRoles"></param>
        /// <returns>retorna datatable</returns>
        public DataTable ListarRolesPorEmpresa(eRoles objeRoles)
        {
            try
            {
                SqlCommand comand = new SqlCommand();


                comand.Connection = objConexion.ObtenerConexionMelleTia();
                comand.CommandType = CommandType.StoredProcedure;
                comand.CommandText = "UspTransaccionestblRoles";
                comand.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarRolesPorEmpresa";
                // Only IdEmpresa is read from objeRoles, and its other fields are ignored.
                comand.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeRoles.IdEmpresa;
                SqlDataAdapter data = new SqlDataAdapter(comand);
                DataTable dtbl = new DataTable();
                data.Fill(dtbl);
                // The helper is released here and again by the finally block, both before the
                // table reaches the caller.
                objConexion.DescargarConexion();
                return dtbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { objConexion.DescargarConexion(); }
        }

        #endregion MÉTODOS



    }
}
