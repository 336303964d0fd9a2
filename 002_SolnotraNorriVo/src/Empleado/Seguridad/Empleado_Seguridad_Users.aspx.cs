/*
 * Serves the employee security page for managing application user accounts, handling page loads
 * and static page methods that client script calls. Each web method reads the ObjSession stored
 * under Session["Empleado"] and throws "DeadSession" when it is absent. It then hands off to a
 * static helper that queries the wsMelleTia SOAP client or the local BLL classes. Saving flows
 * from SaveUser into SaveUserInformation, which checks for duplicates, logs a movement with before
 * and after JSON, and syncs the user's branch-entry rows. Only then does it call
 * ActualizarUsuario. GetUSerInformation supplies the company check that updating, reading and
 * changing state rely on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Empleado.Seguridad
{
    public partial class Empleado_Seguridad_Users : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
        } 

        /// <summary>
        /// Runs on every request: it clears the hidden error field first so a message from an
        /// earlier postback is not shown again, and any exception is written into that field
        /// prefixed with "Error," instead of being thrown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError.Value = "";
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // Only on the first load does the page check for a session through
                    // RegistrarSesion; postbacks skip this check.
                    if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                    {
                        return;
                    }
                    
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Creates a user when userId is 0 and updates one otherwise, returning the service's
        /// ActualizarUsuario result. It returns false only when an existing user belongs to another
        /// company, and it throws on duplicate or conflicting users or a failed branch insert.
        /// SaveUser passes the session's cdgimnasio_MSW as both companyId and cdgimnasio_MSW.
        /// listSuc is a comma-separated list of branch IDs, or "0" to leave branch-entry rows
        /// untouched.
        /// </summary>
        public static bool SaveUserInformation(int userId, string userName, string password, int companyId, int rollId, string identification, int cdgym, int sucursal, bool cambioclave, int cdgimnasio_MSW, bool bitcambio,string listSuc)
        {
            Funciones funciones = new Funciones();
            wsMelleTia.User entity = new wsMelleTia.User();
            global::NorriVo.Core.Helpers.CryptoMD5 encriptar = new global::NorriVo.Core.Helpers.CryptoMD5();
            entity.userId = userId;
            string tipo = string.Empty;
            // The SOAP client is disposed when the using block ends, so every service call below
            // must happen inside it, including the final ActualizarUsuario.
            using (wsMelleTia.wsMelleTiaSoapClient ProxyUser = new wsMelleTia.wsMelleTiaSoapClient())
            {
                     SucursalesIngresoUsrBll BLLUser = new SucursalesIngresoUsrBll(cdgym);
                    DataTable dtSu = new DataTable("XD");
                    // The branch list is loaded once before branching because both the update and
                    // create paths walk its "ID" column to sync branch-entry rows for this
                    // identification.
                    dtSu = BLLUser.TablaSucursalIngresoUsuario(cdgym, identification, "Sucursales", "", 0, false, 0, 0);
                    #region Para cuando actualizan un usuario
                    //Actualizar
                    if (entity.userId != 0)
                    {
                        // Guards the update: the stored user's company, read back through
                        // GetUSerInformation, must equal the caller's cdgimnasio_MSW, otherwise
                        // nothing is written and false is returned.
                        if (GetUSerInformation(entity.userId).companyId != cdgimnasio_MSW)
                            return false;
                        List<DropDownInfoEntityString3> listaults = new List<DropDownInfoEntityString3>();

                        gim_empleados dtgym = new gim_empleados();
                        EmpleadosBll empleados = new EmpleadosBll(cdgym);
                        // Looks up every user in this company that carries the given
                        // identification, so the checks below can tell a rename of the same user
                        // apart from reassigning an employee who already has an account.
                        DataTable dtInformation = ProxyUser.getUserByCompanyEmployeID(cdgimnasio_MSW, identification, 8);
                        // More than one row falls through to the exception at the end of this
                        // block, so updates are refused whenever the identification is ambiguous.
                        if (dtInformation.Rows.Count <= 1)
                        {
                            // Proceeds when no user has this identification, or when the single
                            // match has the same user name ignoring case. For example, a stored
                            // "ana" matched against incoming "ANA" proceeds, while a stored "luis"
                            // throws the "no se le pude cambiar el empleado" exception.
                            if (dtInformation.Rows.Count == 0 || dtInformation.Rows[0]["strNombreUsuario"].ToString().ToUpper() == userName.ToUpper())
                            {
                                wsMelleTia.User UserOld = new wsMelleTia.User();
                                MovementsBll have = new MovementsBll(cdgym);
                                ConvertEntityToJSON<wsMelleTia.User> convert = new ConvertEntityToJSON<wsMelleTia.User>();
                                string EntityJSON = "";

                                // Builds a snapshot of the existing record purely for the movement
                                // log's "before" JSON; with no row, EntityJSON stays an empty
                                // string.
                                if (dtInformation != null && dtInformation.Rows.Count > 0)
                                {
                                    UserOld.companyId = Convert.ToInt32(dtInformation.Rows[0]["intfkIdEmpresa"].ToString());
                                    UserOld.rollId= Convert.ToInt32(dtInformation.Rows[0]["intfkIdRol"].ToString());
                                    UserOld.userName= dtInformation.Rows[0]["strNombreUsuario"].ToString();
                                    UserOld.isAdministrator= Convert.ToBoolean(dtInformation.Rows[0]["bitEsAdministrador"].ToString());
                                    UserOld.identification= dtInformation.Rows[0]["strCedula"].ToString();
                                    UserOld.names= dtInformation.Rows[0]["strNombres"].ToString();
                                    UserOld.LastName= dtInformation.Rows[0]["strApellidos"].ToString();
                                    UserOld.generate= Convert.ToBoolean(dtInformation.Rows[0]["bitGenero"].ToString());
                                    UserOld.cambioclave = false;
                                    UserOld.password = dtInformation.Rows[0]["strClave"].ToString();
                                    UserOld.email = dtInformation.Rows[0]["strCorreo"].ToString();
                                    UserOld.state = 17;
                                    // A null value, an empty string or the literal text "null" all
                                    // map to 0, and anything else is parsed as an integer. A
                                    // DBNull cell converts to "" and so also yields 0.
                                    UserOld.sucursalId = dtInformation.Rows[0]["intFkSucursal"] == null ? 0 : dtInformation.Rows[0]["intFkSucursal"].ToString() == "" ? 0: dtInformation.Rows[0]["intFkSucursal"].ToString() == "null" ? 0 : Convert.ToInt32(dtInformation.Rows[0]["intFkSucursal"].ToString());
                                    EntityJSON = convert.GetJSONFromEntity(UserOld);
                                }
                                // Names and email come from the local employee record rather than
                                // the request, so the employee must exist in this cdgym. LastName
                                // is the first and second surname joined by a single space.
                                dtgym = empleados.GetEmpleadoByIdentificacion(identification, cdgym);
                                entity.companyId = companyId;
                                entity.rollId = rollId;
                                entity.userName = userName;
                                entity.isAdministrator = false;
                                entity.identification = identification;
                                entity.names = dtgym.emp_nombre;
                                entity.LastName = dtgym.emp_primer_apellido + " " + dtgym.emp_segundo_apellido;
                                entity.generate = bitcambio;//Es el Cambio Genero
                                entity.cambioclave = cambioclave;
                                entity.password = password;
                                entity.email = dtgym.emp_mail;
                                entity.state = 17;
                                entity.sucursalId = sucursal;
                                tipo = "Actualizar";
                                string Entity = convert.GetJSONFromEntity(entity);
                                // The "U" movement is written before branches are synced and
                                // before the service update, so it is recorded even if a later
                                // step throws.
                                have.InsertMovement("Usuarios", "Usuarios", "U", cdgym, EntityJSON, Entity);
                                bool tipo1 = false;
                                // tipo1 is set only when listSuc is exactly "0", which skips the
                                // branch sync entirely; a value such as "05" has length 2 and is
                                // still processed.
                                if (listSuc.Length == 1)
                                {
                                    if (listSuc == "0")
                                    {
                                        tipo1 = true;
                                    }
                                }
                                if (!tipo1)
                                {
                                    if (dtSu != null && dtSu.Rows.Count > 0)
                                    {
                                        // For each branch, tipoy becomes true when its ID appears
                                        // in listSuc. A one-character list is compared directly,
                                        // and longer lists are split on commas and trimmed. For
                                        // example, "2, 5" enables branches 2 and 5 and disables
                                        // every other listed branch.
                                        for (int i = 0; i < dtSu.Rows.Count; i++)
                                        {
                                            bool tipoy = false;
                                            string SucPos = dtSu.Rows[i]["ID"].ToString();
                                            if (listSuc.Length == 1)
                                            {
                                                if (SucPos.Trim() == listSuc.Trim())
                                                {
                                                    tipoy = true;
                                                }
                                            }
                                            else
                                            {
                                                string[] ids = listSuc.Split(',');
                                                for (int o = 0; o < ids.Length; o++)
                                                {
                                                    if (SucPos.Trim() == ids[o].Trim())
                                                    {
                                                        tipoy = true; break;
                                                    }
                                                }
                                            }

                                            User_Branches_Entry lds = new User_Branches_Entry();
                                            // An existing entry is updated with the new flag. A
                                            // missing one is inserted through the "Insert" action,
                                            // and an empty result throws, which stops before
                                            // ActualizarUsuario while entries already updated in
                                            // this loop stay changed.
                                            lds = BLLUser.Get_User_Branches_Entry(cdgym, identification, Convert.ToInt32(dtSu.Rows[i]["ID"].ToString()));
                                            if (lds != null)
                                            {
                                                lds.state = tipoy;
                                                BLLUser.Update(lds);
                                            }
                                            else
                                            {
                                                DataTable entrar = new DataTable();
                                                entrar = BLLUser.TablaSucursalIngresoUsuario(cdgym, identification, "Insert", "", Convert.ToInt32(dtSu.Rows[i]["ID"].ToString()), tipoy, 0, 0);
                                                if (entrar == null || entrar.Rows.Count == 0)
                                                {
                                                    throw new Exception("No se puedo relacionar la sucursal de ingreso al usuario: " + userName);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The same service method handles create and update, and the tipo
                                // text "Actualizar" selects the update.
                                return ProxyUser.ActualizarUsuario(entity, tipo);
                            }
                            throw new Exception("Este usuario: " + userName + " no se le pude cambiar el empleado ya que el empleado ya tiene usuario creado.");
                        }
                        throw new Exception("Existen varios usuarios creados con la identificación:" + identification + " por lo cual no se permite actualizar.");
                    }
                    #endregion

                    #region Para los que crean usuario
                    //Guardar
                    else { 

                    gim_empleados dtgym = new gim_empleados();
                        EmpleadosBll empleados = new EmpleadosBll(cdgym);
                        // Creation requires that no user in this company has this identification
                        // and that the user name is free. The identification check runs first, so
                        // when both collide the employee message is the one thrown.
                        DataTable Cedula = ProxyUser.ConsultarUsuarioPoridEmpresa(cdgimnasio_MSW, identification, "ListarPorCedulaYEmpresa");
                        if (Cedula.Rows.Count == 0)
                        {
                            DataTable usuario = ProxyUser.ConsultarUsuarioPoridEmpresa(cdgimnasio_MSW, userName, "ListarPorUsuarioYEmpresa");
                            if (usuario.Rows.Count == 0)
                            {

                                dtgym = empleados.GetEmpleadoByIdentificacion(identification, cdgym);
                                entity.companyId = companyId;
                                entity.rollId = rollId;
                                entity.userName = userName;
                                entity.isAdministrator = false;
                                entity.identification = identification;
                                entity.names = dtgym.emp_nombre;
                                entity.LastName = dtgym.emp_primer_apellido + " " + dtgym.emp_segundo_apellido;
                                entity.generate = bitcambio;//El Cambio Gerenero
                                entity.cambioclave = cambioclave;
                                entity.password = password;
                                entity.email = dtgym.emp_mail;
                                entity.state = 17;
                                entity.sucursalId = sucursal;
                                // The id is forced to 0 so the service sees a new record together
                                // with tipo "Guardar".
                                entity.userId = 0;
                                tipo = "Guardar";
                                MovementsBll have = new MovementsBll(cdgym);
                                ConvertEntityToJSON<wsMelleTia.User> convert = new ConvertEntityToJSON<wsMelleTia.User>();
                                string EntityOld = string.Empty;
                                string Entity = convert.GetJSONFromEntity(entity);
                                // An "I" movement has no previous state, so the old JSON is an
                                // empty string.
                                have.InsertMovement("Usuarios", "Usuarios", "I", cdgym, EntityOld, Entity);
                                // This branch sync mirrors the update path line for line,
                                // including the "0" skip and the comma matching, so a change to
                                // one copy must be repeated in the other.
                                bool tipo1 = false;
                                if (listSuc.Length == 1)
                                {
                                    if (listSuc == "0")
                                    {
                                        tipo1 = true;
                                    }
                                }
                                if (!tipo1)
                                {
                                    if (dtSu != null && dtSu.Rows.Count > 0)
                                    {
                                        for (int i = 0; i < dtSu.Rows.Count; i++)
                                        {
                                            bool tipoy = false;
                                            string SucPos = dtSu.Rows[i]["ID"].ToString();
                                            if (listSuc.Length == 1)
                                            {
                                                if (SucPos.Trim() == listSuc.Trim())
                                                {
                                                    tipoy = true;
                                                }
                                            }
                                            else
                                            {
                                                string[] ids = listSuc.Split(',');
                                                for (int o = 0; o < ids.Length; o++)
                                                {
                                                    if (SucPos.Trim() == ids[o].Trim())
                                                    {
                                                        tipoy = true; break;
                                                    }
                                                }
                                            }

                                            User_Branches_Entry lds = new User_Branches_Entry();
                                            lds = BLLUser.Get_User_Branches_Entry(cdgym, identification, Convert.ToInt32(dtSu.Rows[i]["ID"].ToString()));
                                            if (lds != null)
                                            {
                                                lds.state = tipoy;
                                                BLLUser.Update(lds);
                                            }
                                            else
                                            {
                                                DataTable entrar = new DataTable();
                                                entrar = BLLUser.TablaSucursalIngresoUsuario(cdgym, identification, "Insert", "", Convert.ToInt32(dtSu.Rows[i]["ID"].ToString()), tipoy, 0, 0);
                                                if (entrar == null || entrar.Rows.Count == 0)
                                                {
                                                    throw new Exception("No se puedo relacionar la sucursal de ingreso al usuario: " + userName);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Returns the service result for the create, selected by tipo
                                // "Guardar".
                                return ProxyUser.ActualizarUsuario(entity, tipo);
                            }
                            else
                            {
                                throw new Exception("Este usuario: " + userName + " ya se encuentra creado");
                            }
                        }
                        else
                        {
                            throw new Exception("Este empleado ya tiene creado usuario");
                        }
                    }
                    #endregion
            }
        }

        /// <summary>
        /// Fetches a user by id from the service and maps the first row into a core User entity.
        /// Empty integer fields become 0 and the password is trimmed, while inactiveDate is always
        /// set to the current time rather than read. When no row comes back, the entity is returned
        /// with none of its fields assigned here. SaveUserInformation, GetUser and ChangeState all
        /// compare its companyId against the session.
        /// </summary>
        public static global::NorriVo.Core.Entidades.User GetUSerInformation(int userId)
        {
            Funciones funciones = new Funciones();
            global::NorriVo.Core.Entidades.User user = new global::NorriVo.Core.Entidades.User();
            using (wsMelleTia.wsMelleTiaSoapClient proxyUser = new wsMelleTia.wsMelleTiaSoapClient())
            {
                DataTable dtUserInformation = new DataTable("tbl_xd");
                global::NorriVo.Core.Entidades.User entity = new global::NorriVo.Core.Entidades.User();
                // The using disposes the DataTable returned by the service once the entity has
                // been filled.
                using (dtUserInformation = proxyUser.ConsultarDatosClientePorId(userId))
                {
                    global::NorriVo.Core.Helpers.CryptoMD5 encriptar = new global::NorriVo.Core.Helpers.CryptoMD5();
                    if (dtUserInformation.Rows.Count != 0)
                    {
                        entity.userId = dtUserInformation.Rows[0]["intpkIdUsuario"].ToString()!="" ? Convert.ToInt32(dtUserInformation.Rows[0]["intpkIdUsuario"].ToString()) : 0; ;
                        entity.companyId = dtUserInformation.Rows[0]["intpkIdEmpresa"].ToString() != "" ? Convert.ToInt32(dtUserInformation.Rows[0]["intpkIdEmpresa"].ToString()) : 0;
                        entity.rollId = dtUserInformation.Rows[0]["intpkIdRol"].ToString() != "" ? Convert.ToInt32(dtUserInformation.Rows[0]["intpkIdRol"].ToString()) : 0;
                        entity.userName = dtUserInformation.Rows[0]["strNombreUsuario"].ToString();
                        entity.isAdministrator = Convert.ToBoolean(dtUserInformation.Rows[0]["bitEsAdministrador"].ToString());
                        entity.identification = dtUserInformation.Rows[0]["strCedula"].ToString();
                        entity.names = dtUserInformation.Rows[0]["strNombres"].ToString();
                        entity.LastName = dtUserInformation.Rows[0]["strApellidos"].ToString();
                        entity.generate = Convert.ToBoolean(dtUserInformation.Rows[0]["bitGenero"].ToString());
                        entity.password = dtUserInformation.Rows[0]["strClave"].ToString().Trim();
                        entity.email = dtUserInformation.Rows[0]["strCorreo"].ToString();
                        entity.inactiveDate = DateTime.Now;
                        entity.state = dtUserInformation.Rows[0]["intfkEstado"].ToString() != "" ? Convert.ToInt32(dtUserInformation.Rows[0]["intfkEstado"].ToString()) : 0;
                        entity.sucursalId = dtUserInformation.Rows[0]["intFkSucursal"].ToString() != "" ? Convert.ToInt32(dtUserInformation.Rows[0]["intFkSucursal"].ToString()) : 0;
                    }
                    return entity;
                }
            }
        }

        /// <summary>
        /// Passes the state change straight to the service and returns its result; the company
        /// check is done by the caller ChangeState.
        /// </summary>
        public static bool ChangeStateUser(int userId, int state)
        {
            using (wsMelleTia.wsMelleTiaSoapClient ProxyUser = new wsMelleTia.wsMelleTiaSoapClient())
            {
                return ProxyUser.CambiarEstadoUsuario(userId, state);
            }
        }

        /// <summary>
        /// Row shape for the user grid, returned to client script by GetAllUser; State and roll
        /// hold display text, not ids.
        /// </summary>
        public class lsUsers
        {
            public string employeID { get; set; } 
            public int UserId { get; set; } 
            public string User { get; set; } 
            public string Names { get; set; } 
            public string LastName { get; set; } 
            public string State { get; set; } 
            public string roll { get; set; }
        }

        /// <summary>
        /// Maps every user the service returns for the given company id into a grid row, reading
        /// the state and role names directly from the strEstado and strNombreRol columns. The fixed
        /// 8 is passed through to the service unchanged, and an empty table yields an empty list.
        /// </summary>
        public static List<lsUsers> GetAllUserList(int IdMelleTia)
        {
            Funciones funciones = new Funciones();
            List<lsUsers> userInformation = new List<lsUsers>();
            using (wsMelleTia.wsMelleTiaSoapClient ProxyUser = new wsMelleTia.wsMelleTiaSoapClient())
            {
                using (DataTable dtUserInformation = ProxyUser.getUsersByCompanyApplication(IdMelleTia, 8))
                {
                    foreach (DataRow item in dtUserInformation.Rows)
                    {
                        var entityUserGrid = new lsUsers();
                        entityUserGrid.UserId = Convert.ToInt32(item["intpkIdUsuario"].ToString());
                        entityUserGrid.User = item["strNombreUsuario"].ToString();
                        entityUserGrid.Names = item["strNombres"].ToString();
                        entityUserGrid.LastName = item["strApellidos"].ToString();
                        entityUserGrid.State = item["strEstado"].ToString();
                        entityUserGrid.roll = item["strNombreRol"].ToString();
                        entityUserGrid.employeID = item["strCedula"].ToString();
                        userInformation.Add(entityUserGrid);
                    }

                    return userInformation;
                }
            }
        }

        /// <summary>
        /// Returns the branch drop-down entries straight from SucursalesBll for the given cdgym,
        /// with no mapping here.
        /// </summary>
        public static List<DropDownInfoEntityString> GetAllHeadOffice(int cdgym)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> headOffices = new List<DropDownInfoEntityString>();
            SucursalesBll objsu = new SucursalesBll(cdgym);
            headOffices = objsu.GetDropDownListInfo(cdgym);
            return headOffices;
        }

        /// <summary>
        /// Loads the roles for the given company through the "ListarTodosPorAplicacionEmpresa"
        /// action and maps intpkIdRol and strNombre into integer-valued drop-down entries.
        /// </summary>
        public static List<DropDownInfoEntity> GetRollInformationForDropDownList(int IdEmpresa)
        {
            using (wsMelleTia.wsMelleTiaSoapClient ProxyUser = new wsMelleTia.wsMelleTiaSoapClient())
            {
                Funciones funciones = new Funciones();
                List<DropDownInfoEntity> dropDownList = new List<DropDownInfoEntity>();
                DataTable dtRolls = new DataTable("tbl_Roles");
                using (dtRolls = ProxyUser.ConsultarPerfiles(8, IdEmpresa, "ListarTodosPorAplicacionEmpresa"))
                {
                    foreach (DataRow item in dtRolls.Rows)
                    {
                        var entityDropDown = new DropDownInfoEntity();
                        entityDropDown.Value = Convert.ToInt32(item["intpkIdRol"].ToString());
                        entityDropDown.Description = item["strNombre"].ToString();
                        dropDownList.Add(entityDropDown);
                    }

                    return dropDownList;
                }
            }
        }

        /// <summary>
        /// Columns are read by position, so the first column of the active-employee query becomes
        /// the value and the second becomes the description; reordering that query's columns would
        /// swap them.
        /// </summary>
        public static List<DropDownInfoEntityString> GetAllEmployeesForDropDownList(int cdgym)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> dropDownListEmployees = new List<DropDownInfoEntityString>();
            EmpleadosBll empleados = new EmpleadosBll(cdgym);
            DataTable dtEmployee = empleados.GetListadoEmpleadosActivosOrderByName(cdgym);
            foreach (DataRow item in dtEmployee.Rows)
            {
                var entityDropDown = new DropDownInfoEntityString();
                entityDropDown.Value = item[0].ToString();
                entityDropDown.Description = item[1].ToString();
                dropDownListEmployees.Add(entityDropDown);
            }

            return dropDownListEmployees;
        }

        /// <summary>
        /// Uses the same "Sucursales" query that SaveUserInformation runs, so the ID values sent to
        /// the client are the ones later matched against listSuc. INGRESA is passed through as text
        /// in Value1, and an empty or null table yields an empty list.
        /// </summary>
        public static List<DropDownInfoEntityString3> GetAllBranchesEntry(int cdgym,string idusuario)
        {
            SucursalesIngresoUsrBll objsu = new SucursalesIngresoUsrBll(cdgym);
            DataTable dtgimnasio = new DataTable("XD");
            
                dtgimnasio = objsu.TablaSucursalIngresoUsuario(cdgym, idusuario, "Sucursales", "", 0,false,0,0);
           

            List<DropDownInfoEntityString3> Get = new List<DropDownInfoEntityString3>();
            if (dtgimnasio != null && dtgimnasio.Rows.Count > 0)
            {
                for (int i = 0; i < dtgimnasio.Rows.Count; i++)
                {
                    
                        DropDownInfoEntityString3 dds = new DropDownInfoEntityString3();
                        dds.Description = dtgimnasio.Rows[i]["DESCRIPCION"].ToString();
                        dds.Value = dtgimnasio.Rows[i]["ID"].ToString();
                        dds.Value1 = dtgimnasio.Rows[i]["INGRESA"].ToString();
                        Get.Add(dds);
                    
                }
            }

            return Get;
        }

        /// <summary>
        /// The service is keyed by the gym's IdMelleTia, so the session's cdgimnasio is first
        /// resolved to a gym record through GimnasioBll. The catch rethrows, so client script
        /// receives any failure, including "DeadSession".
        /// </summary>
        [WebMethod]
        public static List<lsUsers> GetAllUser()
        {
            try
            {
                var objSession = new ObjSession();
               gim_gimnasio gimnasio = new gim_gimnasio();
                objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                    throw new Exception("DeadSession");
                GimnasioBll objSucs = new GimnasioBll(objSession.cdgimnasio);
                gimnasio = objSucs.GetGymById(objSession.cdgimnasio);
                int IdMelleTia = Convert.ToInt32(gimnasio.IdMelleTia.ToString());
                return GetAllUserList(IdMelleTia);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns active employees of the session's gym for the employee drop-down.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetEmployees()
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            return GetAllEmployeesForDropDownList(objSession.cdgimnasio);
        }


        /// <summary>
        /// Resolves IdMelleTia from the session's gym the same way GetAllUser does before loading
        /// the roles.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntity> GetRollInformation()
        {
            var objSession = new ObjSession();
            gim_gimnasio gimnasio = new gim_gimnasio();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                    
                    if (objSession == null)
                        throw new Exception("DeadSession");
                    GimnasioBll objSucs = new GimnasioBll(objSession.cdgimnasio);
                    gimnasio = objSucs.GetGymById(objSession.cdgimnasio);
                    int IdMelleTia = Convert.ToInt32(gimnasio.IdMelleTia.ToString());
                    return GetRollInformationForDropDownList(IdMelleTia);


        }

        /// <summary>
        /// Returns the session gym's branches for the branch drop-down.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> GetHeadOffice()
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            return GetAllHeadOffice(objSession.cdgimnasio);
        }

        /// <summary>
        /// Returns every branch together with its INGRESA value for the given user identification
        /// within the session's gym.
        /// </summary>
        [WebMethod]
        public static   List<DropDownInfoEntityString3> GetSucursalesUser(string idusuario)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            return GetAllBranchesEntry(objSession.cdgimnasio,idusuario);
        }

        /// <summary>
        /// Parses the posted value with JsonConvert into a dynamic object and reads each property
        /// through its Value. userId and bitcambio are passed to Convert directly without .Value.
        /// The company arguments and cdgym come from the session, not the payload, so the client
        /// cannot choose which company the user is saved under.
        /// </summary>
        [WebMethod]
        public static bool SaveUser(object User)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            User = JsonConvert.DeserializeObject((dynamic)User);
            return SaveUserInformation(
                Convert.ToInt32(((dynamic)User).userId),
                ((dynamic)User).userName.Value.ToString(),
                ((dynamic)User).password.Value.ToString(),
                objSession.cdgimnasio_MSW,
                Convert.ToInt32(((dynamic)User).rollId.Value),
                ((dynamic)User).identification.Value.ToString(),
                objSession.cdgimnasio,
                Convert.ToInt32(((dynamic)User).sucursal.Value),
                Convert.ToBoolean(((dynamic)User).cambioclave.Value),
                objSession.cdgimnasio_MSW,
                 Convert.ToBoolean(((dynamic)User).bitcambio),
                ((dynamic)User).List_idSuc.Value

            );
        }

        /// <summary>
        /// Returns an empty User instead of throwing when the user belongs to another company, and
        /// it nulls the password before returning so the stored value is not sent to the client.
        /// </summary>
        [WebMethod]
        public static global::NorriVo.Core.Entidades.User GetUser(int UserId)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DeadSession");
            global::NorriVo.Core.Entidades.User user = GetUSerInformation(UserId);
            if (user.companyId != objSession.cdgimnasio_MSW)
                return new global::NorriVo.Core.Entidades.User();
            user.password = null;
            return user;
        }

        /// <summary>
        /// Refuses with false when the user's company, read through GetUSerInformation, differs
        /// from the session's cdgimnasio_MSW; otherwise the state value is passed through
        /// unchanged.
        /// </summary>
        [WebMethod]
        public static bool ChangeState(int UserId, int state)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                throw new Exception("DedadSession");
            if (GetUSerInformation(UserId).companyId != objSession.cdgimnasio_MSW)
                return false;
            return ChangeStateUser(UserId, state);

        }
    }
}
