/*
 * Serves a profiles page whose static web methods let the browser list, read and save roles, their
 * per-form access flags and their permission details through the wsMelleTia SOAP client. Each web
 * method first requires an "Empleado" session object, takes the company id from the session
 * (directly or through the gym record), and hands off to a static helper. Each helper opens its
 * own SOAP client, calls one query or save operation chosen by an action string, and maps the
 * returned DataTable rows into entity lists by column name or position. Saving a role runs in a
 * fixed order: a duplicate-name check on insert, the role insert or update, per-form flag upserts,
 * and finally a movement record with before and after JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using Newtonsoft.Json;
using Solnotra.NorriVo.wsMelleTia;
using System.Web.Services;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using Roles = NorriVo.Core.Entidades.Roles;
using PermissionDetail = Solnotra.NorriVo.wsMelleTia.PermissionDetail;


namespace Solnotra.NorriVo.Empleado.Seguridad
{
    public partial class Profiles : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {

        }
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Row shape sent to the page for one form of a role; every value is a string, and
        /// listFormularios fills the two flags with "SI" or "NO" rather than booleans.
        /// </summary>
        public class Formulario
        {
            /// <summary>
            /// Filled from the intpkIdFormulario column, so it carries the form's own key.
            /// </summary>
            public string intfkIdFormulario { get; set; }
            public string strDescripcion { get; set; }
            public string bitIngresar { get; set; }
            public string bitExportar { get; set; }

        }

        /// <summary>
        /// Reads every permission-detail row of a role through ConsultarPermisos with action
        /// "ListarPorRollId". Any exception, including a conversion error on a single row, is
        /// caught and the method returns null instead of a partial list.
        /// SavePermisionDetailInformation uses this list to find the rows it deletes.
        /// </summary>
        public static List<PermissionDetail> GetByRollIdList(int idRoll)
        {
            try
            {
                using (var sp = new wsMelleTiaSoapClient())
                {
                    var tbl_Roles = new DataTable("tbl_Roles");
                    // The using block disposes the table returned by the service, which replaces
                    // the empty one created on the line above.
                    using (tbl_Roles = sp.ConsultarPermisos(idRoll, "ListarPorRollId", "0", 0))
                    {
                        var temp = new List<PermissionDetail>();
                        foreach (DataRow item in tbl_Roles.Rows)
                        {
                            var temporal = new PermissionDetail();
                            // Columns are read by index, so the service must keep this order: 0
                            // detail id, 1 role id, 2 permission id, 3 active flag as text that
                            // Convert.ToBoolean accepts, such as "True" or "False".
                            temporal.idPermissionDetail = Convert.ToInt32(item[0].ToString());
                            temporal.idRoll = Convert.ToInt32(item[1].ToString());
                            temporal.idPermission = Convert.ToInt32(item[2].ToString());
                            temporal.activo = Convert.ToBoolean(item[3].ToString());
                            temp.Add(temporal);
                        }
                        return temp;
                    }
                }
            } 
            catch
            {
                return null;
            }

          

        }


        /// <summary>
        /// Builds the role drop-down for one company by listing every role of application 8 for
        /// that company and mapping intpkIdRol to Value and strNombre to Description, in the order
        /// the service returns them. Exceptions are rethrown to the calling web method.
        /// </summary>
        public static List<DropDownInfoEntity> GetRollInformationForDropDownList(int idEmpresa)
        {
            try
            {
                using (var sp = new wsMelleTiaSoapClient())
                {
                    var funciones = new Funciones();

                    var list = new List<DropDownInfoEntity>();
                    var tbl_Roles = new DataTable("tbl_Roles");
                    // The 8 is the same application id that SaveRollInformation gives to new
                    // roles, so roles created there appear in this list.
                    using (tbl_Roles = sp.ConsultarPerfiles(8, idEmpresa, "ListarTodosPorAplicacionEmpresa"))
                    {

                        foreach (DataRow item in tbl_Roles.Rows)
                        {
                            var temporal = new DropDownInfoEntity();
                            temporal.Value = Convert.ToInt32(item["intpkIdRol"].ToString());
                            temporal.Description = item["strNombre"].ToString();
                            list.Add(temporal);
                        }
                        return list;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Loads one role by id and company through action "ListarPorId" and copies the first row
        /// into a Roles entity. A null table returns an empty Roles object. A table with no rows
        /// makes Rows[0] throw IndexOutOfRangeException.
        /// </summary>
        public static Roles GetRollByIdAllInformation(int id, int idempresa)
        {
            using (var sp = new wsMelleTiaSoapClient())
            {
                var funciones = new Funciones();
                var roll = new Roles();
                var tbl_Roles = new DataTable("tbl_Roles");

                using (tbl_Roles = sp.ConsultarPerfiles(id, idempresa, "ListarPorId"))
                {
                    if (tbl_Roles != null)
                    {
                        roll.IntpkIdRol = Convert.ToInt32(tbl_Roles.Rows[0]["intpkIdRol"].ToString());
                        roll.IntfkIdAplicacion = Convert.ToInt32(tbl_Roles.Rows[0]["intfkIdAplicacion"].ToString());
                        roll.IntfkIdEmpresa = Convert.ToInt32(tbl_Roles.Rows[0]["intfkIdEmpresa"].ToString());
                        roll.StrNombre = tbl_Roles.Rows[0]["strNombre"].ToString();
                        roll.StrDescripcion = tbl_Roles.Rows[0]["strDescripcion"].ToString();
                    }
                    return roll;
                }
            }
        }

        /// <summary>
        /// Runs the same query as GetByRollIdList, but exceptions reach the caller and column 8 is
        /// also read into valuePermission, so every row must have at least nine columns.
        /// </summary>
        public static List<PermissionDetail> GetPermissionDetailByRollId(int idRoll)
        {
            using (var sp = new wsMelleTiaSoapClient())
            {
                var funciones = new Funciones();

                var list = new List<PermissionDetail>();
                var tbl_Roles = new DataTable("tbl_Roles");
                using (tbl_Roles = sp.ConsultarPermisos(idRoll, "ListarPorRollId","0",0))
                {
                    foreach (DataRow item in tbl_Roles.Rows)
                    {
                        var temporal = new PermissionDetail();
                        temporal.idPermissionDetail = Convert.ToInt32(item[0].ToString());
                        temporal.idRoll = Convert.ToInt32(item[1].ToString());
                        temporal.idPermission = Convert.ToInt32(item[2].ToString());
                        temporal.activo = Convert.ToBoolean(item[3].ToString());
                        // A database null arrives as DBNull.Value rather than null, and its
                        // ToString() is an empty string, so missing values become "" either way.
                        temporal.valuePermission = item[8] == null ? "" : item[8].ToString();
                        list.Add(temporal);
                    }
                    return list;
                }
            }
 
        }
        /// <summary>
        /// Lists the full permission catalogue from ConsultarPermisosDet, which takes no filter.
        /// Columns are read by position: 0 id, 1 name, 2 description, 7 category id, 8 type, 9
        /// category name; columns 3 to 6 are ignored.
        /// </summary>
        public static List<Permission> GetPermissionList()
        {
             using (var sp = new wsMelleTiaSoapClient())
            {
                var funciones = new Funciones();

                var list = new List<Permission>();
                var tbl_Roles = new DataTable("tbl_Roles");
                using (tbl_Roles = sp.ConsultarPermisosDet())
                {
                    foreach (DataRow item in tbl_Roles.Rows)
                    {
                        var temporal = new Permission();
                        temporal.idPermission = Convert.ToInt32(item[0].ToString());
                        temporal.name = item[1].ToString();
                        temporal.description = item[2].ToString();
                        temporal.idPermissionCategory = Convert.ToInt32(item[7].ToString());
                        temporal.typePermission = item[8].ToString();
                        temporal.permissionCategory = item[9].ToString();
                        list.Add(temporal);
                    }
                    return list;
                }
            }
  
        }




        /// <summary>
        /// Inserts or updates a role and its per-form flags, and returns the new id on insert or
        /// idRoll on update. idf holds the checked boxes and idnot the unchecked ones, each as
        /// comma-separated tokens "&lt;formId&gt;_puedeIngresar" or "&lt;formId&gt;_exportarExcel",
        /// for example "12_puedeIngresar,12_exportarExcel,15_puedeIngresar".
        /// </summary>
        public static int SaveRollInformation(int idRoll, string Name, string Descrip, int idEmpresa, string idf, string idnot)
        {
            int op = 0;
            using (var sp = new wsMelleTiaSoapClient())
            {
                // Only a new role (idRoll 0) is checked for a duplicate name. Both sides are
                // trimmed but the comparison is case-sensitive, so " Caja" matches an existing
                // "Caja" but "caja" does not.
                if (idRoll == 0)
                {
                    using (DataTable tbl_Roles = sp.ConsultarPerfiles(8, idEmpresa, "ListarTodosPorAplicacionEmpresa"))
                    {

                        if (tbl_Roles.Rows.Count > 0)
                        {
                            for (int i = 0; i < tbl_Roles.Rows.Count; i++)
                            {
                                if (Name.Trim() == tbl_Roles.Rows[i]["strNombre"].ToString().Trim())
                                {
                                    throw new Exception("Este nombre de perfil ya existe: " + Name);
                                }
                            }
                        }
                    }
                }

                wsMelleTia.Roles oFam = new wsMelleTia.Roles();
                // The returned object decides the branch below: IntpkIdRol 0 means insert, any
                // other value means update. The same object is then reused for every form-flag
                // call and for the after-image.
                oFam = sp.ConsultarPerfilesRoles(idRoll);
                // Created before any write, so the movement at the end can be logged under the
                // same company.
                MovementsBll movimientoBLL = new MovementsBll(idEmpresa);

                var objO = new ConvertEntityToJSON<wsMelleTia.Roles>();
                var datosAnteriores = string.Empty;
                var accion = "I";
                /*Todos los valores en vacio significa que debe insertar*/
                if (oFam.IntpkIdRol != 0)
                {
                    /* Guardar los datos que se modifican*/
                    if (oFam.IntfkIdEmpresa != idEmpresa)
                    {
                        // This throws before any write, so a role whose IntfkIdEmpresa differs
                        // from the caller's company is left unchanged and reported as not found.
                        throw new Exception("Perfil no encontrado: " + idRoll);
                    }
                    // The before-image is captured before the name and description are
                    // overwritten.
                    datosAnteriores = objO.GetJSONFromEntity(oFam);

                    oFam.IntfkIdAplicacion = oFam.IntfkIdAplicacion;
                    oFam.IntfkIdEmpresa = oFam.IntfkIdEmpresa;
                    oFam.StrNombre = Name;
                    oFam.StrDescripcion = Descrip;
                    oFam.IntfkEstado = oFam.IntfkEstado;
                    op = sp.ActGuardarPerfilesInt(oFam, "Actualizar");

                    // The update call's return value is replaced by idRoll, so the form-flag loops
                    // run for the existing role whenever idRoll is positive.
                    op = idRoll;
                    accion = "U";
                }
                else
                {
                    oFam.IntfkIdAplicacion = 8;//La aplicación gimsoft = 8
                    oFam.IntfkIdEmpresa = idEmpresa;
                    oFam.StrNombre = Name;
                    oFam.StrDescripcion = Descrip;
                    oFam.IntfkEstado = 13;//estado 13 = activo
                    // On insert, op holds whatever ActGuardarPerfilesInt returns. The flag loops
                    // run only when that value is positive, and it is also the method's return
                    // value.
                    op = sp.ActGuardarPerfilesInt(oFam, "Guardar");
                    accion = "I";
                }
                // RemoveEmptyEntries drops the empty tokens left by doubled or trailing commas, so
                // an empty idf or idnot gives an empty array and its loop is skipped.
                string[] f = idf.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] fFalse = idnot.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length > 0 && op > 0)
                {
                    for (int i = 0; i < f.Length; i++)
                    {
                        // Each token needs a numeric prefix and an underscore. A token like
                        // "abc_x" makes Convert.ToInt32 throw FormatException, and "12" with no
                        // suffix makes partes[1] throw IndexOutOfRangeException, after earlier
                        // tokens have already been written.
                        string[] partes = f[i].Split('_');
                        // For a checked entry box, the export flag comes from the same checked
                        // list: it is 1 if "<id>_exportarExcel" is also present. For example,
                        // "12_puedeIngresar,12_exportarExcel" writes 1 and 1 for form 12, and the
                        // exportarExcel token then writes the same pair again.
                        if (Convert.ToInt32(partes[0]) > 0 && partes[1] == "puedeIngresar")
                        {
                            oFam.BitIngresar = 1;
                            oFam.BitExportar = metodoObtenerExportarPorIngresar(f, Convert.ToInt32(partes[0]), true);
                            oFam.IntpkIdRol = op;
                            oFam.IntpkIdFormularioD = Convert.ToInt32(partes[0]);

                            // Works as an upsert: the update action runs first, and a false result
                            // triggers the insert action "GuardarDetalleRoll", whose own result is
                            // not checked.
                            bool actualizar = sp.ActGuardarPerfiles(oFam, "ActualizarFormulariosPermiso");
                            if (!actualizar)
                            {
                                bool insertar = sp.ActGuardarPerfiles(oFam, "GuardarDetalleRoll");
                            }

                        }
                        // The mirror case: a checked export box sets BitExportar to 1 and takes
                        // BitIngresar from whether "<id>_puedeIngresar" is also checked.
                        if (Convert.ToInt32(partes[0]) > 0 && partes[1] == "exportarExcel")
                        {
                            oFam.BitIngresar = metodoObtenerExportarPorIngresar2(f, Convert.ToInt32(partes[0]), true);
                            oFam.BitExportar = 1;
                            oFam.IntpkIdRol = op;
                            oFam.IntpkIdFormularioD = Convert.ToInt32(partes[0]);

                            bool actualizar = sp.ActGuardarPerfiles(oFam, "ActualizarFormulariosPermiso");
                            if (!actualizar)
                            {
                                bool insertar = sp.ActGuardarPerfiles(oFam, "GuardarDetalleRoll");
                            }

                        }
                    }
                }
                // Unchecked boxes are processed after checked ones. For example, idf
                // "12_puedeIngresar" with idnot "12_exportarExcel" first writes 1/0, then writes
                // 1/0 again, because the entry flag defaults to 1 in this pass.
                if (fFalse.Length > 0 && op > 0)
                {
                    for (int i = 0; i < fFalse.Length; i++)
                    {
                        string[] partes = fFalse[i].Split('_');
                        // With esActivo false, the helper inverts its defaults: the partner flag
                        // is 1 unless it is also unchecked. For example, idnot "12_puedeIngresar"
                        // alone writes 0/1, while "12_puedeIngresar,12_exportarExcel" writes 0/0.
                        if (Convert.ToInt32(partes[0]) > 0 && partes[1] == "puedeIngresar")
                        {
                            oFam.BitIngresar = 0;
                            oFam.BitExportar = metodoObtenerExportarPorIngresar(fFalse, Convert.ToInt32(partes[0]), false);
                            oFam.IntpkIdRol = op;
                            oFam.IntpkIdFormularioD = Convert.ToInt32(partes[0]);

                            bool actualizar = sp.ActGuardarPerfiles(oFam, "ActualizarFormulariosPermiso");
                            if (!actualizar)
                            {
                                bool insertar = sp.ActGuardarPerfiles(oFam, "GuardarDetalleRoll");
                            }

                        }
                        if (Convert.ToInt32(partes[0]) > 0 && partes[1] == "exportarExcel")
                        {
                            oFam.BitIngresar = metodoObtenerExportarPorIngresar2(fFalse, Convert.ToInt32(partes[0]), false);
                            oFam.BitExportar = 0;
                            oFam.IntpkIdRol = op;
                            oFam.IntpkIdFormularioD = Convert.ToInt32(partes[0]);

                            bool actualizar = sp.ActGuardarPerfiles(oFam, "ActualizarFormulariosPermiso");
                            if (!actualizar)
                            {
                                bool insertar = sp.ActGuardarPerfiles(oFam, "GuardarDetalleRoll");
                            }

                        }
                    }
                }

                // The after-image is the final state of oFam. After the loops, it also carries the
                // flags and form id of the last token processed.
                var newData = objO.GetJSONFromEntity(oFam);
                movimientoBLL.InsertMovement("Perfiles", "Perfiles", accion, idEmpresa, datosAnteriores, newData);
            }

            // The result is the inserted id, the existing idRoll, or 0 when the insert call
            // returned 0.
            return op;
        }

        /// <summary>
        /// Gives the export flag for idFormulario from a token list. With esActivo true it starts
        /// at 0 and becomes 1 if "&lt;id&gt;_exportarExcel" is in the list. With esActivo false it
        /// starts at 1 and becomes 0. Every token is scanned, and duplicates only set the same
        /// value again.
        /// </summary>
        private static int metodoObtenerExportarPorIngresar(string[] lista, int idFormulario, bool esActivo)
        {
            int intResultado = esActivo ? 0 : 1;

            for (int i = 0; i < lista.Length; i++)
            {
                string[] partes = lista[i].Split('_');
                if (partes[1] == "exportarExcel" && Convert.ToInt32(partes[0]) == idFormulario)
                {
                    intResultado = esActivo ? 1 : 0;
                }

            }
            return intResultado;
        }

        /// <summary>
        /// Same scan as metodoObtenerExportarPorIngresar but looks for "&lt;id&gt;_puedeIngresar",
        /// yielding the entry flag when an export token is being handled.
        /// </summary>
        private static int metodoObtenerExportarPorIngresar2(string[] lista, int idFormulario, bool esActivo)
        {
            int intResultado = esActivo ? 0 : 1;

            for (int i = 0; i < lista.Length; i++)
            {
                string[] partes = lista[i].Split('_');
                if (partes[1] == "puedeIngresar" && Convert.ToInt32(partes[0]) == idFormulario)
                {
                    intResultado = esActivo ? 1 : 0;
                }

            }
            return intResultado;
        }
        /// <summary>
        /// Replaces a role's permission details and then saves each supplied detail. When details
        /// are supplied, the existing rows are deleted one by one. When the list is empty, every
        /// row of idRoll is cleared in one call. A non-empty list takes the role whose rows are
        /// deleted from permissionDetails[0].idRoll, not from idRoll.
        /// </summary>
        public static bool SavePermisionDetailInformation(List<PermissionDetail> permissionDetails, string user, int idRoll)
        {

            #region Declaracion de Variables

            var isInsert = false;
            var funciones = new Funciones();
            var permissionDetailI = new List<PermissionDetail>();
            // One request object is reused for every delete and save. Fields not overwritten carry
            // over between calls; for example, idPermissionDetail from the last delete stays set
            // during the saves.
            var newPermissionDetail = new wsMelleTia.PermissionDetail();

            #endregion
            using (var sp = new wsMelleTiaSoapClient())
            {
                // The result is the last "Guardar" result whenever permissionDetails is non-empty,
                // and true when it is empty, since the else branch sets it and no saves follow.
                if (idRoll > 0)
                {
                    isInsert = true;
                }
                if (permissionDetails.Count > 0)
                {
                    // If GetByRollIdList fails, it returns null, and the foreach below then throws
                    // NullReferenceException.
                    permissionDetailI = GetByRollIdList(permissionDetails[0].idRoll);
                }

                if (permissionDetails.Count > 0)
                {
                    foreach (PermissionDetail item in permissionDetailI)
                    {
                        newPermissionDetail.idPermissionDetail = item.idPermissionDetail;
                        newPermissionDetail.idRoll = item.idRoll;
                        newPermissionDetail.idPermission = item.idPermission;
                        newPermissionDetail.activo = true;
                        newPermissionDetail.creationDate = DateTime.Now;
                        newPermissionDetail.creationUser = user;
                        newPermissionDetail.modificationDate = DateTime.Now;
                        newPermissionDetail.modificationUser = user;
                        // Each existing detail is removed by its idPermissionDetail through action
                        // "Eliminar".
                        sp.ActGuardarPermisos(newPermissionDetail, "Eliminar");
                        isInsert = true;
                    }
                }
                else
                {

                    newPermissionDetail.idRoll = idRoll;
                    newPermissionDetail.idPermission = idRoll;
                    newPermissionDetail.activo = true;
                    newPermissionDetail.creationDate = DateTime.Now;
                    newPermissionDetail.creationUser = user;
                    newPermissionDetail.modificationDate = DateTime.Now;
                    newPermissionDetail.modificationUser = user;
                    // An empty list clears every detail of idRoll in a single "EliminarTodo" call.
                    sp.ActGuardarPermisos(newPermissionDetail, "EliminarTodo");
                    isInsert = true;
                }




                foreach (PermissionDetail item in permissionDetails)
                {
                    newPermissionDetail.idRoll = item.idRoll;
                    newPermissionDetail.idPermission = item.idPermission;
                    newPermissionDetail.activo = true;
                    newPermissionDetail.creationDate = DateTime.Now;
                    newPermissionDetail.creationUser = user;
                    newPermissionDetail.modificationDate = DateTime.Now;
                    newPermissionDetail.modificationUser = user;
                    newPermissionDetail.valuePermission = item.valuePermission;
                    // Each save result replaces isInsert, so only the last save decides the
                    // returned value.
                    isInsert = sp.ActGuardarPermisos(newPermissionDetail, "Guardar");
                }
                return isInsert;
            }
        }

        /// <summary>
        /// Returns a role's forms with the entry and export flags converted to "SI" or "NO" for
        /// display. An empty table returns null rather than an empty list, and cargarFormularios
        /// passes that null straight to the client.
        /// </summary>
        public static List<Formulario> listFormularios(int idRoll)
        {
            using (var sp = new wsMelleTiaSoapClient())
            {

                var list = new List<Formulario>();
                var tbl_Roles = new DataTable("tbl_Roles");
                using (tbl_Roles = sp.consultaFormularioPerfiles(idRoll, "ListarFormularioPermiso"))
                {
                    if (tbl_Roles.Rows.Count == 0) return null;
                    foreach (DataRow item in tbl_Roles.Rows)
                    {
                        var temporal = new Formulario();
                        temporal.intfkIdFormulario = item["intpkIdFormulario"].ToString();
                        temporal.strDescripcion = item["strDescripcion"].ToString();
                        // Flags are parsed from the column text. "True" or "False" work, but a
                        // DBNull becomes "", and Convert.ToBoolean then throws FormatException.
                        if (Convert.ToBoolean(item["bitIngresar"].ToString()) == true)
                        {
                            temporal.bitIngresar = "SI";
                        }
                        else
                        {
                            temporal.bitIngresar = "NO";
                        }
                        if (Convert.ToBoolean(item["bitExportar"].ToString()) == true)
                        {
                            temporal.bitExportar = "SI";
                        }
                        else
                        {
                            temporal.bitExportar = "NO";
                        }
                        list.Add(temporal);
                    }
                    return list;
                }
            }

        }


        /// <summary>
        /// Throws "DedadSession" when there is no "Empleado" session. The company id used is the
        /// gym's IdMelleTia, looked up through the session's cdgimnasio, whereas SaveRoll uses the
        /// session's MELLETIA_EMPRESA.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntity> GetDropDownInformation()
        {
            ObjSession sm = new ObjSession();
            gim_gimnasio gimnasio = new gim_gimnasio();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DedadSession");
            GimnasioBll gymsoftBLL = new GimnasioBll(sm.cdgimnasio);


            gimnasio = gymsoftBLL.GetGymById(sm.cdgimnasio);
            int idempresa = Convert.ToInt32(gimnasio.IdMelleTia.ToString());

            return GetRollInformationForDropDownList(idempresa);
        }

        /// <summary>
        /// Uses the same session check and gym lookup as GetDropDownInformation, so the role query
        /// is limited to the gym's IdMelleTia company.
        /// </summary>
        [WebMethod]
        public static Roles GetRollById(int id)
        {
            ObjSession sm = new ObjSession();
            gim_gimnasio gimnasio = new gim_gimnasio();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DedadSession");
            GimnasioBll gymsoftBLL = new GimnasioBll(sm.cdgimnasio);



            gimnasio = gymsoftBLL.GetGymById(sm.cdgimnasio);
            int idempresa = Convert.ToInt32(gimnasio.IdMelleTia.ToString());

            return GetRollByIdAllInformation(id, idempresa);
        }


        /// <summary>
        /// Checks only that a session exists, because the permission catalogue is not filtered by
        /// company.
        /// </summary>
        [WebMethod]
        public static List<Permission> GetPermission()
        {
            ObjSession sm = new ObjSession();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DeadSession");
            return GetPermissionList();
        }

        /// <summary>
        /// Receives the role as a JSON string and parses it with JsonConvert into a dynamic object
        /// whose properties are read through .Value. The JSON must hold plain values for id, name,
        /// description, idfof and idnotfor, for example
        /// {"id":0,"name":"Caja","description":"","idfof":"12_puedeIngresar","idnotfor":""}. The
        /// company always comes from the session.
        /// </summary>
        [WebMethod]
        public static int SaveRoll(dynamic Roll)
        {
            ObjSession sm = new ObjSession();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DeadSession");

            Roll = JsonConvert.DeserializeObject(Roll);
            int idRoll = Convert.ToInt32(Roll.id.Value);
            string Name = Roll.name.Value.ToString();
            string Descrip = Roll.description.Value.ToString();
            int idempresa = sm.MELLETIA_EMPRESA;
            string idf = Roll.idfof.Value.ToString();
            string idnot = Roll.idnotfor.Value.ToString();
            return SaveRollInformation(idRoll, Name, Descrip, idempresa, idf, idnot);

        }

        /// <summary>
        /// Stamps the session's NombreUsuario as both creation and modification user on every
        /// deleted and saved detail.
        /// </summary>
        [WebMethod]
        public static bool SavePermissionDetail(List<PermissionDetail> Permissiondetail, int idRoll)
        {
            ObjSession sm = new ObjSession();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DeadSession");

            return SavePermisionDetailInformation(Permissiondetail, sm.NombreUsuario, idRoll);
        }

        /// <summary>
        /// After the session check, returns the role's details including valuePermission;
        /// exceptions from the service reach the client.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionDetailByRoll(int idRoll)
        {

            ObjSession sm = new ObjSession();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DeadSession");

            return GetPermissionDetailByRollId(idRoll);
        }

        /// <summary>
        /// Returns null rather than an empty list when the role has no forms, so the client must
        /// handle both.
        /// </summary>
        [WebMethod]
        public static List<Formulario> cargarFormularios(int idRoll)
        {
            List<Formulario> temp = new List<Formulario>();
            ObjSession sm = new ObjSession();
            sm = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (sm == null) throw new Exception("DeadSession");
            temp = listFormularios(idRoll);
            return temp;
        }




    }
}
