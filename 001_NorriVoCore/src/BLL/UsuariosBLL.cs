/*
 * Manages gym user accounts and the checks used when clients, employees and social-network users
 * sign in. Local reads and writes go through a fresh data context from instanciaOBJCn, and the gym
 * id given to the constructor decides which context that is. Many other lookups run stored
 * procedures instead: on the admin connection string from configuration, on connection strings
 * decrypted from rows that a procedure returns, or through a SOAP client. Password changes find a
 * user with GetUsuarioByIdentificacion and then save through UpdateUsuario, which loads the row
 * again in its own context before submitting. Many lookups return null or an empty table instead
 * of throwing when nothing matches, so callers must handle both.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Business logic for user records. The only state is the gym id that decides which data
    /// context every LINQ method opens. Each method opens and disposes its own context or
    /// SqlConnection, so no connection is held between calls and instances can be created freely
    /// per request.
    /// </summary>
    public class UsuariosBll : gim_usuarios
    {
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless context constructor. Any other value is
        /// passed to the context constructor, so every LINQ query in this class runs against the
        /// context chosen by this value.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Leaves the gym id at zero, so every context this instance opens comes from the
        /// parameterless constructor.
        /// </summary>
        public UsuariosBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Stores the gym id used by every later call to instanciaOBJCn. The value never changes
        /// afterwards, so one instance always works against the same context choice.
        /// </summary>
        public UsuariosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Finds a user whose trimmed document, or whose username as stored, equals the trimmed
        /// argument. Returns null when nothing matches. When rows match on either column, the first
        /// row the database returns is used. The password-change methods rely on this, so an
        /// account can be reached by document or by username.
        /// </summary>
        public gim_usuarios GetUsuarioByIdentificacion(string usu_documento)
        {
            using (var objCn = instanciaOBJCn())
            {
                // The entity is returned after its context is disposed, so edits made to it by a
                // caller are saved only through UpdateUsuario or UpdateUsuariobool, which load the
                // row again.
                return objCn.gim_usuarios.FirstOrDefault(p => (p.usu_documento.Trim() == usu_documento.Trim() || p.usu_usuario==usu_documento.Trim()));
            }
        }

        /// <summary>
        /// Both the stored username and the argument are trimmed before comparing. Null is returned
        /// when no row matches.
        /// </summary>
        public gim_usuarios GetUsuarioByUsuario(string usu_usuario)
        {
            using (var objCn = instanciaOBJCn())
            {
                return objCn.gim_usuarios.FirstOrDefault(p => p.usu_usuario.Trim() == usu_usuario.Trim());
            }
        }

        /// <summary>
        /// Matches the email column even though the parameter is named usu_documento. Both sides
        /// are trimmed, and null is returned when no email matches.
        /// </summary>
        public gim_usuarios GetUsuarioByEmail(string usu_documento)
        {
            using (var objCn = instanciaOBJCn())
            {
                return objCn.gim_usuarios.FirstOrDefault(p => (p.email.Trim() == usu_documento.Trim()));
            }
        }

        /// <summary>
        /// Works like GetUsuarioByIdentificacion but compares only the document column, never the
        /// username.
        /// </summary>
        public gim_usuarios GetUsuarioIdentificacion(string usu_documento)
        {
            using (var objCn = instanciaOBJCn())
            {
                return objCn.gim_usuarios.FirstOrDefault(p => p.usu_documento.Trim() == usu_documento.Trim());
            }
        }

        /// <summary>
        /// Returns the users that have a client record in the given gym, sorted by name. Users are
        /// joined to clients by trimmed document against trimmed client identification. A user with
        /// two client rows in that gym appears twice, because the join yields one row per match.
        /// The gym filter comes from the argument, while the database queried follows the
        /// constructor's gym id.
        /// </summary>
        public List<gim_usuarios> GetUsuarios(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                return (from usu in objCn.gim_usuarios
                        join cli in objCn.gim_clientes on usu.usu_documento.Trim() equals cli.cli_identifi.Trim()
                        where cli.cdgimnasio == cdgimnasio
                        select usu).OrderBy(usu => usu.nombre).ToList();
            }
        }

        /// <summary>
        /// Selects the gym's rows from the vw_ClientesReservaEmpleado view. With megas true it
        /// keeps rows whose plusu_puntosdisponibles is above zero. Otherwise it keeps rows whose
        /// plusu_intcantidadtotaltiquetes is above zero. A row with zero in the chosen column never
        /// appears, whatever the other column holds.
        /// </summary>
        public IQueryable<vw_ClientesReservaEmpleado> GetClientesReservaEmpleado(int cdgimnasio, bool megas)
        {
            using (var objCn = instanciaOBJCn())
            {
                var clientes = objCn.vw_ClientesReservaEmpleado;
                if (megas)
                {
                    // ToList runs the query while the context is still open. AsQueryable then only
                    // wraps the in-memory list. Returning the raw query instead would defer
                    // execution until after the using block has disposed the context, and
                    // enumerating it then would fail.
                    return (from p in clientes where p.cdgimnasio == cdgimnasio && p.plusu_puntosdisponibles > 0 select p).ToList().AsQueryable();
                }
                else
                {
                    return (from p in clientes where p.cdgimnasio == cdgimnasio && p.plusu_intcantidadtotaltiquetes>0 select p).ToList().AsQueryable();
                }
            }
        }

        /// <summary>
        /// Substring search on document or name among users who have a client record in the gym,
        /// sorted by name. Contains is translated to SQL LIKE, so a search for 12 matches documents
        /// such as 5123 and names containing 12. An empty search string matches every joined user
        /// whose document or name is set.
        /// </summary>
        public List<gim_usuarios> GetUsuariosLike(int cdgimnasio,string busqueda)
        {
            using (var objCn = instanciaOBJCn())
            {
                return (from usu in objCn.gim_usuarios
                        join cli in objCn.gim_clientes on usu.usu_documento.Trim() equals cli.cli_identifi.Trim()
                        where cli.cdgimnasio == cdgimnasio && (usu.usu_documento.Contains(busqueda) || usu.nombre.Contains(busqueda))
                        select usu).OrderBy(usu => usu.nombre).ToList();
            }
        }

        /// <summary>
        /// Changes a password after checking the current one. The user is found by document or
        /// username, and the stored password must equal passa. Then the replication flags are set,
        /// claveTemporal is cleared and the row is saved through UpdateUsuario. Failures are
        /// reported only through the exception message: "002" when no user is found and "009" when
        /// the current password differs. Success always returns 1.
        /// </summary>
        public int changepassapi(string id, string passa,string passn, int cdgimnasio)
        {
            gim_usuarios Usuario = new gim_usuarios();
            Usuario = GetUsuarioByIdentificacion(id);
            if (Usuario == null)
            {
                throw new Exception("002");
            }
            // This is an in-memory ordinal comparison with no trimming, so a difference in case or
            // a trailing space in either value makes it fail with "009".
            if (Usuario.usu_contrasena != passa)
            {
                throw new Exception("009");
            }
            // These values reach the database only because UpdateUsuario copies each of them onto
            // the tracked row. claveTemporal in particular would be lost if the save went through
            // UpdateUsuariobool, which does not copy it.
            Usuario.bool_modificado_replica = true;
            Usuario.usu_modificado = 1;
            Usuario.usu_contrasena = passn;
            Usuario.claveTemporal = false;
            // UpdateUsuario looks the row up again by usu_documento, so a user found here by
            // username is saved under the document stored on the loaded entity.
            UpdateUsuario(Usuario);
            return 1;
        }
        /// <summary>
        /// Sets a new password without checking the old one. Otherwise it follows changepassapi:
        /// the same "002" exception when no user matches, the same flag changes, the save through
        /// UpdateUsuario and a fixed return of 1.
        /// </summary>
        public int changepassapiNew(string id, string passn, int cdgimnasio)
        {
            gim_usuarios Usuario = new gim_usuarios();
            Usuario = GetUsuarioByIdentificacion(id);
            if (Usuario == null)
            {
                throw new Exception("002");
            }
            Usuario.bool_modificado_replica = true;
            Usuario.usu_modificado = 1;
            Usuario.usu_contrasena = passn;
            Usuario.claveTemporal = false;
            UpdateUsuario(Usuario);
            return 1;
        }

        /// <summary>
        /// Saves the edited fields of a user entity that is not attached to a context. It loads the
        /// row again in a new context, copies the listed fields onto that tracked entity and
        /// submits. The row is found by comparing its trimmed stored document with
        /// Usuario.usu_documento as passed. If no row matches, the message "No se encontró el
        /// usuario" is thrown and nothing is written.
        /// </summary>
        public void UpdateUsuario(gim_usuarios Usuario)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_usuarios user = new gim_usuarios();
                user = objCn.gim_usuarios.FirstOrDefault(p => p.usu_documento.Trim() == Usuario.usu_documento);
                if (user == null)
                    throw new Exception("No se encontró el usuario");
                // Every save writes the same fixed bits_replica value that Insert gives new rows,
                // whatever the column held before.
                user.bits_replica = "111111111111111111111111111111";
                user.bool_modificado_replica = Usuario.bool_modificado_replica;
                user.email = Usuario.email;
                user.estado = Usuario.estado;
                user.nombre = Usuario.nombre;
                user.usu_contrasena = Usuario.usu_contrasena;
                user.usu_documento = Usuario.usu_documento;
                user.usu_modificado = Usuario.usu_modificado;
                user.usu_perfil = Usuario.usu_perfil;
                user.usu_usuario = Usuario.usu_usuario;
                // claveTemporal is copied here but not in UpdateUsuariobool, so only this method
                // can persist a change to it.
                user.claveTemporal = Usuario.claveTemporal;

                // SubmitChanges sends an update only for columns whose values differ from those
                // loaded above. If nothing differs, no update is issued.
                objCn.SubmitChanges();
            }
        }
        /// <summary>
        /// Uses the same load-copy-submit path as UpdateUsuario, but trims both sides of the
        /// document match and leaves claveTemporal as stored. It returns true whenever no exception
        /// occurs and throws the same not-found message when no row matches.
        /// </summary>
        public bool UpdateUsuariobool(gim_usuarios Usuario)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_usuarios user = new gim_usuarios();
                user = objCn.gim_usuarios.FirstOrDefault(p => p.usu_documento.Trim() == Usuario.usu_documento.Trim());
                if (user == null)
                    throw new Exception("No se encontró el usuario");
                user.bits_replica = "111111111111111111111111111111";
                user.bool_modificado_replica = Usuario.bool_modificado_replica;
                user.email = Usuario.email;
                user.estado = Usuario.estado;
                user.nombre = Usuario.nombre;
                user.usu_contrasena = Usuario.usu_contrasena;
                user.usu_documento = Usuario.usu_documento;
                user.usu_modificado = Usuario.usu_modificado;
                user.usu_perfil = Usuario.usu_perfil;
                user.usu_usuario = Usuario.usu_usuario;
                objCn.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Adds a user only when no row has the same trimmed document. It returns true in both
        /// cases, so the result does not tell whether a row was inserted. A new user is marked
        /// modified, given the fixed bits_replica value and saved. Only then is
        /// CompanyBll.InsertarUsuarioGeneral called with the action "Insertar" and the gym id.
        /// </summary>
        public bool Insert(gim_usuarios usuario, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                bool usuarioCorrecto = false;
                string identificacion = "";
                identificacion = usuario.usu_documento;
                gim_usuarios user = new gim_usuarios();
                // The existence check uses the document as received, before
                // Helpers.Tools.extraerNumeros rewrites it below.
                user = objCn.gim_usuarios.FirstOrDefault(p => p.usu_documento.Trim() == identificacion.Trim());
                if (user == null)
                {
                    usuario.usu_modificado = 1;
                    usuario.bits_replica = "111111111111111111111111111111";
                    usuario.usu_documento = Helpers.Tools.extraerNumeros(usuario.usu_documento).ToString();
                    objCn.gim_usuarios.InsertOnSubmit(usuario);
                    // The row is submitted before InsertarUsuarioGeneral runs. If SubmitChanges
                    // throws, that call is never made and the exception reaches the caller.
                    objCn.SubmitChanges();
                    CompanyBll sBll = new CompanyBll();
                    sBll.InsertarUsuarioGeneral(usuario, cdgimnasio, "Insertar");
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts a user's social-network link through spGym_User_Social_Network with the action
        /// "Insert". The data context is used only for its connection string, so the procedure runs
        /// on the database the context would use. The application user id is stored as its
        /// Helpers.CryptoMD5 hash. The lookup methods below hash the raw id the same way before
        /// comparing, so callers always pass the unhashed id.
        /// </summary>
        public bool Insert_Gym_User_Social_Network(Entidades.eGymUserSocialNetwork gymUserSN)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                int rowsEffected = 0;

                Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                string stringConnection = objCn.Connection.ConnectionString;

                using (SqlConnection sqlConn = new SqlConnection(stringConnection))
                {
                    sqlConn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = sqlConn;
                        command.CommandText = "spGym_User_Social_Network";
                        // A CommandTimeout of 0 makes ADO.NET wait with no time limit for the
                        // procedure. The same setting is used on every command in this class.
                        command.CommandTimeout = 0;
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@action", "Insert");
                        command.Parameters.AddWithValue("@userId", gymUserSN.userId);
                        command.Parameters.AddWithValue("@gymId", gymUserSN.gymId);
                        command.Parameters.AddWithValue("@social_network_id", gymUserSN.socialNetworkId);
                        command.Parameters.AddWithValue("@user_application_id", objCript.GetMD5(gymUserSN.userIdApplication));

                        // ExecuteNonQuery returns the affected-row count, or -1 when the procedure
                        // reports no count. The method therefore returns true only when a count
                        // above zero comes back.
                        rowsEffected = command.ExecuteNonQuery();
                        command.Dispose();

                        if (rowsEffected > 0)
                            return true;
                        else
                            return false;
                    }
                }
            }
        }

        /// <summary>
        /// Login check for any profile. It first matches a case-insensitive, trimmed username
        /// together with the trimmed password. Only if that finds nothing does it try the trimmed
        /// document with the same password. Returns the first matching user, or null when neither
        /// query matches.
        /// </summary>
        public gim_usuarios validarUsuario(string Usuario, string Password)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_usuarios objUsuario = new gim_usuarios();

                objUsuario = objCn.gim_usuarios.FirstOrDefault(p => p.usu_usuario.Trim().ToLower() == Usuario.Trim().ToLower() && p.usu_contrasena.Trim() == Password.Trim());
                if (objUsuario == null)
                {
                    objUsuario = new gim_usuarios();
                    objUsuario = objCn.gim_usuarios.FirstOrDefault(p => p.usu_documento.Trim() == Usuario.Trim() && p.usu_contrasena.Trim() == Password.Trim());
                }

                return objUsuario;
            }
        }
        /// <summary>
        /// Runs spUSUARIOS_SYLATO on the strConexionSYLATOAdmin connection with the action
        /// "ConsultaUsuarioApp_EliminacionDatos". The same value is passed as both document and
        /// username, along with the gym id. Returns false when no row comes back, otherwise the
        /// bitIngresoAppEliminacionDatos column of the first row.
        /// </summary>
        public bool validarUsuarioEliminacionDatosApp(int cdgimnasio, string usuario)
        {
            // The ConnectionStrings indexer returns null for an unknown name, and ToString then
            // throws a NullReferenceException. The strConexionSYLATOAdmin entry must therefore
            // exist in configuration for any admin-database method here.
            string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
            {
                ConnectionS.Open();
                using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                {
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    mySqlCommand.CommandTimeout = 0;
                    mySqlCommand.Parameters.AddWithValue("@documento", usuario);
                    mySqlCommand.Parameters.AddWithValue("@usuario", usuario);
                    mySqlCommand.Parameters.AddWithValue("@cdgimansio", cdgimnasio);
                    mySqlCommand.Parameters.AddWithValue("@Accion", "ConsultaUsuarioApp_EliminacionDatos");

                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        da.Fill(dt);
                        da.Dispose();
                        mySqlCommand.Dispose();
                        ConnectionS.Close();
                        ConnectionS.Dispose();

                        if (dt.Rows.Count == 0)
                        {
                            return false;
                        }
                        // The direct cast needs a bit value. A NULL in that column arrives as
                        // DBNull, and the cast throws InvalidCastException.
                        bool ingreso = (bool)dt.Rows[0]["bitIngresoAppEliminacionDatos"];
                        return ingreso;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the action "CambiarEstado_EliminacionDatos_APP" with the same parameters as
        /// validarUsuarioEliminacionDatosApp. Any rows returned are discarded, and true is returned
        /// whenever the procedure completes without an exception.
        /// </summary>
        public bool cambiarEstadoEliminarDatosApp(int cdgimnasio, string usuario)
        {
            string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
            {
                ConnectionS.Open();
                using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                {
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    mySqlCommand.CommandTimeout = 0;
                    mySqlCommand.Parameters.AddWithValue("@documento", usuario);
                    mySqlCommand.Parameters.AddWithValue("@usuario", usuario);
                    mySqlCommand.Parameters.AddWithValue("@cdgimansio", cdgimnasio);
                    mySqlCommand.Parameters.AddWithValue("@Accion", "CambiarEstado_EliminacionDatos_APP");

                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();
                        da.Fill(dt);
                        da.Dispose();
                        mySqlCommand.Dispose();
                        ConnectionS.Close();
                        ConnectionS.Dispose();
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Client login restricted to one gym. It tries the username, then the email, then the
        /// document. Each attempt is joined to the gym's client rows and limited to usu_perfil 2
        /// with an exact password match. A later attempt runs only when the previous one produced
        /// no rows, and an empty table is returned when all three fail. These comparisons are not
        /// trimmed, unlike the other lookups in this class.
        /// </summary>
        public System.Data.DataTable validarUsuarioCliente(string Usuario, string Password, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                System.Data.DataTable dt = new System.Data.DataTable();

                var queryList = from U in objCn.gim_usuarios
                                join C in objCn.gim_clientes on U.usu_documento equals C.cli_identifi
                                where C.cdgimnasio == cdgimnasio && U.usu_usuario == Usuario && U.usu_contrasena == Password && U.usu_perfil == 2
                                select U;
                var data = queryList;
                FuncionesGenerales fGenerales = new FuncionesGenerales();
                // FuncionesGenerales.LINQToDataTable enumerates the query at this point, while the
                // context is still open, and each fallback below does the same before the using
                // block ends.
                dt = fGenerales.LINQToDataTable(data);

                if (dt.Rows.Count == 0)
                {
                    dt = new System.Data.DataTable();
                    var queryList2 = from U in objCn.gim_usuarios
                                     join C in objCn.gim_clientes on U.usu_documento equals C.cli_identifi
                                     where C.cdgimnasio == cdgimnasio && U.email == Usuario && U.usu_contrasena == Password && U.usu_perfil == 2
                                     select U;
                    data = queryList2;

                    dt = fGenerales.LINQToDataTable(data);
                }
                if (dt.Rows.Count == 0)
                {
                    dt = new System.Data.DataTable();
                    var queryList2 = from U in objCn.gim_usuarios
                                     join C in objCn.gim_clientes on U.usu_documento equals C.cli_identifi
                                     where C.cdgimnasio == cdgimnasio && U.usu_documento == Usuario && U.usu_contrasena == Password && U.usu_perfil == 2
                                     select U;
                    data = queryList2;

                    dt = fGenerales.LINQToDataTable(data);
                }
                return dt;
            }
        }

        /// <summary>
        /// Lists the gym's employees who also have a user account, joined by document, as key-value
        /// pairs. The key is the document. The value is the first name, first surname and second
        /// surname separated by single spaces. A null part is replaced by one space, so a null
        /// first surname gives "A" + " " + " " + " " + "B", which is "A   B" with three spaces.
        /// </summary>
        public List<Entidades.EKeyValue> GetCommercialAdviser(int gymId)
        {
            using (var objCn = instanciaOBJCn())
            {
                var usuarios = new List<Entidades.EKeyValue>();
                usuarios = (from us in objCn.gim_usuarios
                            join em in objCn.gim_empleados
                            on us.usu_documento equals em.emp_identifi
                            where em.cdgimnasio == gymId
                            select new Entidades.EKeyValue
                            {
                                key = us.usu_documento,
                                value = (em.emp_nombre == null ? " " : em.emp_nombre) + " " +
                                        (em.emp_primer_apellido == null ? " " : em.emp_primer_apellido) + " " +
                                        (em.emp_segundo_apellido == null ? " " : em.emp_segundo_apellido)
                            }).ToList();

                return usuarios;
            }
        }

        /// <summary>
        /// Client login across gyms through spUser on the admin connection. The trimmed password is
        /// hashed with Helpers.CryptoMD5 and sent with profile 2, the username and the
        /// PrefijoSYLATO and dbPrincipal appSettings values. The procedure's table is returned as
        /// is, empty when nothing matches. Any exception is rethrown to the caller.
        /// </summary>
        public System.Data.DataTable validarUsuarioClienteApioutGym(string Usuario, string Password)
        {
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                    string pass_cipher_text = objCript.GetMD5(Password.Trim());

                    string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                    // A missing appSettings key returns null, and the ToString call then throws.
                    // Both PrefijoSYLATO and dbPrincipal must therefore be configured before any
                    // spUser or spUserSocial call can run.
                    string prefijoSYLATO = System.Configuration.ConfigurationManager.AppSettings["PrefijoSYLATO"].ToString();
                    string dbPrincipal = System.Configuration.ConfigurationManager.AppSettings["dbPrincipal"].ToString();
                    using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
                    {
                        ConnectionS.Open();
                        using (SqlCommand mySqlCommand = new SqlCommand("spUser", ConnectionS))
                        {
                            mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            mySqlCommand.CommandTimeout = 0;
                            mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                            mySqlCommand.Parameters.AddWithValue("@user", Usuario);
                            mySqlCommand.Parameters.AddWithValue("@pwd", pass_cipher_text);
                            mySqlCommand.Parameters.AddWithValue("@Prefijo", prefijoSYLATO);
                            mySqlCommand.Parameters.AddWithValue("@dbPrincipal", dbPrincipal);

                            using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                            {
                                System.Data.DataTable dtt = new System.Data.DataTable();
                                da.Fill(dtt);

                                return dtt;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Searches for a client user in every database listed by spConexionesModuloApp for
        /// application id 8. The first result table holds encrypted connection details, one row per
        /// database. The second holds company ids, which are joined into one comma list.
        /// spUsuariosApp then runs on each reachable database with that list, and all returned rows
        /// are gathered in one table.
        /// </summary>
        public System.Data.DataTable validarUsuarioClienteApiMelleTiaConexion(string Usuario, string Password)
        {
            try
            {              
                Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();

                NorriVo.Core.MelleTiaControler.dConexion objCn = new MelleTiaControler.dConexion();
                System.Data.DataSet ds = new System.Data.DataSet();
                using (SqlCommand mySqlCommand = new SqlCommand())
                {
                    mySqlCommand.Connection = objCn.ObtenerConexionSP();
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    mySqlCommand.CommandText = "spConexionesModuloApp";
                    // The application id is added with an explicit Int type, unlike the
                    // AddWithValue calls elsewhere, which infer the SQL type from the .NET value.
                    mySqlCommand.Parameters.Add("@intfkIdAplicacion", System.Data.SqlDbType.Int).Value = 8;                    

                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                    {
                        da.Fill(ds);
                        da.Dispose();
                        // The helper's connection is released through DescargarConexion once the
                        // dataset has been filled, before any per-database connection is opened.
                        objCn.DescargarConexion();
                    }
                }
                System.Data.DataTable dt = new System.Data.DataTable();
                string idsGyms = "";
                // Both table indexes assume the procedure returns at least two result sets. With
                // fewer, Tables[1] throws. For example, company ids 5, 12 and 40 in three rows
                // give "5,12,40", and no rows give an empty string.
                if (ds != null && ds.Tables[1].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        if (idsGyms == "")
                            idsGyms = ds.Tables[1].Rows[i]["intfkIdEmpresa"].ToString();
                        else
                            idsGyms = idsGyms + "," + ds.Tables[1].Rows[i]["intfkIdEmpresa"].ToString();
                    }
                }
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Each connection part is decrypted through decrypt, which wraps
                        // dEncriptaDesdencripta.Desencripta. A DBNull column becomes an empty
                        // string through ToString before it is decrypted.
                        string Servidor = decrypt(ds.Tables[0].Rows[i]["srtServidor"] == null ? "" : ds.Tables[0].Rows[i]["srtServidor"].ToString());
                        string BaseDatos = decrypt(ds.Tables[0].Rows[i]["srtBaseDatos"] == null ? "" : ds.Tables[0].Rows[i]["srtBaseDatos"].ToString());
                        string Usuario2 = decrypt(ds.Tables[0].Rows[i]["srtUsuario"] == null ? "" : ds.Tables[0].Rows[i]["srtUsuario"].ToString());
                        string Clave = decrypt(ds.Tables[0].Rows[i]["srtClave"] == null ? "" : ds.Tables[0].Rows[i]["srtClave"].ToString());
                        // The four decrypted parts are joined into a SQL Server connection string
                        // using SQL authentication with that user and password.
                        string ConnStr = "Data Source=" + Servidor +
                        ";Initial Catalog=" + BaseDatos +
                        ";User ID=" + Usuario2 +
                        ";Password=" + Clave + ";";
                        using (SqlConnection ConnectionS = new SqlConnection(ConnStr))
                        {
                            try
                            {
                                // A database that cannot be opened is skipped with continue. One
                                // unreachable server does not stop the search; the result just
                                // lacks that server's rows.
                                ConnectionS.Open();
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            using (SqlCommand mySqlCommand = new SqlCommand("spUsuariosApp", ConnectionS))
                            {
                                mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                                mySqlCommand.CommandTimeout = 0;
                                mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                                mySqlCommand.Parameters.AddWithValue("@user", Usuario);                      
                                // @idMelletia carries the comma list built above, so every
                                // database receives the full set of company ids as one string.
                                mySqlCommand.Parameters.AddWithValue("@idMelletia", idsGyms);
                                System.Data.DataTable dt2 = new System.Data.DataTable();
                                using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                                {
                                    // Fill writes into the shared dt, not into a table per
                                    // database, so rows from every database are appended to the
                                    // same table. Its columns come from the first result that
                                    // fills it, and columns that appear only in later results are
                                    // added as they arrive.
                                    da.Fill(dt);
                                    da.Dispose();
                                }
                                ConnectionS.Close();
                            }
                        }
                       
                    }
                }
                // Returns an empty table when no database holds the user or none could be opened.
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Looks the user up in the admin database through spUSUARIOS_SYLATO with the action
        /// "ConsultaUsuarioApp", sending the value as both document and username. Returns null
        /// instead of an empty table when nothing matches, so callers must check for null before
        /// reading rows.
        /// </summary>
        public System.Data.DataTable validarUsuarioClienteApiSolnotraAdmin(string Usuario, string Password)
        {
            try
            {
                string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
                {
                    ConnectionS.Open();
                    using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                    {
                        mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        mySqlCommand.CommandTimeout = 0;
                        mySqlCommand.Parameters.AddWithValue("@documento", Usuario);
                        mySqlCommand.Parameters.AddWithValue("@usuario", Usuario);
                        mySqlCommand.Parameters.AddWithValue("@Accion", "ConsultaUsuarioApp");

                        using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                        {
                            System.Data.DataTable dt = new System.Data.DataTable();
                            da.Fill(dt);
                            da.Dispose();
                            mySqlCommand.Dispose();
                            ConnectionS.Close();
                            ConnectionS.Dispose();

                            if (dt.Rows.Count == 0)
                            {
                                return null;
                            }
                            return dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same admin-database lookup with the action "ConsultaUsuariosAppGenericaNewVr". Returns
        /// null when no rows come back, otherwise the full table.
        /// </summary>
        public System.Data.DataTable ValidarUsuario_AppGenerica_BD_Admin(string Usuario, string Password)
        {
            try
            {
                string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
                {
                    ConnectionS.Open();
                    using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                    {
                        mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        mySqlCommand.CommandTimeout = 0;
                        mySqlCommand.Parameters.AddWithValue("@documento", Usuario);
                        mySqlCommand.Parameters.AddWithValue("@usuario", Usuario);
                        mySqlCommand.Parameters.AddWithValue("@Accion", "ConsultaUsuariosAppGenericaNewVr");

                        using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                        {
                            System.Data.DataTable dt = new System.Data.DataTable();
                            da.Fill(dt);
                            da.Dispose();
                            mySqlCommand.Dispose();
                            ConnectionS.Close();
                            ConnectionS.Dispose();

                            if (dt.Rows.Count == 0)
                            {
                                return null;
                            }
                            return dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public System.Data.DataTable ValidarUsuario_AppGenerica_BD_Admin_ByGym(string Usuario, string idGym)
        {
            try
            {
                string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
                {
                    ConnectionS.Open();
                    using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                    {
                        mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        mySqlCommand.CommandTimeout = 0;
                        mySqlCommand.Parameters.AddWithValue("@documento", Usuario);
                        mySqlCommand.Parameters.AddWithValue("@usuario", Usuario);
                        mySqlCommand.Parameters.AddWithValue("@cdgimansio", idGym);
                        mySqlCommand.Parameters.AddWithValue("@Accion", "ConsultaUsuariosAppGenericaNewVrByGym");

                        using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                        {
                            System.Data.DataTable dt = new System.Data.DataTable();
                            da.Fill(dt);
                            da.Dispose();
                            mySqlCommand.Dispose();
                            ConnectionS.Close();
                            ConnectionS.Dispose();

                            if (dt.Rows.Count == 0)
                            {
                                return null;
                            }
                            return dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads one gym's data from the admin database with the action "ConsultaInfoGymById". The
        /// document parameter is filled with "0" and no username is sent. Returns null when the gym
        /// is not found.
        /// </summary>
        public System.Data.DataTable infoGymById(string idGym)
        {
            try
            {
                string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
                {
                    ConnectionS.Open();
                    using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                    {
                        mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        mySqlCommand.CommandTimeout = 0;
                        mySqlCommand.Parameters.AddWithValue("@cdgimansio", idGym);
                        mySqlCommand.Parameters.AddWithValue("@documento", "0");
                        mySqlCommand.Parameters.AddWithValue("@Accion", "ConsultaInfoGymById");

                        using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                        {
                            System.Data.DataTable dt = new System.Data.DataTable();
                            da.Fill(dt);
                            da.Dispose();
                            mySqlCommand.Dispose();
                            ConnectionS.Close();
                            ConnectionS.Dispose();

                            if (dt.Rows.Count == 0)
                            {
                                return null;
                            }
                            return dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the action "ConsultaInfoGym" with only the document "0", without a gym id. Returns
        /// null rather than an empty table when there are no rows.
        /// </summary>
        public System.Data.DataTable infoGym()
        {
            try
            {
                string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
                {
                    ConnectionS.Open();
                    using (SqlCommand mySqlCommand = new SqlCommand("spUSUARIOS_SYLATO", ConnectionS))
                    {
                        mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        mySqlCommand.CommandTimeout = 0;
                        mySqlCommand.Parameters.AddWithValue("@documento", "0");
                        mySqlCommand.Parameters.AddWithValue("@Accion", "ConsultaInfoGym");

                        using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                        {
                            System.Data.DataTable dt = new System.Data.DataTable();
                            da.Fill(dt);
                            da.Dispose();
                            mySqlCommand.Dispose();
                            ConnectionS.Close();
                            ConnectionS.Dispose();

                            if (dt.Rows.Count == 0)
                            {
                                return null;
                            }
                            return dt;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Works like validarUsuarioClienteApiMelleTiaConexion, but first asks
        /// CompanyBll.spUSUARIOS_SYLATO_Consultar_idsGym, with the action "ConsultaUsuarioGym",
        /// which gyms the user belongs to. It returns null when that query gives no rows. Otherwise
        /// the ids go to spConexionesModuloApp2, and spUsuariosApp runs on each listed database
        /// without the id list. All rows are collected into one table.
        /// </summary>
        public System.Data.DataTable validarUsuarioClienteApiMelleTiaConexionAdmin(string Usuario, string Password)
        {
            try
            {
                System.Data.DataTable dtGyms = new System.Data.DataTable();
                CompanyBll sBll = new CompanyBll();
                dtGyms = sBll.spUSUARIOS_SYLATO_Consultar_idsGym(Usuario, Usuario, "ConsultaUsuarioGym");
                if(dtGyms!=null && dtGyms.Rows.Count>0)
                {
                    string idsGyms = "";
                    // Only the first cell is read, so the ids must arrive as one value, such as a
                    // comma list. Any further rows or columns are ignored.
                    idsGyms = dtGyms.Rows[0][0].ToString();
                    Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                    string pass_cipher_text = objCript.GetMD5(Password.Trim());

                    NorriVo.Core.MelleTiaControler.dConexion objCn = new MelleTiaControler.dConexion();
                    System.Data.DataSet ds = new System.Data.DataSet();
                    using (SqlCommand mySqlCommand = new SqlCommand())
                    {
                        mySqlCommand.Connection = objCn.ObtenerConexionSP();
                        mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        mySqlCommand.CommandText = "spConexionesModuloApp2";
                        mySqlCommand.Parameters.Add("@intfkIdAplicacion", System.Data.SqlDbType.Int).Value = 8;
                        mySqlCommand.Parameters.Add("@idMelletia", System.Data.SqlDbType.VarChar).Value = idsGyms;

                        using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                        {
                            da.Fill(ds);
                            da.Dispose();
                            objCn.DescargarConexion();
                        }
                    }
                    System.Data.DataTable dt = new System.Data.DataTable();

                    // Only the first result set is read here. Each row describes one database and
                    // is handled as in the other cross-database search: decrypt the parts, open or
                    // skip the database, then append its spUsuariosApp rows to dt.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            string Servidor = decrypt(ds.Tables[0].Rows[i]["srtServidor"] == null ? "" : ds.Tables[0].Rows[i]["srtServidor"].ToString());
                            string BaseDatos = decrypt(ds.Tables[0].Rows[i]["srtBaseDatos"] == null ? "" : ds.Tables[0].Rows[i]["srtBaseDatos"].ToString());
                            string Usuario2 = decrypt(ds.Tables[0].Rows[i]["srtUsuario"] == null ? "" : ds.Tables[0].Rows[i]["srtUsuario"].ToString());
                            string Clave = decrypt(ds.Tables[0].Rows[i]["srtClave"] == null ? "" : ds.Tables[0].Rows[i]["srtClave"].ToString());
                            string ConnStr = "Data Source=" + Servidor +
                            ";Initial Catalog=" + BaseDatos +
                            ";User ID=" + Usuario2 +
                            ";Password=" + Clave + ";";
                            using (SqlConnection ConnectionS = new SqlConnection(ConnStr))
                            {
                                try
                                {
                                    ConnectionS.Open();
                                }
                                catch (Exception)
                                {
                                    continue;
                                }
                                using (SqlCommand mySqlCommand = new SqlCommand("spUsuariosApp", ConnectionS))
                                {
                                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                                    mySqlCommand.CommandTimeout = 0;
                                    mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                                    mySqlCommand.Parameters.AddWithValue("@user", Usuario);
                                    System.Data.DataTable dt2 = new System.Data.DataTable();
                                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                                    {
                                        da.Fill(dt);
                                        da.Dispose();
                                    }
                                    ConnectionS.Close();
                                }
                            }
                        }
                    }
                    return dt;
                }
                return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public System.Data.DataTable validarUsuarioClienteApiMelleTiaConexionIdGym(string Usuario, string Password, int cdgimnasio)
        {
            try
            {
                Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                string pass_cipher_text = objCript.GetMD5(Password.Trim());
                System.Data.DataTable dt = new System.Data.DataTable();
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    string cnLinq = objCn.Connection.ConnectionString;
                    objCn.CommandTimeout = 0;
                    using (SqlConnection sqlConn = new SqlConnection(cnLinq))
                    {
                        sqlConn.Open();
                        using (SqlCommand mySqlCommand = new SqlCommand("spUsuariosApp", sqlConn))
                        {
                            mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            mySqlCommand.CommandTimeout = 0;
                            mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                            mySqlCommand.Parameters.AddWithValue("@user", Usuario);
                            mySqlCommand.Parameters.AddWithValue("@pwd", pass_cipher_text);
                            mySqlCommand.Parameters.AddWithValue("@cdgym", cdgimnasio);
                            System.Data.DataTable dtDetalles = new System.Data.DataTable();
                            using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                            {
                                da.Fill(dt);
                                da.Dispose();
                            }
                             sqlConn.Close();
                        }
                    }
                    return dt;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }

        /// <summary>
        /// Thin wrapper over dEncriptaDesdencripta.Desencripta. A new helper instance is created on
        /// every call, so no state is kept between conversions.
        /// </summary>
        public string decrypt(string connectionString)
        {
            NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta objCript = new MelleTiaControler.dEncriptaDesdencripta();
            return objCript.Desencripta(connectionString);
        }
        /// <summary>
        /// Thin wrapper over dEncriptaDesdencripta.Encripta, the counterpart of decrypt. A new
        /// helper instance is created on every call.
        /// </summary>
        public string encrypt(string connectionString)
        {
            NorriVo.Core.MelleTiaControler.dEncriptaDesdencripta objCript = new MelleTiaControler.dEncriptaDesdencripta();
            return objCript.Encripta(connectionString);
        }

        /// <summary>
        /// Employee login through the SOAP service. The gym row is read with GimnasioBll, and its
        /// IdMelleTia is converted to int for ValidarLogueoUsuarioPorEmpresa. An unknown gym id
        /// gives a null gym and a NullReferenceException. A null IdMelleTia is converted to 0 by
        /// Convert.ToInt32. The SOAP client is disposed when the using block ends.
        /// </summary>
        public System.Data.DataTable validarUsuarioEmpleadoApi(string Usuario, string Password, int cdgimnasio)
        {
            using (NorriVo.Core.wsMelleTiaCore.wsMelleTiaSoapClient objWs = new wsMelleTiaCore.wsMelleTiaSoapClient())
            {
                DAL.gim_gimnasio gim = new DAL.gim_gimnasio();
                GimnasioBll gimBll = new GimnasioBll(cdgimnasio);
                gim = gimBll.GetGymById(cdgimnasio);
                
                System.Data.DataTable dt = objWs.ValidarLogueoUsuarioPorEmpresa(Usuario, Password, Convert.ToInt32(gim.IdMelleTia));

                return dt;
            }
        }

        /// <summary>
        /// Asks the SOAP service for the company's current plan, sending an empty string as the
        /// first argument together with the given id. The service's table is returned unchanged.
        /// </summary>
        public System.Data.DataTable PlanEmpresaVigenteApi(int idmelletia)
        {
            using (NorriVo.Core.wsMelleTiaCore.wsMelleTiaSoapClient objWs = new wsMelleTiaCore.wsMelleTiaSoapClient())
            {
                System.Data.DataTable dt = objWs.PlanEmpresaVigente("", idmelletia);
                return dt;
            }
        }

        /// <summary>
        /// Runs UspTransaccionestblEmpresas with the operation "ValidarPagoPlan" for the gym, plan
        /// detail and branch. It uses the connection from dConexion.ObtenerConexionSP, releases
        /// that connection through DescargarConexion after the fill, and returns the resulting
        /// rows.
        /// </summary>
        public System.Data.DataTable ConsultadePagoPlanSucursalApi(int cdgimnasio, int? iddetalleplan, int? idsucursal)
        {
            try
            {
                NorriVo.Core.MelleTiaControler.dConexion objCn = new MelleTiaControler.dConexion();               
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = objCn.ObtenerConexionSP();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "UspTransaccionestblEmpresas";
                cmd.Parameters.Add("@Operacion", System.Data.SqlDbType.VarChar).Value = "ValidarPagoPlan";
                cmd.Parameters.Add("@intpkIdEmpresa", System.Data.SqlDbType.Int).Value = cdgimnasio;
                cmd.Parameters.Add("@iddetalleplan", System.Data.SqlDbType.Int).Value = iddetalleplan;
                cmd.Parameters.Add("@idsucursal", System.Data.SqlDbType.Int).Value = idsucursal;
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                System.Data.DataTable dt = new System.Data.DataTable();
                da.Fill(dt);
                da.Dispose();
                objCn.DescargarConexion();
                return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Employee login with no company id, through the SOAP method
        /// ValidarLogueoUsuarioSinEmpresa. The service's table is returned as received, and any
        /// exception is rethrown.
        /// </summary>
        public System.Data.DataTable validarUsuarioEmpleadoApioutGym(string Usuario, string Password)
        {
            try
            {
                using (NorriVo.Core.wsMelleTiaCore.wsMelleTiaSoapClient objWs = new wsMelleTiaCore.wsMelleTiaSoapClient())
                {
                    System.Data.DataTable dt = objWs.ValidarLogueoUsuarioSinEmpresa(Usuario, Password);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs spUser on the admin database with profile 2 and the client id, without a password.
        /// It returns whatever rows the procedure yields for that id, possibly none.
        /// </summary>
        public System.Data.DataTable getGymByID(string clientID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            string prefijoSYLATO = System.Configuration.ConfigurationManager.AppSettings["PrefijoSYLATO"].ToString();
            string dbPrincipal = System.Configuration.ConfigurationManager.AppSettings["dbPrincipal"].ToString();
            using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
            {
                ConnectionS.Open();
                using (SqlCommand mySqlCommand = new SqlCommand("spUser", ConnectionS))
                {
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    mySqlCommand.CommandTimeout = 0;
                    mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                    mySqlCommand.Parameters.AddWithValue("@user", clientID);
                    mySqlCommand.Parameters.AddWithValue("@Prefijo", prefijoSYLATO);
                    mySqlCommand.Parameters.AddWithValue("@dbPrincipal", dbPrincipal);
                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                    {
                        System.Data.DataTable dtt = new System.Data.DataTable();
                        da.Fill(dtt);
                        return dtt;
                    }
                }
            }
        }

        public System.Data.DataTable getGymByIDAndPassword(string clientID, string Password)
        {
            Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
            string pass_cipher_text = objCript.GetMD5(Password.Trim());

            System.Data.DataTable dt = new System.Data.DataTable();
            string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            string prefijoSYLATO = System.Configuration.ConfigurationManager.AppSettings["PrefijoSYLATO"].ToString();
            string dbPrincipal = System.Configuration.ConfigurationManager.AppSettings["dbPrincipal"].ToString();
            using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
            {
                ConnectionS.Open();
                using (SqlCommand mySqlCommand = new SqlCommand("spUser", ConnectionS))
                {
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    mySqlCommand.CommandTimeout = 0;
                    mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                    mySqlCommand.Parameters.AddWithValue("@user", clientID);
                    mySqlCommand.Parameters.AddWithValue("@Prefijo", prefijoSYLATO);
                    mySqlCommand.Parameters.AddWithValue("@pwd", pass_cipher_text);
                    mySqlCommand.Parameters.AddWithValue("@dbPrincipal", dbPrincipal);
                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                    {
                        System.Data.DataTable dtt = new System.Data.DataTable();
                        da.Fill(dtt);
                        return dtt;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when some user's username equals mail and its estado is "Activo". The
        /// comparison runs in SQL, so case sensitivity follows the column collation. Any other
        /// estado counts as not found.
        /// </summary>
        public bool ValidateUser(string mail, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_usuarios objUsuario = new gim_usuarios();

                objUsuario = objCn.gim_usuarios.Where(us=>us.usu_usuario==mail && us.estado=="Activo").FirstOrDefault();

                if (objUsuario == null)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Checks through spGym_User_Social_Network, with the action "ValidateUserWithGymId",
        /// whether a social-network link exists for this gym, network, hashed application user id
        /// and email. Returns true when at least one row comes back.
        /// </summary>
        public bool ValidateUserWithGymId(int gymId, int socialNetworkId, string userAppId, string email)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                string stringConn = objCn.Connection.ConnectionString;
                using (SqlConnection sqlConn = new SqlConnection(stringConn))
                {
                    sqlConn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = sqlConn;
                        command.CommandText = "spGym_User_Social_Network";
                        command.CommandTimeout = 0;
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@action", "ValidateUserWithGymId");
                        command.Parameters.AddWithValue("@gymId", gymId);
                        command.Parameters.AddWithValue("@social_network_id", socialNetworkId);
                        command.Parameters.AddWithValue("@user_application_id", objCript.GetMD5(userAppId));
                        command.Parameters.AddWithValue("@user_email", email);

                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            da.Fill(dt);
                            if (dt != null && dt.Rows.Count > 0)
                                return true;
                            return false;
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Makes the same check without a gym id, using the action "ValidateUserWithoutGymId", on
        /// the database of the context chosen by the constructor.
        /// </summary>
        public bool ValidateUserWithoutGymId(int socialNetworkId, string userAppId, string email)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                NorriVo.Core.Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                string stringConn = objCn.Connection.ConnectionString;
                using (SqlConnection sqlConn = new SqlConnection(stringConn))
                {
                    sqlConn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = sqlConn;
                        command.CommandText = "spGym_User_Social_Network";
                        command.CommandTimeout = 0;
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@action", "ValidateUserWithoutGymId");
                        command.Parameters.AddWithValue("@social_network_id", socialNetworkId);
                        command.Parameters.AddWithValue("@user_application_id", objCript.GetMD5(userAppId));
                        command.Parameters.AddWithValue("@user_email", email);

                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            da.Fill(dt);
                            if (dt != null && dt.Rows.Count > 0)
                                return true;
                            return false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches a stored social-network link with the action "GetUserSocialNetwork". The
        /// application user id is hashed first, as in Insert_Gym_User_Social_Network, so callers
        /// pass the raw id. Returns null when no link exists.
        /// </summary>
        public Entidades.eGymUserSocialNetwork GetUserSocialNetwork(int socialNetworkId,int gymId, string userAppId, string userId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
                string stringConn = objCn.Connection.ConnectionString;
                using (SqlConnection sqlConn = new SqlConnection(stringConn))
                {
                    sqlConn.Open();
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = sqlConn;
                        command.CommandText = "spGym_User_Social_Network";
                        command.CommandTimeout = 0;
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@action", "GetUserSocialNetwork");
                        command.Parameters.AddWithValue("@social_network_id", socialNetworkId);
                        command.Parameters.AddWithValue("@user_application_id", objCript.GetMD5(userAppId));
                        command.Parameters.AddWithValue("@gymId", gymId);
                        command.Parameters.AddWithValue("@userId", userId);

                        using (SqlDataAdapter da = new SqlDataAdapter(command))
                        {
                            da.Fill(dt);
                            return GetUserSocialNetworkEntity(dt, gymId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the entity from the first row only. gymId is taken from the argument rather than
        /// from the row. id and social_network_id are parsed from their text, so a value that is
        /// not an integer throws a FormatException. Returns null for a null or empty table.
        /// </summary>
        private Entidades.eGymUserSocialNetwork GetUserSocialNetworkEntity(System.Data.DataTable dt, int gymId)
        {
            Entidades.eGymUserSocialNetwork gusn = new Entidades.eGymUserSocialNetwork();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow item in dt.Rows)
                {
                    gusn.gymId = gymId;
                    gusn.id = Convert.ToInt32(item["id"].ToString());
                    gusn.socialNetworkId = Convert.ToInt32(item["social_network_id"].ToString());
                    gusn.userId = item["userId"].ToString();
                    gusn.userIdApplication = item["user_application_id"].ToString();
                    // break stops after the first row, so any further rows the procedure returns
                    // are ignored.
                    break;
                }
                return gusn;
            }
            else
                return null;
        }

        /// <summary>
        /// Social-login variant of validarUsuarioClienteApioutGym. spUserSocial on the admin
        /// database receives the MD5 of the trimmed social user id in place of a password. It also
        /// receives the network id, profile 2 and the two appSettings values.
        /// </summary>
        public System.Data.DataTable validarUsuarioClienteApioutGymSocial(string Usuario, string UserID, int socialNetworkID)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
            string pass_cipher_text = objCript.GetMD5(UserID.Trim());

            string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            string prefijoSYLATO = System.Configuration.ConfigurationManager.AppSettings["PrefijoSYLATO"].ToString();
            string dbPrincipal = System.Configuration.ConfigurationManager.AppSettings["dbPrincipal"].ToString();
            using (SqlConnection ConnectionS = new SqlConnection(StringConexion))
            {
                ConnectionS.Open();
                using (SqlCommand mySqlCommand = new SqlCommand("spUserSocial", ConnectionS))
                {
                    mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    mySqlCommand.CommandTimeout = 0;
                    mySqlCommand.Parameters.AddWithValue("@perfil", 2);
                    mySqlCommand.Parameters.AddWithValue("@user", Usuario);
                    mySqlCommand.Parameters.AddWithValue("@pwd", pass_cipher_text);
                    mySqlCommand.Parameters.AddWithValue("@socialNetworkID", socialNetworkID);
                    mySqlCommand.Parameters.AddWithValue("@Prefijo", prefijoSYLATO);
                    mySqlCommand.Parameters.AddWithValue("@dbPrincipal", dbPrincipal);
                    using (SqlDataAdapter da = new SqlDataAdapter(mySqlCommand))
                    {
                        System.Data.DataTable dtt = new System.Data.DataTable();
                        da.Fill(dtt);
                        return dtt;
                    }
                }
            }
        }

        /// <summary>
        /// Checks a two-factor code for the user with exactly this document. Returns "" when no
        /// user exists, the mismatch message when the code differs, and the expiry message when the
        /// current time is past fechaCodigoDobleFactorValidoHasta. Otherwise it returns "correcto".
        /// The mismatch test comes first, so a code that is both wrong and expired reports the
        /// mismatch.
        /// </summary>
        public string validarCodigo(string codigo, string documento)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_usuarios objUsuario = new gim_usuarios();
                DateTime dtn = DateTime.Now;

                objUsuario = objCn.gim_usuarios.Where(x => x.usu_documento == documento).FirstOrDefault();
                if (objUsuario != null)
                {
                    if (objUsuario.codigoDobleFactor != codigo)
                        return "El código ingresado no es el enviado.";
                    // The comparison is strict. With a deadline at 10:00, a check at 10:01 returns
                    // the expiry message, while a check at exactly 10:00 passes. DateTime.Now is
                    // local time, so the stored deadline must be in local time as well.
                    if (dtn > objUsuario.fechaCodigoDobleFactorValidoHasta)
                        return "El codigo ingresado ya caducó.";
                    return "correcto";
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Marks the user with this document as having accepted the terms and records the local
        /// current time. Returns true even when no user matches. It returns false only when loading
        /// or saving throws, because the exception is caught and not passed on.
        /// </summary>
        public bool aceptarTerminosCondiciones(string documento)
        {
            gim_usuarios objUsuario = new gim_usuarios();
            try
            {
                using (AbstractEntityDataContext objCn = instanciaOBJCn())
                {
                    objUsuario = objCn.gim_usuarios.Where(x => x.usu_documento == documento).FirstOrDefault();
                    if (objUsuario != null)
                    {
                        objUsuario.bitAceptaTerminosCondiciones = true;
                        objUsuario.fechaAceptacionTerminosCondiciones = DateTime.Now;
                        objCn.SubmitChanges();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Social-network check against the admin database through spUserSocialNetwork. It sends
        /// the hashed application user id, the email and the two appSettings values, with no action
        /// parameter. Returns true when any row is returned.
        /// </summary>
        public bool ValidateUserWithoutGymIdAPI(int socialNetworkId, string userAppId, string email)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            Helpers.CryptoMD5 objCript = new Helpers.CryptoMD5();
            string StringConexion = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            string prefijoSYLATO = System.Configuration.ConfigurationManager.AppSettings["PrefijoSYLATO"].ToString();
            string dbPrincipal = System.Configuration.ConfigurationManager.AppSettings["dbPrincipal"].ToString();
            using (SqlConnection sqlConn = new SqlConnection(StringConexion))
            {
                sqlConn.Open();
                using (SqlCommand command = new SqlCommand())
                {
                    command.Connection = sqlConn;
                    command.CommandText = "spUserSocialNetwork";
                    command.CommandTimeout = 0;
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@social_network_id", socialNetworkId);
                    command.Parameters.AddWithValue("@user_application_id", objCript.GetMD5(userAppId));
                    command.Parameters.AddWithValue("@user_email", email);
                    command.Parameters.AddWithValue("@Prefijo", prefijoSYLATO);
                    command.Parameters.AddWithValue("@dbPrincipal", dbPrincipal);

                    using (SqlDataAdapter da = new SqlDataAdapter(command))
                    {
                        da.Fill(dt);
                        if (dt != null && dt.Rows.Count > 0)
                            return true;
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new context on every call. Callers wrap it in using, so each method works on
        /// its own, and entities returned by one call are not tracked by the next. The
        /// constructor's gym id decides which context constructor runs.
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
    }
}
