/*
 * Data access for role-detail rows, each linking a role to a form with six yes/no action flags.
 * Every method builds a stored-procedure command for UspTransaccionestblDetalleRoles and sets
 * @Operacion to pick the branch. It binds only the fields that branch reads, then either executes
 * the command for a success flag or fills a DataTable. All methods share the objConexion created
 * with the instance: each takes its connection from ObtenerConexionMelleTia and calls
 * DescargarConexion in finally, so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.MelleTiaControler
{
    public class dDetalleRoles
    {
        /// <summary>
        /// Created once per dDetalleRoles and reused by every method; each call gets its connection
        /// through it and hands it back with DescargarConexion.
        /// </summary>
        dConexion objConexion = new dConexion();

        /// <summary>
        /// Runs the Guardar branch with the role id, form id and six flag values; IdDetalleRol is
        /// not sent, so the row key comes from the procedure. Returns true only when the procedure
        /// reports at least one affected row. Zero, or the -1 that SqlClient reports when row
        /// counting is turned off with SET NOCOUNT ON, gives false.
        /// </summary>
        public bool Guardar(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblDetalleRoles";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Guardar";
                cmd.Parameters.Add("@intfkIdRol", SqlDbType.Int).Value = objeDetalleRoles.IdRol;
                cmd.Parameters.Add("@intfkIdFormulario", SqlDbType.Int).Value = objeDetalleRoles.IdFormulario;
                // Each bool property is sent as a Bit, so true and false arrive as 1 and 0.
                cmd.Parameters.Add("@bitIngresar", SqlDbType.Bit).Value = objeDetalleRoles.Ingresar;
                cmd.Parameters.Add("@bitGuardar", SqlDbType.Bit).Value = objeDetalleRoles.Guardar;
                cmd.Parameters.Add("@bitModificar", SqlDbType.Bit).Value = objeDetalleRoles.Modificar;
                cmd.Parameters.Add("@bitEliminar", SqlDbType.Bit).Value = objeDetalleRoles.Eliminar;

                cmd.Parameters.Add("@bitExportar", SqlDbType.Bit).Value = objeDetalleRoles.Exportar;
                cmd.Parameters.Add("@bitImprimir", SqlDbType.Bit).Value = objeDetalleRoles.Imprimir;

                // ExecuteNonQuery does not open the connection itself, so it relies on
                // ObtenerConexionMelleTia handing back an open one.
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
                // Runs on every exit, including when the procedure throws, so the connection is
                // released even on failure; the exception still reaches the caller.
                objConexion.DescargarConexion();
            }
        }
        /// <summary>
        /// Same binding as Guardar plus IdDetalleRol, sent to the Actualizar branch. Every flag is
        /// sent on each call, so the argument must carry the full set of current values, not just
        /// the changed one. Returns false when zero or -1 rows are reported.
        /// </summary>
        public bool Actualizar(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblDetalleRoles";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "Actualizar";
                cmd.Parameters.Add("@intpkIdDetalleRol", SqlDbType.Int).Value = objeDetalleRoles.IdDetalleRol;
                cmd.Parameters.Add("@intfkIdRol", SqlDbType.Int).Value = objeDetalleRoles.IdRol;
                cmd.Parameters.Add("@intfkIdFormulario", SqlDbType.Int).Value = objeDetalleRoles.IdFormulario;
                cmd.Parameters.Add("@bitIngresar", SqlDbType.Bit).Value = objeDetalleRoles.Ingresar;
                cmd.Parameters.Add("@bitGuardar", SqlDbType.Bit).Value = objeDetalleRoles.Guardar;
                cmd.Parameters.Add("@bitModificar", SqlDbType.Bit).Value = objeDetalleRoles.Modificar;
                cmd.Parameters.Add("@bitEliminar", SqlDbType.Bit).Value = objeDetalleRoles.Eliminar;

                cmd.Parameters.Add("@bitExportar", SqlDbType.Bit).Value = objeDetalleRoles.Exportar;
                cmd.Parameters.Add("@bitImprimir", SqlDbType.Bit).Value = objeDetalleRoles.Imprimir;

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
        /// Only IdDetalleRol is sent; the other properties of the argument are ignored. An id with
        /// no match gives an empty DataTable rather than null.
        /// </summary>
        public DataTable ListarPorId(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblDetalleRoles";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorId";
                cmd.Parameters.Add("@intpkIdDetalleRol", SqlDbType.Int).Value = objeDetalleRoles.IdDetalleRol;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                // Fill opens the connection if it is closed and returns it to its earlier state
                // afterwards, so this works whether or not the helper returned it open.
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
        /// Takes no filter, so the whole ListarTodos result is loaded into memory in one DataTable.
        /// </summary>
        public DataTable ListarTodos()
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblDetalleRoles";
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
        /// Filters by IdEmpresa only; the row id and the flags on the argument are not sent.
        /// </summary>
        public DataTable ListarPorEmpresa(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblDetalleRoles";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorEmpresa";
                cmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeDetalleRoles.IdEmpresa;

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
        /// Sends both IdEmpresa and IdDetalleRol, so both must be filled in on the argument before
        /// the call.
        /// </summary>
        public DataTable ListarPorEmpresaDetalle(eDetalleRoles objeDetalleRoles)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objConexion.ObtenerConexionMelleTia();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblDetalleRoles";
                cmd.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarPorEmpresaDetalle";
                cmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = objeDetalleRoles.IdEmpresa;
                cmd.Parameters.Add("@intpkIdDetalleRol", SqlDbType.Int).Value = objeDetalleRoles.IdDetalleRol;

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                da.Fill(dt);
                // This method releases the connection only in the finally block, which runs after
                // the return value is computed and before control reaches the caller.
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
