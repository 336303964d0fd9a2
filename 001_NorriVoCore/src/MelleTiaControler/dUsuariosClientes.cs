/*
 * Sends each client-user operation to UspTransaccionestblUsuariosClientes and names the operation
 * in @Operacion, except deletion, which calls UspEliminarUsuario with a cédula and a company id.
 * Every method gets its connection from the shared objConexion through ObtenerConexionMelleTia and
 * adds only the parameters its operation needs. It then runs the command and calls
 * DescargarConexion in a finally block, so the release happens on every exit. Most methods also
 * call DescargarConexion before returning, which means it is called twice on a normal exit. The
 * four write methods return true when ExecuteNonQuery counts at least one row, and the read
 * methods return the procedure's result set as a DataTable. Guardar also copies the procedure's
 * return value into the entity's IdUsuario.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.MelleTiaControler
{
    public class dUsuariosClientes
    {
        #region Objeto de invocación para la clase dConexion
        /// <summary>
        /// Its connections come from ObtenerConexionMelleTia, which is not the connection used
        /// by dUsuarios.
        /// </summary>
        private dConexion objConexion = new dConexion();

        #endregion
        #region Métodos de negocio

        #region Guardar
        /// <summary>
        /// Guarda un registro en la bd
        /// </summary>
        /// <param name="objeUsuariosClientes">Objeto con los datos</param>
        /// <returns>true|false</returns>
        public bool Guardar(ref eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // This insert path does not send IdUsuario. Instead it reads the id back from the
                // procedure's RETURN value and writes it onto the object the caller passed in. The
                // caller then finds the new id on that same instance once the method returns true.
                SqlCommand cmdGuardar = new SqlCommand();
                cmdGuardar.Connection = objConexion.ObtenerConexionMelleTia();
                cmdGuardar.CommandType = CommandType.StoredProcedure;
                cmdGuardar.CommandText = "UspTransaccionestblUsuariosClientes";

                // Every method except EliminarUsuario calls the same procedure. The operation name
                // sent here is the only thing that tells this call apart from Actualizar, the
                // listing methods and the validation methods.
                cmdGuardar.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                // Unset ints on the entity arrive as 0. A caller that never sets IdEmpresa or
                // IdRol therefore sends 0 for @intfkIdEmpresa and @intfkIdRol.
                cmdGuardar.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeUsuariosClientes.IdEmpresa;
                cmdGuardar.Parameters.Add("@intfkIdRol", SqlDbType.Int).Value = objeUsuariosClientes.IdRol;
                cmdGuardar.Parameters.Add("@strNombreUsuario", SqlDbType.VarChar).Value = objeUsuariosClientes.NombreUsuario;
                cmdGuardar.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = objeUsuariosClientes.Cedula;
                cmdGuardar.Parameters.Add("@strNombres", SqlDbType.VarChar).Value = objeUsuariosClientes.Nombres;
                cmdGuardar.Parameters.Add("@strApellidos", SqlDbType.VarChar).Value = objeUsuariosClientes.Apellidos;
                cmdGuardar.Parameters.Add("@bitGenero", SqlDbType.Bit).Value = objeUsuariosClientes.Genero;
                // Clave is sent exactly as the entity holds it. Nothing in this method changes the
                // value before it reaches the procedure.
                cmdGuardar.Parameters.Add("@strClave", SqlDbType.VarChar).Value = objeUsuariosClientes.Clave;
                cmdGuardar.Parameters.Add("@strCorreo", SqlDbType.VarChar).Value = objeUsuariosClientes.Correo;
                cmdGuardar.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeUsuariosClientes.Estado;
                cmdGuardar.Parameters.Add("@bitEsAdministrador", SqlDbType.Bit).Value = objeUsuariosClientes.EsAdministrador;
                // ParameterDirection.ReturnValue ties this parameter to the integer the procedure
                // RETURNs. After ExecuteNonQuery finishes, ret.Value holds that integer.
                SqlParameter ret = new SqlParameter("@intpkIdUsuario", SqlDbType.Int);
                ret.Direction = ParameterDirection.ReturnValue;
                cmdGuardar.Parameters.Add(ret);

                // The row count decides the result even though a return value is also read. If one
                // row is inserted and the procedure returns 57, the method returns true and
                // IdUsuario becomes 57. A count of 0 or -1 returns false and leaves IdUsuario
                // unchanged.
                if (cmdGuardar.ExecuteNonQuery() > 0)
                {
                    // IdUsuario is assigned only on this branch, so the caller's object gets a new
                    // id only when the save counts rows.
                    objeUsuariosClientes.IdUsuario = Convert.ToInt32(ret.Value);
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
            finally
            {
                // This release runs whether the try returned normally or threw, so it also covers
                // an exception raised by ExecuteNonQuery.
                objConexion.DescargarConexion();
            }
        }
        #endregion

        #region Actualizar
        /// <summary>
        /// Modificar un registro
        /// </summary>
        /// <param name="objeUsuariosClientes">objeto con los datos</param>
        /// <returns>true | false</returns>
        public bool Actualizar(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // An update sends IdUsuario as the key together with every field that Guardar
                // sends. Fields the caller left unset on the entity go out as null strings, 0 or
                // false, so the entity should carry the whole record, not only the changed fields.
                SqlCommand cmdActualizar = new SqlCommand();
                cmdActualizar.Connection = objConexion.ObtenerConexionMelleTia();
                cmdActualizar.CommandType = CommandType.StoredProcedure;
                cmdActualizar.CommandText = "UspTransaccionestblUsuariosClientes";

                cmdActualizar.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Actualizar";
                cmdActualizar.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = objeUsuariosClientes.IdUsuario;
                cmdActualizar.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeUsuariosClientes.IdEmpresa;
                cmdActualizar.Parameters.Add("@intfkIdRol", SqlDbType.Int).Value = objeUsuariosClientes.IdRol;
                // SqlClient treats a parameter whose value is null (not DBNull) as not supplied.
                // For a null NombreUsuario, Cedula, Nombres, Apellidos, Clave or Correo, the
                // procedure then applies its own default for that parameter or raises an error.
                cmdActualizar.Parameters.Add("@strNombreUsuario", SqlDbType.VarChar).Value = objeUsuariosClientes.NombreUsuario;
                cmdActualizar.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = objeUsuariosClientes.Cedula;
                cmdActualizar.Parameters.Add("@strNombres", SqlDbType.VarChar).Value = objeUsuariosClientes.Nombres;
                cmdActualizar.Parameters.Add("@strApellidos", SqlDbType.VarChar).Value = objeUsuariosClientes.Apellidos;
                cmdActualizar.Parameters.Add("@bitGenero", SqlDbType.Bit).Value = objeUsuariosClientes.Genero;
                cmdActualizar.Parameters.Add("@strClave", SqlDbType.VarChar).Value = objeUsuariosClientes.Clave;
                cmdActualizar.Parameters.Add("@strCorreo", SqlDbType.VarChar).Value = objeUsuariosClientes.Correo;
                cmdActualizar.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeUsuariosClientes.Estado;
                cmdActualizar.Parameters.Add("@bitEsAdministrador", SqlDbType.Bit).Value = objeUsuariosClientes.EsAdministrador;

                // One affected row returns true. Zero rows, such as an IdUsuario that matches
                // nothing, or -1 when no count is reported, returns false.
                if (cmdActualizar.ExecuteNonQuery() > 0)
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
            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion

        #region Eliminar
        /// <summary>
        /// Eliminar registro en BD a través de SP
        /// </summary>
        /// <param name="objeUsuarioCliente">Entidad</param>
        /// <returns>booleano</returns>
        public bool EliminarUsuario(eUsuariosClientes objeUsuarioCliente)
        {
            try
            {
                // Deletion calls a separate procedure, UspEliminarUsuario, and identifies the user
                // by Cedula together with IdEmpresa. IdUsuario is not sent, so both of those
                // fields must be set on the entity.
                SqlCommand cmdGuardar = new SqlCommand();
                cmdGuardar.Connection = objConexion.ObtenerConexionMelleTia();
                cmdGuardar.CommandType = CommandType.StoredProcedure;
                cmdGuardar.CommandText = "UspEliminarUsuario";
                cmdGuardar.Parameters.Add("@IDENTIFICACION", SqlDbType.VarChar).Value = objeUsuarioCliente.Cedula;
                cmdGuardar.Parameters.Add("@IDEMPRESA", SqlDbType.Int).Value = objeUsuarioCliente.IdEmpresa;

                // Unlike the other write methods, this one does not call DescargarConexion inside
                // the try. The only release here is the one in the finally block.
                if (cmdGuardar.ExecuteNonQuery() > 0)
                    return true;
                else
                    return false;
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
        #endregion

        #region Listar Todos
        /// <summary>
        /// Nos permite listar los usuarios clientes
        /// </summary>
        /// <returns>Tabla de usuarios clientes</returns>
        public DataTable ListarTodos()
        {
            try
            {
                // Only the operation name is sent, so which client users come back is decided
                // entirely by the procedure.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexionMelleTia();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuariosClientes";
                cmdListado.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ListarTodos";

                SqlDataAdapter objSAdapter = new SqlDataAdapter(cmdListado);
                DataTable dtabla = new DataTable();
                // Fill loads the procedure's first result set into dtabla. When there are no
                // users, the method returns an empty table, not null.
                objSAdapter.Fill(dtabla);

                objConexion.DescargarConexion();

                return dtabla;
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
        #endregion

        #region ListarPorId

        /// <summary>
        /// Listar los datos de un usuarios clientes por id
        /// </summary>
        /// <param name="objeUsuariosClientes">eUsuariosClientes</param>
        /// <returns>tabla con el usuario cliente</returns>
        public DataTable ListarPorId(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // The lookup is keyed by IdUsuario alone. An id with no matching row returns an
                // empty table rather than throwing.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexionMelleTia();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuariosClientes";
                cmdListado.Parameters.Add("@Operacion", SqlDbType.VarChar, 50).Value = "ListarPorId";
                cmdListado.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = objeUsuariosClientes.IdUsuario;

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

            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion

       
        #region Validar
        /// <summary>
        /// Validar si un elemento ya existe BD
        /// </summary>
        /// <param name="objeUsuariosClientes">entidad</param>
        /// <returns>tabla</returns>
        public DataTable Validar(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // Validation sends only NombreUsuario and returns the procedure's rows as they
                // are. The method makes no decision of its own, so the caller inspects the table.
                SqlCommand cmdValidar = new SqlCommand();
                cmdValidar.Connection = objConexion.ObtenerConexionMelleTia();
                cmdValidar.CommandType = CommandType.StoredProcedure;
                cmdValidar.CommandText = "UspTransaccionestblUsuariosClientes";

                cmdValidar.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Validar";
                cmdValidar.Parameters.Add("@strNombreUsuario", SqlDbType.NVarChar).Value = objeUsuariosClientes.NombreUsuario;

                SqlDataAdapter objSAdapter = new SqlDataAdapter(cmdValidar);
                DataTable dtabla = new DataTable();
                objSAdapter.Fill(dtabla);

                objConexion.DescargarConexion();

                return dtabla;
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
        #endregion

               #region ValidarMaximoUsuariosRegistrados
        /// <summary>
        /// Validar el máximo de usuarios registrados por empresa
        /// </summary>
        /// <param name="objeUsuariosClientes">entidad</param>
        /// <returns>tabla</returns>
        public DataTable ValidarMaximoUsuariosRegistrados(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // Only IdEmpresa is sent. The result comes back as a table, and no count or limit
                // is compared in this method.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexionMelleTia();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuariosClientes";
                cmdListado.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ValidarMaximoUsuariosRegistrados";
                cmdListado.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeUsuariosClientes.IdEmpresa;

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

            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion

        #region ListarPorEmpresa
        /// <summary>
        /// Listar usuarios clientes por empresa
        /// </summary>
        /// <param name="objeUsuariosClientes">entidad</param>
        /// <returns>tabla de usuarios clientes</returns>
        public DataTable ListarPorEmpresa(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // Filtering is by IdEmpresa only. An unset IdEmpresa sends 0.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexionMelleTia();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuariosClientes";
                cmdListado.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorEmpresa";
                cmdListado.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeUsuariosClientes.IdEmpresa;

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

            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion

        #region sp CambiarClave
        /// <summary>
        /// Guardar Contraseña nueva
        /// </summary>
        /// <param name="objeUsuariosClientes">objeto con los datos</param>
        /// <returns>true | false</returns>
        public bool CambiarClave(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // Only IdUsuario and the new Clave are sent, so none of the other entity fields
                // take part in this call.
                SqlCommand cmdActualizarClave = new SqlCommand();
                cmdActualizarClave.Connection = objConexion.ObtenerConexionMelleTia();
                cmdActualizarClave.CommandType = CommandType.StoredProcedure;
                cmdActualizarClave.CommandText = "UspTransaccionestblUsuariosClientes";

                cmdActualizarClave.Parameters.Add("@Operacion", SqlDbType.VarChar, 50).Value = "CambiarClave";
                cmdActualizarClave.Parameters.Add("@intpkIdUsuario", SqlDbType.Int).Value = objeUsuariosClientes.IdUsuario;
                cmdActualizarClave.Parameters.Add("@strClave", SqlDbType.VarChar).Value = objeUsuariosClientes.Clave;

                // One affected row returns true. If IdUsuario matches no row, the count is 0 and
                // the method returns false.
                if (cmdActualizarClave.ExecuteNonQuery() > 0)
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

            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion

        #region Iniciar Sesion
        /// <summary>
        /// Iniciar Sesion
        /// </summary>
        /// <param name="objeUsuariosClientes">objeto con los datos</param>
        /// <returns>datatable</returns>
        public DataTable IniciarSesion(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // Sign-in sends NombreUsuario and Clave and returns whatever rows the procedure
                // selects for that pair. A pair that matches nothing returns an empty table, not
                // an exception.
                SqlCommand cmIniciarSesion = new SqlCommand();
                cmIniciarSesion.Connection = objConexion.ObtenerConexionMelleTia();
                cmIniciarSesion.CommandType = CommandType.StoredProcedure;
                cmIniciarSesion.CommandText = "UspTransaccionestblUsuariosClientes";

                cmIniciarSesion.Parameters.Add("@Operacion", SqlDbType.VarChar, 50).Value = "IniciarSesion";
                // Size 50 on both parameters limits what is sent. A 55-character user name or
                // clave reaches the procedure cut to its first 50 characters.
                cmIniciarSesion.Parameters.Add("@strNombreUsuario", SqlDbType.VarChar, 50).Value = objeUsuariosClientes.NombreUsuario;
                cmIniciarSesion.Parameters.Add("@strClave", SqlDbType.VarChar, 50).Value = objeUsuariosClientes.Clave;

                SqlDataAdapter objSAdapter = new SqlDataAdapter(cmIniciarSesion);
                DataTable dtabla = new DataTable();
                objSAdapter.Fill(dtabla);

                objConexion.DescargarConexion();

                return dtabla;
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
        #endregion

        #region ListarPorCedula
        /// <summary>
        /// Listar usuarios clientes por cédula
        /// </summary>
        /// <param name="objeUsuariosClientes">entidad</param>
        /// <returns>tabla de usuarios clientes</returns>
        public DataTable ListarPorCedula(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // The lookup sends Cedula only. Because no company id is sent, this call is not
                // narrowed by IdEmpresa.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexionMelleTia();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuariosClientes";
                cmdListado.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorCedula";
                cmdListado.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = objeUsuariosClientes.Cedula;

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

            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion

        #region ListarPorCedulaYEmpresa
        /// <summary>
        /// Listar usuarios clientes por cédula y empresa
        /// </summary>
        /// <param name="objeUsuariosClientes">entidad</param>
        /// <returns>tabla de usuarios clientes</returns>
        public DataTable ListarPorCedulaYEmpresa(eUsuariosClientes objeUsuariosClientes)
        {
            try
            {
                // The lookup sends both Cedula and IdEmpresa, so the procedure receives the
                // company alongside the cédula. Compare ListarPorCedula, which sends the cédula
                // alone.
                SqlCommand cmdListado = new SqlCommand();
                cmdListado.Connection = objConexion.ObtenerConexionMelleTia();
                cmdListado.CommandType = CommandType.StoredProcedure;
                cmdListado.CommandText = "UspTransaccionestblUsuariosClientes";
                cmdListado.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorCedulaYEmpresa";
                cmdListado.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = objeUsuariosClientes.Cedula;
                cmdListado.Parameters.Add("@intfkIdEmpresa", SqlDbType.VarChar).Value = objeUsuariosClientes.IdEmpresa;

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

            finally
            {
                objConexion.DescargarConexion();
            }
        }
        #endregion
        #endregion
    }
}
