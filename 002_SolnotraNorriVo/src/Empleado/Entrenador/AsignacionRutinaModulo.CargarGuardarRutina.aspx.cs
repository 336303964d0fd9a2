/*
 * Page methods for the routine-assignment page that read gym data for the browser and save a
 * client's routine. Every page method takes the employee's ObjSession from the "Empleado" session
 * slot and uses its cdgimnasio to scope each business-layer object it creates. The read methods
 * copy business-layer rows into anonymous objects, so the JSON field names the page script sees
 * are set here rather than by the entities. GuardarRutina first validates the header and every
 * exercise. It then writes the header, its exercises and its objectives in that order, and reports
 * the outcome as a code and an alert text instead of an exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;


namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaModulo : System.Web.UI.Page
    {
        #region CargarInformacion
        /// <summary>
        /// Returns the gym's exercises as lightweight rows. A grupo of 0 runs the query that takes
        /// only the gym code, and any other value is passed on as the group filter. An empty table
        /// yields null rather than an empty list, so callers must treat null as meaning there are
        /// no exercises.
        /// </summary>
        public static List<object> ListarEjercicios(int cdgimnasio, int grupo)
        {
            try
            {
                EjerciciosBll bllEjercicios = new EjerciciosBll(cdgimnasio);
                DataTable dtEjerciciosEmpresa = new DataTable();

                if (grupo == 0)
                {
                    dtEjerciciosEmpresa = bllEjercicios.consultarEjericiosSGM(cdgimnasio);
                }
                else
                {
                    dtEjerciciosEmpresa = bllEjercicios.consultarEjericiosCGM(cdgimnasio, grupo);
                }

                List<object> lstEjercicios = new List<dynamic>();

                if (dtEjerciciosEmpresa.Rows.Count == 0) return null;

                foreach (DataRow ejercicio in dtEjerciciosEmpresa.Rows)
                {
                    // DBNull columns become 0 for the id and an empty string for the text fields,
                    // so every row serialises with all four fields present.
                    lstEjercicios.Add(new
                    {
                        idEjercicio = Convert.IsDBNull(ejercicio["IdEjercicio"]) ? 0 : Convert.ToInt32(ejercicio["IdEjercicio"]),
                        strEjercicio = Convert.IsDBNull(ejercicio["Ejercicio"]) ? "" : ejercicio["Ejercicio"].ToString(),
                        strImagen = Convert.IsDBNull(ejercicio["Imagen"]) ? "" : ejercicio["Imagen"].ToString(),
                        strVideo = Convert.IsDBNull(ejercicio["Video"]) ? "" : ejercicio["Video"].ToString()
                    });
                }

                return lstEjercicios;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Returns null without touching the data layer when no employee session is present, so the
        /// page script can detect an expired login. Otherwise it lists the groups for the session's
        /// gym.
        /// </summary>
        [WebMethod]
        public static List<object> CargarGruposMusculares()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) return null;

            return ListarGruposMusculares(objSession.cdgimnasio);
        }

        /// <summary>
        /// Uses the same session guard as CargarGruposMusculares, then lists the objectives for the
        /// session's gym.
        /// </summary>
        [WebMethod]
        public static List<object> CargarObjetivos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            if (objSession == null) return null;

            return ListarObjetivos(objSession.cdgimnasio);
        }

        /// <summary>
        /// Lists the routines of one client when cedula is non-empty, or of the whole gym when it
        /// is an empty string. Each result is flattened into a cliente part and a rutina part.
        /// </summary>
        [WebMethod]
        public static List<object> CargarRutinas(string cedula)
        {
            ObjSession objSession = new ObjSession();

            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
            RutinasClientesBll bllRutinas = new RutinasClientesBll(objSession.cdgimnasio);
            List<RutinasClientesBll.ResultadoRutinasClientes> lstRutinas;
            
            if (cedula.Length > 0)
            {
                lstRutinas = bllRutinas.ConsultarRutinasClienteEspecifico(cedula, objSession.cdgimnasio);
            }
            else
            {
                lstRutinas = bllRutinas.ConsultarRutinas(objSession.cdgimnasio);
            }

            var lstRutinasPar = new List<object>();

            foreach (var rutina in lstRutinas)
            {
                // The display name joins the given name and both surnames with single spaces, so a
                // client without a second surname ends with a trailing space: "Ana", "Ruiz" and ""
                // give "Ana Ruiz ". semanas is always sent as 0.
                var auxRutina = new
                {
                    cliente = new
                    {
                        cedula = rutina.cliente.cli_identifi,
                        nombre = rutina.cliente.cli_nombres + ' ' + rutina.cliente.cli_primer_apellido + ' ' + rutina.cliente.cli_segundo_apellido
                    },
                    rutina = new
                    {
                        idRutina = rutina.rutina.intPKRutina,
                        nombre = rutina.rutina.strDescripcion,
                        ciclo = rutina.rutina.strCiclo,
                        semanas = 0,
                        dias = rutina.rutina.intDiasRutina,
                        estado = rutina.rutina.bitActivo,
                        empresa = rutina.rutina.intEmpresa,
                        tipoRutina = rutina.rutina.intTipoRutina
                    },
                };
                lstRutinasPar.Add(auxRutina);
            }

            return lstRutinasPar;
        }

        /// <summary>
        /// Loads one routine for editing. It combines the header, its exercises with their joined
        /// type, exercise, group and image data, and the ids of its linked objectives into one
        /// object.
        /// </summary>
        [WebMethod]
        public static object CargarInformacionRutina(int idRutina)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);

            RutinasClientesBll bllRutinas = new RutinasClientesBll(objSession.cdgimnasio);
            RutinaEjercicioClienteBll bllRutinaEjercicioCliente = new RutinaEjercicioClienteBll(objSession.cdgimnasio);
            RutinaXObjetivoClienteBll bllRutinaXObjetivoCliente = new RutinaXObjetivoClienteBll(objSession.cdgimnasio);

            tblRutinasClientes rutina = bllRutinas.ConsultarRutina(idRutina);
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente> lstEjercicios = bllRutinaEjercicioCliente.ObtenerEjerciciosPorRutina(idRutina);
            List<int> lstObjetivos = bllRutinaXObjetivoCliente.ConsultarIdsRutinasXObjetivos(idRutina);

            List<object> lstEjerciciosPar = new List<object>();
            
            foreach (var ejercicio in lstEjercicios)
            {
                lstEjerciciosPar.Add(new
                {
                    intPKRutinaEjercicio = ejercicio.ejercicio.intPKRutinaEjercicio,
                    intFKRutina = ejercicio.ejercicio.intFKRutina,
                    intFKEjercicio = ejercicio.ejercicio.intFKEjercicio,
                    intFKTipoEjercicio = ejercicio.ejercicio.intFKTipoEjercicio,
                    intEmpresa = ejercicio.ejercicio.intEmpresa,
                    intDia = ejercicio.ejercicio.intDia,
                    intSecuencia = ejercicio.ejercicio.intSecuencia,
                    intCircuito = ejercicio.ejercicio.intCircuito,
                    intTiempo = ejercicio.ejercicio.intTiempo,
                    strIntensidad = ejercicio.ejercicio.strIntensidad,
                    intPulso = ejercicio.ejercicio.intPulso,
                    intSeries = ejercicio.ejercicio.intSeries,
                    intRepeticiones = ejercicio.ejercicio.intRepeticiones,
                    intCarga = ejercicio.ejercicio.intCarga,
                    floPeso = ejercicio.ejercicio.floPeso,
                    intVelocidad = ejercicio.ejercicio.intVelocidad,
                    intDescanso = ejercicio.ejercicio.intDescanso,
                    nombreTipoEjercicio = ejercicio.nombreTipoEjercicio,
                    nombreEjercicio = ejercicio.nombreEjercicio,
                    idGrupoMuscular = ejercicio.idGrupoMuscular,
                    nombreGrupoMuscular = ejercicio.nombreGrupoMuscular,
                    imagen = ejercicio.imagen
                });
            }

            // datVigencia goes out as a dash-separated day-month-year string, or as an empty
            // string when the routine has no validity date. intSemanas is always 0.
            var objRutinaPar = new {
                intPKRutina = rutina.intPKRutina,
                strDescripcion = rutina.strDescripcion,
                strCiclo = rutina.strCiclo,
                intSemanas = 0,
                intDiasRutina = rutina.intDiasRutina,
                bitActivo = rutina.bitActivo,
                intEmpresa = rutina.intEmpresa,
                intTipoRutina = rutina.intTipoRutina,
                lstObjetivos = lstObjetivos,
                lstEjercicios = lstEjerciciosPar,
                intPlantilla = rutina.intPlantilla,
                strComentarios = rutina.strComentarios,
                bitSolicitaMedicion = rutina.bitSolicitaMedicion,
                intMedicion = rutina.intMedicion,
                datVigencia = !rutina.datVigencia.HasValue ? "" : rutina.datVigencia.Value.ToString("dd-MM-yyyy")
            };
            return objRutinaPar;
        }
        #endregion

        /// <summary>
        /// Saves a routine built from the posted json for the given cliente and plantilla. Any
        /// failure comes back as codigo 0 with the exception message in alerta: a missing session
        /// ("DeadSession"), a validation message or a data-layer error. On success, codigo is the
        /// routine's key and alerta is either empty or "NoHabilitado".
        /// </summary>
        [WebMethod]
        public static object GuardarRutina(dynamic json, string cliente, int plantilla)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)(HttpContext.Current.Session["Empleado"]);
                if (objSession == null) throw new Exception("DeadSession");
                RutinasClientesBll bllRutinas = new RutinasClientesBll(objSession.cdgimnasio);
                
                // ValidateData runs before anything is written, so a missing client, name or
                // validity date stops the save with no rows changed.
                tblRutinasClientes objRutina = ConstruirTblRutinas(json, cliente, plantilla);

                ValidateData(objRutina);

                // The exercises are built and checked before the header is saved.
                List<tblRutinaEjercicioCliente> lstEjerciciosDeRutina = new List<tblRutinaEjercicioCliente>();
                if (json["Ejercicios"] != null)
                {
                    RutinaTipoEjercicioBll bllRutinaTipoEjercicio = new RutinaTipoEjercicioBll();

                    var arlEjercicios = new System.Collections.ArrayList((System.Collections.ICollection)json["Ejercicios"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono
                    List<tblRutinaTipoEjercicio> lstTipos = bllRutinaTipoEjercicio.ConsultarTipos();

                    foreach (dynamic objEjercicio in arlEjercicios)
                    {
                        tblRutinaEjercicioCliente auxEjercicio = ConstruirTblRutinaEjercicio(objEjercicio, lstTipos);
                        // A single exercise with fewer than one series aborts the whole save here,
                        // before the header is written. For example, a list whose third entry has
                        // intSeries 0 saves nothing.
                        if (auxEjercicio.intSeries < 1) throw new Exception("Las series del ejercicio tienen que ser mayor a cero");
                        lstEjerciciosDeRutina.Add(auxEjercicio);
                    }
                }

                bool rutinaEditando = false;

                // RutinaExiste uses the key carried by the built routine to choose between
                // updating and inserting the header. rutinaEditando records which path ran, so
                // enabling below happens only for new routines.
                if(bllRutinas.RutinaExiste(objRutina.intPKRutina)) {
                    rutinaEditando = true;
                    bllRutinas.ActualizarEncabezadoRutina(objRutina, objSession.cdgimnasio, objSession.Usuario);
                }
                else
                {
                    bllRutinas.InsertarEncabezadoRutina(objRutina, objSession.cdgimnasio, objSession.Usuario);
                }

                if (json["Ejercicios"] != null)
                {
                    RutinaEjercicioClienteBll bllRutinaEjercicioCliente = new RutinaEjercicioClienteBll();

                    foreach (tblRutinaEjercicioCliente auxEjercicio in lstEjerciciosDeRutina)
                    {
                        // The foreign key is copied from objRutina.intPKRutina only after the
                        // header save, so the exercises are stored under whatever key that save
                        // leaves on objRutina.
                        auxEjercicio.intFKRutina = objRutina.intPKRutina;
                    }

                    // The exercise list goes to the data layer in one call together with the
                    // routine key and the gym, even when the posted array is empty.
                    bllRutinaEjercicioCliente.InsertarEjerciciosPorRutina(lstEjerciciosDeRutina, objRutina.intPKRutina, objSession.cdgimnasio);
                }

                if (json["Objetivos"] != null)
                {
                    RutinaXObjetivoClienteBll bllRutinaXObjetivoCliente = new RutinaXObjetivoClienteBll(objSession.cdgimnasio);

                    var objObjetivos = new System.Collections.ArrayList((System.Collections.ICollection)json["Objetivos"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono
                    List<int> lstObjetivos = new List<int>();

                    foreach (var objetivo in objObjetivos)
                    {
                        // Each posted objective goes through Convert.ToInt32, so ["3","7"] becomes
                        // [3, 7]. A non-numeric entry throws and is returned as alerta, by which
                        // point the header and exercises have already been saved.
                        lstObjetivos.Add(Convert.ToInt32(objetivo));
                    }

                    bllRutinaXObjetivoCliente.InsertarObjetivosDeRutina(lstObjetivos, objRutina.intPKRutina, objSession.cdgimnasio);
                }
                string mensaje = "";
                if(!rutinaEditando)
                {
                    // Only newly inserted routines are enabled. A non-empty list back from
                    // HabilitarRutina is reported to the page as the alert "NoHabilitado", while
                    // codigo still carries the new key.
                    if(bllRutinas.HabilitarRutina(objRutina.intPKRutina, true).Count > 0)
                    {
                        mensaje = "NoHabilitado";
                    }
                }

                return new { codigo = objRutina.intPKRutina, alerta = mensaje };
            }
            catch (Exception e)
            {
                return new { codigo = 0, alerta = e.Message };
            }
        }

        /// <summary>
        /// Throws a user-facing message on the first failed check. The checks run in this order:
        /// the object itself, the client identification, the name, then the validity date.
        /// </summary>
        private static void ValidateData(tblRutinasClientes rutina)
        {
            if (rutina != null)
            {
                if (string.IsNullOrEmpty(rutina.strIdentificacionCliente))
                {
                    throw new Exception("Debe seleccionar un cliente para asignar esta rutina");
                }

                if (string.IsNullOrEmpty(rutina.strDescripcion))
                {
                    throw new Exception("Debe escribir un nombre para esta rutina");
                }

                // datVigencia is a nullable date whose ToString gives an empty string when it has
                // no value, so this check catches a routine without a validity date.
                if (rutina.datVigencia.ToString() == "")
                {
                    throw new Exception("Debe seleccionar la fecha de vigencia");
                }
            }
            else
            {
                throw new Exception("Los datos de la rutina no fueron enviados de forma correcta.");
            }
        }
    }
}
