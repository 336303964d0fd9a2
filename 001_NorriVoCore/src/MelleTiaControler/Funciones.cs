/*
 * Gives the rest of the program table-style access to a SQL Server database through stored
 * procedures. There is one procedure per table, and a text parameter, @Operacion, picks which
 * action each call asks for. Each of the three data classes owns one dConexion. Every method asks
 * it for a freshly opened connection, builds a stored-procedure command on it, and then either
 * fills a DataTable or runs ExecuteNonQuery before having dConexion dispose that connection.
 * Writes report success as a positive affected-row count. dConexion also builds connection strings
 * from values passed through dEncriptaDesdencripta.Desencripta.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using System.Net.Mime;

using NorriVo.Core.Controller;
using NorriVo.Core.MelleTiaController;
using System.Web.Configuration;
using System.Configuration;

namespace NorriVo.Core.MelleTiaControler
{
    public class dAplicaciones
    {
        /// <summary>
        /// Shared by every method of this instance. dConexion keeps only the connection opened
        /// last, so calls on one dAplicaciones must run one at a time. A call started before the
        /// previous one has disposed its connection would replace that connection in dConexion.
        /// </summary>
        dConexion objConexion = new dConexion();

        public DataTable ListarTodos()
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                // ObtenerConexionMelleTia returns the connection already open. Because of that,
                // the adapter below uses it as it is and leaves it open after Fill, and
                // DescargarConexion is what closes it.
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                // This text is the only thing that separates this call from the other methods in
                // the class, which all run the same procedure.
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarTodos";

                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                // Fill adds one DataRow for each row of the result. When the procedure yields no
                // rows, the caller gets an empty table rather than null.
                objAdaptador.Fill(dtbTabla);

                // Disposes the connection on the normal path. The finally block calls
                // DescargarConexion again, which does nothing further because disposing an already
                // disposed SqlConnection has no effect. That second call is the one that releases
                // the connection when Fill throws.
                objConexion.DescargarConexion();

                return dtbTabla;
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
        /// <summary>
        /// Inserts a row and, on success, writes the new key back into the passed object's
        /// IdAplicacion. The caller therefore reads the id from its own object, while the bool only
        /// says whether a row was affected.
        /// </summary>
        public bool Guardar(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                objComando.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeAplicaciones.Nombre;
                objComando.Parameters.Add("@strDescripcion", SqlDbType.NVarChar).Value = objeAplicaciones.Descripcion;
                objComando.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeAplicaciones.Estado;
                // With Direction set to ReturnValue, this parameter receives the integer the
                // procedure hands back with RETURN, not a column value. For a return value, the
                // name does not have to match anything declared in the procedure.
                SqlParameter intpkIdAplicacion = new SqlParameter("@intpkIdAplicacion", SqlDbType.Int);
                intpkIdAplicacion.Direction = ParameterDirection.ReturnValue;
                objComando.Parameters.Add(intpkIdAplicacion);
                // ExecuteNonQuery reports the number of affected rows, so success here means at
                // least one row changed. A count of 0, or -1 when the procedure suppresses row
                // counts, returns false and leaves IdAplicacion as it was. For example, an insert
                // reporting 1 row passes 1 > 0, and the key is copied.
                if (objComando.ExecuteNonQuery() > 0)
                {
                    // The return value is filled in only once the command has completed, so it is
                    // read after ExecuteNonQuery. Convert.ToInt32 unboxes it into the entity's
                    // key.
                    objeAplicaciones.IdAplicacion = Convert.ToInt32(intpkIdAplicacion.Value);
                    objConexion.DescargarConexion();
                    return true;
                }
                objConexion.DescargarConexion();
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
        /// <summary>
        /// Updates the row keyed by IdAplicacion with name, description and state. Unlike Guardar,
        /// it sends the key as an input and reads nothing back from the procedure.
        /// </summary>
        public bool Actualizar(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Actualizar";
                objComando.Parameters.Add("@intpkIdAplicacion", SqlDbType.Int).Value = objeAplicaciones.IdAplicacion;
                objComando.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeAplicaciones.Nombre;
                objComando.Parameters.Add("@strDescripcion", SqlDbType.NVarChar).Value = objeAplicaciones.Descripcion;
                objComando.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeAplicaciones.Estado;
                // A reported count of 0 gives false rather than an exception. Callers have to
                // check the bool to learn whether anything was updated.
                if (objComando.ExecuteNonQuery() > 0)
                {
                    objConexion.DescargarConexion();
                    return true;
                }
                objConexion.DescargarConexion();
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
        /// <summary>
        /// Looks rows up by IdAplicacion alone, so every other property of the passed object is
        /// ignored.
        /// </summary>
        public DataTable ListarPorId(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorId";
                objComando.Parameters.Add("@intpkIdAplicacion", SqlDbType.Int).Value = objeAplicaciones.IdAplicacion;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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
        /// <summary>
        /// Sends only Nombre, so other fields set on the object have no effect on the result.
        /// Callers judge the outcome from the rows that come back.
        /// </summary>
        public DataTable Validar(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Validar";
                objComando.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeAplicaciones.Nombre;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        /// <summary>
        /// Takes no input and differs from ListarTodos only in the operation name it sends.
        /// </summary>
        public DataTable ListarActivas()
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarActivas";

                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        /// <summary>
        /// Sends only IdAplicacion and returns the rows exactly as produced. This method does not
        /// interpret them; the caller decides what a non-empty table means.
        /// </summary>
        public DataTable ValidarConPlanesVijentes(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ValidarConPlanesVijentes";
                objComando.Parameters.Add("@intpkIdAplicacion", SqlDbType.Int).Value = objeAplicaciones.IdAplicacion;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        public DataTable ListarAplicacionesPorEmpresaConPlanVigente(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarAplicacionesPorEmpresaConPlanVigente";
                objComando.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeAplicaciones.IdEmpresa;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        public DataTable ListarAplicacionesPorUsuarioConPlanVigente(eAplicaciones objeAplicaciones)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblAplicaciones";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarAplicacionesPorUsuarioConPlanVigente";
                objComando.Parameters.Add("@intfkIdUsuario", SqlDbType.Int).Value = objeAplicaciones.IdUsuario;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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
    /// <summary>
    /// Hands out open SqlConnection objects and keeps the most recent one in a field so that
    /// DescargarConexion can dispose it. Every Obtener method replaces that field, so each Obtener
    /// call has to be matched by one DescargarConexion before the next Obtener on the same
    /// instance.
    /// </summary>
    public class dConexion
    {
        /// <summary>
        /// Starts as a connection that has never been opened. Calling DescargarConexion before any
        /// Obtener method simply disposes this empty object and still returns true.
        /// </summary>
        private SqlConnection objConexion = new SqlConnection();
        private AppSettingsReader configuracion = new AppSettingsReader();

        /// <summary>
        /// Takes its connection string from NorriVo.Core.DAL.AbstractEntityDataContext rather than
        /// from configuration, and returns the connection already open.
        /// </summary>
        public SqlConnection ObtenerConexion()
        {
            // Creates a data context only to read its connection string. The context itself is not
            // kept once the string has been taken.
            NorriVo.Core.DAL.AbstractEntityDataContext _db = new NorriVo.Core.DAL.AbstractEntityDataContext();
            String Conexion = _db.Connection.ConnectionString.ToString();

            // Overwrites the field, so any connection from an earlier Obtener call is no longer
            // reachable through this object and must already have been disposed by then.
            objConexion = new SqlConnection(Conexion);
            objConexion.Open();
            return objConexion;
        }

        /// <summary>
        /// Throws NullReferenceException if the configuration has no "strConexionMelleTia"
        /// connection string, because the indexer returns null for a missing name. Returns the
        /// connection already open.
        /// </summary>
        public SqlConnection ObtenerConexionMelleTia()
        {
            String Conexion = ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString.ToString();

            // Open runs here, so an unreachable server or rejected credentials throw a
            // SqlException from this call, before any command is built on the connection.
            objConexion = new SqlConnection(Conexion);
            objConexion.Open();
            return objConexion;
        }

        /// <summary>
        /// Opens a connection from the string crearCadenaConexionSP builds. That means every call
        /// reads the four settings from configuration and decrypts them again.
        /// </summary>
        public SqlConnection ObtenerConexionSP()
        {
            String Conexion = crearCadenaConexionSP();

            objConexion = new SqlConnection(Conexion);
            objConexion.Open();
            return objConexion;
        }

        /// <summary>
        /// Disposes whichever connection the last Obtener call stored. Dispose closes an open
        /// connection, which with default pooling returns it to the pool. The method returns true
        /// whenever Dispose does not throw.
        /// </summary>
        public bool DescargarConexion()
        {
            try
            {
                objConexion.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the server, database, user and password settings, decrypts each one and joins them
        /// into a connection string that uses SQL Server authentication. For example, decrypted
        /// values S, D, U and P give "Data Source=S;Initial Catalog=D;User ID=U;Password=P;".
        /// </summary>
        public string crearCadenaConexionSP()
        {
            string strCadConexion;

            AppSettingsReader configuracion = new AppSettingsReader();
            dEncriptaDesdencripta objEncripta = new dEncriptaDesdencripta();

            // AppSettingsReader.GetValue throws InvalidOperationException when a key is missing
            // from appSettings. All four keys therefore have to be present, and a missing one
            // stops the method before any decryption of the later keys.
            string strServidor = objEncripta.Desencripta(configuracion.GetValue("ServidorMelleTia", typeof(String)).ToString());
            string strBaseDatos = objEncripta.Desencripta(configuracion.GetValue("BaseDatosMelleTia", typeof(String)).ToString());
            string strUsuario = objEncripta.Desencripta(configuracion.GetValue("UsuarioMelleTia", typeof(String)).ToString());
            string strClave = objEncripta.Desencripta(configuracion.GetValue("ClaveMelleTia", typeof(String)).ToString());

            // Each piece is placed between its keyword and a semicolon in a fixed order, so the
            // result is the same string for the same four decrypted values.
            strCadConexion = "Data Source=" + strServidor + ";" + "Initial Catalog=" + strBaseDatos + ";" + "User ID=" + strUsuario + ";" + "Password=" + strClave + ";";

            return strCadConexion;
        }

        /// <summary>
        /// Builds the same four-part connection string as crearCadenaConexionSP, but from encrypted
        /// values the caller passes in instead of from configuration. Each argument must therefore
        /// be in the form that Desencripta accepts.
        /// </summary>
        public string crearCadenaConexionSYLATO(string strServidor, string strBaseDatos, string strUsuario, string strClave)
        {
            string strCadConexion;

            AppSettingsReader configuracion = new AppSettingsReader();
            dEncriptaDesdencripta objEncripta = new dEncriptaDesdencripta();

            // The parameters are reassigned to their decrypted form. From here on they hold plain
            // values, and the encrypted inputs are no longer available inside the method.
            strServidor = objEncripta.Desencripta(strServidor);
            strBaseDatos = objEncripta.Desencripta(strBaseDatos);
            strUsuario = objEncripta.Desencripta(strUsuario);
            strClave = objEncripta.Desencripta(strClave);

            strCadConexion = "Data Source=" + strServidor + ";" + "Initial Catalog=" + strBaseDatos + ";" + "User ID=" + strUsuario + ";" + "Password=" + strClave + ";";

            return strCadConexion;
        }
    }
    /// <summary>
    /// Writes and reads movement detail rows through UspTransaccionestblDetalleMovimientos, taking
    /// every input from an eDetalleMovimientos object.
    /// </summary>
    public class dDetalleMovimientos
    {
        /// <summary>
        /// Works as in dAplicaciones: one connection holder per instance, with every method opening
        /// a connection through it and disposing it before returning.
        /// </summary>
        dConexion objConexion = new dConexion();

        /// <summary>
        /// Records one movement detail together with the before and after text of the affected
        /// record. Which user parameter it sends, if any, depends on IdMovimiento.
        /// </summary>
        public bool Guardar(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                objComando.Parameters.Add("@intfkIdMovimiento", SqlDbType.Int).Value = objeDetalleMovimientos.IdMovimiento;

                // For movement ids 24, 32, 33, 34 and 35, neither user parameter is added, so the
                // command carries no user for those movements. Every other id sends exactly one of
                // the two user parameters, chosen by the branch inside.
                if(objeDetalleMovimientos.IdMovimiento != 24 && objeDetalleMovimientos.IdMovimiento != 32 && objeDetalleMovimientos.IdMovimiento != 33 && objeDetalleMovimientos.IdMovimiento != 34 && objeDetalleMovimientos.IdMovimiento != 35)
                {
                    // IdUsuarioCliente equal to 0 means there is no client user, so the row is
                    // attributed to IdUsuarioSolnotraAvance. Any other value, including a negative
                    // one, is sent as the client user.
                    if(objeDetalleMovimientos.IdUsuarioCliente == 0)
                    {
                        objComando.Parameters.Add("@intfkIdUsuarioSolnotraAvance", SqlDbType.Int).Value = objeDetalleMovimientos.IdUsuarioSolnotraAvance;
                    }
                    else
                        objComando.Parameters.Add("@intfkIdUsuarioCliente", SqlDbType.Int).Value = objeDetalleMovimientos.IdUsuarioCliente;
                }
                    
                // IdAfectado and both snapshots are sent for every movement id, whatever the user
                // branch above decided.
                objComando.Parameters.Add("@intIdAfectado", SqlDbType.Int).Value = objeDetalleMovimientos.IdAfectado;
                // The snapshots go as VarChar rather than NVarChar, so their text is sent as
                // non-Unicode. With no size given, the parameter length is taken from the value.
                objComando.Parameters.Add("@srtRegistroAntes", SqlDbType.VarChar).Value = objeDetalleMovimientos.RegistroAntes;
                objComando.Parameters.Add("@srtRegistroDespues", SqlDbType.VarChar).Value = objeDetalleMovimientos.RegistroDespues;

                // Returns true only when the reported row count is positive. The finally block
                // still disposes the connection if ExecuteNonQuery throws.
                if (objComando.ExecuteNonQuery() > 0)
                {
                    objConexion.DescargarConexion();
                    return true;
                }
                objConexion.DescargarConexion();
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

        /// <summary>
        /// ListarClientes, ListarSolnotraAvance and ListarOtros send nothing besides the operation
        /// name. Whatever differs between their results comes from how the procedure handles that
        /// name.
        /// </summary>
        public DataTable ListarClientes()
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarClientes";
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        /// <summary>
        /// Takes no input and returns the procedure's rows for this operation name unchanged.
        /// </summary>
        public DataTable ListarSolnotraAvance()
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarSolnotraAvance";
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        public DataTable ListarOtros()
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarOtros";
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        public DataTable ListarPorIdCliente(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorIdCliente";
                objComando.Parameters.Add("@intpkIdDetalleMovimiento", SqlDbType.Int).Value = objeDetalleMovimientos.IdDetalleMovimeinto;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        /// <summary>
        /// Same input as ListarPorIdCliente, so one eDetalleMovimientos with its id set can serve
        /// all three lookups.
        /// </summary>
        public DataTable ListarPorIdSolnotraAvance(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorIdSolnotraAvance";
                objComando.Parameters.Add("@intpkIdDetalleMovimiento", SqlDbType.Int).Value = objeDetalleMovimientos.IdDetalleMovimeinto;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        /// <summary>
        /// Last of the by-id lookups. Like the others, it ignores every property except
        /// IdDetalleMovimeinto.
        /// </summary>
        public DataTable ListarOtrosPorId(eDetalleMovimientos objeDetalleMovimientos)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetalleMovimientos";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarOtrosPorId";
                objComando.Parameters.Add("@intpkIdDetalleMovimiento", SqlDbType.Int).Value = objeDetalleMovimientos.IdDetalleMovimeinto;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

    /// <summary>
    /// Manages plan detail rows through UspTransaccionestblDetallePlanes. Each row ties a plan, an
    /// application and a company to concurrency and user limits, a date range and a state.
    /// </summary>
    public class dDetallePlanes
    {
        dConexion objConexion = new dConexion();
        /// <summary>
        /// Sends only IdEmpresa, so the rows returned are those the procedure selects for one
        /// company.
        /// </summary>
        public DataTable ListarAplicacionesPorEmpresa(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetallePlanes";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarAplicacionesPorEmpresa";
                objComando.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeDetallePlanes.IdEmpresa;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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
        /// <summary>
        /// Takes no input. The plan, application and company filters used elsewhere in the class
        /// are not sent here.
        /// </summary>
        public DataTable ListarTodos()
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetallePlanes";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarTodos";

                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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
        /// <summary>
        /// Keyed by IdDetalleplan alone. The plan, application and company ids on the object are
        /// not sent.
        /// </summary>
        public DataTable ListarPorId(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetallePlanes";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorId";
                objComando.Parameters.Add("@intpkIdDetallePlan", SqlDbType.Int).Value = objeDetallePlanes.IdDetalleplan;
                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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
        /// <summary>
        /// Inserts a plan detail. On a positive row count, it copies the procedure's RETURN value
        /// into IdDetalleplan, as dAplicaciones.Guardar does for IdAplicacion.
        /// </summary>
        public bool Guardar(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetallePlanes";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                objComando.Parameters.Add("@intfkIdPlan", SqlDbType.Int).Value = objeDetallePlanes.Idplan;
                objComando.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeDetallePlanes.IdAplicacion;
                objComando.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeDetallePlanes.IdEmpresa;

                objComando.Parameters.Add("@intConcurrenciaPermitida", SqlDbType.Int).Value = objeDetallePlanes.Concurrenciapermitida;
                objComando.Parameters.Add("@intMaximoUsuariosRegistrados", SqlDbType.Int).Value = objeDetallePlanes.MaximoUsuariosRegistrados;
                // SmallDateTime covers 1900-01-01 through 2079-06-06 and is rounded to the nearest
                // minute. Seconds are lost, and a DateTime outside that range, such as
                // DateTime.MinValue, fails when the command runs rather than when the parameter is
                // added.
                objComando.Parameters.Add("@datFechaInicio", SqlDbType.SmallDateTime).Value = objeDetallePlanes.FechaInicio;
                objComando.Parameters.Add("@datFechaFin", SqlDbType.SmallDateTime).Value = objeDetallePlanes.FechaFin;

                objComando.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeDetallePlanes.Estado;
                // Receives the procedure's RETURN value. It is read only after ExecuteNonQuery and
                // only on the success path, so a failed insert leaves IdDetalleplan unchanged.
                SqlParameter intpkIdDetallePlan = new SqlParameter("@intpkIdDetallePlan", SqlDbType.Int);
                intpkIdDetallePlan.Direction = ParameterDirection.ReturnValue;
                objComando.Parameters.Add(intpkIdDetallePlan);
                if (objComando.ExecuteNonQuery() > 0)
                {
                    objeDetallePlanes.IdDetalleplan = Convert.ToInt32(intpkIdDetallePlan.Value);
                    objConexion.DescargarConexion();
                    return true;
                }
                objConexion.DescargarConexion();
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
        /// <summary>
        /// Sends the plan, application, company and date range, but not the limits or the state.
        /// Two requests that differ only in concurrency, maximum users or state are therefore
        /// checked identically.
        /// </summary>
        public DataTable Validar(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetallePlanes";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Validar";
                objComando.Parameters.Add("@intfkIdPlan", SqlDbType.Int).Value = objeDetallePlanes.Idplan;
                objComando.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeDetallePlanes.IdAplicacion;
                objComando.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeDetallePlanes.IdEmpresa;

                // The dates go through the same SmallDateTime conversion as in Guardar. A range
                // checked here is compared at minute precision, so values that differ only in
                // seconds are seen as equal.
                objComando.Parameters.Add("@datFechaInicio", SqlDbType.SmallDateTime).Value = objeDetallePlanes.FechaInicio;
                objComando.Parameters.Add("@datFechaFin", SqlDbType.SmallDateTime).Value = objeDetallePlanes.FechaFin;

                SqlDataAdapter objAdaptador = new SqlDataAdapter(objComando);
                DataTable dtbTabla = new DataTable();

                objAdaptador.Fill(dtbTabla);

                objConexion.DescargarConexion();

                return dtbTabla;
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

        /// <summary>
        /// Sends the key IdDetalleplan together with every other field, so the caller must fill the
        /// whole object, not only the changed properties.
        /// </summary>
        public bool Actualizar(eDetallePlanes objeDetallePlanes)
        {
            try
            {
                SqlCommand objComando = new SqlCommand();
                objComando.Connection = objConexion.ObtenerConexionMelleTia();
                objComando.CommandType = CommandType.StoredProcedure;
                objComando.CommandText = "UspTransaccionestblDetallePlanes";
                objComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Actualizar";
                objComando.Parameters.Add("@intpkIdDetallePlan", SqlDbType.Int).Value = objeDetallePlanes.IdDetalleplan;
                objComando.Parameters.Add("@intfkIdPlan", SqlDbType.Int).Value = objeDetallePlanes.Idplan;
                objComando.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = objeDetallePlanes.IdAplicacion;
                objComando.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeDetallePlanes.IdEmpresa;

                objComando.Parameters.Add("@intConcurrenciaPermitida", SqlDbType.Int).Value = objeDetallePlanes.Concurrenciapermitida;
                objComando.Parameters.Add("@intMaximoUsuariosRegistrados", SqlDbType.Int).Value = objeDetallePlanes.MaximoUsuariosRegistrados;
                objComando.Parameters.Add("@datFechaInicio", SqlDbType.SmallDateTime).Value = objeDetallePlanes.FechaInicio;
                objComando.Parameters.Add("@datFechaFin", SqlDbType.SmallDateTime).Value = objeDetallePlanes.FechaFin;

                objComando.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeDetallePlanes.Estado;
                // True only on a positive row count. As in the other write methods, the connection
                // is disposed on both outcomes and again in finally.
                if (objComando.ExecuteNonQuery() > 0)
                {
                    objConexion.DescargarConexion();
                    return true;
                }
                objConexion.DescargarConexion();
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
    }
}
