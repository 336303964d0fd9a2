/*
 * Page methods for the backup routine-assignment page that list exercises, groups, objectives and
 * routines for the browser and save a client's routine. Each method takes the employee ObjSession
 * from the "Empleado" session slot and scopes business-layer objects with its cdgimnasio, and most
 * return null when no session exists. Reads convert data-layer rows into anonymous objects whose
 * property names form the JSON contract with the page script. GuardarRutina stamps the session's
 * employee and gym onto the routine and its exercises and validates everything before the first
 * write. It then saves the header, exercises and objectives in that order.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using NorriVo.Core.BLL;
using System.Web.Services;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Newtonsoft.Json;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutinaRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// A grupo of 0 calls the query that takes only the gym code, and any other value is passed
        /// on as the group filter. An empty table returns null instead of an empty list. DBNull
        /// columns become 0 or an empty string, so each item always has id_item, titulo, imagen and
        /// video.
        /// </summary>
        public static List<object> ListarEjercicios(int cdgimnasio, int grupo)
        {
            EjerciciosBll EjerBll = new EjerciciosBll(cdgimnasio);
            DataTable Ejercicios = new DataTable();
            if (grupo == 0)
            {
                Ejercicios = EjerBll.consultarEjericiosSGM(cdgimnasio);
            }
            else
            {
                Ejercicios = EjerBll.consultarEjericiosCGM(cdgimnasio, grupo);

            }

            List<object> lstEjercicios = new List<object>();

            if (Ejercicios.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow item in Ejercicios.Rows)
                {
                    lstEjercicios.Add(new
                    {
                        id_item = (Convert.IsDBNull(item["IdEjercicio"]) ? 0 : Convert.ToInt32(item["IdEjercicio"])),
                        titulo = (Convert.IsDBNull(item["Ejercicio"]) ? "" : item["Ejercicio"].ToString()),
                        imagen = (Convert.IsDBNull(item["Imagen"]) ? "" : item["Imagen"].ToString()),
                        video = (Convert.IsDBNull(item["Video"]) ? "" : item["Video"].ToString())
                    });
                }

                return lstEjercicios;
            }

        }

        /// <summary>
        /// With no session it returns null without querying; otherwise it lists the groups of the
        /// session's gym.
        /// </summary>
        [WebMethod]
        public static List<object> CargarGruposMusculares()
        {
            ObjSession oSes = new ObjSession();
            oSes = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSes == null)
            {
                return null;
            }

            return ListarGruposMusculares(oSes.cdgimnasio);
        }

        /// <summary>
        /// Uses the same session guard, then lists the objectives of the session's gym.
        /// </summary>
        [WebMethod]
        public static List<object> CargarObjetivos()
        {
            ObjSession oSes = new ObjSession();
            oSes = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSes == null)
            {
                return null;
            }

            return ListarObjetivos(oSes.cdgimnasio);
        }

        /// <summary>
        /// Lists routines through ConsultarRutinasTabla. Once the dates are parsed, strNit,
        /// IdBranch, the date range, the client identification, the employee and the description
        /// are all passed straight through as filters.
        /// </summary>
        [WebMethod]
        public static List<object> CargarRutinas(String strNit, int IdBranch, string initialDate, string finalDate, string Identificacion, string Employee, string descripcion)
        {
            DateTime initial, final;

            // An empty initialDate or finalDate defaults to today's date at midnight. A non-empty
            // one is parsed with the server's current culture, so text that culture cannot read
            // throws before the session is even checked.
            if (initialDate != "")
            {
                initial = Convert.ToDateTime(initialDate);
            }
            else
            {
                // Today's date is formatted to text and parsed back with the same culture, which
                // gives the same midnight value as DateTime.Now.Date.
                initial = Convert.ToDateTime(DateTime.Now.Date.ToString());
            }
            if (finalDate != "")
            {
                final = Convert.ToDateTime(finalDate);
            }
            else
            {
                final = Convert.ToDateTime(DateTime.Now.Date.ToString());
            }

            ObjSession oSes = new ObjSession();
            oSes = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (oSes == null)
            {
                return null;
            }

            RutinasClientesBll RutinasBll = new RutinasClientesBll(oSes.cdgimnasio);

            List<object> rutinas = new List<object>();

            DataTable Rutinas = RutinasBll.ConsultarRutinasTabla(oSes.cdgimnasio, strNit, IdBranch, initial, final, Identificacion, Employee, descripcion);
            // Each row is read by column name, so the query must return cli_identifi, Nombre,
            // intPKRutina, strDescripcion, strCiclo, intDiasRutina, bitActivo, intEmpresa,
            // intTipoRutina, FechaAsignacion and nombreEmp, and a missing column throws.
            // diasRutina is always 0, and an employee name that is null or DBNull is shown as "No
            // registra".
            foreach (DataRow item in Rutinas.Rows)
            {
                rutinas.Add(new
                {
                    cliente = new
                    {
                        identificacion = item["cli_identifi"],
                        nombreCliente = item["Nombre"]
                    },
                    detalleRutina = new
                    {
                        PkIntRutina = item["intPKRutina"],
                        descripcion = item["strDescripcion"],
                        ciclo = item["strCiclo"],
                        diasRutina = 0,
                        diasRutinasTotales = item["intDiasRutina"],
                        activa = item["bitActivo"],
                        idEmpresa = item["intEmpresa"],
                        tipoRutina = item["intTipoRutina"],
                        fechaAsignacion = item["FechaAsignacion"]
                    },
                    infoEmpleado = new
                    {
                        nombreEmpleado = (item["nombreEmp"] == null || Convert.IsDBNull(item["nombreEmp"])) ? "No registra" : item["nombreEmp"]
                    }
                });
            }
            return rutinas;
        }

        /// <summary>
        /// After the session guard, loads one routine for editing. It combines the header, the
        /// exercises with their type, exercise, group and image names, and the ids of the linked
        /// objectives under the page's own property names.
        /// </summary>
        [WebMethod]
        public static object CargarInformacionRutina(int idRutina)
        {
            ObjSession oSes = new ObjSession();
            oSes = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (oSes == null)
            {
                return null;
            }

            RutinasClientesBll RuBll = new RutinasClientesBll(oSes.cdgimnasio);
            RutinaEjercicioClienteBll REBll = new RutinaEjercicioClienteBll(oSes.cdgimnasio);
            RutinaXObjetivoClienteBll RXOBll = new RutinaXObjetivoClienteBll(oSes.cdgimnasio);

            tblRutinasClientes infoRutina = RuBll.ConsultarRutina(idRutina);
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente> infoEjercicios = REBll.ObtenerEjerciciosPorRutina(idRutina);
            List<int> idsObjetivos = RXOBll.ConsultarIdsRutinasXObjetivos(idRutina);

            List<object> ejercicios = new List<object>();

            foreach (RutinaEjercicioClienteBll.ResultadoRutinaEjercicioCliente item in infoEjercicios)
            {
                ejercicios.Add(new
                {
                    idPkRutinaEjercicio = item.ejercicio.intPKRutinaEjercicio,
                    idFkRutina = item.ejercicio.intFKRutina,
                    idFkEjercicio = item.ejercicio.intFKEjercicio,
                    tipoEjercioID = item.ejercicio.intFKTipoEjercicio,
                    intEmpresa = item.ejercicio.intEmpresa,
                    dia = item.ejercicio.intDia,
                    secuencia = item.ejercicio.intSecuencia,
                    circuito = item.ejercicio.intCircuito,
                    duracion = item.ejercicio.intTiempo,
                    strIntensidad = item.ejercicio.strIntensidad,
                    intPulso = item.ejercicio.intPulso,
                    series = item.ejercicio.intSeries,
                    repeticiones = item.ejercicio.intRepeticiones,
                    carga = item.ejercicio.intCarga,
                    peso = item.ejercicio.floPeso,
                    speed = item.ejercicio.intVelocidad,
                    rest = item.ejercicio.intDescanso,
                    tipoEjercicioNombre = item.nombreTipoEjercicio,
                    nombreEjercicio = item.nombreEjercicio,
                    idFkGrupoEjercicio = item.idGrupoMuscular,
                    nombreGrupoEjercicio = item.nombreGrupoMuscular,
                    imagen = item.imagen
                });
            }

            // datVigencia is sent as a dash-separated day-month-year string, or empty when the
            // routine has no validity date. diasRutina is always 0, while the stored day count
            // goes out as diasRutinasTotales.
            var RutinaInfo = new
            {
                PkIntRutina = infoRutina.intPKRutina,
                descripcion = infoRutina.strDescripcion,
                ciclo = infoRutina.strCiclo,
                diasRutina = 0,
                diasRutinasTotales = infoRutina.intDiasRutina,
                activa = infoRutina.bitActivo,
                intEmpresa = infoRutina.intEmpresa,
                tipoRutina = infoRutina.intTipoRutina,
                objetivos = idsObjetivos,
                ejercicios = ejercicios,
                plantilla = infoRutina.intPlantilla,
                comentarios = infoRutina.strComentarios,
                solicitaMedicion = infoRutina.bitSolicitaMedicion,
                medicion = infoRutina.intMedicion,
                datVigencia = (!infoRutina.datVigencia.HasValue) ? "" : infoRutina.datVigencia.Value.ToString("dd-MM-yyyy")
            };

            return RutinaInfo;
        }

        /// <summary>
        /// On success, returns rutinaID with the routine key and mensaje either empty or
        /// "NoHabilitado". Any exception, including "DeadSession" for a missing session, becomes
        /// rutinaID 0 with the exception text in mensaje.
        /// </summary>
        [WebMethod]
        public static object GuardarRutina(dynamic json, string cliente, int plantilla)
        {
            try
            {
                ObjSession oSes = new ObjSession();
                oSes = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (oSes == null)
                {
                    throw new Exception("DeadSession");
                }

                RutinasClientesBll rutinaBLL = new RutinasClientesBll(oSes.cdgimnasio);

                tblRutinasClientes rutina = ConstruirTblRutinas(json, cliente, plantilla);
                // The employee identification from the session is set before ValidateData. It
                // overrides any value built from the json, so it is recorded on both insert and
                // update.
                rutina.strIdentificacionEmpleado = oSes.IdentificacionUsuario;
                ValidateData(rutina);


                // The exercises are built and checked before the header is saved.
                List<tblRutinaEjercicioCliente> ejer = new List<tblRutinaEjercicioCliente>();
                if (json["Ejercicios"] != null)
                {
                    RutinaTipoEjercicioBll tiposBLL = new RutinaTipoEjercicioBll();

                    object[] ejercicios = new System.Collections.ArrayList((System.Collections.ICollection)json["Ejercicios"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono

                    List<tblRutinaTipoEjercicio> tipos = tiposBLL.ConsultarTipos();

                    foreach (dynamic item in ejercicios)
                    {
                        tblRutinaEjercicioCliente oEjer = ConstruirTblRutinaEjercicio(item, tipos);

                        // Series below one stops the save here, before the header is written, so a
                        // single bad exercise leaves nothing stored.
                        if (oEjer.intSeries < 1)
                        {
                            throw new Exception("Las series del ejercicio tienen que ser mayor a cero");
                        }

                        // Each exercise is stamped with the session's gym, overriding whatever
                        // ConstruirTblRutinaEjercicio set.
                        oEjer.intEmpresa = oSes.cdgimnasio;
                        ejer.Add(oEjer);
                    }
                }

                bool insert = false;
                // insert becomes true when the routine already exists and the header is updated.
                // It stays false after an insert, which is the case that triggers enabling below.
                if (rutinaBLL.RutinaExiste(rutina.intPKRutina))
                {
                    insert = true;
                    rutinaBLL.ActualizarEncabezadoRutina(rutina, oSes.cdgimnasio, oSes.Usuario);
                }
                else
                {
                    rutinaBLL.InsertarEncabezadoRutina(rutina, oSes.cdgimnasio, oSes.Usuario);
                }

                if (json["Ejercicios"] != null)
                {
                    RutinaEjercicioClienteBll REBLL = new RutinaEjercicioClienteBll();

                    foreach (tblRutinaEjercicioCliente oEjer in ejer)
                    {
                        // The foreign key is assigned only after the header save, so the exercises
                        // take whatever key that save leaves in rutina.intPKRutina.
                        oEjer.intFKRutina = rutina.intPKRutina;
                    }

                    REBLL.InsertarEjerciciosPorRutina(ejer, rutina.intPKRutina, oSes.cdgimnasio);
                }

                if (json["Objetivos"] != null)
                {
                    RutinaXObjetivoClienteBll ObDetalleBLL = new RutinaXObjetivoClienteBll();

                    object[] objetivos = new System.Collections.ArrayList((System.Collections.ICollection)json["Objetivos"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono

                    List<int> ids = new List<int>();

                    foreach (var item in objetivos)
                    {
                        // Each entry goes through Convert.ToInt32, so ["2","5"] becomes [2, 5]. A
                        // non-numeric entry throws and ends up in mensaje, by which point the
                        // header and exercises are already saved.
                        ids.Add(Convert.ToInt32(item));
                    }

                    ObDetalleBLL.InsertarObjetivosDeRutina(ids, rutina.intPKRutina, oSes.cdgimnasio);
                }

                string message = "";
                if (!insert)
                {
                    // Only a new routine is enabled. A non-empty result from HabilitarRutina is
                    // reported as "NoHabilitado", while rutinaID still holds the key.
                    if (rutinaBLL.HabilitarRutina(rutina.intPKRutina, true).Count > 0)
                    {
                        message = "NoHabilitado";
                    }
                }


                return new { rutinaID = rutina.intPKRutina, mensaje = message };
            }
            catch (Exception ex)
            {
                return new { rutinaID = 0, mensaje = ex.Message };
            }

        }


    }
}
