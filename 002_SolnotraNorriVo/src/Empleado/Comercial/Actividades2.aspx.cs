/*
 * Code-behind for a page that lists and follows up commercial activities. Its private static
 * helpers serve as data sources: they build dropdown lists, load activity headers and detail rows
 * through stored procedures, load each activity's movement history, and save a follow-up. They
 * share no fields; they read the logged-in employee from the "Empleado" session entry through
 * HttpContext. EsGerente decides whether a manager sees every employee's work or whether queries
 * are narrowed to the caller's own employee code. Saving runs a transactional update of the detail
 * row and only then inserts a movement record, so the history always follows the detail change.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using System.Data.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Actividades2 : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request and copies the currency symbol from the session employee into
        /// siboloMoneda, so the page can show amounts in the gym's currency.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(Session["Empleado"]);

            // With no employee in session the field keeps its previous value; the page still
            // loads.
            if (objSession != null)
            {
                siboloMoneda = objSession.strSimboloMoneda;
            }

            
        }

        /// <summary>
        /// Looks up the session user by identification within the session gym. It returns true only
        /// when a matching employee exists and bitEsGerente is set and true. No match, or a null
        /// flag, gives false, so those users are treated as non-managers everywhere this is used.
        /// </summary>
        private static bool EsGerente()
        {
            bool esGerente = false;
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
            EmpleadosBll objEmpleadosBll = new EmpleadosBll(objSession.cdgimnasio);
            List<gim_empleados> lstEmpleados = objEmpleadosBll.GetEmpleadoPorCedulaGimnasio(objSession.cdgimnasio,
                objSession.IdentificacionUsuario);
            // Only the first match is checked, so when several employees share the identification,
            // the first one returned decides the result.
            if (lstEmpleados.Count > 0)
            {
                if (lstEmpleados[0].bitEsGerente.HasValue)
                {
                    esGerente = lstEmpleados[0].bitEsGerente.Value;
                }
            }
            return esGerente;
        }
        
        #region WebMethods

        #region LISTAS DE CARGA INICIAL
        private static List<EKeyValue> listResponsables(int cdgimnasio)
        {
            List<EKeyValue> response = new List<EKeyValue>();

            EmpleadosBll objEmpleadoBll = new EmpleadosBll(cdgimnasio);
            // EsGerente reads the session again on its own; the cdgimnasio argument is not passed
            // to it.
            if (EsGerente()) // Es el Gerente
            {
                List<vw_ListaProfesores> lstProfesores
                    = objEmpleadoBll.GetProfesoresOrdenNombre(cdgimnasio);
                if (lstProfesores != null)
                {
                    foreach (var profesor in lstProfesores)
                    {
                        response.Add(new EKeyValue()
                        {
                            key = profesor.cdempleado.ToString(),
                            value = profesor.nombre
                        });
                    }
                }

            }
            else
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)(System.Web.HttpContext.Current.Session["Empleado"]);
                gim_empleados objProfEmpleado = objEmpleadoBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio,
                    objSession.IdentificacionUsuario);
                if (objProfEmpleado != null) // Es un profesor que puede ver sus propias actividades
                {
                    response.Add(new EKeyValue()
                    {
                        key = objProfEmpleado.cdempleado.ToString(),
                        value = objProfEmpleado.emp_nombre + " " +
                              objProfEmpleado.emp_primer_apellido + " " +
                              objProfEmpleado.emp_segundo_apellido
                    });
                }

                response.Insert(0, new EKeyValue()
                {
                    key = "TODOS",
                    value = "TODOS"
                });
            }



            return response;
        }

        /// <summary>
        /// Gym activity states as key/value pairs, keyed by ModCom_es_codigo, for the filter
        /// dropdown.
        /// </summary>
        private static List<EKeyValue> listEstados(int cdgimnasio)
        {
            List<EKeyValue> response = new List<EKeyValue>();

            ModComEstadosBll objmodcomestadosbll = new ModComEstadosBll();
            List<gim_ModCom_estados> estados = objmodcomestadosbll.GetModComEstadosByGym(cdgimnasio);

            foreach (var estado in estados)
            {
                response.Add(new EKeyValue()
                {
                    key = estado.ModCom_es_codigo.ToString(),
                    value = estado.ModCom_es_descripcion
                });
            }

            response.Insert(0, new EKeyValue()
            {
                key = "TODOS",
                value = "TODOS"
            });

            return response;
        }

        /// <summary>
        /// Same state list as listEstados, but for the modal form; the leading "-1"/"SELECCIONE"
        /// entry marks that no state has been chosen yet.
        /// </summary>
        private static List<EKeyValue> listEstadosModal(int cdgimnasio)
        {
            List<EKeyValue> response = new List<EKeyValue>();

            ModComEstadosBll objmodcomestadosbll = new ModComEstadosBll();
            List<gim_ModCom_estados> estados = objmodcomestadosbll.GetModComEstadosByGym(cdgimnasio);

            foreach (var estado in estados)
            {
                response.Add(new EKeyValue()
                {
                    key = estado.ModCom_es_codigo.ToString(),
                    value = estado.ModCom_es_descripcion
                });
            }

            response.Insert(0, new EKeyValue()
            {
                key = "-1",
                value = "SELECCIONE"
            });

            return response;
        }

        /// <summary>
        /// Activity types for the gym keyed by ModCom_tiac_codigo, topped with a "TODAS" option.
        /// </summary>
        private static List<EKeyValue> listTipoActividad(int cdgimnasio)
        {
            List<EKeyValue> response = new List<EKeyValue>();

            ModComTiposActividadBll objmodcomtiposactividadbll = new ModComTiposActividadBll();
            List<gim_ModCom_tipoActividades> tipoActividad = objmodcomtiposactividadbll.GetTipoActividadesByGym(cdgimnasio);
            foreach (var tipo in tipoActividad)
            {
                // A type is skipped only when its trimmed description equals "Whatsapp" exactly;
                // the comparison is case-sensitive, so "WhatsApp" would still be listed.
                if (tipo.ModCom_tiac_descripcion.ToString().Trim() != "Whatsapp")
                {
                    response.Add(new EKeyValue()
                    {
                        key = tipo.ModCom_tiac_codigo.ToString(),
                        value = tipo.ModCom_tiac_descripcion 
                    });
                }

            }

            response.Insert(0, new EKeyValue()
            {
                key = "TODAS",
                value = "TODAS"
            });

            return response;
        }

        #endregion

        #region Filtro

        private static List<datosFiltrados> filtrarActividades(int idActividad, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                SqlConnection conn = new SqlConnection(context.Connection.ConnectionString);
                SqlCommand cmd = conn.CreateCommand();
                DataTable dt = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spCargarRegistroActividades_Det";
                // A timeout of 0 lets the procedure run without a client-side time limit.
                cmd.CommandTimeout = 0;

                //Parámetros de la consulta

                cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();
                cmd.Parameters.Add("@codactividad", SqlDbType.Int).Value = idActividad;

                // define SqlDataAdapter and fill the result to DataTable
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // The connection is never opened here; SqlDataAdapter.Fill opens a closed
                // connection for the fill and closes it again.
                da.Fill(dt);
                cmd.Connection.Close();
                List<datosFiltrados> response = new List<datosFiltrados>();
                if (dt.Rows.Count == 0)
                {
                    return null;
                }
                foreach (DataRow row in dt.Rows)
                {
                    // The due date is parsed from its string form with the current culture, so the
                    // text the procedure returns must be readable in that culture.
                    DateTime fechaComp = Convert.ToDateTime(row["dtmFecha"].ToString());
                    string strColorFilaF = string.Empty;
                    // States 1 and 4 are the open ones, and 4 is the state saveActividades gives a
                    // postponed date. Their colour depends on the due date. Example at 10:00 on
                    // day 1: due day 1 at 09:00 is "danger", due day 3 at 09:00 is "warning"
                    // (within now plus 2 days), and due day 3 at 11:00 is "none".
                    if (row["intEstado"].ToString() == "1" || row["intEstado"].ToString() == "4")
                    {
                        if (fechaComp < DateTime.Now)
                        {
                            strColorFilaF = "danger";
                        }
                        else if (fechaComp >= DateTime.Now &&
                            fechaComp <= DateTime.Now.AddDays(2))
                        {
                            strColorFilaF = "warning";
                        }
                        else
                        {
                            strColorFilaF = "none";
                        }
                    }
                    else if (row["intEstado"].ToString() == "2")
                    {
                        // State 2 is coloured "success" and state 7 "anulated" whatever their
                        // date; every other state falls through to "none".
                        strColorFilaF = "success";
                    }
                    else if (row["intEstado"].ToString() == "7")
                    {
                        strColorFilaF = "anulated";
                    }
                    else
                    {
                        strColorFilaF = "none";
                    }

                    // The Convert.ToInt32 calls throw on DBNull, so the procedure must always fill
                    // intIDTipoActividad, intIDResponsable and IDEnc. The promotional-code columns
                    // are passed on as text.
                    response.Add(new datosFiltrados()
                    {
                        strCodigo = row["IntID"].ToString(),
                        strFecha = row["dtmFecha"].ToString(),
                        strActividad = row["TipoActividad"].ToString(),
                        strEstado = row["strEstado"].ToString(),
                        strTipoCliente = row["strTipo"].ToString(),
                        strIdentificacion = row["strCliIdentifi"].ToString(),
                        strCliente = row["strNombre"].ToString(),
                        strTelefono = row["telefonoCliente"].ToString(),
                        strCelular = row["celularCliente"].ToString(),
                        strEmail = row["emailCliente"].ToString(),
                        strResponsable = row["strNombreEmp"].ToString(),
                        strFechaCreacion = row["dtmfechaCreacion"].ToString(),
                        strColorFila = strColorFilaF,
                        inttipoActividad = Convert.ToInt32(row["intIDTipoActividad"]),
                        intIDResponsable = Convert.ToInt32(row["intIDResponsable"]),
                        IDEnc = Convert.ToInt32(row["IDEnc"]),
                        CodigoPromocional_CodPro = row["CodigoPromocional_CodPro"].ToString(),
                        Estado_CodPro = row["Estado_CodPro"].ToString(),
                        FechaFinal_CodPro = row["FechaFinal_CodPro"].ToString(),
                        FechaInicia_CodPro = row["FechaInicia_CodPro"].ToString(),
                        PorcentajeDescuento_CodPro = row["PorcentajeDescuento_CodPro"].ToString(),
                        ValorDescuento_CodPro = row["ValorDescuento_CodPro"].ToString()
                    });
                }

                return response;
            }
        }

        #endregion

        #region Historial Actividad
        /// <summary>
        /// Reads the movement history of one programmed activity through MvtoActividadBll and turns
        /// each DataTable row into an MvtoActividad for display. filtrarActividadesPorTipoVenc also
        /// uses the count of these rows to set boolHistorial.
        /// </summary>
        private static List<MvtoActividad> getMvtoActividad(int Id)
        {
            List<tbl_MvtoActividad> response = new List<tbl_MvtoActividad>();
            MvtoActividadBll objbll = new MvtoActividadBll();
            DataTable dt = new DataTable();
            dt = objbll.GetAllByintID(Id);

            List<MvtoActividad> sal = new List<MvtoActividad>();
            foreach (DataRow row in dt.Rows)
            {
                MvtoActividad mvt = new MvtoActividad();
                mvt.FechaCreacion = row["datFechaCreacion"].ToString();
                mvt.Empleado = Convert.ToInt32(row["cdempleado"].ToString());
                // A blank result stays an empty string.
                mvt.Resultado = row["strResultado"].ToString() != "" ? row["strResultado"].ToString() : "";
                // A blank state becomes 0 instead of failing in Convert.ToInt32.
                mvt.idEstado = row["estado"].ToString() != "" ? Convert.ToInt32(row["estado"].ToString()) : 0;
                mvt.Estado = row["ModCom_es_descripcion"].ToString();
                // The renew flag is turned into "Si"/"No" text. Convert.ToBoolean accepts
                // "True"/"False", so an empty value would throw here.
                mvt.Renueva = Convert.ToBoolean(row["bitRenueva"].ToString()) ? "Si" : "No";
                mvt.Porque = row["strPorque"].ToString();
                mvt.IdMvtoActividad = Convert.ToInt32(row["intMvto_Actividad"].ToString());
                mvt.FkIdModComProgram = Convert.ToInt32(row["intFkIdModComProgramaActividad"].ToString());
                mvt.dtmFechaPospuesta = row["dtmFechaPospuesta"].ToString();
                sal.Add(mvt);
            }

            return sal;
        }

        /// <summary>
        /// Instance method, unlike the static helpers, because it needs ClientScript. It returns
        /// the programmed activity for intID from the BLL.
        /// </summary>
        private gim_ModComProgramActividad actividadActual(int intID)
        {
            try
            {
                ModComProgramActividadBll objmodcomprogramactividadBll = new ModComProgramActividadBll();
                return objmodcomprogramactividadBll.GetByintID(intID);
            }
            catch (Exception ex)
            {
                // Before rethrowing, it queues a startup call to abrirError with the message
                // escaped by JavaScriptStringEncode, so quotes in the message cannot break the
                // generated script string.
                ClientScript.RegisterStartupScript(GetType(), "Error", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
                throw ex;
            }
        }
        #endregion

        #region DetalleActividad
        private static List<datosFiltrados> DetalleActividad(string strIdAct, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                SqlConnection conn = new SqlConnection(context.Connection.ConnectionString);
                SqlCommand cmd = conn.CreateCommand();
                DataTable dt = new DataTable();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spCargarRegistroActividades_Det";
                cmd.CommandTimeout = 0;

                //Parámetros de la consulta

                cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();
                // The trimmed string is given as the value of an Int parameter, so SqlClient
                // converts it when the command runs; non-numeric text makes that execution fail.
                cmd.Parameters.Add("@codactividadDet", SqlDbType.Int).Value = strIdAct.Trim();


                // define SqlDataAdapter and fill the result to DataTable
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                cmd.Connection.Close();
                List<datosFiltrados> response = new List<datosFiltrados>();
                if (dt.Rows.Count == 0)
                {
                    return null;
                }
                foreach (DataRow row in dt.Rows)
                {
                    response.Add(new datosFiltrados()
                    {
                        strIdentificacion = row["strCliIdentifi"].ToString(),
                        strCodigo = row["intID"].ToString(),
                        strActividad = row["Actividad"].ToString(),
                        strCliente = row["strNombre"].ToString(),
                        strTelefono = row["telefonoCliente"].ToString(),
                        strCelular = row["celularCliente"].ToString(),
                        strEmail = row["emailCliente"].ToString(),
                        strFecha = row["dtmFecha"].ToString(),
                        strFechaCreacion = row["dtmfechaCreacion"].ToString(),
                        strResponsable = row["strNombreEmp"].ToString(),
                        strResultado = row["strresultado"].ToString(),
                        strEstado = row["strEstado"].ToString(),
                        strTipoCliente = row["strTipo"].ToString(),
                        inttipoActividad = Convert.ToInt32(row["intIDTipoActividad"]),
                    });
                }

                return response;
            }
        }
        #endregion

        #region Actividades por tipo
        private static List<datosFiltrados> filtrarActividadesPorTipoVenc(int idtipov, int cdgimnasio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);

            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                SqlConnection conn = new SqlConnection(context.Connection.ConnectionString);
                SqlCommand cmd = conn.CreateCommand();
                

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spCargarRegistroActividades";
                cmd.CommandTimeout = 0;

                //Parámetros de la consulta

                cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();

                // For a non-manager the employee record is fetched by identification, and its
                // cdempleado limits the procedure to that employee's activities.
                if (!EsGerente())
                {
                    EmpleadosBll objEmpleadosBll = new EmpleadosBll(cdgimnasio);
                    gim_empleados objEmpleado = objEmpleadosBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio,
                    objSession.IdentificacionUsuario);
                    cmd.Parameters.Add("@empleado", SqlDbType.Int).Value = objEmpleado.cdempleado;
                }

                // define SqlDataAdapter and fill the result to DataTable
                var dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                cmd.Connection.Close();
                List<datosFiltrados> response = new List<datosFiltrados>();
                if (dt.Rows.Count == 0)
                {
                    return null;
                }
                
                    foreach (DataRow row in dt.Rows)
                    {
                        datosFiltrados objfiltro = new datosFiltrados()
                        {
                            strIdentificacion = row["cli_identifi"].ToString(),
                            strCodigo = row["intID"].ToString(),
                            strActividad = row["Actividad"].ToString(),
                            strCliente = row["strNombre"].ToString(),
                            strTelefono = row["telefonoCliente"].ToString(),
                            strCelular = row["celularCliente"].ToString(),
                            strEmail = row["emailCliente"].ToString(),
                            strFecha = row["dtmfechaComprom"].ToString(),
                            strFechaCreacion = row["dtmfechaCreacion"].ToString(),
                            strObjetivo = row["strObjetivo"].ToString(),
                            strResponsable = row["strNombreEmp"].ToString(),
                            strResultado = row["strresultado"].ToString(),
                            strEstado = row["strEstado"].ToString(),
                            strTipoCliente = row["strTipo"].ToString(),
                        };

                        // The compromise date is parsed from the text already copied into
                        // strFecha, so the same culture rules as in filtrarActividades apply.
                        DateTime fechaComp = Convert.ToDateTime(objfiltro.strFecha);
                        objfiltro.inttipoActividad = Convert.ToInt32(row["inttipoActividad"]);
                        objfiltro.boolHistorial = false;
                        // History is looked up only for activity types 1 and 2. That is one extra
                        // query per such row, and boolHistorial turns true when at least one
                        // movement exists.
                        if (objfiltro.inttipoActividad == 1 || objfiltro.inttipoActividad == 2)
                        {
                            var howLog = new List<MvtoActividad>();
                            howLog = getMvtoActividad(Convert.ToInt32(objfiltro.strCodigo));
                            if (howLog.Count > 0)
                            {
                                objfiltro.boolHistorial = true;
                            }
                        }


                        // The colour defaults to "none", but only rows given "danger" or "warning"
                        // below are ever added, so returned rows always carry one of those two.
                        objfiltro.strColorFila = "none";
                        if (row["Estado"].ToString() == "1" || row["Estado"].ToString() == "4")
                        {
                            // Example at 10:00 on day 1 with idtipov 1: a row due day 1 at 09:00
                            // is added as "danger". With idtipov 2, a row due day 2 at 09:00 is
                            // added as "warning", and one due day 4 is skipped.
                            if (idtipov == 1) //idtipov=1 busco actividades vencidas
                            {
                                if (fechaComp < DateTime.Now)
                                {
                                    objfiltro.strColorFila = "danger";
                                    response.Add(objfiltro);
                                }
                            }
                            else if (idtipov == 2)//idtipov=2 busco actividades por Vencer
                            {
                                if (fechaComp >= DateTime.Now &&
                                  fechaComp <= DateTime.Now.AddDays(2))
                                {
                                    objfiltro.strColorFila = "warning";
                                    response.Add(objfiltro);
                                }
                            }
                            else
                            {
                                // Any other idtipov aborts with null as soon as the first open row
                                // is reached, discarding whatever was collected. When no row is
                                // open, the loop ends and the empty list is returned instead.
                                return null;
                            }
                        }
                    }
                
                return response;
            }
        }

        #endregion

        #region Encabezado
        private static List<encabezadoActividades> selectEncabezadoActividades(int cdgimnasio)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);

            using (AbstractEntityDataContext context = new AbstractEntityDataContext(cdgimnasio))
            {
                SqlConnection conn = new SqlConnection(context.Connection.ConnectionString);
                SqlCommand cmd = conn.CreateCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spCargarRegistroActividades_Enc";
                cmd.CommandTimeout = 0;

                //Parámetros de la consulta

                cmd.Parameters.Add("@cdgimnasio", SqlDbType.Int).Value = cdgimnasio.ToString();

                if (!EsGerente())
                {
                    EmpleadosBll objEmpleadosBll = new EmpleadosBll(cdgimnasio);
                    gim_empleados objEmpleado = objEmpleadosBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio,
                    objSession.IdentificacionUsuario);
                    // When the non-manager has no employee record, @empleado is left out and the
                    // procedure runs with only the gym filter.
                    if (objEmpleado != null)
                    {
                        cmd.Parameters.Add("@empleado", SqlDbType.Int).Value = objEmpleado.cdempleado;
                    }                    
                }


                // define SqlDataAdapter and fill the result to DataTable
                DataTable dt = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                cmd.Connection.Close();
                List<encabezadoActividades> response = new List<encabezadoActividades>();
                if (dt.Rows.Count == 0)
                {
                    return null;
                }
                foreach (DataRow row in dt.Rows)
                {
                    // Every numeric column treats an empty value as "0" before converting. A NULL
                    // counter therefore becomes 0, but a non-numeric value still throws. The
                    // "Fallidas" and "Procesando" columns feed errorEnvio and enProceso.
                    response.Add(new encabezadoActividades()
                    {
                        intID = Convert.ToInt32(row["intID"].ToString() == "" ? "0" : row["intID"].ToString()),
                        tipoActividad = row["TipoActividad"].ToString(),
                        actividad = row["Actividad"].ToString(),
                        fecha = row["Fecha"].ToString(),
                        hora = row["Hora"].ToString(),
                        tiempo = row["Tiempo"].ToString(),
                        alertar = row["Alertar"].ToString(),
                        plantilla = row["Plantilla"].ToString(),
                        responsable = row["Responsable"].ToString(),
                        pendientes = Convert.ToInt32(row["Pendientes"].ToString() == "" ? "0" : row["Pendientes"].ToString()),
                        realizadas = Convert.ToInt32(row["Realizadas"].ToString() == "" ? "0" : row["Realizadas"].ToString()),
                        incumplidas = Convert.ToInt32(row["Incumplidas"].ToString() == "" ? "0" : row["Incumplidas"].ToString()),
                        pospuestas = Convert.ToInt32(row["Pospuestas"].ToString() == "" ? "0" : row["Pospuestas"].ToString()),
                        anuladas = Convert.ToInt32(row["Anuladas"].ToString() == "" ? "0" : row["Anuladas"].ToString()),
                        vencidas = Convert.ToInt32(row["Vencidas"].ToString() == "" ? "0" : row["Vencidas"].ToString()),
                        porVencer = Convert.ToInt32(row["PorVencer"].ToString() == "" ? "0" : row["PorVencer"].ToString()),
                        errorEnvio = Convert.ToInt32(row["Fallidas"].ToString() == "" ? "0" : row["Fallidas"].ToString()),
                        enProceso = Convert.ToInt32(row["Procesando"].ToString() == "" ? "0" : row["Procesando"].ToString()),
                    });
                }

                return response;
            }
        }
        #endregion

        #region EnProceso
        /// <summary>
        /// Reads bitEnProceso for one header of the given gym with a parameterized query. Both
        /// filters must match; an unknown id, or an id from another gym, gives false.
        /// </summary>
        private static bool ActividadEnProceso(int idAct, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                using (SqlConnection conn = new SqlConnection(context.Connection.ConnectionString))
                {
                    try
                    {
                        conn.Open();
                        string strConsulta = @"SELECT bitEnProceso FROM gim_ModCom_Enc
                                                    WHERE intID = @intID AND cdgimnasio = @cdgimnasio ";
                        SqlCommand cmd = new SqlCommand(strConsulta, conn);
                        cmd.Parameters.AddWithValue("@intID", idAct);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        SqlDataReader rdTxtTag = cmd.ExecuteReader();
                        // Only the first row is read. GetOrdinal finds the column by name, and
                        // GetBoolean expects a non-null bit.
                        if (rdTxtTag.Read())
                        {
                            var rpt = rdTxtTag.GetBoolean(rdTxtTag.GetOrdinal("bitEnProceso"));
                            rdTxtTag.Close();
                            conn.Close();
                            return rpt;
                        }
                        conn.Close();
                        // Reached when no header matched the id and gym pair.
                        return false;
                    }
                    catch (Exception ex)
                    {
                        conn.Close();
                        throw ex;
                    }
                }
            }
        }
        #endregion

        #region responsables 
        /// <summary>
        /// Returns the gym's employee dropdown entries sorted by Description, so the list shows in
        /// name order no matter how the BLL returns them.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones objFunciones = new Funciones();
            List<DropDownInfoEntityString> Empleados = new List<DropDownInfoEntityString>();

            EmpleadosBll objEmpleadosBll = new EmpleadosBll(cdgimnasio);
            Empleados = objEmpleadosBll.GetDropDownListInfo(cdgimnasio);
            List<DropDownInfoEntityString> orderEmpleados = Empleados.OrderBy(o => o.Description).ToList();
            return orderEmpleados;
        }
        #endregion

        #region MetodoSave
        /// <summary>
        /// Saves a follow-up in two stages. First, inside one transaction, it updates the detail
        /// row's state, result and renewal fields, and for state 4 also moves the row's date to the
        /// postponed date and time. After the commit it inserts a tbl_MvtoActividad history record.
        /// It returns true when no exception was thrown; errors reach the caller as exceptions.
        /// </summary>
        private static bool saveActividades(seguimientoAct objSeguimiento, int cdgimnasio)
        {
            // Stays null unless the state is 4, and is later written as the movement's postponed
            // date.
            DateTime? dtm_HoraPosp = null;

            #region Update Tabla Detalles
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                using (SqlConnection conn = new SqlConnection(context.Connection.ConnectionString))
                {
                    conn.Open();

                    SqlTransaction transaction;
                    // Both UPDATE statements share this transaction, so the new state and the new
                    // date are committed together.
                    transaction = conn.BeginTransaction();

                    try
                    {
                        //// Actualizar datos tabla Detalles
                        string stringConsulta = @"UPDATE gim_ModCom_Det SET intEstado = @intEstado, 
                strResultado = @strResultado,
                bitRenueva = @bitRenueva,
                strRazonRenueva = @strRazonRenueva, 
                dtmFechaModificacion = GETDATE() WHERE intID = @intID AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) ";
                        // The IN subquery applies the update only when the detail row belongs to a
                        // header of the given gym; an id from another gym updates nothing, and no
                        // error is raised.
                        using (SqlCommand cmd_1 = new SqlCommand(stringConsulta, conn, transaction))
                        {
                            cmd_1.Parameters.AddWithValue("@intEstado", objSeguimiento.intEstado);
                            // Null texts are sent as empty strings, because AddWithValue would
                            // otherwise bind a null reference that cannot become a SQL value.
                            cmd_1.Parameters.AddWithValue("@strResultado", (object)objSeguimiento.strResultado ?? string.Empty);
                            // chkRenueva goes through Convert.ToBoolean, so it must hold a boolean
                            // or "True"/"False" text.
                            cmd_1.Parameters.AddWithValue("@bitRenueva", Convert.ToBoolean(objSeguimiento.chkRenueva));
                            cmd_1.Parameters.AddWithValue("@strRazonRenueva", (object)objSeguimiento.strPorque ?? string.Empty);
                            cmd_1.Parameters.AddWithValue("@intID", objSeguimiento.intIdActividad);
                            cmd_1.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd_1.ExecuteNonQuery();
                        }

                        if (objSeguimiento.intEstado == 4)
                        {
                            // The time must use the "H:mm" pattern, one or two hour digits and two
                            // minute digits. For example, "9:05" parses to 09:05, while "9:5"
                            // throws and aborts the save before commit.
                            DateTime hmpost = DateTime.ParseExact(objSeguimiento.dtmHoraPosp.ToString().Trim(), "H:mm", null);
                            // Dashes in the date are replaced by slashes, and the date is joined
                            // with the time formatted as "HH:mm:ss tt", for example "09:05:00 AM".
                            // The whole string is then parsed with the current culture, so the
                            // date order sent must match that culture.
                            dtm_HoraPosp = Convert.ToDateTime(objSeguimiento.dtmfechaPosp.ToString().Trim().Replace('-', '/') + ' ' + hmpost.ToString("HH:mm:ss tt"));

                            string stringConsulta_1 = @"UPDATE gim_ModCom_Det SET dtmFecha = @DATE
                                                     WHERE intID = @intID AND intIDActividad IN (SELECT intID FROM gim_ModCom_Enc WHERE cdgimnasio = @cdgimnasio) ";
                            using (SqlCommand cmd_2 = new SqlCommand(stringConsulta_1, conn, transaction))
                            {
                                cmd_2.Parameters.AddWithValue("@DATE", dtm_HoraPosp);
                                cmd_2.Parameters.AddWithValue("@intID", objSeguimiento.intIdActividad);
                                cmd_2.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                                cmd_2.ExecuteNonQuery();
                            }
                        }
                        // A failed commit is rolled back and rethrown. If an UPDATE throws first,
                        // the finally block closes the connection, and SqlClient rolls back an
                        // uncommitted transaction on close.
                        try
                        {
                            transaction.Commit();
                        }
                        catch (Exception eD)
                        {
                            transaction.Rollback();
                            conn.Close();
                            throw eD;
                        }
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            #endregion

            #region Mvto Actividad
            // The history insert runs after the commit, outside the transaction. If it throws, the
            // detail update stays saved without a matching movement record.
            tbl_MvtoActividad objinst = new tbl_MvtoActividad();
            objinst.datFechaCreacion = DateTime.Now;
            // The cdempleado stored here comes from converting empIdentifi, so that value must be
            // numeric text.
            objinst.cdempleado = Convert.ToInt32(objSeguimiento.empIdentifi);
            objinst.estado = objSeguimiento.intEstado;
            objinst.strResultado = objSeguimiento.strResultado;
            objinst.bitRenueva = Convert.ToBoolean(objSeguimiento.chkRenueva);
            objinst.strPorque = objSeguimiento.strPorque;
            objinst.intFkIdModComProgramaActividad = objSeguimiento.intIdActividad;
            // For states other than 4, this stays null, so only postponements record a postponed
            // date in the history.
            objinst.dtmFechaPospuesta = dtm_HoraPosp;

            MvtoActividadBll objmvtobll = new MvtoActividadBll();
            objmvtobll.Insert(objinst);
            #endregion

            return true;
        }
        #endregion

        #endregion
    }
}
