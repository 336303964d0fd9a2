/*
 * Data access for company records through the stored procedure UspTransaccionestblEmpresas. Each
 * method sends one @Operacion value with only the fields that operation reads, then either
 * executes it for a success flag or loads the result into a DataTable. Guardar is the only method
 * that writes back into its argument: it copies the procedure's return value into IdEmpresa, so
 * the caller can use the new key right after saving. Every method takes its connection from the
 * shared objConexion and calls DescargarConexion in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace NorriVo.Core.MelleTiaControler
{
    public class dEmpresas
    {
        /// <summary>
        /// One connection helper per dEmpresas, shared by all of its methods.
        /// </summary>
        dConexion objConexion = new dConexion();
        /// <summary>
        /// Runs the Guardar branch with every company field except IdEmpresa, which is an output
        /// here rather than an input. Returns true only when the procedure reports affected rows.
        /// On false, the argument's IdEmpresa is left unchanged.
        /// </summary>
        public bool Guardar(eEmpresas objeEmpresas)
        {
            
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                cmd.Parameters.Add("@intfkIdTipoEmpresa", SqlDbType.Int).Value = objeEmpresas.IdTipoEmpresa;
                // If a string property is null, the SqlParameter gets no value and SqlClient omits
                // it. The procedure's own default then applies, and if it has no default the call
                // fails.
                cmd.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeEmpresas.Nombre;
                cmd.Parameters.Add("@strNit", SqlDbType.NVarChar).Value = objeEmpresas.Nit;
                cmd.Parameters.Add("@strTelefono", SqlDbType.NVarChar).Value = objeEmpresas.Telefono ;
                cmd.Parameters.Add("@strDireccion", SqlDbType.NVarChar).Value = objeEmpresas.Direccion ;
                cmd.Parameters.Add("@strPaginaWeb", SqlDbType.NVarChar).Value = objeEmpresas.PaginaWeb;
                // The four bit flags are independent switches, passed straight from the object;
                // none of them is derived here.
                cmd.Parameters.Add("@bitActualizacionDatos", SqlDbType.Bit).Value = objeEmpresas.bitActualizacionDatos;

                
                cmd.Parameters.Add("@bitClasesReservas", SqlDbType.Bit).Value = objeEmpresas.bitClasesReservas;
                cmd.Parameters.Add("@bitInformesGerenciales", SqlDbType.Bit).Value = objeEmpresas.bitInformesGerenciales ;
                cmd.Parameters.Add("@bitCompras", SqlDbType.Bit).Value = objeEmpresas.bitCompras;
                cmd.Parameters.Add("@strDescripcion", SqlDbType.VarChar).Value = objeEmpresas.Descripcion;
                cmd.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeEmpresas.Estado;
                // A ReturnValue parameter receives the integer from the procedure's RETURN
                // statement, not an OUTPUT argument, so its name is not matched against the
                // procedure's parameter list.
                SqlParameter pId = new SqlParameter("@intpkIdEmpresa", SqlDbType.Int);
                pId.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(pId);

                if (cmd.ExecuteNonQuery() > 0)
                {
                    // pId.Value is only filled once execution has finished. For example, a
                    // procedure ending in RETURN 42 leaves IdEmpresa = 42, and the method returns
                    // true.
                    objeEmpresas.IdEmpresa = Convert.ToInt32(pId.Value);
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
                // Releases the connection on every exit, including when ExecuteNonQuery or the
                // conversion throws; the exception then propagates to the caller.
                objConexion.DescargarConexion();
            }
        }
        /// <summary>
        /// Runs the Actualizar branch with IdEmpresa plus every field Guardar sends. All fields are
        /// sent on each call, so the caller must fill the whole object, for instance from
        /// ListarPorId, before changing one value.
        /// </summary>
        public bool Actualizar(eEmpresas objeEmpresas)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Actualizar";
                cmd.Parameters.Add("@intpkIdEmpresa", SqlDbType.NVarChar).Value = objeEmpresas.IdEmpresa;
                cmd.Parameters.Add("@intfkIdTipoEmpresa", SqlDbType.Int).Value = objeEmpresas.IdTipoEmpresa;
                cmd.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeEmpresas.Nombre;
                cmd.Parameters.Add("@strNit", SqlDbType.NVarChar).Value = objeEmpresas.Nit;
                cmd.Parameters.Add("@strTelefono", SqlDbType.NVarChar).Value = objeEmpresas.Telefono;
                cmd.Parameters.Add("@strDireccion", SqlDbType.NVarChar).Value = objeEmpresas.Direccion;
                cmd.Parameters.Add("@strPaginaWeb", SqlDbType.NVarChar).Value = objeEmpresas.PaginaWeb;
                cmd.Parameters.Add("@bitActualizacionDatos", SqlDbType.Bit).Value = objeEmpresas.bitActualizacionDatos;
                cmd.Parameters.Add("@bitClasesReservas", SqlDbType.Bit).Value = objeEmpresas.bitClasesReservas;
                cmd.Parameters.Add("@bitInformesGerenciales", SqlDbType.Bit).Value = objeEmpresas.bitInformesGerenciales;
                cmd.Parameters.Add("@bitCompras", SqlDbType.Bit).Value = objeEmpresas.bitCompras;
                cmd.Parameters.Add("@strDescripcion", SqlDbType.VarChar).Value = objeEmpresas.Descripcion;
                cmd.Parameters.Add("@intfkEstado", SqlDbType.Int).Value = objeEmpresas.Estado;
                

                // True when at least one row is reported affected; zero, or -1 under SET NOCOUNT
                // ON, gives false.
                if (cmd.ExecuteNonQuery() > 0)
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
        /// <summary>
        /// Returns the full ListarTodos result with no filter applied.
        /// </summary>
        public DataTable ListarTodos()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarTodos";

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
        /// <summary>
        /// Sends only Nombre and Nit and returns whatever rows the Validar branch selects. The
        /// caller decides the outcome from those rows; this method throws only on database errors,
        /// never for a failed check.
        /// </summary>
        public DataTable Validar(eEmpresas objeEmpresas)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Validar";
                cmd.Parameters.Add("@strNombre", SqlDbType.NVarChar).Value = objeEmpresas.Nombre;
                cmd.Parameters.Add("@strNit", SqlDbType.NVarChar).Value = objeEmpresas.Nit;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                // Fill opens a closed connection and returns it to its earlier state after
                // reading, so this works whether or not the helper hands back an open connection.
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

        /// <summary>
        /// Looks up by IdEmpresa alone; an unknown id gives an empty table, not null.
        /// </summary>
        public DataTable ListarPorId(eEmpresas objeEmpresas)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorId";
                cmd.Parameters.Add("@intpkIdEmpresa", SqlDbType.NVarChar).Value = objeEmpresas.IdEmpresa;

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
        /// <summary>
        /// Keyed by Nit alone; every other property on the argument is ignored.
        /// </summary>
        public DataTable ListarPorNit(eEmpresas objeEmpresas)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorNit";
                cmd.Parameters.Add("@strNit", SqlDbType.NVarChar).Value = objeEmpresas.Nit;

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
        /// <summary>
        /// Takes no argument; the procedure alone decides which rows are returned.
        /// </summary>
        public DataTable ListarActivos()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarActivos";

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

        /// <summary>
        /// Sends IdEmpresa to the ValidarPlanVijente branch and returns its rows. As with Validar,
        /// the outcome is data for the caller to inspect, not a thrown error.
        /// </summary>
        public DataTable ValidarPlanVijente(eEmpresas objeEmpresas)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ValidarPlanVijente";
                cmd.Parameters.Add("@intpkIdEmpresa", SqlDbType.Int).Value = objeEmpresas.IdEmpresa;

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

        public DataTable ListarActivosPlanVijente()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                // The operation text sent is ListarActivasConPlanVijente, not the method's name,
                // so that is the branch to look for in the procedure.
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarActivasConPlanVijente";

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
