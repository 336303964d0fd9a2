/*
 * Builds the lookup lists and activity data for a commercial activity follow-up screen, using
 * static helpers that read the logged-in employee from the session key "Empleado". EsGerente
 * decides the scope of every list and query: a manager sees all responsibles and runs the stored
 * procedures without an employee filter, while anyone else is limited to their own employee code
 * through an @empleado parameter. Activity headers come from spCargarRegistroActividades_Enc and
 * detail rows from spCargarRegistroActividades_Det. Pending and postponed rows are colored by
 * comparing their date with DateTime.Now, using a two-day warning window. saveActividades updates
 * one detail row in a transaction, moving its date when it is postponed, and then inserts a
 * movement row that getMvtoActividad later reads back as history.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {


        /// <summary>
        /// Nothing runs on load; the static helpers below take their context from
        /// HttpContext.Current and their arguments, not from page state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Looks up the session employee by the session's gym code and identification and reads
        /// bitEsGerente from the first match only. An empty result or a null flag both give false.
        /// The session must hold an ObjSession under "Empleado"; if it does not, objSession is null
        /// and reading cdgimnasio throws.
        /// </summary>
        private static bool EsGerente()
        {
            bool EsGerente = false;

            ObjSession objSession = new ObjSession();
            // The freshly created ObjSession is replaced at once by the session value, so only the
            // cast result is ever used.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            EmpleadosBll empleadosBll = new EmpleadosBll(objSession.cdgimnasio);


            List<gim_empleados> Empleado = empleadosBll.GetEmpleadoPorCedulaGimnasio(objSession.cdgimnasio, objSession.IdentificacionUsuario);

            if (Empleado.Count > 0)
            {
                if (Empleado[0].bitEsGerente.HasValue)
                {
                    EsGerente = Empleado[0].bitEsGerente.Value;
                }
            }

            return EsGerente;
        }


        private static List<EKeyValue> listResponsables(int cdgimnasio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            List<EKeyValue> strResponsables = new List<EKeyValue>();

            EmpleadosBll empleadosBll = new EmpleadosBll(cdgimnasio);
            if (EsGerente())
            {

                List<vw_ListaProfesores> profesores = empleadosBll.GetProfesoresOrdenNombre(cdgimnasio);
                if (profesores != null)
                {
                    foreach (var item in profesores)
                    {
                        strResponsables.Add(new EKeyValue() { key = item.cdempleado.ToString(), value = item.nombre });
                    }
                }
                strResponsables.Insert(0, new EKeyValue() { key = "TODOS", value = "TODOS" });
            }
            else
            {
                gim_empleados empleado = empleadosBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objSession.IdentificacionUsuario);
                if (empleado != null)
                {
                    // The display name joins three name parts with spaces. A null surname part
                    // concatenates as empty, so a person with no second surname gets a trailing
                    // space, for example "Ana Ruiz ".
                    strResponsables.Add(new EKeyValue() { key = empleado.cdempleado.ToString(), value = empleado.emp_nombre + " " + empleado.emp_primer_apellido + " " + empleado.emp_segundo_apellido });
                }
                strResponsables.Insert(0, new EKeyValue() { key = "TODOS", value = "TODOS" });
            }
            return strResponsables;
        }

        private static List<EKeyValue> listEstados(int cdgimnasio)
        {
            List<EKeyValue> strEstados = new List<EKeyValue>();

            ModComEstadosBll modComEstadosBll = new ModComEstadosBll();

            List<gim_ModCom_estados> listEstados = modComEstadosBll.GetModComEstadosByGym(cdgimnasio);

            foreach (var item in listEstados)
            {
                strEstados.Add(new EKeyValue() { key = item.ModCom_es_codigo.ToString(), value = item.ModCom_es_descripcion });
            }
            strEstados.Insert(0, new EKeyValue() { key = "TODOS", value = "TODOS" });


            return strEstados;
        }

        private static List<EKeyValue> listEstadosModal(int cdgimnasio)
        {
            List<EKeyValue> strEstados = new List<EKeyValue>();

            ModComEstadosBll modComEstadosBll = new ModComEstadosBll();

            List<gim_ModCom_estados> listEstados = modComEstadosBll.GetModComEstadosByGym(cdgimnasio);

            foreach (var item in listEstados)
            {
                strEstados.Add(new EKeyValue() { key = item.ModCom_es_codigo.ToString(), value = item.ModCom_es_descripcion });
            }
            strEstados.Insert(0, new EKeyValue() { key = "-1", value = "SELECCIONE" });


            return strEstados;
        }

        /// <summary>
        /// Builds the activity type filter, keyed by ModCom_tiac_codigo, with "TODAS" first.
        /// </summary>
        private static List<EKeyValue> listTipoActividad(int cdgimnasio)
        {
            List<EKeyValue> strTipoActividad = new List<EKeyValue>();

            ModComTiposActividadBll modComTipoActividadesBll = new ModComTiposActividadBll();

            List<gim_ModCom_tipoActividades> listTypes = modComTipoActividadesBll.GetTipoActividadesByGym(cdgimnasio);

            foreach (var item in listTypes)
            {
                // The exclusion compares the trimmed description exactly and is case-sensitive. "
                // Whatsapp " is dropped, but "WhatsApp" would stay in the list.
                if (item.ModCom_tiac_descripcion.ToString().Trim() != "Whatsapp") {
                    strTipoActividad.Add(new EKeyValue() { key = item.ModCom_tiac_codigo.ToString(), value = item.ModCom_tiac_descripcion });
                }
            }
            strTipoActividad.Insert(0, new EKeyValue() { key = "TODAS", value = "TODAS" });

            return strTipoActividad;
        }

        private static List<datosFiltrados> filtrarActividades(int idActividad, int cdgimnasio)
        {
            using (var ctx = new AbstractEntityDataContext())
            {
                using (var cmd = new SqlConnection(((System.Data.Linq.DataContext)ctx).Connection.ConnectionString).CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "spCargarRegistroActividades_Det";
                    // A CommandTimeout of 0 removes the time limit, so a slow procedure blocks the
                    // request until it finishes.
                    cmd.CommandTimeout = 0;
                    // The gym code is passed as text to an Int parameter; ADO.NET converts it to
                    // an int when the command executes.
                    cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();
                    cmd.Parameters.Add("@codactividad", SqlDbType.Int).Value = idActividad;
                    var sqlAdapter = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    sqlAdapter.Fill(dt);
                    cmd.Connection.Close();
                    List<datosFiltrados> datos = new List<datosFiltrados>();
                    if (dt.Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        string colorfila;
                        foreach (DataRow fila in dt.Rows)
                        {
                            // The date goes through ToString and is parsed back with the current
                            // culture, so both steps must use the same culture or the conversion
                            // fails.
                            var fecha = Convert.ToDateTime(fila["dtmFecha"].ToString());
                            if (fila["intEstado"].ToString() == "1" || fila["intEstado"].ToString() == "4") //Pendientes o pospuestas, Amarillo o Rojo con 48 horas para ser vencidas
                            {
                                // Example with the time now at 10:00: a pending row due at 09:00
                                // the same day is "danger", one due 30 hours later is "warning"
                                // because it falls inside now plus two days, and one due three
                                // days later is "none". DateTime.Now is read anew in each
                                // comparison.
                                if (fecha < DateTime.Now)
                                {
                                    colorfila = "danger";
                                }
                                else if (fecha >= DateTime.Now && fecha <= DateTime.Now.AddDays(2))
                                {
                                    colorfila = "warning";
                                }
                                else
                                {
                                    colorfila = "none";
                                }
                            }
                            else
                            if (fila["intEstado"].ToString() == "2") //Realizadas
                            {
                                colorfila = "success";
                            }
                            else if (fila["intEstado"].ToString() == "7") //Anuladas
                            {
                                colorfila = "anulated";
                            }
                            else
                            {
                                colorfila = "none";
                            }

                            // Convert.ToInt32 on a DBNull value throws, so the procedure must
                            // return values in intIDTipoActividad, intIDResponsable and IDEnc for
                            // every row.
                            datos.Add(new datosFiltrados()
                            {
                                strCodigo = fila["IntID"].ToString(),
                                strFecha = fila["dtmFecha"].ToString(),
                                strActividad = fila["TipoActividad"].ToString(),
                                strEstado = fila["strEstado"].ToString(),
                                strTipoCliente = fila["strTipo"].ToString(),
                                strIdentificacion = fila["strCliIdentifi"].ToString(),
                                strCliente = fila["strNombre"].ToString(),
                                strTelefono = fila["telefonoCliente"].ToString(),
                                strCelular = fila["celularCliente"].ToString(),
                                strEmail = fila["emailCliente"].ToString(),
                                strResponsable = fila["strNombreEmp"].ToString(),
                                strFechaCreacion = fila["dtmfechaCreacion"].ToString(),
                                strColorFila = colorfila,
                                inttipoActividad = Convert.ToInt32(fila["intIDTipoActividad"]),
                                intIDResponsable = Convert.ToInt32(fila["intIDResponsable"]),
                                IDEnc = Convert.ToInt32(fila["IDEnc"])
                            });




                        }
                        return datos;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the movement history of one program activity through
        /// MvtoActividadBll.GetAllByintID and maps each row to a MvtoActividad. The result is never
        /// null: when there are no rows, it is empty. filtrarActividadesPorTipoVenc uses its Count
        /// to set boolHistorial.
        /// </summary>
        private static List<MvtoActividad> getMvtoActividad(int Id)
        {
            List<tbl_MvtoActividad> strFiltroBusquueda = new List<tbl_MvtoActividad>();


            MvtoActividadBll mvtoActividadBll = new MvtoActividadBll();
            DataTable dtMvtoActividad = new DataTable();

            // The empty DataTable created above is replaced by the one returned here; a null
            // return would make the foreach throw.
            dtMvtoActividad = mvtoActividadBll.GetAllByintID(Id);

            List<MvtoActividad> MvtoActividad = new List<MvtoActividad>();

            foreach (DataRow fila in dtMvtoActividad.Rows)
            {
                MvtoActividad registro = new MvtoActividad();
                registro.FechaCreacion = fila["datFechaCreacion"].ToString();
                // cdempleado must hold a number; a DBNull value becomes "" and Convert.ToInt32
                // throws on it.
                registro.Empleado = Convert.ToInt32(fila["cdempleado"].ToString());
                registro.Resultado = fila["strResultado"].ToString() != "" ? fila["strResultado"].ToString() : "";
                // A null estado turns into "" through ToString and maps to 0 instead of throwing.
                registro.idEstado = fila["estado"].ToString() != "" ? Convert.ToInt32(fila["estado"].ToString()) : 0;
                registro.Estado = fila["ModCom_es_descripcion"].ToString();
                // Convert.ToBoolean on text accepts only "True" or "False" (any case), so a null
                // bitRenueva, which becomes "", throws a FormatException.
                registro.Renueva = Convert.ToBoolean(fila["bitRenueva"].ToString()) ? "Si" : "No";
                registro.Porque = fila["strPorque"].ToString();
                registro.IdMvtoActividad = Convert.ToInt32(fila["intMvto_Actividad"].ToString());
                registro.FkIdModComProgram = Convert.ToInt32(fila["intFkIdModComProgramaActividad"].ToString());
                // Kept as text; it is an empty string when the movement was not a postponement,
                // because saveActividades stores null then.
                registro.dtmFechaPospuesta = fila["dtmFechaPospuesta"].ToString();

                MvtoActividad.Add(registro);
            }

            return MvtoActividad;
        }

        /// <summary>
        /// This is an instance method because it needs ClientScript. On failure it registers a
        /// startup script that calls abrirError and then rethrows, so the caller still receives the
        /// exception. The message is JavaScript-encoded so that quotes in it cannot break the
        /// single-quoted argument.
        /// </summary>
        gim_ModComProgramActividad actividadActual(int intID)
        {
            try
            {
                ModComProgramActividadBll mvtoActividadBll = new ModComProgramActividadBll();
                return mvtoActividadBll.GetByintID(intID);
            }
            catch (Exception ex)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                throw ex;
            }
        }

        private static List<datosFiltrados> DetalleActividad(string strIdAct, int cdgimnasio)
        {
            using (var ctx = new AbstractEntityDataContext())
            {
                using (var cmd = new SqlConnection(((System.Data.Linq.DataContext)ctx).Connection.ConnectionString).CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "spCargarRegistroActividades_Det";
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();
                    cmd.Parameters.Add("@codactividadDet", SqlDbType.Int).Value = strIdAct.Trim();
                    var sqlAdapter = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    sqlAdapter.Fill(dt);
                    cmd.Connection.Close();
                    List<datosFiltrados> datos = new List<datosFiltrados>();
                    if (dt.Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        foreach (DataRow fila in dt.Rows)
                        {

                            datos.Add(new datosFiltrados()
                            {
                                strIdentificacion = fila["strCliIdentifi"].ToString(),
                                strCodigo = fila["intID"].ToString(),
                                strActividad = fila["Actividad"].ToString(),
                                strCliente = fila["strNombre"].ToString(),
                                strTelefono = fila["telefonoCliente"].ToString(),
                                strCelular = fila["celularCliente"].ToString(),
                                strEmail = fila["emailCliente"].ToString(),
                                strFecha = fila["dtmFecha"].ToString(),
                                strFechaCreacion = fila["dtmfechaCreacion"].ToString(),
                                strResponsable = fila["strNombreEmp"].ToString(),
                                strResultado = fila["strresultado"].ToString(),
                                strEstado = fila["strEstado"].ToString(),
                                strTipoCliente = fila["strTipo"].ToString(),
                                inttipoActividad = Convert.ToInt32(fila["intIDTipoActividad"]),
                            });




                        }
                        return datos;
                    }
                }
            }
        }

        /// <summary>
        /// Runs spCargarRegistroActividades for the gym and keeps only the pending or postponed
        /// rows that match the requested due filter. A non-manager is limited to their own employee
        /// code. idtipov 1 keeps overdue rows and marks them "danger". idtipov 2 keeps rows due
        /// within the next two days and marks them "warning". The data context is built with the
        /// gym code here, while the detail queries use the parameterless constructor.
        /// </summary>
        private static List<datosFiltrados> filtrarActividadesPorTipoVenc(int idtipov, int cdgimnasio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];


            using (var ctx = new AbstractEntityDataContext(cdgimnasio))
            {
                using (var cmd = new SqlConnection(((System.Data.Linq.DataContext)ctx).Connection.ConnectionString).CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "spCargarRegistroActividades";
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();


                    // EsGerente reads the session again and queries the employee once more, so
                    // each call repeats that lookup.
                    if (!EsGerente())
                    {
                        EmpleadosBll empleadosBll = new EmpleadosBll(cdgimnasio);
                        gim_empleados empleado = empleadosBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objSession.IdentificacionUsuario);

                        cmd.Parameters.Add("@empleado", SqlDbType.Int).Value = empleado.cdempleado;
                    }
                    var sqlAdapter = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    sqlAdapter.Fill(dt);
                    cmd.Connection.Close();
                    List<datosFiltrados> datos = new List<datosFiltrados>();
                    if (dt.Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        foreach (DataRow fila in dt.Rows)
                        {

                            datosFiltrados dat = new datosFiltrados();
                            dat.strIdentificacion = fila["cli_identifi"].ToString();
                            dat.strCodigo = fila["intID"].ToString();
                            dat.strActividad = fila["Actividad"].ToString();
                            dat.strCliente = fila["strNombre"].ToString();
                            dat.strTelefono = fila["telefonoCliente"].ToString();
                            dat.strCelular = fila["celularCliente"].ToString();
                            dat.strEmail = fila["emailCliente"].ToString();
                            dat.strFecha = fila["dtmfechaComprom"].ToString();
                            dat.strFechaCreacion = fila["dtmfechaCreacion"].ToString();
                            dat.strObjetivo = fila["strObjetivo"].ToString();
                            dat.strResponsable = fila["strNombreEmp"].ToString();
                            dat.strResultado = fila["strresultado"].ToString();
                            dat.strEstado = fila["strEstado"].ToString();
                            dat.strTipoCliente = fila["strTipo"].ToString();
                            // The commitment date is parsed for every row before any filtering, so
                            // a row with an unparseable dtmfechaComprom throws even if it would
                            // have been skipped.
                            var FechaActividad = Convert.ToDateTime(dat.strFecha);
                            dat.inttipoActividad = Convert.ToInt32(fila["inttipoActividad"]);
                            dat.boolHistorial = false;
                            // For types 1 and 2, each row triggers one extra history query through
                            // getMvtoActividad, so the cost grows with the row count.
                            // boolHistorial becomes true once at least one movement exists.
                            if (dat.inttipoActividad == 1 || dat.inttipoActividad == 2)
                            {
                                List<MvtoActividad> lstHistorial = new List<MvtoActividad>();
                                lstHistorial = getMvtoActividad(Convert.ToInt32(dat.strCodigo));      
                                if (lstHistorial.Count > 0)
                                {
                                    dat.boolHistorial = true;
                                }
                            }

                            // The default is overwritten for every row that gets added, so a
                            // returned row always carries "danger" or "warning".
                            dat.strColorFila = "none";


                            // Rows in other states are never added. With any idtipov other than 1
                            // or 2, the method returns null at the first pending or postponed row.
                            // If no such row exists, it returns an empty list instead.
                            if (fila["Estado"].ToString() == "1" || fila["Estado"].ToString() == "4") //Pendientes o pospuestas, Amarillo o Rojo con 48 horas para ser vencidas
                            {
                                //Vencidas
                                if (idtipov == 1)
                                {
                                    if (FechaActividad < DateTime.Now)
                                    {
                                        dat.strColorFila = "danger";
                                        datos.Add(dat);
                                    }
                                }
                                //Por vencer
                                else if (idtipov == 2)
                                {
                                    if (FechaActividad >= DateTime.Now && FechaActividad <= DateTime.Now.AddDays(2))
                                    {
                                        dat.strColorFila = "warning";
                                        datos.Add(dat);
                                    }
                                }
                                else
                                {
                                    return null;
                                }
                            }
                        }
                        return datos;
                    }
                }
            }
        }

        private static List<encabezadoActividades> selectEncabezadoActividades(int cdgimnasio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            using (var ctx = new AbstractEntityDataContext(cdgimnasio))
            {
                using (var cmd = new SqlConnection(((System.Data.Linq.DataContext)ctx).Connection.ConnectionString).CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText = "spCargarRegistroActividades_Enc";
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();

                    if (!EsGerente())
                    {
                        EmpleadosBll empleadosBll = new EmpleadosBll(cdgimnasio);
                        gim_empleados empleado = empleadosBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objSession.IdentificacionUsuario);

                        if (empleado != null)
                        {
                            cmd.Parameters.Add("@empleado", SqlDbType.Int).Value = empleado.cdempleado;
                        }
                    }

                    var sqlAdapter = new SqlDataAdapter(cmd);
                    var dt = new DataTable();
                    sqlAdapter.Fill(dt);
                    cmd.Connection.Close();
                    List<encabezadoActividades> datosActividades = new List<encabezadoActividades>();
                    if (dt.Rows.Count == 0)
                    {
                        return null;
                    }
                    else
                    {
                        foreach (DataRow fila in dt.Rows)
                        {
                            // Blank values are turned into "0" before Convert.ToInt32. For
                            // example, a DBNull Pendientes becomes "" and then 0, while "5"
                            // becomes 5. Two result columns map to differently named fields:
                            // Fallidas fills errorEnvio and Procesando fills enProceso.
                            datosActividades.Add(new encabezadoActividades()
                            {
                                intID = Convert.ToInt32(fila["intID"].ToString() == "" ? "0" : fila["intID"].ToString()),
                                tipoActividad = fila["TipoActividad"].ToString(),
                                actividad = fila["Actividad"].ToString(),
                                fecha = fila["Fecha"].ToString(),
                                hora = fila["Hora"].ToString(),
                                tiempo = fila["Tiempo"].ToString(),
                                alertar = fila["Alertar"].ToString(),
                                plantilla = fila["Plantilla"].ToString(),
                                responsable = fila["Responsable"].ToString(),
                                pendientes = Convert.ToInt32(fila["Pendientes"].ToString() == "" ? "0" : fila["Pendientes"].ToString()),
                                realizadas = Convert.ToInt32(fila["Realizadas"].ToString() == "" ? "0" : fila["Realizadas"].ToString()),
                                incumplidas = Convert.ToInt32(fila["Incumplidas"].ToString() == "" ? "0" : fila["Incumplidas"].ToString()),
                                pospuestas = Convert.ToInt32(fila["Pospuestas"].ToString() == "" ? "0" : fila["Pospuestas"].ToString()),
                                anuladas = Convert.ToInt32(fila["Anuladas"].ToString() == "" ? "0" : fila["Anuladas"].ToString()),
                                vencidas = Convert.ToInt32(fila["Vencidas"].ToString() == "" ? "0" : fila["Vencidas"].ToString()),
                                porVencer = Convert.ToInt32(fila["PorVencer"].ToString() == "" ? "0" : fila["PorVencer"].ToString()),
                                errorEnvio = Convert.ToInt32(fila["Fallidas"].ToString() == "" ? "0" : fila["Fallidas"].ToString()),
                                enProceso = Convert.ToInt32(fila["Procesando"].ToString() == "" ? "0" : fila["Procesando"].ToString())

                            });
                        }
                        return datosActividades;
                    }
                }
            }
        }

        /// <summary>
        /// Reads bitEnProceso for the header that matches both the id and the gym. A missing header
        /// gives false. Only the first row is read. GetBoolean throws if the column holds NULL. The
        /// connection is closed on every path, and the using block disposes it in any case.
        /// </summary>
        private static bool ActividadEnProceso(int idAct,int cdgimnasio)
        {
            using (var ctx = new AbstractEntityDataContext())
            {
                using (var objConn = new SqlConnection(((System.Data.Linq.DataContext)ctx).Connection.ConnectionString))
                {
                    try
                    {
                        objConn.Open();
                        string strQuery = String.Format(@"SELECT bitEnProceso FROM gim_ModCom_Enc
                                                    WHERE intID = '{0}' AND cdgimnasio = '{1}' ", idAct, cdgimnasio);

                        SqlCommand cmd = new SqlCommand(strQuery, objConn);
                        SqlDataReader reader = cmd.ExecuteReader();
                        if (reader.Read())
                        {
                            bool enProceso = reader.GetBoolean(reader.GetOrdinal("bitEnProceso"));
                            reader.Close();
                            objConn.Close();
                            return enProceso;
                        }
                        else
                        {
                            objConn.Close();
                            return false;

                        }
                    }
                    catch (Exception ex)
                    {
                        objConn.Close();
                        throw ex;
                    }
                }
                    
            }
        }

        /// <summary>
        /// Updates one detail row and its state, result, renewal flag and reason inside a
        /// transaction. The row is touched only if its header belongs to the given gym, so an id
        /// from another gym updates nothing and no error is raised. State 4 also moves the row's
        /// date. After the commit, a movement row is inserted through MvtoActividadBll outside the
        /// transaction, so a failure there leaves the update in place. The method returns true
        /// whenever no exception is thrown.
        /// </summary>
        private static bool saveActividades(seguimientoAct objSeguimiento, int cdgimnasio)
        {

            SqlTransaction objTrans;
            Nullable<DateTime> fechaPospuesta = null;

            using (var ctx = new AbstractEntityDataContext())
            {
                using (var objConn = new SqlConnection(((System.Data.Linq.DataContext)ctx).Connection.ConnectionString))
                {
                    objConn.Open();
                    // Every command below must be created with objTrans, because SqlClient rejects
                    // a command on a connection with a pending transaction unless the command is
                    // enlisted in it.
                    objTrans = objConn.BeginTransaction();
                    string strSql = @"UPDATE gim_ModCom_Det SET intEstado = @ESTADO, 
                strResultado = @RESULTADO,
                bitRenueva = @RENUEVA,
                strRazonRenueva = @PORQUE, 
                dtmFechaModificacion = GETDATE() WHERE intID = @ID AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) ";

                    using (SqlCommand cmd = new SqlCommand(strSql, objConn, objTrans))
                    {
                        cmd.Parameters.AddWithValue("@ESTADO", objSeguimiento.intEstado);
                        // A null result or reason is stored as an empty string, not as NULL.
                        cmd.Parameters.AddWithValue("@RESULTADO", (object)objSeguimiento.strResultado ?? string.Empty);
                        cmd.Parameters.AddWithValue("@RENUEVA", Convert.ToBoolean(objSeguimiento.chkRenueva));
                        cmd.Parameters.AddWithValue("@PORQUE", (object)objSeguimiento.strPorque ?? string.Empty);
                        cmd.Parameters.AddWithValue("@ID", objSeguimiento.intIdActividad);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.ExecuteNonQuery();
                    }
                    // Only state 4 sets fechaPospuesta; for any other state it stays null, and the
                    // movement row records no postponed date.
                    if(objSeguimiento.intEstado == 4)
                    {
                        // The time text must match "H:mm", for example "9:05" or "14:30". The date
                        // text has '-' replaced by '/' and is followed by the time written as
                        // "HH:mm:ss tt". Convert.ToDateTime then parses the combined text in the
                        // current culture.
                        DateTime parsedTime = DateTime.ParseExact(objSeguimiento.dtmHoraPosp.ToString().Trim(), "H:mm", null);
                        fechaPospuesta = Convert.ToDateTime(objSeguimiento.dtmfechaPosp.ToString().Trim().Replace('-','/') + " " + parsedTime.ToString("HH:mm:ss tt"));
                        string strSql2 = string.Format(@"UPDATE gim_ModCom_Det SET dtmFecha = @DATE
                                                     WHERE intID = '{0}' AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) ", objSeguimiento.intIdActividad);
                        // This command runs in the same transaction, so the date move and the
                        // state change are committed together.
                        using (SqlCommand cmd2 = new SqlCommand(strSql2, objConn, objTrans))
                        {
                            cmd2.Parameters.AddWithValue("@DATE", fechaPospuesta);
                            cmd2.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd2.ExecuteNonQuery();
                        }
                    }

                    // If an update above throws, control leaves the using blocks before the
                    // commit. Disposing a connection with an open transaction rolls that
                    // transaction back. If the commit itself fails, it is rolled back here and the
                    // exception is rethrown.
                    try
                    {
                        objTrans.Commit();
                    }
                    catch (Exception ex)
                    {
                        objTrans.Rollback();
                        objConn.Close();

                        throw ex;
                    }
                    finally
                    {
                        objConn.Close();
                    }
                }
            }

            //Guardar Mvto Actividad
            tbl_MvtoActividad newMvtoActividad = new tbl_MvtoActividad();
            newMvtoActividad.datFechaCreacion = DateTime.Now;
            // empIdentifi is converted with Convert.ToInt32 and stored as cdempleado, so it must
            // hold a numeric value.
            newMvtoActividad.cdempleado = Convert.ToInt32(objSeguimiento.empIdentifi);
            newMvtoActividad.estado = objSeguimiento.intEstado;
            newMvtoActividad.strResultado = objSeguimiento.strResultado;
            newMvtoActividad.bitRenueva = Convert.ToBoolean(objSeguimiento.chkRenueva);
            newMvtoActividad.strPorque = objSeguimiento.strPorque;
            newMvtoActividad.intFkIdModComProgramaActividad = objSeguimiento.intIdActividad;
            // The movement stores the same postponed date that was written to the detail row;
            // getMvtoActividad later reads it back as dtmFechaPospuesta.
            newMvtoActividad.dtmFechaPospuesta = fechaPospuesta;


            MvtoActividadBll mvtoActividadBll = new MvtoActividadBll();
            mvtoActividadBll.Insert(newMvtoActividad);

            return true;
        }
    }
}
