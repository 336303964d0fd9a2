/*
 * Backs the commercial activities page. Its WebMethod endpoints read the logged-in employee from
 * the "Empleado" session entry, return null when that entry is missing, and otherwise pass the
 * session's gym code to private helpers. selectHeaderActivities2 checks the date range, runs the
 * spCargarRegistroActividades_Enc2 stored procedure on a connection built from the gym's data
 * context, and maps each row into an encabezadoActividades header holding one counter per activity
 * state. filtersActivitiesModule turns a list of requested filter names into key/value option
 * lists, each loaded for the gym through the business-layer services. ConsultarInformeDeMedicion
 * parses a JSON payload and hands it on together with the gym code.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the option lists for the requested filter controls; only each entry's name is
        /// read, and any values it carries are replaced by freshly loaded ones.
        /// </summary>
        private static List<eFiltersActivity> filtersActivitiesModule(List<eFiltersActivity> obj, int cdgimnasio)
        {
            // The result holds one entry per recognised input name, in input order; an empty input
            // list gives an empty result.
            List<eFiltersActivity> arrFilter = new List<eFiltersActivity>();

            // Each entry triggers its own lookup, so a name that appears twice is loaded twice and
            // appears twice in the output.
            foreach (eFiltersActivity ele in obj)
            {
                // Names that match no case are dropped silently, so a control whose name is
                // missing here gets no entry at all and keeps whatever options the page already
                // had.
                switch (ele.name)
                {
                    case "ddl_cli_sucursal":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listSucursales(cdgimnasio) });
                        break;
                    case "ddl_cli_sexo":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listSexos(cdgimnasio) });
                        break;
                    // The name is matched exactly as written, spelling included, so the client
                    // must send this same spelling.
                    case "ddl_cli_hobies":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listHobbies(cdgimnasio) });
                        break;
                    case "ddl_cli_profesion":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listProfesion(cdgimnasio) });
                        break;
                    case "ddl_cli_empresa":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listEmpresas(cdgimnasio) });
                        break;
                    case "ddl_cli_barrio":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listBarrios(cdgimnasio) });
                        break;
                    case "ddl_cli_objetivos":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listObjetivos(cdgimnasio) });
                        break;
                    case "ddl_cli_referidos":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listReferidos(cdgimnasio) });
                        break;
                    case "ddl_cli_hijosDesde":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listNHijosDesde(cdgimnasio) });
                        break;
                    case "ddl_cli_hijosHasta":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listNHijosHasta(cdgimnasio) });
                        break;
                    case "ddl_cli_eps":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listEps(cdgimnasio) });
                        break;
                    case "ddl_cli_dia":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listDia(cdgimnasio) });
                        break;
                    case "ddl_cli_anio":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listAnio(cdgimnasio) });
                        break;
                    case "ddl_cli_grupo":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listGrupo(cdgimnasio) });
                        break;
                    case "ddl_cli_subgrupo":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listSubGrupo(cdgimnasio) });
                        break;
                    // The client, prospect and visitor campaign filters all share listCampanias,
                    // so their options are identical.
                    case "ddl_cli_campania":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listCampanias(cdgimnasio) });
                        break;
                    case "ddl_pro_tipo_actividad":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listTipoActividad(cdgimnasio) });
                        break;
                    case "ddl_pro_responsable":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listResponsables(cdgimnasio) });
                        break;
                    case "ddl_pro_prioridad":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listPrioridad(cdgimnasio) });
                        break;
                    case "ddl_pro_campania":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listCampanias(cdgimnasio) });
                        break;
                    case "ddl_pro_plantilla":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listPlantillas(cdgimnasio) });
                        break;
                    case "ddl_cli_como_supo":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listComoSupo(cdgimnasio) });
                        break;
                    case "ddl_vis_sucursal":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listSucursales(cdgimnasio) });
                        break;
                    case "ddl_vis_campania":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listCampanias(cdgimnasio) });
                        break;
                    case "ddl_vis_como_supo":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listComoSupo(cdgimnasio) });
                        break;
                    // This case and cmbCategoria both draw on listCategorias.
                    case "ddl_pro_categoria":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listCategorias(cdgimnasio) });
                        break;
                    case "cmbCategoria":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listCategorias(cdgimnasio) });
                        break;
                    case "cmbComercialConActividadesProgramadas":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listComercialesConActividadesProgramadas(cdgimnasio) });
                        break;
                    // Unlike ddl_pro_tipo_actividad, this one uses listTipoActividad2, which
                    // leaves out the "Whatsapp" type.
                    case "cmbTipoActividad":
                        arrFilter.Add(new eFiltersActivity { name = ele.name, values = listTipoActividad2(cdgimnasio) });
                        break;
                }
            }
            return arrFilter;
        }
        /// <summary>
        /// Maps each campaign category of the gym to a pair whose key is the numeric id as text and
        /// whose value is the description.
        /// </summary>
        private static List<EKeyValue> listCategorias(int cdgimnasio)
        {
            List<EKeyValue> lisCategorias = new List<EKeyValue>();
            // A new business-layer service is created on every call, so nothing is cached between
            // requests.
            var servicieM = new ModComProgramActividadBll(cdgimnasio);
            List<gim_ModCom_Categoria_Campanias_CRM> list = servicieM.GetListaProgramActCategorias(cdgimnasio);
            foreach (var item in list)
            {
                lisCategorias.Add(
                    new EKeyValue
                    {
                        key = item.id.ToString(),
                        value = item.descripcion,
                    }
                );
            }
            return lisCategorias;
        }
        /// <summary>
        /// Lists the commercial employees returned by listComercialesConActividadesProgramadas. The
        /// key is the employee identification, not the internal employee code.
        /// </summary>
        private static List<EKeyValue> listComercialesConActividadesProgramadas(int cdgimnasio)
        {
            List<EKeyValue> lisComerciales = new List<EKeyValue>();
            var servicieM = new ModComProgramActividadBll(cdgimnasio);
            List<gim_empleados> list = servicieM.listComercialesConActividadesProgramadas(cdgimnasio);
            foreach (var item in list)
            {
                lisComerciales.Add(
                    new EKeyValue
                    {
                        key = item.emp_identifi.ToString(),
                        value = (item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido),
                    }
                );
            }
            return lisComerciales;
        }
        /// <summary>
        /// Same mapping as the activity-type lookup, except that one type is skipped.
        /// </summary>
        private static List<EKeyValue> listTipoActividad2(int cdgimnasio)
        {
            List<EKeyValue> lisTipoActividad = new List<EKeyValue>();
            var servicioM = new ModComTiposActividadBll();
            List<gim_ModCom_tipoActividades> list = servicioM.GetTipoActividadesByGym(cdgimnasio);
            foreach (var item in list)
            {
                // The comparison trims spaces but is case-sensitive. " Whatsapp " is skipped while
                // "WhatsApp" or "whatsapp" stays in the list.
                if (item.ModCom_tiac_descripcion.ToString().Trim()!="Whatsapp")
                {
                    lisTipoActividad.Add(
                   new EKeyValue
                   {
                       key = item.ModCom_tiac_codigo.ToString(),
                       value = item.ModCom_tiac_descripcion,
                   }
                    );
                }
                
            }
            return lisTipoActividad;
        }
        /// <summary>
        /// Page method for the activity header grid. The three combo arguments must not be null,
        /// because the helper calls ToString on each of them.
        /// </summary>
        [WebMethod]
        public static List<encabezadoActividades> selectHeaderActivities2(string cmbCategoria, string cmbComercialConActividadesProgramadas, string  cmbTipoActividad, string txtfechadesde, string txtfechahasta)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing session returns null to the client rather than an empty list, so the
            // client must treat null as "no data".
            if (objSession == null)
            {
                return null;
            }
            else
            {
                return selectEncabezadoActividades2(objSession.cdgimnasio, cmbCategoria, cmbComercialConActividadesProgramadas, cmbTipoActividad, txtfechadesde, txtfechahasta);
            }
        }
        /// <summary>
        /// Runs the header query and converts each row. It returns null both when the procedure
        /// yields no rows and when the session check upstream fails.
        /// </summary>
        private static List<encabezadoActividades> selectEncabezadoActividades2(int cdgimnasio, string cmbCategoria, string cmbComercialConActividadesProgramadas, string cmbTipoActividad, string txtfechadesde, string txtfechahasta)
        {
            var objSession = new ObjSession();
            // The session is read again because the employee identification is needed further down
            // for the non-manager filter.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            using (var conexion = new AbstractEntityDataContext(cdgimnasio))
            {
                // The LINQ data context is used only to obtain the gym's connection string. The
                // query itself goes through plain ADO.NET on a separate SqlConnection.
                var Conectar = conexion.Connection.ConnectionString;
                using (var cmd = new SqlConnection(Conectar).CreateCommand())
                {
                    // Empty strings mean "no bound" and are what the procedure receives when a
                    // date is not supplied.
                    string filtrofechadeDesde = string.Empty;
                    string filtrofechahasta = string.Empty;
                    // Both dates default to now, so an empty "hasta" field is treated as today in
                    // the range check below.
                    DateTime f = DateTime.Now;
                    DateTime ff = DateTime.Now;
                    if (txtfechadesde.Trim() != "")
                    {
                        // Convert.ToDateTime uses the server's current culture, and text it cannot
                        // parse throws a FormatException back to the caller.
                        f = Convert.ToDateTime(txtfechadesde);
                        // In a custom format the "/" is replaced by the current culture's date
                        // separator, so the string sent may be, for example, yyyy-MM-dd.
                        filtrofechadeDesde = f.ToString("yyyy/MM/dd");
                    }
                    if (txtfechahasta.Trim() != "")
                    {
                        ff = Convert.ToDateTime(txtfechahasta);
                        filtrofechahasta = ff.ToString("yyyy/MM/dd");
                    }
                    //validar fecha de inicio
                    if (txtfechadesde.Trim() != "")
                    {
                        // Only dates are compared, not times. With "desde" set and "hasta" empty,
                        // a "desde" later than today throws, because ff is still now.
                        if (f.Date > ff.Date)
                        {
                            throw new Exception("La fecha desde no puede ser mayor de la fecha hasta");
                        }
                    }
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "spCargarRegistroActividades_Enc2";
                    // A timeout of zero means the command waits with no limit.
                    cmd.CommandTimeout = 0;
                    // The gym code is given as a string to an Int parameter, and ADO.NET converts
                    // it when the command runs.
                    cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();
                    cmd.Parameters.Add("@cmbCategoria", SqlDbType.VarChar, 100).Value = cmbCategoria.ToString();
                    cmd.Parameters.Add("@cmbComercialConActividadesProgramadas", SqlDbType.VarChar, 100).Value = cmbComercialConActividadesProgramadas.ToString();
                    cmd.Parameters.Add("@cmbTipoActividad", SqlDbType.VarChar, 100).Value = cmbTipoActividad.ToString();
                    // The null test never matters, since both filter strings start out empty and
                    // are only ever set to formatted dates.
                    if (filtrofechadeDesde != null && filtrofechadeDesde != "")
                    {
                        cmd.Parameters.Add("@filtrofechadesde", SqlDbType.VarChar, 100).Value = filtrofechadeDesde.ToString();
                    }
                    else
                    {
                        cmd.Parameters.Add("@filtrofechadesde", SqlDbType.VarChar, 100).Value = "";
                    }

                    if (filtrofechahasta != null && filtrofechahasta != "")
                    {
                        cmd.Parameters.Add("@filtrofechahasta", SqlDbType.VarChar, 100).Value = filtrofechahasta.ToString();
                    }
                    else
                    {
                        cmd.Parameters.Add("@filtrofechahasta", SqlDbType.VarChar, 100).Value = "";
                    }
                    // @empleado is added only for non-managers, and only when the session
                    // identification resolves to an employee of this gym. Otherwise the command
                    // runs with exactly the same parameters as for a manager.
                    if (!EsGerente()) //Si no es gerente el Comercial solo le muestro sus actividades
                    {
                        var empleadosBiz = new EmpleadosBll(cdgimnasio);
                        var comercialSession = empleadosBiz.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objSession.IdentificacionUsuario);
                        if (comercialSession != null)
                        {
                            cmd.Parameters.Add("@empleado", SqlDbType.Int).Value = comercialSession.cdempleado;
                        }
                    }
                    var dataTable = new DataTable();
                    // The connection was never opened explicitly. SqlDataAdapter.Fill opens a
                    // closed connection itself and closes it again once it has finished.
                    new SqlDataAdapter(cmd).Fill(dataTable);
                    cmd.Connection.Close();
                    var lstInformeActividades = new List<encabezadoActividades>();
                    // An empty result set returns null, not an empty list, which matches the null
                    // returned for a missing session.
                    if (dataTable.Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        // Each numeric column maps through ToString. A DBNull gives "" and so
                        // becomes 0, while non-numeric text throws. The properties errorEnvio and
                        // enProceso are filled from the columns "Fallidas" and "Procesando".
                        foreach (DataRow dr in dataTable.Rows)
                        {
                            lstInformeActividades.Add(new encabezadoActividades
                            {
                                intID = Convert.ToInt32(dr["intID"].ToString() == "" ? "0" : dr["intID"].ToString()),
                                tipoActividad = dr["TipoActividad"].ToString(),
                                actividad = dr["Actividad"].ToString(),
                                fecha = dr["Fecha"].ToString(),
                                hora = dr["Hora"].ToString(),
                                tiempo = dr["Tiempo"].ToString(),
                                alertar = dr["Alertar"].ToString(),
                                plantilla = dr["Plantilla"].ToString(),
                                responsable = dr["Responsable"].ToString(),
                                pendientes = Convert.ToInt32(dr["Pendientes"].ToString() == "" ? "0" : dr["Pendientes"].ToString()),
                                realizadas = Convert.ToInt32(dr["Realizadas"].ToString() == "" ? "0" : dr["Realizadas"].ToString()),
                                incumplidas = Convert.ToInt32(dr["Incumplidas"].ToString() == "" ? "0" : dr["Incumplidas"].ToString()),
                                pospuestas = Convert.ToInt32(dr["Pospuestas"].ToString() == "" ? "0" : dr["Pospuestas"].ToString()),
                                anuladas = Convert.ToInt32(dr["Anuladas"].ToString() == "" ? "0" : dr["Anuladas"].ToString()),
                                vencidas = Convert.ToInt32(dr["Vencidas"].ToString() == "" ? "0" : dr["Vencidas"].ToString()),
                                porVencer = Convert.ToInt32(dr["PorVencer"].ToString() == "" ? "0" : dr["PorVencer"].ToString()),
                                errorEnvio = Convert.ToInt32(dr["Fallidas"].ToString() == "" ? "0" : dr["Fallidas"].ToString()),
                                enProceso = Convert.ToInt32(dr["Procesando"].ToString() == "" ? "0" : dr["Procesando"].ToString())
                            });
                        }
                        return lstInformeActividades;
                    }
                }
            }
        }
        /// <summary>
        /// Page method for the measurement report. It takes the filter criteria as a single JSON
        /// string.
        /// </summary>
        [WebMethod]
        public static List<encabezadoInformeDeMedicion> ConsultarInformeDeMedicion(string datos)
        {
            var objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // As with the header method, a missing session returns null.
                return null;
            }
            else
            {
                dynamic structDeserializeObject;
                // When no target type is given, Json.NET returns a JToken, such as a JObject for a
                // JSON object. Malformed JSON throws before any query is made.
                structDeserializeObject = JsonConvert.DeserializeObject(datos);
                List<encabezadoInformeDeMedicion> consulta = new List<encabezadoInformeDeMedicion>();
                // Because the second argument is dynamic, the compiler resolves the two-argument
                // ConsultarInformeDeMedicion overload at run time, using the runtime type of the
                // parsed token.
                consulta = ConsultarInformeDeMedicion(objSession.cdgimnasio, structDeserializeObject);
                // A null result and an empty result both reach the client as null.
                if (consulta != null && consulta.Count > 0)
                {
                    return consulta;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
