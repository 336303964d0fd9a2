// Stand-in for the central platform's web service wsMelleTia.asmx (the maker's licence/accounts/sign-in
// server, not part of this repository). It answers the operations that the site calls, with the SOAP namespace and
// actions of the site's client (002_SolnotraNorriVo/src/wsMelleTia/wsMelleTiaSoap.cs) and, for the three that the
// Core's client calls (001_NorriVoCore/src/wsMelleTiaCore), with the Core's namespace too. Every answer comes from
// the central platform's own tables in the administration data (SYLATO_Admin, strConexionMelleTia): its companies
// (tblEmpresas), users (tblUsuariosClientes), profiles (tblRoles), forms (tblFormularios), form permissions
// (tblDetalleRoles), special permissions (Permission, PermissionCategory, PermissionDetail), menus (tblMenus),
// sessions (tblSessiones) and tutorial videos (TutorialVideos); the saving operations (users, profiles and their forms
// and permissions, passwords, states, sessions) write there. getConnectionByCompanyApplication answers a company of
// tblEmpresas and an application of tblAplicaciones with the data host this stand-in reaches (server, user and
// password of strConexionMelleTia) and the company's gym database, SYLATO_<gym code>: the gym that names the company
// (gim_gimnasio.IdMelleTia), or, for a company that no gym names yet (the platform administrator is creating it), the
// code equal to its central id; each value in the form the callers decrypt (the code's own dEncriptaDesdencripta).
// Not answered: the client's operations that the code never calls.
//   The licence (PlanEmpresa, PlanEmpresaVigente, EmpresaPlanActivoVigente): a licence server stand-in always
//   refuses: no rows, whatever is asked.
//   Users' passwords are kept and checked in the form the project's code stores them (nEncriptaDesdencripta.Encriptar).
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using NorriVo.Core.MelleTiaControler;

namespace wsMelleTia
{
    [WebService(Namespace = "http://www.provider.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.None)]
    public class wsMelleTia : WebService
    {
        // The SOAP namespace of the Core's client (wsMelleTiaCore).
        private const string NamespaceCore = "http://www.elnonor.com.co/";

        // intfkEstado of a user that is not active (UspTransaccionestblUsuariosClientes).
        private const int EstadoUsuarioInactivo = 18;

        // The central platform's users with their profile, as the users' callers read them (Empleado_Seguridad_Users,
        // the invoice pages): the company and profile under both names (intfk.../intpk...), the state's name.
        private const string ConsultaUsuarios =
            "SELECT u.intpkIdUsuario, u.intfkIdEmpresa, u.intfkIdEmpresa AS intpkIdEmpresa, u.intfkIdRol, u.intfkIdRol AS intpkIdRol, " +
            "r.intfkIdAplicacion, r.strNombre AS strNombreRol, u.strNombreUsuario, u.strCedula, u.strNombres, u.strApellidos, " +
            "COALESCE(u.bitGenero, CAST(0 AS BIT)) AS bitGenero, u.strClave, u.strCorreo, u.intfkEstado, " +
            "CASE WHEN u.intfkEstado = 18 THEN 'Inactivo' ELSE 'Activo' END AS strEstado, " +
            "COALESCE(u.bitEsAdministrador, CAST(0 AS BIT)) AS bitEsAdministrador, u.intFkSucursal, u.bitCC, u.dtmFechaInactivacion " +
            "FROM dbo.tblUsuariosClientes u LEFT JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol ";

        // The menus of a company's area, as the master pages and AppCode/Generic read them (one icon class, ClaseCss/ClaseCssfa).
        private const string ConsultaMenus =
            "SELECT m.intpkIdMenu AS intpkIdModulo, m.intfkIdPadre, m.strNombre AS NombreMenu, " +
            "COALESCE(f.strNombreFormulario, '') AS NombreFormulario, m.bitSeleccion AS Seleccion, COALESCE(m.strClaseCss, '') AS ClaseCss, " +
            "COALESCE(m.strClaseCss, '') AS ClaseCssfa " +
            "FROM dbo.tblMenus m LEFT JOIN dbo.tblFormularios f ON f.intpkIdFormulario = m.intfkIdFormulario " +
            "WHERE m.intfkIdEmpresa = @intfkIdEmpresa AND m.bitClientes = @bitClientes ORDER BY m.intOrden, m.intpkIdMenu";

        // A profile's special permissions, in the order of the site's PermissionDetail contract (read by position).
        private const string ConsultaDetallePermisos =
            "SELECT pd.idPermissionDetail, pd.idRoll, pd.idPermission, pd.activo, pd.creationDate, pd.creationUser, " +
            "pd.modificationDate, pd.modificationUser, pd.valuePermission FROM dbo.PermissionDetail pd ";

        /// <summary>
        /// One row: [0] bool, the user and password are valid for the company; [1] "intpkIdUsuario/strCedula"
        /// of the user when valid (the callers take the identification after the slash).
        /// </summary>
        [WebMethod]
        public DataTable ValidarLogueoUsuarioPorEmpresa(string strUsuario, string strClave, int idEmpresa)
        {
            return ValidarLogueo("ValidarLogueoUsuarioPorEmpresa", strUsuario, strClave, idEmpresa);
        }

        [WebMethod(MessageName = "ValidarLogueoUsuarioPorEmpresaCore")]
        [SoapDocumentMethod(NamespaceCore + "ValidarLogueoUsuarioPorEmpresa", RequestNamespace = NamespaceCore, ResponseNamespace = NamespaceCore,
            RequestElementName = "ValidarLogueoUsuarioPorEmpresa", ResponseElementName = "ValidarLogueoUsuarioPorEmpresaResponse")]
        [return: System.Xml.Serialization.XmlElement("ValidarLogueoUsuarioPorEmpresaResult")]
        public DataTable ValidarLogueoUsuarioPorEmpresaCore(string strUsuario, string strClave, int idEmpresa)
        {
            return ValidarLogueo("ValidarLogueoUsuarioPorEmpresa", strUsuario, strClave, idEmpresa);
        }

        /// <summary>The same check over the users of every company.</summary>
        [WebMethod]
        public DataTable ValidarLogueoUsuarioSinEmpresa(string strUsuario, string strClave)
        {
            return ValidarLogueo("ValidarLogueoUsuarioSinEmpresa", strUsuario, strClave, null);
        }

        [WebMethod(MessageName = "ValidarLogueoUsuarioSinEmpresaCore")]
        [SoapDocumentMethod(NamespaceCore + "ValidarLogueoUsuarioSinEmpresa", RequestNamespace = NamespaceCore, ResponseNamespace = NamespaceCore,
            RequestElementName = "ValidarLogueoUsuarioSinEmpresa", ResponseElementName = "ValidarLogueoUsuarioSinEmpresaResponse")]
        [return: System.Xml.Serialization.XmlElement("ValidarLogueoUsuarioSinEmpresaResult")]
        public DataTable ValidarLogueoUsuarioSinEmpresaCore(string strUsuario, string strClave)
        {
            return ValidarLogueo("ValidarLogueoUsuarioSinEmpresa", strUsuario, strClave, null);
        }

        /// <summary>
        /// The company's plan (licence): always no rows.
        /// </summary>
        [WebMethod]
        public DataTable PlanEmpresa(string strOperacion, int intfkIdEmpresa)
        {
            return new DataTable("PlanEmpresa");
        }

        /// <summary>The company's current plan (licence): always no rows.</summary>
        [WebMethod]
        public DataTable PlanEmpresaVigente(string strOperacion, int intfkIdEmpresa)
        {
            return new DataTable("PlanEmpresaVigente");
        }

        [WebMethod(MessageName = "PlanEmpresaVigenteCore")]
        [SoapDocumentMethod(NamespaceCore + "PlanEmpresaVigente", RequestNamespace = NamespaceCore, ResponseNamespace = NamespaceCore,
            RequestElementName = "PlanEmpresaVigente", ResponseElementName = "PlanEmpresaVigenteResponse")]
        [return: System.Xml.Serialization.XmlElement("PlanEmpresaVigenteResult")]
        public DataTable PlanEmpresaVigenteCore(string strOperacion, int intfkIdEmpresa)
        {
            return new DataTable("PlanEmpresaVigente");
        }

        /// <summary>The company's active, current plan (licence): always no rows.</summary>
        [WebMethod]
        public DataTable EmpresaPlanActivoVigente(string intIdEmpresa)
        {
            return new DataTable("EmpresaPlanActivoVigente");
        }

        /// <summary>The connection of a company's application (eConnection of the Core's client); null when the company or the application is unknown.</summary>
        [WebMethod]
        [SoapDocumentMethod(NamespaceCore + "getConnectionByCompanyApplication", RequestNamespace = NamespaceCore, ResponseNamespace = NamespaceCore)]
        public eConnection getConnectionByCompanyApplication(int companyID, int applicationID)
        {
            DataTable empresa = Consulta("Empresa", "SELECT e.intpkIdEmpresa, (SELECT MIN(g.cdgimnasio) FROM gim_gimnasio g WHERE g.IdMelleTia = e.intpkIdEmpresa) AS cdgimnasio " +
                "FROM tblEmpresas e WHERE e.intpkIdEmpresa = @empresa AND EXISTS (SELECT 1 FROM tblAplicaciones a WHERE a.intpkIdAplicacion = @aplicacion)",
                "@empresa", companyID, "@aplicacion", applicationID);
            if (empresa.Rows.Count == 0)
                return null;
            object gimnasio = empresa.Rows[0]["cdgimnasio"];
            var datos = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString);
            var cifrado = new dEncriptaDesdencripta();
            return new eConnection
            {
                server = cifrado.Encripta(datos.DataSource),
                dataBase = cifrado.Encripta("SYLATO_" + (gimnasio == DBNull.Value ? companyID : Convert.ToInt32(gimnasio))),
                userDataBase = cifrado.Encripta(datos.UserID),
                passwordDataBase = cifrado.Encripta(datos.Password)
            };
        }

        /// <summary>The connection record of getConnectionByCompanyApplication, as the Core's client reads it.</summary>
        [System.Xml.Serialization.XmlType(Namespace = NamespaceCore)]
        public class eConnection
        {
            public string server { get; set; }
            public string dataBase { get; set; }
            public string userDataBase { get; set; }
            public string passwordDataBase { get; set; }
        }

        /// <summary>The menus of the company's staff area (tblMenus, bitClientes 0).</summary>
        [WebMethod]
        public DataTable ConsultarMenusEmpleados(int IdEmpresa)
        {
            return Consulta("ConsultarMenusEmpleados", ConsultaMenus, "@intfkIdEmpresa", IdEmpresa, "@bitClientes", false);
        }

        /// <summary>The menus of the company's member area (tblMenus, bitClientes 1).</summary>
        [WebMethod]
        public DataTable ConsultarMenusClientes(int IdEmpresa)
        {
            return Consulta("ConsultarMenusClientes", ConsultaMenus, "@intfkIdEmpresa", IdEmpresa, "@bitClientes", true);
        }

        /// <summary>Whether the company has a menu of that name switched on (either area).</summary>
        [WebMethod]
        public bool ConsultExistingMenu(int enterpriseId, string menuName)
        {
            return Consulta("ConsultExistingMenu",
                "SELECT intpkIdMenu FROM dbo.tblMenus WHERE intfkIdEmpresa = @intfkIdEmpresa AND bitSeleccion = 1 AND LOWER(strNombre) = LOWER(@strNombre)",
                "@intfkIdEmpresa", enterpriseId, "@strNombre", (menuName ?? "").Trim()).Rows.Count > 0;
        }

        /// <summary>
        /// The company's modules (bitActualizacionDatos, bitClasesReservas, bitInformesGerenciales, bitCompras) from
        /// the central platform's companies (tblEmpresas in SYLATO_Admin); no row when the platform has no such company.
        /// </summary>
        [WebMethod]
        public DataTable InformacionEmpresas(string intIdEmpresa)
        {
            int id;
            return Consulta("InformacionEmpresas",
                "SELECT bitActualizacionDatos, bitClasesReservas, bitInformesGerenciales, bitCompras FROM dbo.tblEmpresas WHERE intpkIdEmpresa = @intpkIdEmpresa",
                "@intpkIdEmpresa", int.TryParse(intIdEmpresa, out id) ? id : 0);
        }

        /// <summary>The company's row of the central platform's companies.</summary>
        [WebMethod]
        public DataTable consultarEmpresas(int IdEmpresaTSW, int IdProductoTSW, string TokenTSW)
        {
            return Consulta("consultarEmpresas", "SELECT * FROM dbo.tblEmpresas WHERE intpkIdEmpresa = @intpkIdEmpresa", "@intpkIdEmpresa", IdEmpresaTSW);
        }

        /// <summary>
        /// The forms that the profile of the user (by identification, or by user id) reaches, with what it may do on
        /// each (bitIngresar, ...); no row = no permission.
        /// </summary>
        [WebMethod]
        public DataTable PermisosPorUsuario(string intIdUsuario)
        {
            int id;
            string valor = (intIdUsuario ?? "").Trim();
            return Consulta("PermisosPorUsuario",
                "SELECT f.intpkIdFormulario, f.strNombreFormulario, dr.bitIngresar, dr.bitGuardar, dr.bitModificar, dr.bitEliminar, dr.bitExportar, dr.bitImprimir, " +
                "u.intpkIdUsuario, u.intfkIdEmpresa, r.intpkIdRol, r.intfkIdAplicacion " +
                "FROM dbo.tblUsuariosClientes u INNER JOIN dbo.tblRoles r ON r.intpkIdRol = u.intfkIdRol " +
                "INNER JOIN dbo.tblDetalleRoles dr ON dr.intfkIdRol = r.intpkIdRol " +
                "INNER JOIN dbo.tblFormularios f ON f.intpkIdFormulario = dr.intfkIdFormulario " +
                "WHERE LTRIM(RTRIM(u.strCedula)) = @strCedula OR u.intpkIdUsuario = @intpkIdUsuario ORDER BY f.strNombreFormulario",
                "@strCedula", valor, "@intpkIdUsuario", int.TryParse(valor, out id) ? id : -1);
        }

        /// <summary>
        /// Every form of the profile's application, with what the profile may do on it (false where the profile has no
        /// row for the form): intpkIdFormulario, strNombre (the form's page), strDescripcion, bitIngresar, bitExportar, ...
        /// Operation (tipo) ListarFormularioPermiso, the one the callers send.
        /// </summary>
        [WebMethod]
        public DataTable consultaFormularioPerfiles(int IntpkIdRol, string tipo)
        {
            return Consulta("consultaFormularioPerfiles",
                "SELECT f.intpkIdFormulario, f.strNombreFormulario, f.strNombreFormulario AS strNombre, f.strDescripcion, r.intpkIdRol AS intfkIdRol, " +
                "COALESCE(dr.bitIngresar, CAST(0 AS BIT)) AS bitIngresar, COALESCE(dr.bitGuardar, CAST(0 AS BIT)) AS bitGuardar, " +
                "COALESCE(dr.bitModificar, CAST(0 AS BIT)) AS bitModificar, COALESCE(dr.bitEliminar, CAST(0 AS BIT)) AS bitEliminar, " +
                "COALESCE(dr.bitExportar, CAST(0 AS BIT)) AS bitExportar, COALESCE(dr.bitImprimir, CAST(0 AS BIT)) AS bitImprimir " +
                "FROM dbo.tblRoles r INNER JOIN dbo.tblFormularios f ON f.intfkIdAplicacion = r.intfkIdAplicacion " +
                "LEFT JOIN dbo.tblDetalleRoles dr ON dr.intfkIdRol = r.intpkIdRol AND dr.intfkIdFormulario = f.intpkIdFormulario " +
                "WHERE r.intpkIdRol = @intpkIdRol ORDER BY f.intpkIdFormulario",
                "@intpkIdRol", IntpkIdRol);
        }

        /// <summary>
        /// Profiles (tblRoles): ListarTodosPorAplicacionEmpresa (id = the application) the company's profiles of that
        /// application; ListarPorId (id = the profile).
        /// </summary>
        [WebMethod]
        public DataTable ConsultarPerfiles(int id, int idempresa, string tipo)
        {
            string sql = "SELECT intpkIdRol, intfkIdAplicacion, intfkIdEmpresa, strNombre, strDescripcion, intfkEstado FROM dbo.tblRoles ";
            if (tipo == "ListarTodosPorAplicacionEmpresa")
                return Consulta("ConsultarPerfiles", sql + "WHERE intfkIdAplicacion = @id AND intfkIdEmpresa = @idempresa ORDER BY strNombre", "@id", id, "@idempresa", idempresa);
            if (tipo == "ListarPorId")
                return Consulta("ConsultarPerfiles", sql + "WHERE intpkIdRol = @id", "@id", id);
            return Consulta("ConsultarPerfiles", sql + "WHERE 1 = 0");
        }

        /// <summary>
        /// A profile's special permissions (PermissionDetail): ListarPorIdentification (id = the identification of a
        /// user of company codEmpresa: its profile's), ListarPorRollId (idRoll).
        /// </summary>
        [WebMethod]
        public DataTable ConsultarPermisos(int idRoll, string tipo, string id, int codEmpresa)
        {
            if (tipo == "ListarPorIdentification")
                return Consulta("ConsultarPermisos", ConsultaDetallePermisos +
                    "INNER JOIN dbo.tblUsuariosClientes u ON u.intfkIdRol = pd.idRoll " +
                    "WHERE LTRIM(RTRIM(u.strCedula)) = @strCedula AND u.intfkIdEmpresa = @intfkIdEmpresa ORDER BY pd.idPermissionDetail",
                    "@strCedula", (id ?? "").Trim(), "@intfkIdEmpresa", codEmpresa);
            if (tipo == "ListarPorRollId")
                return Consulta("ConsultarPermisos", ConsultaDetallePermisos + "WHERE pd.idRoll = @idRoll ORDER BY pd.idPermissionDetail", "@idRoll", idRoll);
            return Consulta("ConsultarPermisos", ConsultaDetallePermisos + "WHERE 1 = 0");
        }

        /// <summary>The catalogue of special permissions with their category's name (read by position).</summary>
        [WebMethod]
        public DataTable ConsultarPermisosDet()
        {
            return Consulta("ConsultarPermisosDet",
                "SELECT p.idPermission, p.name, p.description, p.creationDate, p.modificationDate, p.creationUser, p.modificationUser, " +
                "p.idPermissionCategory, p.typePermission, c.name AS permissionCategory " +
                "FROM dbo.Permission p LEFT JOIN dbo.PermissionCategory c ON c.idPermissionCategory = p.idPermissionCategory ORDER BY p.idPermission");
        }

        /// <summary>The central platform's user with that id.</summary>
        [WebMethod]
        public DataTable ConsultarDatosClientePorId(int idUsuario)
        {
            return Consulta("ConsultarDatosClientePorId", ConsultaUsuarios + "WHERE u.intpkIdUsuario = @intpkIdUsuario", "@intpkIdUsuario", idUsuario);
        }

        /// <summary>The company's users.</summary>
        [WebMethod]
        public DataTable ConsultarTodosLosUsuariosPoridEmpresa(int intfkIdEmpresa)
        {
            return Consulta("ConsultarTodosLosUsuariosPoridEmpresa", ConsultaUsuarios + "WHERE u.intfkIdEmpresa = @intfkIdEmpresa ORDER BY u.strNombreUsuario",
                "@intfkIdEmpresa", intfkIdEmpresa);
        }

        /// <summary>
        /// The company's users with that identification (ListarPorCedulaYEmpresa) or that user name
        /// (ListarPorUsuarioYEmpresa; the name comes in strCedula).
        /// </summary>
        [WebMethod]
        public DataTable ConsultarUsuarioPoridEmpresa(int intfkIdEmpresa, string strCedula, string tipo)
        {
            string valor = (strCedula ?? "").Trim();
            if (tipo == "ListarPorCedulaYEmpresa")
                return Consulta("ConsultarUsuarioPoridEmpresa", ConsultaUsuarios + "WHERE u.intfkIdEmpresa = @intfkIdEmpresa AND LTRIM(RTRIM(u.strCedula)) = @valor",
                    "@intfkIdEmpresa", intfkIdEmpresa, "@valor", valor);
            if (tipo == "ListarPorUsuarioYEmpresa")
                return Consulta("ConsultarUsuarioPoridEmpresa", ConsultaUsuarios + "WHERE u.intfkIdEmpresa = @intfkIdEmpresa AND LOWER(LTRIM(RTRIM(u.strNombreUsuario))) = LOWER(@valor)",
                    "@intfkIdEmpresa", intfkIdEmpresa, "@valor", valor);
            return Consulta("ConsultarUsuarioPoridEmpresa", ConsultaUsuarios + "WHERE 1 = 0");
        }

        /// <summary>The company's user with that identification and a profile of that application.</summary>
        [WebMethod]
        public DataTable getUserByCompanyEmployeID(int intfkIdEmpresa, string strCedula, int aplicationID)
        {
            return Consulta("getUserByCompanyEmployeID", ConsultaUsuarios +
                "WHERE u.intfkIdEmpresa = @intfkIdEmpresa AND LTRIM(RTRIM(u.strCedula)) = @strCedula AND r.intfkIdAplicacion = @intfkIdAplicacion",
                "@intfkIdEmpresa", intfkIdEmpresa, "@strCedula", (strCedula ?? "").Trim(), "@intfkIdAplicacion", aplicationID);
        }

        /// <summary>The company's users with a profile of that application.</summary>
        [WebMethod]
        public DataTable getUsersByCompanyApplication(int companyID, int aplicationID)
        {
            return Consulta("getUsersByCompanyApplication", ConsultaUsuarios +
                "WHERE u.intfkIdEmpresa = @intfkIdEmpresa AND r.intfkIdAplicacion = @intfkIdAplicacion ORDER BY u.strNombreUsuario",
                "@intfkIdEmpresa", companyID, "@intfkIdAplicacion", aplicationID);
        }

        /// <summary>
        /// Registers a company user (tblUsuariosClientes), the password stored as the project's code stores it. One row:
        /// [0] "True" and the new user's id, or "False" and the message the caller shows (a user name already taken).
        /// </summary>
        [WebMethod]
        public DataTable GuardarUsuarioCliente(string intIdEmpresa, string intIdRol, string strNombreUsuario, string strCedula, string strNombres, string strApellidos, string bitGenero, string strClave, string strCorreo, string inIdtEstado)
        {
            DataTable respuesta = new DataTable("GuardarUsuarioCliente");
            respuesta.Columns.Add("Validacion", typeof(string));
            respuesta.Columns.Add("Mensaje", typeof(string));
            string usuario = (strNombreUsuario ?? "").Trim();
            if (Consulta("Validar", "SELECT intpkIdUsuario FROM dbo.tblUsuariosClientes WHERE LOWER(LTRIM(RTRIM(strNombreUsuario))) = LOWER(@strNombreUsuario)",
                "@strNombreUsuario", usuario).Rows.Count > 0)
            {
                respuesta.Rows.Add("False", "El nombre de usuario " + usuario + " ya existe.");
                return respuesta;
            }
            DataTable nuevo = Consulta("Guardar",
                "INSERT INTO dbo.tblUsuariosClientes (intfkIdEmpresa, intfkIdRol, strNombreUsuario, strCedula, strNombres, strApellidos, bitGenero, strClave, strCorreo, intfkEstado, bitEsAdministrador) " +
                "VALUES (@intfkIdEmpresa, @intfkIdRol, @strNombreUsuario, @strCedula, @strNombres, @strApellidos, @bitGenero, @strClave, @strCorreo, @intfkEstado, 0); " +
                "SELECT CAST(SCOPE_IDENTITY() AS INT) AS intpkIdUsuario",
                "@intfkIdEmpresa", Convert.ToInt32(intIdEmpresa), "@intfkIdRol", Convert.ToInt32(intIdRol), "@strNombreUsuario", usuario,
                "@strCedula", (strCedula ?? "").Trim(), "@strNombres", strNombres, "@strApellidos", strApellidos,
                "@bitGenero", Convert.ToBoolean(bitGenero), "@strClave", new nEncriptaDesdencripta().Encriptar((strClave ?? "").Trim()),
                "@strCorreo", strCorreo, "@intfkEstado", Convert.ToInt32(inIdtEstado));
            respuesta.Rows.Add("True", Convert.ToString(nuevo.Rows[0][0]));
            return respuesta;
        }

        /// <summary>
        /// The user's session on the central platform (tblSessiones): EliminarPorIdUsuarioconCodigo (sign-out of the
        /// employee master pages) closes it. No rows.
        /// </summary>
        [WebMethod]
        public DataTable MetodosSession(string strOperacion, int intpkIdUsuario, int intfkIdAplicacion, int intfkIdEmpresa, DateTime dtmFecha, string strCodigo, string strIp)
        {
            if (strOperacion == "EliminarPorIdUsuarioconCodigo")
                Ejecutar("DELETE FROM dbo.tblSessiones WHERE intfkIdUsuario = @intfkIdUsuario", "@intfkIdUsuario", intpkIdUsuario);
            return new DataTable("MetodosSession");
        }

        /// <summary>The application's tutorial videos of a form, switched on.</summary>
        [WebMethod]
        public DataTable GetTutorialVideosByAppByForm(int applicationId, string formName, bool isNet)
        {
            return Consulta("GetTutorialVideosByAppByForm",
                "SELECT * FROM dbo.TutorialVideos WHERE tuvi_intApplicationId = @applicationId AND tuvi_strFrmName = @formName AND tuvi_bitState = 1 " +
                "AND (tuvi_bitIsNet IS NULL OR tuvi_bitIsNet = @isNet) ORDER BY tuvi_intId",
                "@applicationId", applicationId, "@formName", formName ?? "", "@isNet", isNet);
        }

        /// <summary>The profile with that id (IntpkIdRol 0 when there is none, which the caller takes for a new one).</summary>
        [WebMethod]
        public Roles ConsultarPerfilesRoles(int id)
        {
            Roles perfil = new Roles();
            DataTable dt = ConsultarPerfiles(id, 0, "ListarPorId");
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                perfil.IntpkIdRol = Convert.ToInt32(row["intpkIdRol"]);
                perfil.IntfkIdAplicacion = Convert.ToInt32(row["intfkIdAplicacion"]);
                perfil.IntfkIdEmpresa = row["intfkIdEmpresa"] == DBNull.Value ? 0 : Convert.ToInt32(row["intfkIdEmpresa"]);
                perfil.StrNombre = Convert.ToString(row["strNombre"]);
                perfil.StrDescripcion = Convert.ToString(row["strDescripcion"]);
                perfil.IntfkEstado = row["intfkEstado"] == DBNull.Value ? 0 : Convert.ToInt32(row["intfkEstado"]);
            }
            return perfil;
        }

        /// <summary>Saves a profile (tblRoles): Guardar (a new one; its id), Actualizar (its name and data; its id).</summary>
        [WebMethod]
        public int ActGuardarPerfilesInt(Roles objRoles, string tipo)
        {
            if (tipo == "Guardar")
                return Convert.ToInt32(Consulta("ActGuardarPerfilesInt",
                    "INSERT INTO dbo.tblRoles (intfkIdAplicacion, intfkIdEmpresa, strNombre, strDescripcion, intfkEstado) " +
                    "VALUES (@intfkIdAplicacion, @intfkIdEmpresa, @strNombre, @strDescripcion, @intfkEstado); SELECT CAST(SCOPE_IDENTITY() AS INT)",
                    "@intfkIdAplicacion", objRoles.IntfkIdAplicacion, "@intfkIdEmpresa", objRoles.IntfkIdEmpresa, "@strNombre", objRoles.StrNombre ?? "",
                    "@strDescripcion", objRoles.StrDescripcion, "@intfkEstado", objRoles.IntfkEstado).Rows[0][0]);
            if (tipo == "Actualizar")
            {
                Ejecutar("UPDATE dbo.tblRoles SET intfkIdAplicacion = @intfkIdAplicacion, intfkIdEmpresa = @intfkIdEmpresa, strNombre = @strNombre, " +
                    "strDescripcion = @strDescripcion, intfkEstado = @intfkEstado WHERE intpkIdRol = @intpkIdRol",
                    "@intfkIdAplicacion", objRoles.IntfkIdAplicacion, "@intfkIdEmpresa", objRoles.IntfkIdEmpresa, "@strNombre", objRoles.StrNombre ?? "",
                    "@strDescripcion", objRoles.StrDescripcion, "@intfkEstado", objRoles.IntfkEstado, "@intpkIdRol", objRoles.IntpkIdRol);
                return objRoles.IntpkIdRol;
            }
            return 0;
        }

        /// <summary>
        /// A profile's permission on a form (tblDetalleRoles): ActualizarFormulariosPermiso (false when the profile has no
        /// row for the form yet), GuardarDetalleRoll (adds it).
        /// </summary>
        [WebMethod]
        public bool ActGuardarPerfiles(Roles objRoles, string tipo)
        {
            if (tipo == "ActualizarFormulariosPermiso")
                return Ejecutar("UPDATE dbo.tblDetalleRoles SET bitIngresar = @bitIngresar, bitExportar = @bitExportar WHERE intfkIdRol = @intfkIdRol AND intfkIdFormulario = @intfkIdFormulario",
                    "@bitIngresar", objRoles.BitIngresar == 1, "@bitExportar", objRoles.BitExportar == 1, "@intfkIdRol", objRoles.IntpkIdRol, "@intfkIdFormulario", objRoles.IntpkIdFormularioD) > 0;
            if (tipo == "GuardarDetalleRoll")
                return Ejecutar("INSERT INTO dbo.tblDetalleRoles (intfkIdRol, intfkIdFormulario, bitIngresar, bitExportar) VALUES (@intfkIdRol, @intfkIdFormulario, @bitIngresar, @bitExportar)",
                    "@bitIngresar", objRoles.BitIngresar == 1, "@bitExportar", objRoles.BitExportar == 1, "@intfkIdRol", objRoles.IntpkIdRol, "@intfkIdFormulario", objRoles.IntpkIdFormularioD) > 0;
            return false;
        }

        /// <summary>A profile's special permissions (PermissionDetail): Eliminar (one), EliminarTodo (the profile's), Guardar (adds one).</summary>
        [WebMethod]
        public bool ActGuardarPermisos(PermissionDetail objPermissionDetail, string tipo)
        {
            if (tipo == "Eliminar")
                return Ejecutar("DELETE FROM dbo.PermissionDetail WHERE idPermissionDetail = @idPermissionDetail", "@idPermissionDetail", objPermissionDetail.idPermissionDetail) > 0;
            if (tipo == "EliminarTodo")
                return Ejecutar("DELETE FROM dbo.PermissionDetail WHERE idRoll = @idRoll", "@idRoll", objPermissionDetail.idRoll) >= 0;
            if (tipo == "Guardar")
                return Ejecutar("INSERT INTO dbo.PermissionDetail (idRoll, idPermission, activo, creationDate, creationUser, modificationDate, modificationUser, valuePermission) " +
                    "VALUES (@idRoll, @idPermission, @activo, @creationDate, @creationUser, @modificationDate, @modificationUser, @valuePermission)",
                    "@idRoll", objPermissionDetail.idRoll, "@idPermission", objPermissionDetail.idPermission, "@activo", objPermissionDetail.activo,
                    "@creationDate", objPermissionDetail.creationDate, "@creationUser", objPermissionDetail.creationUser,
                    "@modificationDate", objPermissionDetail.modificationDate, "@modificationUser", objPermissionDetail.modificationUser,
                    "@valuePermission", objPermissionDetail.valuePermission) > 0;
            return false;
        }

        /// <summary>
        /// Saves a company user (tblUsuariosClientes): Guardar (a new one), Actualizar (by userId; the password only when
        /// cambioclave). Passwords are stored as the project's code stores them.
        /// </summary>
        [WebMethod]
        public bool ActualizarUsuario(User objUser, string tipo)
        {
            string clave = new nEncriptaDesdencripta().Encriptar((objUser.password ?? "").Trim());
            object sucursal = objUser.sucursalId == 0 ? (object)null : objUser.sucursalId;
            if (tipo == "Guardar")
                return Ejecutar("INSERT INTO dbo.tblUsuariosClientes (intfkIdEmpresa, intfkIdRol, strNombreUsuario, strCedula, strNombres, strApellidos, bitGenero, strClave, strCorreo, intfkEstado, bitEsAdministrador, intFkSucursal) " +
                    "VALUES (@intfkIdEmpresa, @intfkIdRol, @strNombreUsuario, @strCedula, @strNombres, @strApellidos, @bitGenero, @strClave, @strCorreo, @intfkEstado, @bitEsAdministrador, @intFkSucursal)",
                    "@intfkIdEmpresa", objUser.companyId, "@intfkIdRol", objUser.rollId, "@strNombreUsuario", (objUser.userName ?? "").Trim(), "@strCedula", (objUser.identification ?? "").Trim(),
                    "@strNombres", objUser.names, "@strApellidos", objUser.LastName, "@bitGenero", objUser.generate, "@strClave", clave, "@strCorreo", objUser.email,
                    "@intfkEstado", objUser.state, "@bitEsAdministrador", objUser.isAdministrator, "@intFkSucursal", sucursal) > 0;
            if (tipo == "Actualizar")
                return Ejecutar("UPDATE dbo.tblUsuariosClientes SET intfkIdEmpresa = @intfkIdEmpresa, intfkIdRol = @intfkIdRol, strNombreUsuario = @strNombreUsuario, strCedula = @strCedula, " +
                    "strNombres = @strNombres, strApellidos = @strApellidos, bitGenero = @bitGenero, strCorreo = @strCorreo, intfkEstado = @intfkEstado, " +
                    "bitEsAdministrador = @bitEsAdministrador, intFkSucursal = @intFkSucursal, strClave = CASE WHEN @cambioclave = 1 THEN @strClave ELSE strClave END " +
                    "WHERE intpkIdUsuario = @intpkIdUsuario",
                    "@intfkIdEmpresa", objUser.companyId, "@intfkIdRol", objUser.rollId, "@strNombreUsuario", (objUser.userName ?? "").Trim(), "@strCedula", (objUser.identification ?? "").Trim(),
                    "@strNombres", objUser.names, "@strApellidos", objUser.LastName, "@bitGenero", objUser.generate, "@strCorreo", objUser.email,
                    "@intfkEstado", objUser.state, "@bitEsAdministrador", objUser.isAdministrator, "@intFkSucursal", sucursal,
                    "@cambioclave", objUser.cambioclave ? 1 : 0, "@strClave", clave, "@intpkIdUsuario", objUser.userId) > 0;
            return false;
        }

        /// <summary>Changes a company user's state (intfkEstado; 18 = not active, with its date).</summary>
        [WebMethod]
        public bool CambiarEstadoUsuario(int idUsuario, int state)
        {
            return Ejecutar("UPDATE dbo.tblUsuariosClientes SET intfkEstado = @intfkEstado, dtmFechaInactivacion = CASE WHEN @intfkEstado = 18 THEN GETDATE() ELSE NULL END " +
                "WHERE intpkIdUsuario = @intpkIdUsuario", "@intfkEstado", state, "@intpkIdUsuario", idUsuario) > 0;
        }

        /// <summary>Changes the password of the company's users with that identification (employee's password recovery).</summary>
        [WebMethod]
        public bool ChangePasswordEmployee(int enterpriseId, string identify, string password)
        {
            return Ejecutar("UPDATE dbo.tblUsuariosClientes SET strClave = @strClave WHERE intfkIdEmpresa = @intfkIdEmpresa AND LTRIM(RTRIM(strCedula)) = @strCedula",
                "@strClave", new nEncriptaDesdencripta().Encriptar((password ?? "").Trim()), "@intfkIdEmpresa", enterpriseId, "@strCedula", (identify ?? "").Trim()) > 0;
        }

        private static DataTable ValidarLogueo(string nombre, string strUsuario, string strClave, int? idEmpresa)
        {
            string usuario = (strUsuario ?? "").Trim();
            string clave = new nEncriptaDesdencripta().Encriptar((strClave ?? "").Trim());

            DataRow usuarioValido = null;

            // By user name: the procedure's sign-in branch (user name and password, active users only).
            foreach (DataRow row in Procedimiento("IniciarSesion", usuario, clave, null, null).Rows)
            {
                if (Convert.ToInt32(row["intfkEstado"]) != EstadoUsuarioInactivo && (!idEmpresa.HasValue || Convert.ToInt32(row["intfkIdEmpresa"]) == idEmpresa.Value))
                {
                    usuarioValido = row;
                    break;
                }
            }

            // By identification: the (company's) users with that identification, same password, active.
            if (usuarioValido == null)
            {
                DataTable porCedula = idEmpresa.HasValue ? Procedimiento("ListarPorCedulaYEmpresa", null, null, usuario, idEmpresa) : Procedimiento("ListarPorCedula", null, null, usuario, null);
                foreach (DataRow row in porCedula.Rows)
                {
                    if (Convert.ToString(row["strClave"]) == clave && Convert.ToInt32(row["intfkEstado"]) != EstadoUsuarioInactivo)
                    {
                        usuarioValido = row;
                        break;
                    }
                }
            }

            DataTable respuesta = new DataTable(nombre);
            respuesta.Columns.Add("Validacion", typeof(bool));
            respuesta.Columns.Add("CodigoUsuario", typeof(string));
            if (usuarioValido != null)
            {
                respuesta.Rows.Add(true, usuarioValido["intpkIdUsuario"] + "/" + Convert.ToString(usuarioValido["strCedula"]).Trim());
            }
            else
            {
                respuesta.Rows.Add(false, "");
            }
            return respuesta;
        }

        /// <summary>Runs a parameterized statement on the central platform's data (name, value pairs) and returns its rows.</summary>
        private static DataTable Consulta(string nombre, string sql, params object[] parametros)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < parametros.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
                DataTable dt = new DataTable(nombre);
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        /// <summary>Runs a parameterized statement that writes (name, value pairs); the rows it touched.</summary>
        private static int Ejecutar(string sql, params object[] parametros)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                for (int i = 0; i < parametros.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
                cn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static DataTable Procedimiento(string operacion, string nombreUsuario, string clave, string cedula, int? idEmpresa)
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["strConexionMelleTia"].ConnectionString))
            using (SqlCommand cmd = new SqlCommand("UspTransaccionestblUsuariosClientes", cn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@Operacion", SqlDbType.VarChar, 50).Value = operacion;
                if (nombreUsuario != null)
                    cmd.Parameters.Add("@strNombreUsuario", SqlDbType.VarChar, 50).Value = nombreUsuario;
                if (clave != null)
                    cmd.Parameters.Add("@strClave", SqlDbType.VarChar, 50).Value = clave;
                if (cedula != null)
                    cmd.Parameters.Add("@strCedula", SqlDbType.VarChar).Value = cedula;
                if (idEmpresa.HasValue)
                    cmd.Parameters.Add("@intfkIdEmpresa", SqlDbType.Int).Value = idEmpresa.Value;

                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }
    }

    /// <summary>A profile and one of its forms, as the site's contract (wsMelleTia.Roles) carries them.</summary>
    public class Roles
    {
        public int IntpkIdRol { get; set; }
        public int IntfkIdAplicacion { get; set; }
        public int IntfkIdEmpresa { get; set; }
        public string StrNombre { get; set; }
        public string StrDescripcion { get; set; }
        public int IntfkEstado { get; set; }
        public int IntpkIdFormularioD { get; set; }
        public int BitIngresar { get; set; }
        public int BitExportar { get; set; }
    }

    /// <summary>A company user, as the site's contract (wsMelleTia.User) carries it.</summary>
    public class User
    {
        public int userId { get; set; }
        public int companyId { get; set; }
        public int rollId { get; set; }
        public string userName { get; set; }
        public bool isAdministrator { get; set; }
        public string identification { get; set; }
        public string names { get; set; }
        public string LastName { get; set; }
        public bool generate { get; set; }
        public bool cambioclave { get; set; }
        public string password { get; set; }
        public string email { get; set; }
        public int state { get; set; }
        public int sucursalId { get; set; }
    }

    /// <summary>A profile's special permission, as the site's contract (wsMelleTia.PermissionDetail) carries it.</summary>
    public class PermissionDetail
    {
        public int idPermissionDetail { get; set; }
        public int idRoll { get; set; }
        public int idPermission { get; set; }
        public bool activo { get; set; }
        public DateTime creationDate { get; set; }
        public string creationUser { get; set; }
        public DateTime modificationDate { get; set; }
        public string modificationUser { get; set; }
        public string valuePermission { get; set; }
    }
}
