/*
 * Registers gyms as companies in the SYLATO admin database and sets up a separate SQL Server
 * database for each one. saveCompany drives the flow. validateCompany rejects a gym code that
 * spCompany already returns and fetches the gym's MelleTia connection over SOAP. spSaveCompany
 * then records the company and createDataBase runs spCreateDataBase; only when that returns no
 * rows do createStructure and setPermission run the script files and grant the MelleTia user
 * access. Admin lookups use the strConexionSYLATOAdmin connection string, while database creation
 * and scripts go through getConnectionStringToCreateDataBase, which builds a login from decrypted
 * app settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using NorriVo.Core.Entidades;
using System.Data.SqlClient;
using System.Configuration;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.wsMelleTiaCore;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The class holds no fields; every method opens and closes its own connections, so an instance
    /// carries nothing from one call to the next.
    /// </summary>
    public class CompanyBll
    {
        /// <summary>
        /// Método que permite consultar una compañia por id
        /// </summary>
        /// <param name="companyID">id de la compañia</param>
        /// <returns>registro compañia</returns>
        public eCompany get(int companyID)
        {
            // Reads from the admin database named by the strConexionSYLATOAdmin connection string,
            // not from the gym's own database.
            string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spCompany", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A CommandTimeout of 0 lets the stored procedure run with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@companyID", companyID);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        DataTable data = new DataTable();
                        adapter.Fill(data);
                        // Disposing the adapter, command and connection here releases the
                        // connection as soon as the rows are in memory; the enclosing using blocks
                        // dispose them again, which these ADO.NET types allow.
                        adapter.Dispose();
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                        // No row means the id is unknown, and the call throws with the id in the
                        // message; when several rows come back, only the first is mapped to the
                        // eCompany.
                        if (data.Rows.Count == 0)
                            throw new Exception("No se encontro gimnasio:" + companyID.ToString());
                        else
                        {
                            ConvertDataRowToEntitie<eCompany> convert = new ConvertDataRowToEntitie<eCompany>();
                            return convert.DataRowToEntitie(data.Rows[0]);
                        }

                    }

                }
            }

        }


        /// <summary>
        /// Método que permite consultar una compañia por id
        /// </summary>
        /// <param name="melleTiaCompanyID">id de la compañia</param>
        /// <returns>registro compañia</returns>
        public eCompany getbyCompanyMelleTia(int melleTiaCompanyID)
        {
            // The lookup goes by the MelleTia company id, not by the local companyID.
            string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spCompanyMelleTia", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    // The MelleTia id is sent under the procedure's @companyID parameter name.
                    cmd.Parameters.AddWithValue("@companyID", melleTiaCompanyID);
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        DataTable data = new DataTable();
                        adapter.Fill(data);
                        adapter.Dispose();
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                        // The gimnasioSP text in this message tells this failure apart from the
                        // one thrown by get.
                        if (data.Rows.Count == 0)
                            throw new Exception("No se encontro gimnasioSP:" + melleTiaCompanyID.ToString());
                        else
                        {
                            ConvertDataRowToEntitie<eCompany> convert = new ConvertDataRowToEntitie<eCompany>();
                            return convert.DataRowToEntitie(data.Rows[0]);
                        }

                    }

                }
            }

        }
        /// <summary>
        /// Método que permite guardar el registro de una compañia
        /// </summary>
        /// <param name="gym">registro a guardar</param>
        /// <param name="ruta">ruta ala q pertenece el gym</param>
        public void saveCompany(eGenericEntity gym, string ruta)
        {
            // Validation runs before any write, so an existing gym code or a missing MelleTia
            // connection stops the call before the company row or database is created; the
            // returned connection is kept for setPermission at the end.
            eConnection connetionMelletia = validateCompany(gym.cdgimnasio, gym.id);
            string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spSaveCompany", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@action", "Add");
                    // gym.cdgimnasio is stored as the local company id and gym.id as the MelleTia
                    // id, the same pair validateCompany checked; gym.valueAux is recorded as the
                    // creating user.
                    cmd.Parameters.AddWithValue("@CompanyID", gym.cdgimnasio);
                    cmd.Parameters.AddWithValue("@CompanyIDMelleTia", gym.id);
                    // Application id 8 is the same value validateCompany passes to
                    // getConnectionByCompanyApplication.
                    cmd.Parameters.AddWithValue("@ApplicationIDMelleTia", 8);
                    cmd.Parameters.AddWithValue("@UserCreation", gym.valueAux);
                    cmd.Parameters.AddWithValue("@DateCreation", DateTime.Now);
                    // The company row is committed here, before the database exists, so an
                    // exception in any later step leaves the admin record in place.
                    int retorno = cmd.ExecuteNonQuery();
                    cmd.Dispose();
                    conn.Close(); conn.Dispose();
                    // Each gym's database is named "SYLATO_" plus its code; gym 25 gets SYLATO_25.
                    string dataBasename = "SYLATO_" + gym.cdgimnasio.ToString();
                    string carpeta = ConfigurationManager.AppSettings["RutaDB"].ToString();
                    // Structure and permissions follow only when spCreateDataBase returns zero
                    // rows; if it returns any rows, both steps are skipped without an error.
                    int creada = createDataBase(gym.cdgimnasio, dataBasename, ruta);
                    if (creada == 0)
                    {
                        createStructure(gym.cdgimnasio, dataBasename);
                        setPermission(connetionMelletia);
                    }

                }
            }

        }
        /// <summary>
        /// Método que permite configurar permisos de la base de datos para el usuario ps
        /// </summary>
        /// <param name="con">conexión de la melletia</param>
        private void setPermission(eConnection con)
        {
            // The user name and the database name are both stored encrypted in the MelleTia
            // connection and are decrypted before use.
            string usuario = decrypt(con.userDataBase);
            string dataBasename = decrypt(con.dataBase);
            string connstring = getConnectionStringToCreateDataBase(dataBasename);
            // Names are escaped before they go into the SQL text: a ] inside a bracketed
            // identifier is doubled, and a ' inside a string literal is doubled. A user o'b]x
            // becomes [o'b]]x] as an identifier and 'o''b]x' as a literal; a null name becomes
            // empty.
            string usuarioIdentificador = "[" + (usuario ?? "").Replace("]", "]]") + "]";
            string usuarioTexto = (usuario ?? "").Replace("'", "''");
            string baseIdentificador = "[" + (dataBasename ?? "").Replace("]", "]]") + "]";
            // The script switches to the target database and creates a database user for the login
            // of the same name only when no SQL user (type S) with that name exists. It then adds
            // the user to db_datawriter and db_datareader, so CREATE USER is skipped for a user
            // already present.
            string commandText = "USE " + baseIdentificador + " ; IF NOT EXISTS (SELECT name FROM [sys].[database_principals] WHERE [type] = 'S' AND name = '" + usuarioTexto + "') begin CREATE USER " + usuarioIdentificador + " FOR LOGIN " + usuarioIdentificador
                                 + "; end EXEC sp_addrolemember 'db_datawriter', '" + usuarioTexto + "'  EXEC sp_addrolemember 'db_datareader', '" + usuarioTexto + "' ";

            using (SqlConnection connection = new SqlConnection(connstring))
            {
                Server server = new Server(new ServerConnection(connection));
                server.ConnectionContext.ExecuteNonQuery(commandText);

            }
        }

        /// <summary>
        /// Método que permite ejecutar script de crear estructura de bd y insertar data basica
        /// </summary>
        /// <param name="cdgimnasio">id del gimnasio</param>
        /// <param name="dataBaseName">nombre de la bd</param>
        private void createStructure(int cdgimnasio, string dataBaseName)
        {
            // Both script paths come from app settings, and each file is read whole before any SQL
            // runs, so a missing file fails the call before the new database is touched.
            string pathFileStructure = ConfigurationManager.AppSettings["rootFileCreateStructure"].ToString();
            string pathFileDataMaster = ConfigurationManager.AppSettings["rootFileDataMaster"].ToString();
            StreamReader reader = System.IO.File.OpenText(pathFileStructure);
            String createDataBase = reader.ReadToEnd();
            reader.Close(); reader.Dispose();
            StreamReader reader2 = System.IO.File.OpenText(pathFileDataMaster);
            String dataMaster = reader2.ReadToEnd();
            reader2.Close(); reader2.Dispose();
            // The connection opens directly in the new database, so the scripts create their
            // objects there.
            string connstring = getConnectionStringToCreateDataBase(dataBaseName);
            using (SqlConnection connection = new SqlConnection(connstring))
            {
                // SMO's ExecuteNonQuery, unlike SqlCommand, runs a script that contains GO batch
                // separators.
                Server server = new Server(new ServerConnection(connection));
                server.ConnectionContext.ExecuteNonQuery(createDataBase);//creacion de tablas,sp y demás objetos
                // The master data runs second, after the structure script has created the tables.
                server.ConnectionContext.ExecuteNonQuery(dataMaster);//data basica para gym
            }
        }

        /// <summary>
        /// Método que permite validar que los datos para crear la compañia
        /// </summary>
        /// <returns>conexión de la empresa</returns>
        private eConnection validateCompany(int companyID, int melleTiaID)
        {
            // Everything sits in one try so the catch below can rewrite one specific message; any
            // other exception is rethrown.
            try
            {
                string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                using (SqlConnection conn = new SqlConnection(strConexion))
                {
                    conn.Open();
                    // This is the same spCompany lookup that get uses, but here any returned row
                    // means the gym code is taken, and the call throws.
                    using (SqlCommand cmd = new SqlCommand("spCompany", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@companyID", companyID);
                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            DataTable data = new DataTable();
                            adapter.Fill(data);
                            adapter.Dispose();
                            cmd.Dispose();
                            conn.Close();
                            conn.Dispose();
                            if (data.Rows.Count > 0)
                                throw new Exception("Ya existe un gimnasio creado con este código:" + companyID.ToString());
                            else
                            {
                                eConnection connection = new eConnection();
                                using (wsMelleTiaSoapClient proxyMelletia = new wsMelleTiaSoapClient())
                                {
                                    try
                                    {
                                        // Application id 8 is fixed; a service error propagates to
                                        // the outer catch.
                                        connection = proxyMelletia.getConnectionByCompanyApplication(melleTiaID, 8);
                                    }
                                    catch (Exception e)
                                    {
                                        throw e;
                                    }
                                    // A null connection from the service is turned into an
                                    // exception, so the caller only receives a non-null
                                    // eConnection.
                                    if (connection == null)
                                        throw new Exception("No se encontro cadena de conexión en melletia");
                                    else
                                        return connection;
                                }

                            }

                        }

                    }

                }

            }
            catch (Exception ex)
            {
                // A service error whose message contains No se encontro conexión is replaced by
                // the message used for a null result, so both cases read the same to the caller.
                // Any other error, including the duplicate-code one, is rethrown with its message.
                if (ex.Message.Contains("No se encontro conexión"))
                    throw new Exception("No se encontro cadena de conexión en melletia");
                else
                    throw ex;
            }



        }



        /// <summary>
        /// Método que permite crear la base de datos
        /// </summary>
        /// <param name="cdgimnasio">id del gimnasio</param>
        /// <param name="dataBasename">nombre de la bd</param>
        /// <param name="rutafile">ruta de los archivos</param>
        /// <returns></returns>
        public int createDataBase(int cdgimnasio, string dataBasename, string rutafile)
        {
            string read = rutafile;
            // This connection targets the admin database named by the decrypted DataBaseAdmin
            // setting, where spCreateDataBase is called, rather than the database being created.
            string connstring = getConnectionStringToCreateDataBase(decrypt(ConfigurationManager.AppSettings["DataBaseAdmin"].ToString()));
            string databasename = dataBasename;
            using (SqlConnection conn = new SqlConnection(connstring))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spCreateDataBase", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@dataBaseName", databasename);
                    cmd.Parameters.AddWithValue("@ruta", read);
                    // The procedure's result set is read only to count its rows; the count is
                    // returned, and saveCompany proceeds only on 0.
                    DataTable data = new DataTable("XD");
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    adapter.Fill(data);
                    cmd.Dispose();
                    conn.Close(); conn.Dispose();
                    return data.Rows.Count;
                }
            }
        }

        /// <summary>
        /// Método que permite obtener los gimnasios existentes
        /// </summary>
        /// <returns>Lista de gimnasios existentes</returns>
        public List<eGym> getGyms()
        {
            List<eGym> lstGimnasios = new List<eGym>();
            string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spCompanies", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        DataTable data = new DataTable();
                        adapter.Fill(data);
                        adapter.Dispose();
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                        // Only an empty result from spCompanies throws; if every gym is filtered
                        // out as null, an empty list is returned instead.
                        if (data != null && data.Rows.Count > 0)
                        {
                            foreach (DataRow dr in data.Rows)
                            {
                                // Each companyID from spCompanies is loaded through a GimnasioBll
                                // built for that gym, and gyms for which geteGymByID returns null
                                // are left out.
                                int cdgimnasio = Convert.ToInt32(dr["companyID"].ToString());
                                NorriVo.Core.BLL.GimnasioBll objGimnasiobll = new GimnasioBll(cdgimnasio);
                                eGym objGimnasio = new eGym();
                                objGimnasio = objGimnasiobll.geteGymByID(cdgimnasio); 
                                if (objGimnasio != null)
                                {
                                    lstGimnasios.Add(objGimnasio);
                                }
                            }
                            List<eGym> gymByState = new List<eGym>();
                            // OrderBy is stable, so gyms with the same state keep the order in
                            // which spCompanies returned them.
                            gymByState = lstGimnasios.OrderBy(p => p.state).ToList();
                            return gymByState;
                        }
                        else
                            throw new Exception("No se encontraron gimnasios");
                    }
                }
            }
        }

        /// <summary>
        /// Método que permite obtener una cadena de conexión con los datos para crear las bases de datos
        /// </summary>
        /// <param name="dataBase">Base de datos</param>
        /// <returns>cadena de conexión a la base de datos</returns>
        public string getConnectionStringToCreateDataBase(string dataBase)
        {
            // Server, user and password are each stored encrypted in app settings. For dataBase
            // SYLATO_25, the result ends with Initial Catalog=SYLATO_25; Data Source= followed by
            // the decrypted server name.
            string server = decrypt(ConfigurationManager.AppSettings["ServerMaster"].ToString());
            string user = decrypt(ConfigurationManager.AppSettings["UserMaster"].ToString());
            string pwd = decrypt(ConfigurationManager.AppSettings["PwdMaster"].ToString());
            string retorno = "User ID=" + user + "; Password=" + pwd + "; Persist Security Info=True; Initial Catalog=" + dataBase + "; Data Source=" + server;
            return retorno;
        }


        /// <summary>
        /// Método que permite desencriptar una cadena
        /// </summary>
        /// <param name="chain">cadena</param>
        /// <returns></returns>
        private string decrypt(string chain)
        {
            // All decryption in this class goes through this method, which creates a new
            // dEncriptaDesdencripta for each call.
            MelleTiaControler.dEncriptaDesdencripta deencripta = new MelleTiaControler.dEncriptaDesdencripta();
            return deencripta.Desencripta(chain);
        }

        /// <summary>
        /// Sends the user's document, name, login, password, email, gym code and action to
        /// spUSUARIOS_SYLATO in the admin database. The result is true whenever the call completes,
        /// whatever rows come back, and failures arrive as exceptions.
        /// </summary>
        public bool InsertarUsuarioGeneral(NorriVo.Core.DAL.gim_usuarios us,int cdgimnasio, string Accion)
        {
            string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spUSUARIOS_SYLATO", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@documento", us.usu_documento);
                    cmd.Parameters.AddWithValue("@nombre", us.nombre);
                    cmd.Parameters.AddWithValue("@usuario", us.usu_usuario);
                    cmd.Parameters.AddWithValue("@contrasena", us.usu_contrasena);
                    cmd.Parameters.AddWithValue("@email", us.email);
                    cmd.Parameters.AddWithValue("@cdgimansio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@Accion", Accion);

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        DataTable data = new DataTable();
                        adapter.Fill(data);
                        adapter.Dispose();
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                        if (data.Rows.Count == 0)
                        {
                            return true;
                        }
                        else
                            return true;

                    }

                }
            }
        }
        /// <summary>
        /// Runs spUSUARIOS_SYLATO with only document, user and action set. It returns null rather than
        /// an empty table when nothing matches.
        /// </summary>
        public DataTable spUSUARIOS_SYLATO_Consultar_idsGym(string documento,  string usuario, string Accion)
        {
            string strConexion = ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
            using (SqlConnection conn = new SqlConnection(strConexion))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("spUSUARIOS_SYLATO", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@documento", documento);
                    cmd.Parameters.AddWithValue("@usuario", usuario);
                    cmd.Parameters.AddWithValue("@Accion", Accion);

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        DataTable data = new DataTable();
                        adapter.Fill(data);
                        adapter.Dispose();
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                        if (data.Rows.Count == 0)
                        {
                            return null;
                        }
                        else
                            return data;

                    }

                }
            }
        }
    }
}
