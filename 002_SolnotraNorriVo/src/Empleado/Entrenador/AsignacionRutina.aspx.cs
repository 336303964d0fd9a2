/*
 * Backs a page where a trainer assigns workout routines to a gym's clients. Almost every call
 * comes from the browser as a static page method and reads the employee's ObjSession from
 * Session["Empleado"]; its cdgimnasio scopes each business-layer call to one gym. Lookups such as
 * objectives, muscle groups, exercises, clients and branches become lists of anonymous objects for
 * the client script. Saving takes a loosely typed JSON routine, turns it into entity objects
 * through the ObtenerXDesdeDynamic readers, then writes the header, its exercises and its
 * objectives, in that order. Errors are mostly caught and sent back as message strings rather than
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_AsignacionRutina : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup for the company filter, filled only on the first GET; on postbacks it
        /// stays empty.
        /// </summary>
        public string ListEmpresa = "";

        /// <summary>
        /// Builds the company dropdown once per first request: first the session check, then the
        /// gym's companies read through the employee's cdgimnasio.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Runs before Session["Empleado"] is cast, so the session object is expected to
                // exist by the next lines.
                AppCode.RegistrarSesion.ValidarSiHaySesion();

                var ObjS = new ObjSession();
                ObjS = (ObjSession)Session["Empleado"];

                if (!IsPostBack)
                {
                    EmpresasBll objEmpresas = new EmpresasBll();

                    List<gim_empresas> listEmpresas = new List<gim_empresas>();
                    listEmpresas = objEmpresas.ListsRazonSocialGym(ObjS.cdgimnasio);

                    // The "Todas" entry uses value 0 and is preselected, so 0 stands for no
                    // company filter; each company that follows uses its gim_nit as the value.
                    ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                    foreach (gim_empresas item in listEmpresas)
                    {
                        // Both the value and the visible text are HTML-encoded, because the string
                        // is concatenated straight into markup.
                        ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlEncode(item.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(item.gim_razon_social) + "</option>";
                    }

                }
            }
        }


        private void cargarSucursales(int cdgimnasio)
        {
            SucursalesBll sucursales = new SucursalesBll();
        }



        /// <summary>
        /// Maps the gym's active objectives to value/text pairs, the shape the dropdown script
        /// expects; an empty source gives an empty list.
        /// </summary>
        public static List<object> ListarObjetivos(int cdgimnasio)
        {
            var objetivosBll = new ObjetivosBll(cdgimnasio);
            var objetivos = objetivosBll.ObtenerObjetivosActivos(cdgimnasio);

            var objetivosFrentEnd = new List<object>();

            foreach (var objetivo in objetivos)
            {
                objetivosFrentEnd.Add(new
                {
                    value = objetivo.intPkObjetivo,
                    text = objetivo.strDescripcion
                });
            }

            return objetivosFrentEnd;
        }

        /// <summary>
        /// Same value/text mapping as ListarObjetivos, applied to the gym's active muscle groups.
        /// </summary>
        public static List<object> ListarGruposMusculares(int cdgimnasio)
        {
            var gruposMuscularesBll = new GruposMuscularesBll(cdgimnasio);
            var gruposMusculares = gruposMuscularesBll.ObtenerGruposMuscularesActivos(cdgimnasio);

            var gruposMusculaesFrentEnd = new List<object>();

            foreach (var grupoMuscular in gruposMusculares)
            {
                gruposMusculaesFrentEnd.Add(new
                {
                    value = grupoMuscular.intPkGrupoMuscular,
                    text = grupoMuscular.strDescripcion
                });
            }

            return gruposMusculaesFrentEnd;
        }

        /// <summary>
        /// Turns the posted routine JSON into a tblRutinasClientes entity; every field goes through
        /// a tolerant reader, so missing or unconvertible keys become 0, "" or false instead of
        /// throwing. Cliente and plantilla come from separate call arguments, not from the JSON.
        /// </summary>
        public static tblRutinasClientes ConstruirTblRutinas(dynamic rutina, string cliente, int plantilla)
        {
            var rbll = new RutinaTipoEjercicioBll();

            var tblRutinasClientes = new tblRutinasClientes();
            tblRutinasClientes.intPKRutina = (int)ObtenerEnteroDesdeDynamic(rutina, "Id", 0);
            tblRutinasClientes.strDescripcion = ObtenerStringDesdeDynamic(rutina, "Descripcion");
            tblRutinasClientes.strCiclo = ObtenerStringDesdeDynamic(rutina, "Ciclo");
            tblRutinasClientes.intDiasRutina = (int)ObtenerEnteroDesdeDynamic(rutina, "DiasRutina", 0);
            tblRutinasClientes.bitActivo = ObtenerBoolDesdeDynamic(rutina, "Activo");
            tblRutinasClientes.intTipoRutina = ObtenerEnteroDesdeDynamic(rutina, "TipoRutina", 0);
            tblRutinasClientes.strComentarios = ObtenerStringDesdeDynamic(rutina, "Comentarios");
            tblRutinasClientes.intPlantilla = plantilla;
            tblRutinasClientes.strIdentificacionCliente = cliente;
            tblRutinasClientes.strComentarios = ObtenerStringDesdeDynamic(rutina, "Comentarios");
            tblRutinasClientes.bitSolicitaMedicion = ObtenerBoolDesdeDynamic(rutina, "SolicitaMedicion");
            tblRutinasClientes.intMedicion = ObtenerEnteroDesdeDynamic(rutina, "Medicion", 0);
            // Vigencia is the only field that can still throw here: blank text gives a null date,
            // while text Convert.ToDateTime cannot parse raises an exception that GuardarRutina
            // turns into an error message.
            string vigencia = ObtenerStringDesdeDynamic(rutina, "Vigencia");
            tblRutinasClientes.datVigencia = string.IsNullOrWhiteSpace(vigencia) ? (DateTime?)null : Convert.ToDateTime(vigencia);

            return tblRutinasClientes;
        }

        /// <summary>
        /// Reads din[clave] as an int, falling back to valorPorDefecto when the key is absent, the
        /// value is null, or conversion fails, since the catch swallows every exception. Example:
        /// "12" gives 12, while "abc" raises FormatException and gives the default.
        /// </summary>
        private static int ObtenerEnteroDesdeDynamic(dynamic din, string clave, int valorPorDefecto)
        {
            try
            {
                // Indexing a dynamic that lacks the key may throw rather than return null; both
                // outcomes end in the default.
                var v = din[clave];
                if (v != null)
                {
                    return Convert.ToInt32(din[clave]);
                }

                return valorPorDefecto;
            }
            catch
            {
                return valorPorDefecto;
            }
        }

        /// <summary>
        /// Same fallback rules as ObtenerEnteroDesdeDynamic, but converts through double and then
        /// narrows to float, so "72.5" gives 72.5f. String parsing follows the current culture, and
        /// text it rejects yields the default.
        /// </summary>
        private static float ObtenerFloatDesdeDynamic(dynamic din, string clave, float valorPorDefecto)
        {
            try
            {
                var v = din[clave];
                if (v != null)
                {
                    return (float)Convert.ToDouble(din[clave]);
                }

                return valorPorDefecto;
            }
            catch
            {
                return valorPorDefecto;
            }
        }


        /// <summary>
        /// Returns the value's ToString(), or an empty string when the key is missing, null or
        /// throws. Callers therefore never get null for text fields.
        /// </summary>
        private static string ObtenerStringDesdeDynamic(dynamic din, string clave)
        {
            try
            {
                var v = din[clave];
                if (v != null)
                {
                    return din[clave].ToString();
                }

                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts real booleans and the strings "true"/"false" in any case;
        /// anything else throws and gives false, as does a missing key.
        /// </summary>
        private static bool ObtenerBoolDesdeDynamic(dynamic din, string clave)
        {
            try
            {
                var v = din[clave];
                if (v != null)
                {
                    return Convert.ToBoolean(din[clave]);
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shapes one exercise for the contraindicated/recommended lists; a null muscle group gives
        /// an empty name and id 0 instead of failing.
        /// </summary>
        public static object EjercicioAJson(tblEjercicios ejercicio, tblGruposMusculares grupoMuscular, string nota)
        {
            return new
            {
                id = ejercicio.intPkEjercicio,
                nombre = ejercicio.strDescripcion,
                imagen = ejercicio.intFKImagenEjercicio,
                video = ejercicio.intFKVideoEjercicio,
                nombreGrupoMuscular = grupoMuscular == null ? "" : grupoMuscular.strDescripcion,
                idGrupoMuscular = grupoMuscular == null ? 0 : grupoMuscular.intPkGrupoMuscular,
                nota = nota
            };
        }

        /// <summary>
        /// Builds one exercise row of a routine from its JSON. The type is matched by name against
        /// the tipos list, and the other numeric fields default to 0 when absent.
        /// </summary>
        public static tblRutinaEjercicioCliente ConstruirTblRutinaEjercicio(dynamic ejercicio, List<tblRutinaTipoEjercicio> tipos)
        {
            tblRutinaEjercicioCliente tblRutinaEjercicioCliente = new tblRutinaEjercicioCliente();
            // NombreTipoEjercicio is the only required key; without it the whole save stops with
            // this message.
            if (ejercicio["NombreTipoEjercicio"] == null)
            {
                throw new Exception("Se requiere el nombre del tipo del ejercicio");
            }

            // Find returns null when no type has this exact strNombre, and reading
            // intPKRutinaTipoEjercicio then throws, so an unknown type name also aborts the save.
            tblRutinaEjercicioCliente.intFKTipoEjercicio = tipos.Find(t => t.strNombre == ejercicio["NombreTipoEjercicio"].ToString()).intPKRutinaTipoEjercicio;
            tblRutinaEjercicioCliente.intPKRutinaEjercicio = (int)ObtenerEnteroDesdeDynamic(ejercicio, "Id", 0);
            tblRutinaEjercicioCliente.intFKRutina = (int)ObtenerEnteroDesdeDynamic(ejercicio, "IdRutina", 0);
            tblRutinaEjercicioCliente.intFKEjercicio = (int)ObtenerEnteroDesdeDynamic(ejercicio, "IdEjercicio", 0);
            tblRutinaEjercicioCliente.intDia = (int)ObtenerEnteroDesdeDynamic(ejercicio, "Dia", 0);
            tblRutinaEjercicioCliente.intSecuencia = (int)ObtenerEnteroDesdeDynamic(ejercicio, "Secuencia", 0);
            tblRutinaEjercicioCliente.intCircuito = (int)ObtenerEnteroDesdeDynamic(ejercicio, "Circuito", 0);
            // The nullable int fields still get 0, never null, because the reader always returns a
            // plain int.
            tblRutinaEjercicioCliente.intTiempo = (int?)ObtenerEnteroDesdeDynamic(ejercicio, "Tiempo", 0);
            tblRutinaEjercicioCliente.strIntensidad = (string)ObtenerStringDesdeDynamic(ejercicio, "Intensidad");
            tblRutinaEjercicioCliente.intPulso = (string)ObtenerStringDesdeDynamic(ejercicio, "Pulso");
            tblRutinaEjercicioCliente.intSeries = (int?)ObtenerEnteroDesdeDynamic(ejercicio, "Series", 0);
            tblRutinaEjercicioCliente.intRepeticiones = (int?)ObtenerEnteroDesdeDynamic(ejercicio, "Repeticiones", 0);
            tblRutinaEjercicioCliente.intCarga = (string)ObtenerStringDesdeDynamic(ejercicio, "Carga");
            // Peso is the one float field, so a missing weight is stored as 0f, not null.
            tblRutinaEjercicioCliente.floPeso = (float?)ObtenerFloatDesdeDynamic(ejercicio, "Peso", 0);
            tblRutinaEjercicioCliente.intVelocidad = (int?)ObtenerEnteroDesdeDynamic(ejercicio, "Velocidad", 0);
            tblRutinaEjercicioCliente.intDescanso = (int?)ObtenerEnteroDesdeDynamic(ejercicio, "Descanso", 0);
            return tblRutinaEjercicioCliente;
        }

        /// <summary>
        /// Grupo 0 takes the query over all exercises (consultarEjericiosSGM); any other value
        /// filters by that muscle group. Returns null, not an empty list, when no row comes back.
        /// </summary>
        public static List<object> ListarEjercicios(int cdgimnasio, int grupo)
        {
            var ejerciciosBll = new EjerciciosBll(cdgimnasio);

            var tablaEjercicios = new System.Data.DataTable();
            if (grupo == 0)
            {
                tablaEjercicios = ejerciciosBll.consultarEjericiosSGM(cdgimnasio);
            }
            else
            {
                tablaEjercicios = ejerciciosBll.consultarEjericiosCGM(cdgimnasio, grupo);
            }

            List<object> list = new List<object>();
            // The client script gets null here, so it has to handle a null result separately from
            // an empty array.
            if (tablaEjercicios.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (System.Data.DataRow row in tablaEjercicios.Rows)
                {
                    list.Add(new
                    {
                        idEjercico = Convert.IsDBNull(row["IdEjercicio"]) ? 0 : Convert.ToInt32(row["IdEjercicio"]),
                        ejercicio = Convert.IsDBNull(row["Ejercicio"]) ? "" : row["Ejercicio"].ToString(),
                        imagen = Convert.IsDBNull(row["Imagen"]) ? "" : row["Imagen"].ToString(),
                        video = Convert.IsDBNull(row["Video"]) ? "" : row["Video"].ToString()
                    });
                }

                return list;
            }
        }

        /// <summary>
        /// Muscle groups for the current gym; returns null instead of throwing when the session has
        /// expired.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> CargarGruposMusculares()
        {
            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjS == null) return null;

            return ListarGruposMusculares(ObjS.cdgimnasio);
        }

        /// <summary>
        /// Objectives for the current gym; like CargarGruposMusculares, an expired session yields
        /// null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> CargarObjetivos()
        {
            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjS == null) return null;

            return ListarObjetivos(ObjS.cdgimnasio);
        }


        /// <summary>
        /// Lists assigned routines for the grid, filtered by company NIT, branch, date range,
        /// client id, employee and description; the gym always comes from the session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> CargarRutinas(string strNit, int IdBranch, string initialDate, string finalDate, string Identificacion, string Employee, string descripcion)
        {
            // An empty date string becomes today's date, written out with ToString and parsed back
            // in the same culture, so an empty range collapses to today.
            DateTime fi = Convert.ToDateTime(initialDate == "" ? DateTime.Now.Date.ToString() : initialDate);
            DateTime ff = Convert.ToDateTime(finalDate == "" ? DateTime.Now.Date.ToString() : finalDate);
            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            var rutinasBll = new RutinasClientesBll(ObjS.cdgimnasio);


            var rr = new List<object>();

            var tabla = rutinasBll.ConsultarRutinasTabla(ObjS.cdgimnasio, strNit, IdBranch, fi, ff, Identificacion, Employee,descripcion);

            // Each row becomes a nested client/routine/employee object; dias is always 0 here, and
            // an employee with no name shows "No registra".
            foreach (System.Data.DataRow row in tabla.Rows)
            {
                rr.Add(new
                {
                    cliente = new
                    {
                        identificacion = row["cli_identifi"],
                        nombre = row["Nombre"]
                    },
                    rutina = new
                    {
                        id = row["intPKRutina"],
                        nombre = row["strDescripcion"],
                        ciclo = row["strCiclo"],
                        dias = 0,
                        diasRutina = row["intDiasRutina"],
                        activo = row["bitActivo"],
                        nitempresa = row["intEmpresa"],
                        tipoRutina = row["intTipoRutina"],
                        FechaAsignacion = row["FechaAsignacion"],
                    },
                    empleado = new
                    {
                        nombre = row["nombreEmp"] == null || Convert.IsDBNull(row["nombreEmp"]) ? "No registra" : row["nombreEmp"],
                    }
                });
            }

            return rr;
        }

        /// <summary>
        /// Loads one routine for editing: its header, its exercises with type, group and image
        /// names, and the ids of its objectives, all merged into one object.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static object CargarInformacionRutina(int idRutina)
        {

            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            var rutinasBll = new RutinasClientesBll(ObjS.cdgimnasio);
            var rutinasClientesEjerciciosBll = new RutinaEjercicioClienteBll(ObjS.cdgimnasio);
            var rutinasXObjetivoClienteBll = new RutinaXObjetivoClienteBll(ObjS.cdgimnasio);

            var rutina = rutinasBll.ConsultarRutina(idRutina);
            var ejercicios = rutinasClientesEjerciciosBll.ObtenerEjerciciosPorRutina(idRutina);
            var ids = rutinasXObjetivoClienteBll.ConsultarIdsRutinasXObjetivos(idRutina);

            var ejerciciosFinal = new List<object>();
            foreach (var ejercicio in ejercicios)
            {
                ejerciciosFinal.Add(new
                {
                    id = ejercicio.ejercicio.intPKRutinaEjercicio,
                    idRutina = ejercicio.ejercicio.intFKRutina,
                    idEjercicio = ejercicio.ejercicio.intFKEjercicio,
                    idTipo = ejercicio.ejercicio.intFKTipoEjercicio,
                    empresa = ejercicio.ejercicio.intEmpresa,
                    dia = ejercicio.ejercicio.intDia,
                    secuencia = ejercicio.ejercicio.intSecuencia,
                    circuito = ejercicio.ejercicio.intCircuito,
                    tiempo = ejercicio.ejercicio.intTiempo,
                    intensidad = ejercicio.ejercicio.strIntensidad,
                    pulso = ejercicio.ejercicio.intPulso,
                    series = ejercicio.ejercicio.intSeries,
                    repeticiones = ejercicio.ejercicio.intRepeticiones,
                    carga = ejercicio.ejercicio.intCarga,
                    peso = ejercicio.ejercicio.floPeso,
                    velocidad = ejercicio.ejercicio.intVelocidad,
                    descanso = ejercicio.ejercicio.intDescanso,
                    tipoEjercicio = ejercicio.nombreTipoEjercicio,
                    nombreEjercicio = ejercicio.nombreEjercicio,
                    idGrupoMuscular = ejercicio.idGrupoMuscular,
                    nombreGrupoMuscular = ejercicio.nombreGrupoMuscular,
                    imagenEjercicio = ejercicio.imagen
                });
            }
            // Vigencia is sent as day-month-year text with dashes, or an empty string when the
            // routine has no date.
            var rutinaFinal = new
            {
                id = rutina.intPKRutina,
                descripcion = rutina.strDescripcion,
                ciclo = rutina.strCiclo,
                dias = 0,
                diasRutina = rutina.intDiasRutina,
                activo = rutina.bitActivo,
                empresa = rutina.intEmpresa,
                tipoRutina = rutina.intTipoRutina,
                objetivos = ids,
                ejercicios = ejerciciosFinal,
                plantilla = rutina.intPlantilla,
                comentarios = rutina.strComentarios,
                solicitaMedicion = rutina.bitSolicitaMedicion,
                medicion = rutina.intMedicion,
                vigencia = rutina.datVigencia.HasValue ? rutina.datVigencia.Value.ToString("dd-MM-yyyy") : ""
            };

            return rutinaFinal;
        }

        /// <summary>
        /// Saves a routine, inserting or updating its header, then writes its exercises and
        /// objectives. It always returns an {id, mensaje} object: on success, id is the routine id
        /// and mensaje is "" or "NoHabilitado"; on any exception, id is 0 and mensaje is the
        /// exception text.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static object GuardarRutina(dynamic json, string cliente, int plantilla)
        {
            try
            {
                //Obtenemos la sesion del gimnasio
                var ObjS = new ObjSession();
                ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // "DeadSession" reaches the client as the error message through the catch below.
                if (ObjS == null) throw new Exception("DeadSession");
                var rutinasBll = new RutinasClientesBll(ObjS.cdgimnasio);

                // The employee's identification is set after building, because the JSON carries no
                // employee.
                tblRutinasClientes rutina = ConstruirTblRutinas(json, cliente, plantilla);
                rutina.strIdentificacionEmpleado = ObjS.IdentificacionUsuario;
                // Checks client, name and vigencia before any database call, so invalid input
                // writes nothing.
                ValidateData(rutina);

                //Los ejercicios se arman y validan antes de guardar el encabezado
                List<tblRutinaEjercicioCliente> lista = new List<tblRutinaEjercicioCliente>();
                if (json["Ejercicios"] != null)
                {
                    //Inicio Toma la lista de ejercicios
                    var rutinaTipoEjercicioBll = new RutinaTipoEjercicioBll();

                    object[] jarray = new System.Collections.ArrayList((System.Collections.ICollection)json["Ejercicios"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono

                    var tipos = rutinaTipoEjercicioBll.ConsultarTipos();

                    // Every exercise is converted and checked before the header is written; one
                    // bad exercise throws and leaves the database untouched.
                    foreach (dynamic ejercicio in jarray)
                    {
                        var tblRutinaEjercicioCliente = ConstruirTblRutinaEjercicio(ejercicio, tipos);
                        // A missing "Series" key reads as 0, so every exercise must explicitly
                        // carry at least one series.
                        if (tblRutinaEjercicioCliente.intSeries < 1)
                        {
                            throw new Exception("Las series del ejercicio tienen que ser mayor a cero");
                        }
                        // Each exercise row is stamped with the session gym, whatever the JSON
                        // says.
                        tblRutinaEjercicioCliente.intEmpresa = ObjS.cdgimnasio;
                        lista.Add(tblRutinaEjercicioCliente);
                    }
                }

                // Records whether the header already existed; only new routines go through the
                // enable check at the end.
                bool edicion = false;

                //segun el id verificamos si se debe guardar o actualizar
                if (rutinasBll.RutinaExiste(rutina.intPKRutina))
                {
                    // RutinaExiste is keyed on the id read from the JSON; an absent or zero Id
                    // goes to the insert branch.
                    edicion = true;
                    rutinasBll.ActualizarEncabezadoRutina(rutina, ObjS.cdgimnasio, ObjS.Usuario);
                }
                else
                {
                    rutinasBll.InsertarEncabezadoRutina(rutina, ObjS.cdgimnasio, ObjS.Usuario);
                }

                //Si vienen ejercicios los insertamos
                if (json["Ejercicios"] != null)
                {
                    var rutinasClientesEjerciciosBll = new RutinaEjercicioClienteBll();
                    // The foreign key is filled only after the header call, so the rows take
                    // whatever rutina.intPKRutina holds once the header is saved.
                    foreach (var tblRutinaEjercicioCliente in lista)
                    {
                        tblRutinaEjercicioCliente.intFKRutina = rutina.intPKRutina;
                    }
                    // The whole list is handed over in one call together with the routine id and
                    // gym.
                    rutinasClientesEjerciciosBll.InsertarEjerciciosPorRutina(lista, rutina.intPKRutina, ObjS.cdgimnasio);
                    //Fin ejercicios
                }

                //Lista de objetivos
                if (json["Objetivos"] != null)
                {
                    var rutinaXObjetivoClienteBll = new RutinaXObjetivoClienteBll();
                    // Each objective id is converted with Convert.ToInt32; an entry that cannot
                    // convert throws, and this happens after the header and exercises are already
                    // written.
                    object[] objetivos = new System.Collections.ArrayList((System.Collections.ICollection)json["Objetivos"]).ToArray(); // an array of the JSON: object[] on .NET, ArrayList on Mono

                    var idsObjetivos = new List<int>();
                    foreach (object id in objetivos)
                    {
                        idsObjetivos.Add(Convert.ToInt32(id));
                    }

                    rutinaXObjetivoClienteBll.InsertarObjetivosDeRutina(idsObjetivos, rutina.intPKRutina, ObjS.cdgimnasio);
                }

                var mensaje = "";
                // HabilitarRutina returns a list of unmet conditions; a non-empty list means the
                // new routine is saved but not enabled, and the client gets "NoHabilitado".
                if (edicion == false) // Si es una rutina nueva validamos si se cumplen las condiciones para que se habilite
                {
                    var conteo = rutinasBll.HabilitarRutina(rutina.intPKRutina, true);
                    if (conteo.Count > 0)
                    {
                        mensaje = "NoHabilitado";
                    }
                }


                return new
                {
                    id = rutina.intPKRutina,
                    mensaje = mensaje
                };
            }
            catch (Exception e)
            {
                // Every failure, including validation messages and "DeadSession", comes back in
                // this shape with id 0 instead of as an exception.
                return new
                {
                    id = 0,
                    mensaje = e.Message,
                };
            }
        }

        /// <summary>
        /// Throws a user-facing message for the first missing required field: client, then name,
        /// then vigencia; a null routine gets its own message.
        /// </summary>
        private static void ValidateData(tblRutinasClientes rutina)
        {
            if (rutina != null)
            {
                if (String.IsNullOrEmpty(rutina.strIdentificacionCliente))
                {
                    throw new Exception("Debe seleccionar un cliente para asignar esta rutina");
                }
                if (String.IsNullOrEmpty(rutina.strDescripcion))
                {
                    throw new Exception("Debe escribir un nombre para esta rutina");
                }
                // A null DateTime? prints as an empty string, so this catches a vigencia that was
                // blank in the JSON.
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

        /// <summary>
        /// Exercise catalog for the picker, all of them when grupo is 0; an expired session throws
        /// "DeadSession", and no matches gives null.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> CargarEjercicios(int grupo)
        {
            var rutinasBll = new RutinasBll();

            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjS == null) throw new Exception("DeadSession");

            return ListarEjercicios(ObjS.cdgimnasio, grupo);
        }

        /// <summary>
        /// All of the gym's clients as identification plus one display name made by joining names
        /// and surnames with single spaces; an empty surname leaves an extra space.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> ConsultarClientes()
        {
            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            ClientesBll objClientes = new ClientesBll(ObjS.cdgimnasio);
            System.Data.DataTable dtClientes = objClientes.consularPacientesGetOnlyIdentificationAndName(ObjS.cdgimnasio);

            var ll = new List<object>();

            foreach (System.Data.DataRow row in dtClientes.Rows)
            {
                ll.Add(new
                {
                    identificacion = row["cli_identifi"].ToString(),
                    nombre = row["cli_nombres"].ToString() + " " + row["cli_primer_apellido"].ToString() + " " + row["cli_segundo_apellido"].ToString(),
                });
            }

            return ll;
        }

        /// <summary>
        /// Returns the client's contraindicated and recommended exercises as two lists, each item
        /// carrying the note from its own record.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static object ConsultarEjerciciosCYR(string cliente)
        {
            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            EjerciciosContraindicadosBll ejerciciosContraindicados = new EjerciciosContraindicadosBll(ObjS.cdgimnasio);
            EjerciciosRecomendadosBll ejerciciosRecomendados = new EjerciciosRecomendadosBll(ObjS.cdgimnasio);
            var contraindicados = ejerciciosContraindicados.ConsultarEjerciciosContraindicadosCliente(ObjS.cdgimnasio, cliente);
            var recomendados = ejerciciosRecomendados.ConsultarEjerciciosRecomendadosCliente(ObjS.cdgimnasio, cliente);

            var LContraindicados = new List<object>();
            foreach (var resultado in contraindicados)
            {
                LContraindicados.Add(EjercicioAJson(resultado.ejercicio, resultado.grupoMuscular, resultado.contraindicacion.strNota));
            }

            var LRecomendados = new List<object>();
            foreach (var resultado in recomendados)
            {
                LRecomendados.Add(EjercicioAJson(resultado.ejercicio, resultado.grupoMuscular, resultado.recomendacion.strNota));
            }

            return new
            {
                contraindicados = LContraindicados,
                recomendados = LRecomendados,
            };

        }

        /// <summary>
        /// Deletes a routine in dependency order, objectives first, then exercises, then the
        /// header. Returns "" on success or the exception message; a failure midway leaves the
        /// steps already run in effect.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string EliminarRutina(int idRutina)
        {
            try
            {
                var ObjS = new ObjSession();
                ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                var rutinasBll = new RutinasClientesBll(ObjS.cdgimnasio);
                var rutinasXCliente = new RutinaEjercicioClienteBll(ObjS.cdgimnasio);
                var rutinasXObjetivoClienteBll = new RutinaXObjetivoClienteBll(ObjS.cdgimnasio);

                rutinasXObjetivoClienteBll.Eliminar(idRutina);
                rutinasXCliente.EliminarPorRutina(idRutina);
                rutinasBll.Eliminar(ObjS.cdgimnasio, idRutina);

                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Emails a client their routine. fileContent is a base64 PDF from the browser; the result
        /// is a "Status,message" string, where a status of Exitoso or Error comes before the first
        /// comma. Uncaught errors return the bare exception text.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string EnviarCorreoCliente(string Id, string fileContent)
        {
            try
            {
                // Decoding runs first, so invalid base64 raises FormatException and returns its
                // message before any lookup or insert.
                int lastId = 0;
                //Generación del archivo desde js
                Byte[] bytes = System.Convert.FromBase64String(fileContent);

                //Generación de la sesion
                var ObjS = new ObjSession();
                ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                //Se inician los objetos necesarios para insertar un nuevo registro a la tabla de envio_mail
                EnviomailBll enviomailBll = new EnviomailBll(ObjS.cdgimnasio);
                string idCliente = Id.ToString();

                //Se optiene el lastId
                lastId = enviomailBll.GetLastId() + 1;

                // A log row for the send; it is stored only when the client is found, before the
                // mail is sent, so it exists even if sending fails.
                gim_envio_mail envioMail = new gim_envio_mail();
                envioMail.fecha_envio = DateTime.Now;
                envioMail.tipo_envio = "Rutina Cliente";
                envioMail.cdgimnasio = ObjS.cdgimnasio;
                envioMail.cdcliente = Id.ToString(); ;
                envioMail.activo = true;

                //Se inicia el body para el correo
                string body = "";

                //Se llama la clase para enviar el mail desde el gimnasio

                AppCode.EnvioMail enviarCorreoMail = new AppCode.EnvioMail();


                //se optienen los datos del cliente para enviar el correo
                ClientesBll clientesBll = new ClientesBll();
                // The client row is read by column position: index 0 and 2 feed the body template,
                // and index 1 is the recipient address.
                var dtCliente = clientesBll.GetClientePorIdentificacionyGimnasio(idCliente, ObjS.cdgimnasio);

                if (dtCliente.Rows.Count > 0)
                {
                    //Se consultan los formatos en la tabla de gim_formato
                    FormatoCorreoBll formatoCorreoBll = new FormatoCorreoBll(ObjS.cdgimnasio);
                    //La constante es el tipo de formato, a partir de estos se optiene el body correspondiente
                    string template = formatoCorreoBll.GetCuerpoFormato("Rutina Cliente", ObjS.cdgimnasio);

                    // lastId is the log table's last id plus one, read before the insert, and the
                    // body builder gets it along with the template and the client data.
                    body = enviarCorreoMail.Body_Mail_EnvioRutinaCliente(template, dtCliente.Rows[0][2].ToString(), dtCliente.Rows[0][0].ToString(), lastId, ObjS.cdgimnasio);
                    // The log row is inserted before sending, so a failed send still leaves a log
                    // entry.
                    enviomailBll.Insert(envioMail);
                    //Hay que generar el archivo sobre el cual se va a enviar el correo.
                    string filename = "Mi_plan_de_entrenamiemto_" + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".pdf";
                    //A continuación se envía el correo:
                    SendMail sendMail = new SendMail();

                    // The PDF is attached only when the template contains the ##DescargarRutina##
                    // marker; otherwise the same mail goes out with no attachment and an empty
                    // file name.
                    if (template.Contains("##DescargarRutina##")) {
                        bool sendmail = sendMail.SendMailFromGym(ObjS.cdgimnasio, dtCliente.Rows[0][1].ToString(), ObjS.NombreGimnasio + " - Descarga tu Rutina de Entrenamiento\u200F", body, bytes, filename);

                        if (sendmail)
                        {
                            return "Exitoso,Hemos enviado un e-mail a la cuenta del cliente: " + dtCliente.Rows[0][1].ToString() + " donde podra descargar su Rutina";
                        }
                        else
                        {
                            return "Error,No se pudo enviar el correo";
                        }
                    
                    }
                    else {
                        bool sendmail = sendMail.SendMailFromGym(ObjS.cdgimnasio, dtCliente.Rows[0][1].ToString(), ObjS.NombreGimnasio + " - Descarga tu Rutina de Entrenamiento\u200F", body, null, "");

                        if (sendmail)
                        {
                            return "Exitoso,Hemos enviado un e-mail a la cuenta del cliente: " + dtCliente.Rows[0][1].ToString() + " donde podra descargar su Rutina";
                        }
                        else
                        {
                            return "Error,No se pudo enviar el correo";
                        }
                    }

                    
                }
                else
                {
                    // No row for this identification in the session gym means nothing is sent and
                    // no log row is written.
                    return "Error,No se encontró el correo del cliente";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Enables or disables a routine and passes on the business layer's list; any exception
        /// becomes a single-item list starting with "Error: ", so callers must check the content,
        /// not just the count.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<string> HabilitarRutina(int idRutina, bool habilitado)
        {
            try
            {
                var ObjS = new ObjSession();
                ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                var rutinasBll = new RutinasClientesBll(ObjS.cdgimnasio);

                return rutinasBll.HabilitarRutina(idRutina, habilitado);
            }
            catch (Exception e)
            {
                List<string> resultado = new List<string>();
                resultado.Add("Error: " + e.Message);
                return resultado;
            }
        }

        /// <summary>
        /// Turns an app-relative image URL into a physical path on the server through
        /// Server.MapPath; it needs a live HttpContext.
        /// </summary>
        public static string URLImagenARutaAbsoluta(string urlImagen)
        {
            return System.Web.HttpContext.Current.Server.MapPath(urlImagen);
        }

        /// <summary>
        /// Same identification/name shape as ConsultarClientes, limited to clients whose
        /// identification or name match strCedNombre according to the business layer.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> BuscarClienteFiltrado(string strCedNombre)
        {

            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            ClientesBll objClientes = new ClientesBll(ObjS.cdgimnasio);
            System.Data.DataTable dtClientes = objClientes.consultarClientePorFiltro(ObjS.cdgimnasio, strCedNombre);

            var ll = new List<object>();

            foreach (System.Data.DataRow row in dtClientes.Rows)
            {
                ll.Add(new
                {
                    identificacion = row["cli_identifi"].ToString(),
                    nombre = row["cli_nombres"].ToString() + " " + row["cli_primer_apellido"].ToString() + " " + row["cli_segundo_apellido"].ToString()
                });
            }

            return ll;


        }

        [System.Web.Services.WebMethod]
        public static void refrescarSession()
        {
        }

        /// <summary>
        /// Branches of the given company NIT for the current gym, sorted by Description for the
        /// dropdown; an expired session throws "DeadSession".
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            //Variables de la sesión
            var ObjS = new ObjSession();
            ObjS = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (ObjS == null) throw new Exception("DeadSession");

            List<DropDownInfoEntityString> listaSucursales = new List<DropDownInfoEntityString>();
            SucursalesBll sucursalesBll = new SucursalesBll();


            listaSucursales = sucursalesBll.GetDropDownListInfoNit(ObjS.cdgimnasio, nit);

            // OrderBy is a stable sort, so branches with the same Description keep the order the
            // business layer returned.
            List<DropDownInfoEntityString> listaSucursalesOrdenada = listaSucursales.OrderBy(o => o.Description).ToList();

            return listaSucursalesOrdenada;

        }
    }
}
