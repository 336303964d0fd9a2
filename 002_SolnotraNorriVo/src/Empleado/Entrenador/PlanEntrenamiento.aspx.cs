/*
 * Serves a trainer page for building training routines through static WebMethods that page script
 * calls. Each method reads the employee session stored under "Empleado" to get the gym code, then
 * calls the BLL classes to list objectives, muscle groups and exercises, to load, save, delete and
 * enable routines, and to turn images into base64. Routine JSON arrives as dynamic dictionaries,
 * and the ObtenerXDesdeDynamic helpers turn missing or unconvertible values into 0, "" or false
 * instead of throwing. A save checks series first, writes the routine header, then stores its
 * exercises and objectives under the routine id, and enables a new routine last. The load, delete
 * and enable methods act only when the routine's intEmpresa matches the session gym.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    /// <summary>
    /// Only Page_Load is an instance member. All other members are static and share no fields, so
    /// each call reads its state from HttpContext.Current.Session.
    /// </summary>
    public class Empleado_Entrenador_PlanEntrenamiento1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            // The session check runs only on the first request, so postbacks skip it.
            if (!IsPostBack)
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
            }
        }



        /// <summary>
        /// Projects the gym's active objectives into anonymous {id, nombre} objects, so the JSON
        /// sent to the page carries only those two fields.
        /// </summary>
        public static List<object> ListarObjetivos(int cdgimnasio)
        {
            try
            {
                ObjetivosBll bll = new ObjetivosBll();
                List<tblObjetivos> source = bll.ObtenerObjetivosActivos(cdgimnasio);
                List<object> list = new List<object>();
                foreach (tblObjetivos obj in source)
                {
                    list.Add(new
                    {
                        id = obj.intPkObjetivo,
                        nombre = obj.strDescripcion,
                    });
                }
                return list;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so any BLL error reaches the WebMethod caller.
                throw;
            }
        }

        /// <summary>
        /// Same projection as ListarObjetivos. The BLL is built with the gym code and also receives
        /// it on the query call.
        /// </summary>
        public static List<object> ListarGruposMusculares(int cdgimnasio)
        {
            try
            {
                GruposMuscularesBll bll = new GruposMuscularesBll(cdgimnasio);
                List<tblGruposMusculares> source = bll.ObtenerGruposMuscularesActivos(cdgimnasio);
                List<object> list = new List<object>();
                foreach (tblGruposMusculares obj in source)
                {
                    list.Add(new
                    {
                        id = obj.intPkGrupoMuscular,
                        nombre = obj.strDescripcion,
                    });
                }
                return list;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A grupo of 0 means no muscle-group filter and uses consultarEjericiosSGM. Any other
        /// value filters by that group through consultarEjericiosCGM.
        /// </summary>
        public static List<object> ListarEjercicios(int cdgimnasio, int grupo)
        {
            try
            {
                EjerciciosBll bll = new EjerciciosBll(cdgimnasio);
                DataTable ejerciciosT = new DataTable();
                if (grupo == 0)
                {//sin grupo
                    ejerciciosT = bll.consultarEjericiosSGM(cdgimnasio);
                }
                else
                {//con grupo
                    ejerciciosT = bll.consultarEjericiosCGM(cdgimnasio, grupo);
                }
                List<object> list = new List<object>();
                // An empty result returns null rather than an empty list, so page script must
                // handle null here.
                if (ejerciciosT.Rows.Count == 0) return null;
                foreach (DataRow row in ejerciciosT.Rows)
                {
                    // DBNull columns become 0 for the id and "" for the text fields, so a row with
                    // no Imagen still yields imagen = "".
                    list.Add(new
                    {
                        id = Convert.IsDBNull(row["IdEjercicio"]) ? 0 : Convert.ToInt32(row["IdEjercicio"]),
                        nombre = Convert.IsDBNull(row["Ejercicio"]) ? "" : row["Ejercicio"].ToString(),
                        imagen = Convert.IsDBNull(row["Imagen"]) ? "" : row["Imagen"].ToString(),
                        video = Convert.IsDBNull(row["Video"]) ? "" : row["Video"].ToString()
                    });
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The Id read here, 0 when absent, is what GuardarRutina later passes to RutinaExiste to
        /// choose between updating and inserting the header.
        /// </summary>
        public static tblRutinas ConstruirTblRutinas(dynamic rutina)
        {
            RutinaTipoEjercicioBll tipoEjBll = new RutinaTipoEjercicioBll();
            tblRutinas newRutina = new tblRutinas
            {
                intPKRutina = ObtenerEnteroDesdeDynamic(rutina, "Id", 0),
                strDescripcion = ObtenerStringDesdeDynamic(rutina, "Descripcion"),
                strCiclo = ObtenerStringDesdeDynamic(rutina, "Ciclo"),
                intOrientado = ObtenerEnteroDesdeDynamic(rutina, "Orientado", 0),
                intDiasRutina = ObtenerEnteroDesdeDynamic(rutina, "DiasRutina", 0),
                bitActivo = ObtenerBoolDesdeDynamic(rutina, "Activo"),
                intTipoRutina = ObtenerEnteroDesdeDynamic(rutina, "TipoRutina", 0) //nullable
            };
            return newRutina;
        }

        /// <summary>
        /// Returns the default for a null value and for any exception, such as a missing key or
        /// text that is not a number. For example, the string "12" gives 12 and "abc" gives 0. A
        /// double 3.7 gives 4, because Convert.ToInt32 rounds.
        /// </summary>
        private static int ObtenerEnteroDesdeDynamic(dynamic din, string clave, int valorPorDefecto)
        {
            try { return din[clave] == null ? valorPorDefecto : Convert.ToInt32(din[clave]); }
            catch { return valorPorDefecto; }
        }

        /// <summary>
        /// Converts through double, so a string such as "2.5" is parsed with the server's current
        /// culture before being narrowed to float.
        /// </summary>
        private static float ObtenerFloatDesdeDynamic(dynamic din, string clave, float valorPorDefecto)
        {
            try { return din[clave] == null ? valorPorDefecto : (float)Convert.ToDouble(din[clave]); }
            catch { return valorPorDefecto; }
        }

        /// <summary>
        /// A null value becomes "". Any other value uses its ToString form, so a number 7 becomes
        /// "7".
        /// </summary>
        private static string ObtenerStringDesdeDynamic(dynamic din, string clave)
        {
            try { return din[clave] == null ? "" : din[clave].ToString(); }
            catch { return ""; }
        }

        /// <summary>
        /// Convert.ToBoolean accepts true/false and the strings "true"/"false" in any case, and
        /// treats nonzero numbers as true. The string "1" throws, so it yields false, while the
        /// number 1 yields true.
        /// </summary>
        private static bool ObtenerBoolDesdeDynamic(dynamic din, string clave)
        {
            try { return din[clave] == null ? false : Convert.ToBoolean(din[clave]); }
            catch { return false; }
        }

        public static tblRutinaEjercicio ConstruirTblRutinaEjercicio(dynamic ejercicio, List<tblRutinaTipoEjercicio> tipos)
        {
            tblRutinaEjercicio newRutinaEj = new tblRutinaEjercicio();
            // The type name is the one required field. Every other field falls back to 0 or ""
            // through the helpers.
            if (ejercicio["NombreTipoEjercicio"] == null) throw new Exception("Se requiere el nombre del tipo del ejercicio");

            // The type is matched by exact, case-sensitive equality with strNombre. When no type
            // matches, Find returns null and reading its id throws, which GuardarRutina's catch
            // turns into its error message.
            newRutinaEj.intFKTipoEjercicio = tipos.Find(t => t.strNombre == ejercicio["NombreTipoEjercicio"].ToString()).intPKRutinaTipoEjercicio;
            newRutinaEj.intPKRutinaEjercicio = ObtenerEnteroDesdeDynamic(ejercicio, "Id", 0);
            // GuardarRutina overwrites this value with the id of the header it just saved.
            newRutinaEj.intFKRutina = ObtenerEnteroDesdeDynamic(ejercicio, "IdRutina", 0);
            newRutinaEj.intFKEjercicio = ObtenerEnteroDesdeDynamic(ejercicio, "IdEjercicio", 0);
            newRutinaEj.intDia = ObtenerEnteroDesdeDynamic(ejercicio, "Dia", 0);
            newRutinaEj.intSecuencia = ObtenerEnteroDesdeDynamic(ejercicio, "Secuencia", 0);
            newRutinaEj.intCircuito = ObtenerEnteroDesdeDynamic(ejercicio, "Circuito", 0);
            newRutinaEj.intTiempo = ObtenerEnteroDesdeDynamic(ejercicio, "Tiempo", 0); //nullable
            newRutinaEj.strIntensidad = ObtenerStringDesdeDynamic(ejercicio, "Intensidad");
            // Pulso and Carga are read with the string helper, unlike the other numeric-looking
            // fields.
            newRutinaEj.intPulso = ObtenerStringDesdeDynamic(ejercicio, "Pulso");
            newRutinaEj.intSeries = ObtenerEnteroDesdeDynamic(ejercicio, "Series", 0);
            newRutinaEj.intRepeticiones = ObtenerEnteroDesdeDynamic(ejercicio, "Repeticiones", 0); //nullable
            newRutinaEj.intCarga = ObtenerStringDesdeDynamic(ejercicio, "Carga");
            newRutinaEj.floPeso = ObtenerFloatDesdeDynamic(ejercicio, "Peso", 0); //nullable
            newRutinaEj.intVelocidad = ObtenerEnteroDesdeDynamic(ejercicio, "Velocidad", 0);
            newRutinaEj.intDescanso = ObtenerEnteroDesdeDynamic(ejercicio, "Descanso", 0); //nullable

            return newRutinaEj;
        }


        [WebMethod()]
        public static List<object> CargarObjetivos()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            // A missing session returns null here, whereas CargarEjercicios throws "DeadSession".
            return objSession == null ? null : ListarObjetivos(objSession.cdgimnasio);
        }

        [WebMethod()]
        public static List<object> CargarGruposMusculares()
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            return objSession == null ? null : ListarGruposMusculares(objSession.cdgimnasio);
        }

        [WebMethod()]
        public static List<object> CargarEjercicios(int grupo)
        {
            RutinasBll bll = new RutinasBll();

            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            // Page script receives the "DeadSession" message as the call's error.
            if (objSession == null) throw new Exception("DeadSession");

            // The result can be null when the gym has no exercises for the chosen group.
            return ListarEjercicios(objSession.cdgimnasio, grupo);
        }

        [WebMethod()]
        public static List<object> CargarRutinasParaCliente(string cliente)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            RutinasBll bll = new RutinasBll();
            EmpleadosBll empleadosBll = new EmpleadosBll(objSession.cdgimnasio);

            List<tblRutinas> rutinas;
            // A null or empty cliente lists every routine of the gym. Otherwise only that client's
            // routines are listed.
            if (string.IsNullOrEmpty(cliente))
            {
                rutinas = bll.ConsultarRutinas(objSession.cdgimnasio);
            } else
            {
                rutinas = bll.ConsultarRutinasParaCliente(objSession.cdgimnasio, cliente);
            }

            List<object> respuesta = new List<object>();
            foreach (tblRutinas rutina in rutinas)
            {
                // encargado shows "No registra" when the routine has no employee id. Otherwise one
                // name lookup runs per routine, scoped by the routine's own intEmpresa.
                respuesta.Add(new
                {
                    id = rutina.intPKRutina,
                    descripcion = rutina.strDescripcion,
                    ciclo = rutina.strCiclo,
                    orientado = rutina.intOrientado,
                    diasRutina = rutina.intDiasRutina,
                    activo = rutina.bitActivo,
                    empresa = rutina.intEmpresa,
                    tipoRutina = rutina.intTipoRutina,
                    encargado= rutina.strIdentificacionEmpleado == null ? "No registra" : empleadosBll.GetEmployeeNameById(rutina.strIdentificacionEmpleado, rutina.intEmpresa)
                });
            }

            return respuesta;
        }

        [WebMethod()]
        public static List<object> CargarRutinas()
        {
            // Passing null takes the all-routines branch of CargarRutinasParaCliente.
            return CargarRutinasParaCliente(null);
        }

        /// <summary>
        /// Returns a routine header with its objectives and flattened exercises for editing or
        /// printing.
        /// </summary>
        [WebMethod()]
        public static dynamic CargarInformacionPlantilla(int idRutina)
        {
            RutinasBll bll = new RutinasBll();
            RutinaEjercicioBll rejRus = new RutinaEjercicioBll();
            RutinaXObjetivoBll obBb = new RutinaXObjetivoBll();

            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null) throw new Exception("DeadSession");

            var rutina = bll.ConsultarRutina(idRutina);
            // A missing routine and a routine from another gym both return null, so the caller
            // cannot tell the two apart.
            if (rutina == null || rutina.intEmpresa != objSession.cdgimnasio) return null;
            var ejercicios = rejRus.ObtenerEjerciciosPorRutinaConImagen(idRutina);
            var objetivos = obBb.ConsultarIdsRutinasXObjetivos(idRutina);

            List<object> ejerciciosAux = new List<object>();
            // Each result merges the stored exercise row with the names, muscle group and image
            // that the BLL joins to it.
            foreach (RutinaEjercicioBll.ResultadoRutinaEjercicio ejercicio in ejercicios)
            {
                ejerciciosAux.Add(new
                {
                    id = ejercicio.ejercicio.intPKRutinaEjercicio,
                    idRutina = ejercicio.ejercicio.intFKRutina,
                    idEjercicio = ejercicio.ejercicio.intFKEjercicio,
                    idTipoEjercicio = ejercicio.ejercicio.intFKTipoEjercicio,
                    empresa = ejercicio.ejercicio.intEmpresa,
                    dia = ejercicio.ejercicio.intDia,
                    circuito = ejercicio.ejercicio.intCircuito,
                    tiempo = ejercicio.ejercicio.intTiempo,
                    intensidad = ejercicio.ejercicio.strIntensidad,
                    pulso = ejercicio.ejercicio.intPulso,
                    series = ejercicio.ejercicio.intSeries,
                    secuencia = ejercicio.ejercicio.intSecuencia,
                    repeticiones = ejercicio.ejercicio.intRepeticiones,
                    carga = ejercicio.ejercicio.intCarga,
                    peso = ejercicio.ejercicio.floPeso,
                    velocidad = ejercicio.ejercicio.intVelocidad,
                    descanso = ejercicio.ejercicio.intDescanso,
                    nombreTipoEjercicio = ejercicio.nombreTipoEjercicio,
                    nombreEjercicio = ejercicio.nombreEjercicio,
                    idGrupoMuscular = ejercicio.idGrupoMuscular,
                    nombreGrupoMuscular = ejercicio.nombreGrupoMuscular,
                    imagen = ejercicio.imagen
                });
            }
            // Output keys are camelCase (id, descripcion), while GuardarRutina reads PascalCase
            // keys (Id, Descripcion), so script must rename them before sending a routine back.
            var respuesta = new
            {
                id = rutina.intPKRutina,
                descripcion = rutina.strDescripcion,
                ciclo = rutina.strCiclo,
                orientado = rutina.intOrientado,
                diasRutina = rutina.intDiasRutina,
                activo = rutina.bitActivo,
                empresa = rutina.intEmpresa,
                tipoRutina = rutina.intTipoRutina,
                objetivos = objetivos,
                ejercicios = ejerciciosAux
            };

            return respuesta;
        }

        [WebMethod()]
        public static dynamic GuardarRutina(dynamic json)
        {
            // Every exception, including "DeadSession", is caught below and returned as
            // {solicitudExitosa = 0, mensaje}. On success solicitudExitosa carries the routine id.
            try
            {
                RutinasBll bll = new RutinasBll();
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null) throw new Exception("DeadSession");

                tblRutinas rutina = ConstruirTblRutinas(json);
                bool esEdicion = false;
                // The saving employee is recorded on the routine, and CargarRutinasParaCliente
                // later shows that employee as encargado.
                rutina.strIdentificacionEmpleado = objSession.IdentificacionUsuario;

                if (json["Ejercicios"] != null)
                {
                    // Series are checked on the raw JSON before anything is written, so a bad
                    // exercise rejects the whole save with no header stored. A missing Series
                    // reads as 0, and 0 < 1 throws.
                    foreach (dynamic jsonEjercicioSeries in new System.Collections.ArrayList((System.Collections.ICollection)json["Ejercicios"]).ToArray())
                    {
                        if (ObtenerEnteroDesdeDynamic(jsonEjercicioSeries, "Series", 0) < 1) throw new Exception("Las series del ejercicio tienen que ser mayor a cero");
                    }
                }

                // The existence of the header decides between update and insert, and esEdicion
                // remembers the choice for the enable step.
                if (bll.RutinaExiste(rutina.intPKRutina))
                {
                    bll.ActualizarEncabezadoRutina(rutina, objSession.cdgimnasio, objSession.Usuario);
                    esEdicion = true;
                }
                else
                {
                    bll.InsertarEncabezadoRutina(rutina, objSession.cdgimnasio, objSession.Usuario);
                }

                if (json["Ejercicios"] != null)
                {
                    RutinaTipoEjercicioBll tiposEjercicioBll = new RutinaTipoEjercicioBll();
                    RutinaEjercicioBll rutinaEjercicioBll = new RutinaEjercicioBll();
                    object[] ejercicios = new System.Collections.ArrayList((System.Collections.ICollection)json["Ejercicios"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono
                    List<tblRutinaEjercicio> listaEjercicios = new List<tblRutinaEjercicio>();
                    // Exercise types are loaded once and shared by every conversion in the loop.
                    List<tblRutinaTipoEjercicio> tipos = tiposEjercicioBll.ConsultarTipos();
                    foreach (dynamic jsonEjercicio in ejercicios)
                    {
                        tblRutinaEjercicio ej = ConstruirTblRutinaEjercicio(jsonEjercicio, tipos);
                        // Repeats the series check on the built entity, whose value comes through
                        // the same integer helper.
                        if (ej.intSeries < 1) throw new Exception("Las series del ejercicio tienen que ser mayor a cero");
                        // The JSON's IdRutina and any company value are replaced, so every
                        // exercise is tied to this header and to the session gym.
                        ej.intFKRutina = rutina.intPKRutina;
                        ej.intEmpresa = objSession.cdgimnasio;
                        listaEjercicios.Add(ej);
                    }
                    // The whole list is handed over in one call with the routine id and gym. An
                    // empty Ejercicios array still makes the call, with an empty list.
                    rutinaEjercicioBll.InsertarEjerciciosPorRutina(listaEjercicios, rutina.intPKRutina, objSession.cdgimnasio); 
                }

                if (json["Objetivos"] != null)
                {
                    RutinaXObjetivoBll rutinaXObjetivoBll = new RutinaXObjetivoBll();
                    object[] objetivos = new System.Collections.ArrayList((System.Collections.ICollection)json["Objetivos"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono
                    List<int> listaObjetivos = new List<int>();
                    foreach (object jsonObjetivo in objetivos)
                    {
                        // Null entries are skipped. Any other entry goes through Convert.ToInt32,
                        // so a non-numeric entry throws at this point, after the header and
                        // exercises have already been written.
                        if (jsonObjetivo != null)
                        {
                            listaObjetivos.Add(Convert.ToInt32(jsonObjetivo));
                        }
                    }
                    rutinaXObjetivoBll.InsertarObjetivosDeRutina(listaObjetivos, rutina.intPKRutina, objSession.cdgimnasio);
                }

                string respuesta = "";
                // Only new routines are enabled here. Edits keep their current state.
                if (!esEdicion)
                {
                    // A non-empty list from HabilitarRutina sets mensaje to "NoHabilitado" while
                    // solicitudExitosa still holds the routine id.
                    if(bll.HabilitarRutina(rutina.intPKRutina, true).Count > 0)
                    {
                        respuesta = "NoHabilitado";
                    }
                }

                return new
                {
                    solicitudExitosa = rutina.intPKRutina,
                    mensaje = respuesta
                };
            }
            catch (Exception e)
            {
                return new
                {
                    solicitudExitosa = 0,
                    mensaje = e.Message
                };
            }
        }

        [WebMethod()]
        public static string EliminarRutina(int idRutina)
        {
            // Returns "" on success. Any failure returns the exception message.
            try
            {
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                RutinasBll bll = new RutinasBll();
                RutinaEjercicioBll rejerBll = new RutinaEjercicioBll();
                RutinaXObjetivoBll rubroBll = new RutinaXObjetivoBll();
                if (objSession == null) throw new Exception("DeadSession");
                var rutinaEliminar = bll.ConsultarRutina(idRutina);
                // A missing routine and a routine from another gym give the same "Rutina no
                // encontrada" message.
                if (rutinaEliminar == null || rutinaEliminar.intEmpresa != objSession.cdgimnasio) throw new Exception("Rutina no encontrada");

                // The objective links and exercise rows keyed by idRutina are removed before the
                // routine header.
                rubroBll.Eliminar(idRutina);
                rejerBll.EliminarPorRutina(idRutina);
                bll.Eliminar(objSession.cdgimnasio, idRutina);
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Returns the BLL's list unchanged. Any failure becomes a one-item list starting with
        /// "Error: ", so callers can check for that prefix.
        /// </summary>
        [WebMethod()]
        public static List<string> HabilitarRutina(int idRutina, bool habilitado)
        {
            try
            {
                RutinasBll bll = new RutinasBll();
                global::NorriVo.Core.Session.ObjSession objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null) throw new Exception("DeadSession");
                var rutinaHabilitar = bll.ConsultarRutina(idRutina);
                // The routine must belong to the session gym before its enabled state changes.
                if (rutinaHabilitar == null || rutinaHabilitar.intEmpresa != objSession.cdgimnasio) throw new Exception("Rutina no encontrada");
                return bll.HabilitarRutina(idRutina, habilitado);
            }
            catch (Exception e)
            {
                List<string> list = new List<string>();
                list.Add("Error: " + e.Message);
                return list;
            }
        }

        [WebMethod()]
        public static List<EjerciciosBll.RespuestaImagenesYVideos> ObtenerListaDeEjercicios(List<int> ids)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            EjerciciosBll bll = new EjerciciosBll(objSession.cdgimnasio);

            // The ids are passed straight to the BLL, which is scoped to the session gym.
            return bll.ObtenerImagenesYVideos(ids);
        }

        /// <summary>
        /// MapPath resolves a relative URL against the current request's path, so LogoABase64's
        /// "../../images/..." path is resolved from this page's folder.
        /// </summary>
        public static string URLImagenARutaAbsoluta(string urlImagen)
        {
            //regresa la ruta física completa basado en la URL de la imagen
            return HttpContext.Current.Server.MapPath(urlImagen);
        }

        [WebMethod()]
        public static string ImagenABase64(string urlImagen, bool encabezado, bool modoCliente)
        {
            //verificar si es una imagen de logo
            if (string.IsNullOrEmpty(urlImagen)) return "";
            // ImagenABase64 and LogoABase64 call each other. The recursion ends because
            // LogoABase64 always passes a built path, never "_logo".
            if (urlImagen == "_logo") return LogoABase64(encabezado, modoCliente);

            //obtener la ruta absoluta del servidor
            string src = URLImagenARutaAbsoluta(urlImagen);
            //verificar que exista el archivo y que sea una imagen
            if (!System.IO.File.Exists(src) || !EsArchivoDeImagen(src))
            {
                // A missing file and a non-image file both give "", the same result as an empty
                // URL.
                return "";
            }
            //obtener la extensión del archivo leyendo solo el nombre y obviando la ruta completa
            string ext = new System.IO.FileInfo(src).Extension.Substring(1).ToString();
            //obtener el archivo en base 64
            string res = Convert.ToBase64String(System.IO.File.ReadAllBytes(src));
            //formatear el encoding si es para encabezado
            if (encabezado)
            {
                // With encabezado set, "foto.png" yields "data:image/png;base64," followed by the
                // file's bytes in base64.
                res = "data:image/" + ext + ";base64," + res;
            }
            return res;
        }

        /// <summary>
        /// MimeMapping judges only by the file name's extension, not its contents. For example,
        /// ".png" maps to image/png and passes, while ".txt" maps to text/plain and fails.
        /// </summary>
        private static bool EsArchivoDeImagen(string rutaFisica)
        {
            string tipo = MimeMapping.GetMimeMapping(rutaFisica);
            return tipo != null && tipo.StartsWith("image/", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the session gym's logo in base64, or "" when the gym or its logo URL is absent.
        /// </summary>
        [WebMethod()]
        public static string LogoABase64(bool encabezado, bool modoCliente)
        {
            GimnasioBll gimnasioBll = new GimnasioBll();
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            //definir a qué modo de sesión pertenece el usuario
            string cedena = modoCliente ? "Cliente" : "Empleado";
            objSession = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session[cedena];
            //consultar el gimnasio al que pertenece el empleado o cliente
            gim_gimnasio gim = gimnasioBll.GetGymById(objSession.cdgimnasio);
            if (gim == null) return "";

            //verificar si el gimnasio tiene un logo registrado
            string url = gim.url_imagen;
            if (string.IsNullOrEmpty(url)) return "";

            //retornar su base 64
            return ImagenABase64("../../images/Gimnasios/" + url, encabezado, modoCliente);
        }
    }
}
