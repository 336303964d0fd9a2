/*
 * Reads, reports, edits and logs clients' training routines for a gym, each routine linked to a
 * client by identification and to a gym by company id. Most methods open a short-lived data
 * context through instanciaOBJCn, which picks the gym-specific context when the instance was built
 * with a gym id. The load methods turn one routine into an anonymous object with its goals and its
 * exercises grouped by day and phase. Header inserts and updates write a movement entry after
 * saving, with JSON taken before and after the change. The routine-enabling path first checks that
 * the routine has exercises and goals.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class RutinasClientesBll
    {
        /// <summary>
        /// Gym id chosen at construction and read only by instanciaOBJCn; zero means the
        /// parameterless data context is used.
        /// </summary>
        int _cdgimnasio = 0;
        /// <summary>
        /// Leaves the gym id at zero, so every context this instance opens is the default one.
        /// </summary>
        public RutinasClientesBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Stores the gym id so instanciaOBJCn opens contexts through the gym-specific constructor,
        /// unless the value passed is zero.
        /// </summary>
        public RutinasClientesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns the distinct clients of one gym who have at least one routine and whose
        /// identification or full name contains the search text.
        /// </summary>
        public List<DAL.gim_clientes> GetClientsWithRoutine(int gymId, string text)
        {
            using (var db = instanciaOBJCn())
            {
                // Routines are joined to clients by identification, and both sides are filtered by
                // the same gym id, so a client with the same identification in another gym is not
                // matched. The text is trimmed for the identification check but used as given for
                // the name check. The name is built as first names, first surname and second
                // surname joined by single spaces, with missing parts as empty strings. For
                // example, "Ana Ruiz" matches names "Ana", surname "Ruiz" and no second surname,
                // because the joined value is "Ana Ruiz ".
                var query = from r in db.tblRutinasClientes
                            join c in db.gim_clientes on r.strIdentificacionCliente equals c.cli_identifi
                            where r.intEmpresa == gymId
                                  && c.cdgimnasio == gymId
                                  &&
                                  (c.cli_identifi.Contains(text.Trim())
                                        || (
                                             (c.cli_nombres??"") + " " + 
                                             (c.cli_primer_apellido??"") + " " + 
                                             (c.cli_segundo_apellido??"")
                                           ).Contains(text)
                                   )
                            select c;

                // A client with several routines appears once per routine in the join; Distinct
                // collapses them to one row per client.
                var finalQuery = query.Distinct().ToList();
                return finalQuery;
            }
        }

        /// <summary>
        /// Same join and gym filter as the search, without text, so every client with at least one
        /// routine in the gym is returned once.
        /// </summary>
        public List<DAL.gim_clientes> ConsultarClientesConRutinas(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var query = from r in db.tblRutinasClientes
                            join c in db.gim_clientes on r.strIdentificacionCliente equals c.cli_identifi
                            where r.intEmpresa == cdgimnasio
                            && c.cdgimnasio == cdgimnasio
                            select c;

                return query.Distinct().ToList();
            }
        }

        /// <summary>
        /// Delegates to ConsultarRutina, which opens its own context, and reports whether a routine
        /// with that primary key exists in any gym.
        /// </summary>
        public bool RutinaExiste(int idRutina)
        {
            using (var db = instanciaOBJCn())
            {
                var rutina = ConsultarRutina(idRutina);
                return rutina == null ? false : true;
            }
        }

        /// <summary>
        /// Returns one row per routine of the given client in the gym. Each row carries the client,
        /// the routine and the assigned employee.
        /// </summary>
        public List<ResultadoRutinasClientes> ConsultarRutinasClienteEspecifico(string identificacion, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var query = from r in db.tblRutinasClientes
                            join c in db.gim_clientes on r.strIdentificacionCliente equals c.cli_identifi
                            where r.intEmpresa == cdgimnasio
                            && c.cdgimnasio == cdgimnasio
                            && c.cli_identifi == identificacion
                            select new ResultadoRutinasClientes
                            {
                                // The employee is looked up by the routine's employee
                                // identification within the same gym. It is null when the routine
                                // has no employee identification or no employee in that gym
                                // matches; if several match, the first one is taken.
                                cliente = c,
                                rutina = r,
                                empleado = r.strIdentificacionEmpleado != null ? db.gim_empleados.Where(e => e.emp_identifi == r.strIdentificacionEmpleado && e.cdgimnasio == cdgimnasio).FirstOrDefault() : null
                            };

                return query.ToList();
            }
        }
        /// <summary>
        /// Same projection as the single-client query, but over all routines of the gym's clients.
        /// </summary>
        public List<ResultadoRutinasClientes> ConsultarRutinas(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var query = from r in db.tblRutinasClientes
                            join c in db.gim_clientes on r.strIdentificacionCliente equals c.cli_identifi
                            where r.intEmpresa == cdgimnasio
                            && c.cdgimnasio == cdgimnasio
                            select new ResultadoRutinasClientes
                            {
                                cliente = c,
                                rutina = r,
                                empleado = r.strIdentificacionEmpleado != null ? db.gim_empleados.Where(e => e.emp_identifi == r.strIdentificacionEmpleado && e.cdgimnasio == cdgimnasio).FirstOrDefault() : null
                            };

                return query.ToList();
            }
        }

        /// <summary>
        /// Runs the stored procedure spConsultarRutina with the gym, branch, date range and text
        /// filters, and returns its result set as a DataTable.
        /// </summary>
        public DataTable ConsultarRutinasTabla(int cdgimnasio, string strNit, int IdBranch, DateTime initialDate, DateTime finalDate, string Identificacion, string Employee, string Descripcion)
        {
            try
            {
                // Both dates are reduced to day-level strings, so their time of day is ignored
                // when the two are compared.
                string newInitialDate = initialDate.ToString("yyyy/MM/dd");
                string newFinalDate = finalDate.ToString("yyyy/MM/dd");

                // When both bounds fall on the same calendar day, even at different times, both
                // date parameters are sent as null instead of a one-day range.
                if (newInitialDate == newFinalDate)
                {
                    newInitialDate = null;
                    newFinalDate = null;
                }

                // The context is created only to read its connection string. A plain SqlConnection
                // is then built from it for the stored procedure call.
                AbstractEntityDataContext db = new AbstractEntityDataContext();
                DataTable readerProgram = new DataTable("XD");

                string _ConnString = db.Connection.ConnectionString;
                SqlConnection Conexion = new SqlConnection(_ConnString);

                using (SqlCommand cdm = new SqlCommand("spConsultarRutina", Conexion))
                {
                    cdm.CommandType = CommandType.StoredProcedure;
                    // A timeout of zero lets the command run with no time limit.
                    cdm.CommandTimeout = 0;
                    cdm.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cdm.Parameters.AddWithValue("@strNit", strNit);
                    cdm.Parameters.AddWithValue("@IdBranch", IdBranch);
                    cdm.Parameters.AddWithValue("@initialDate", newInitialDate);
                    cdm.Parameters.AddWithValue("@finalDate", newFinalDate);
                    cdm.Parameters.AddWithValue("@Identificacion", Identificacion);
                    cdm.Parameters.AddWithValue("@Employee", Employee);
                    cdm.Parameters.AddWithValue("@strDescripcion", Descripcion);
                    SqlDataAdapter dat = new SqlDataAdapter();

                    dat.SelectCommand = cdm;
                    // Fill opens the connection itself when it is closed and leaves it as it found
                    // it. The explicit Close and Dispose calls that follow release it afterwards.
                    dat.Fill(readerProgram);
                    Conexion.Close();
                    Conexion.Dispose();
                    cdm.Dispose();
                    return readerProgram;
                }
            }
            catch(Exception e)
            {
                // Any failure in building or running the command is passed on to the caller.
                throw e;
            }
        }

        /// <summary>
        /// Looks up a routine by primary key alone, with no gym filter; returns null when none
        /// exists.
        /// </summary>
        public DAL.tblRutinasClientes ConsultarRutina(int idRutina)
        {
            using (var db = instanciaOBJCn())
            {
                return db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == idRutina);
            }
        }

        /// <summary>
        /// Collects error codes that block enabling a routine: "NoHayEjercicios" when it has no
        /// exercises and "NoHayObjetivos" when it has no goals. An empty list means it may be
        /// enabled.
        /// </summary>
        public List<string> ValidarSiPuedeHabilitarRutina(DAL.tblRutinasClientes rutina)
        {
            using (var db = instanciaOBJCn())
            {
                // Both helper classes are built without a gym id, and both lookups are keyed only
                // by the routine's primary key.
                RutinaEjercicioClienteBll rutinaEjercicioBll = new RutinaEjercicioClienteBll();
                RutinaXObjetivoClienteBll rutinaXObjetivosBll = new RutinaXObjetivoClienteBll();
                List<DAL.tblRutinaEjercicioCliente> ejercicios = rutinaEjercicioBll.ConsultarPorRutina(rutina.intPKRutina);
                List<int> objetivos = rutinaXObjetivosBll.ConsultarIdsRutinasXObjetivos(rutina.intPKRutina);
                List<string> mensajesError = new List<string>();
                // The two checks are independent, so a routine lacking both gets both codes, in
                // this order.
                if (ejercicios.Count == 0)
                {
                    mensajesError.Add("NoHayEjercicios");
                }
                if (objetivos.Count == 0)
                {
                    mensajesError.Add("NoHayObjetivos");
                }
                return mensajesError;
            }

        }

        /// <summary>
        /// Returns the client's active routine in the gym with the latest validity date, or null
        /// when the client has no active routine there. Expired routines are not excluded.
        /// </summary>
        public DAL.tblRutinasClientes ConsultarRutinasCliente(string identificacion, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return (from r in db.tblRutinasClientes
                        where r.strIdentificacionCliente == identificacion
                        && r.intEmpresa == cdgimnasio
                        && r.bitActivo == true
                        && r.strIdentificacionCliente == identificacion
                        orderby r.datVigencia descending
                        select r).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns a routine of the client in the gym whose creation date is at or before the given
        /// date and whose validity date is at or after it. The active flag is not checked. With no
        /// ordering, the first row the database returns is used when several overlap.
        /// </summary>
        public DAL.tblRutinasClientes GetRoutine(DateTime date, int gymId, string clientId)
        {
            using (var db = instanciaOBJCn())
            {
                // The new instance is replaced by the query result, so the method returns null
                // when nothing matches.
                DAL.tblRutinasClientes ultimaRutinaCliente = new DAL.tblRutinasClientes();

                ultimaRutinaCliente = db.tblRutinasClientes.Where(
                    rc => rc.intEmpresa == gymId &&
                        rc.strIdentificacionCliente == clientId &&
                        rc.datFechaCreacion <= date &&
                        rc.datVigencia >= date).FirstOrDefault();

                return ultimaRutinaCliente;
            }
        }

        /// <summary>
        /// Returns the client's active routine in the gym that is still valid today and has the
        /// latest validity date, or null when there is none.
        /// </summary>
        public DAL.tblRutinasClientes ConsultarUltimaRutinaCliente(string identificacion, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                // Only the date part is compared. A routine valid until today at 08:00 still
                // counts at 18:00 the same day.
                DateTime hoy = DateTime.Today;
                // A missing validity date is treated as DateTime.MaxValue, so a routine without
                // one never expires under this filter.
                return (from r in db.tblRutinasClientes
                        where r.strIdentificacionCliente == identificacion
                        && r.intEmpresa == cdgimnasio
                        && (r.datVigencia == null ? DateTime.MaxValue : (DateTime)r.datVigencia).Date >= hoy
                        && r.bitActivo == true
                        orderby r.datVigencia descending
                        select r).FirstOrDefault();
            }
        }

        //06-04-2021 Inicio se anade metodo para obtener todas las rutinas del cliente
        public List<DAL.tblRutinasClientes> ConsultarTodasRutinasCliente(string identificacion, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return (from r in db.tblRutinasClientes
                        where r.strIdentificacionCliente == identificacion
                        && r.intEmpresa == cdgimnasio
                        && r.bitActivo == true
                        && r.strIdentificacionCliente == identificacion
                        orderby r.datVigencia descending
                        select r).ToList();
            }
        }
        //06-04-2021 Fin se anade metodo para obtener todas las rutinas del cliente

        public List<DAL.tblRutinasClientes> ConsultarTodasRutinasClienteActivas(string identificacion, int cdgimnasio)
        {
            // Filters and orders the same way as ConsultarTodasRutinasCliente: active routines of
            // the client in the gym, latest validity date first.
            using (var db = instanciaOBJCn())
            {
                return (from r in db.tblRutinasClientes
                        where r.strIdentificacionCliente == identificacion
                        && r.intEmpresa == cdgimnasio
                        && r.bitActivo == true
                        && r.strIdentificacionCliente == identificacion
                        orderby r.datVigencia descending
                        select r).ToList();
            }
        }

        /// <summary>
        /// Finds the client's current routine through ConsultarUltimaRutinaCliente and loads its
        /// full detail. Returns null when there is no valid active routine.
        /// </summary>
        public object CargarInformacionUltimaRutina(string identificacion, int cdgimnasio)
        {
            DAL.tblRutinasClientes rutina = ConsultarUltimaRutinaCliente(identificacion, cdgimnasio);
            return rutina == null ? null : CargarInformacionRutina(rutina.intPKRutina);
        }

        #region Carga de Informacion Rutina Cliente

        /// <summary>
        /// Builds the detail object for one routine: the header fields, goal descriptions,
        /// exercises grouped by day and phase, and a maximaCarga value taken from the client's age.
        /// Every helper is created without a gym id.
        /// </summary>
        public object CargarInformacionRutina(int idRutina)
        {
            RutinasClientesBll rutinasClientesBll = new RutinasClientesBll();
            RutinaEjercicioClienteBll rutinaEjercicioClienteBll = new RutinaEjercicioClienteBll();
            RutinaXObjetivoClienteBll rutinaXObjetivoClienteBll = new RutinaXObjetivoClienteBll();
            ObjetivosBll objetivosBll = new ObjetivosBll();
            DAL.gim_clientes cliente = new DAL.gim_clientes();
            ClientesBll clienteBll = new ClientesBll();
            int edad = 0;
            double calculoEdad = 0;
            int maximaCarga = 0;
            // The routine is read by primary key with no gym filter. If none exists, the first
            // access to its fields throws a NullReferenceException.
            DAL.tblRutinasClientes rutina = rutinasClientesBll.ConsultarRutina(idRutina);
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteMedia> ejercicios = rutinaEjercicioClienteBll.ObtenerEjerciciosPorRutinaAPI(idRutina);
            List<int> objetivos = rutinaXObjetivoClienteBll.ConsultarIdsRutinasXObjetivos(idRutina);
            // The client is looked up by the routine's client identification and company. When
            // that gives null, age and maximaCarga stay 0.
            cliente = clienteBll.GetClienteByIdentificacionYGym(rutina.strIdentificacionCliente, rutina.intEmpresa);
            if (cliente != null)
            {
                if (cliente.cli_fecha_nacimien != null)
                {
                    // Age in years is the day count since birth divided by 365. Convert.ToInt32
                    // rounds to the nearest whole number, with ties to even, instead of
                    // truncating. For example, 10,800 days gives 29.59, which rounds to 30, so
                    // maximaCarga is 220 − 30 = 190. A client with no birth date gets age 0 and
                    // maximaCarga 220.
                    calculoEdad = ((double)(DateTime.Now.Date - Convert.ToDateTime(cliente.cli_fecha_nacimien.ToString()).Date).TotalDays) / 365;
                    edad = Convert.ToInt32(calculoEdad);
                }
                maximaCarga = 220 - edad;
            }
            // Goal ids are turned into descriptions using the routine's own company.
            List<string> objetivosDescri = objetivosBll.GetListObjetivosDescri(objetivos, rutina.intEmpresa);
            List<object> dias = new List<object>();
            // Exercises are placed in their day slot in the order the helper returns them, so that
            // order becomes the order within each phase list.
            foreach (var ejercicio in ejercicios)
            {
                // The day list is padded with nulls up to the exercise's day number, so day N sits
                // at index N − 1. If the first exercise is on day 3, three nulls are added and
                // index 2 is filled. Days 1 and 2 stay null in the output unless later exercises
                // use them. A day number of zero or less makes the index negative and throws.
                for (int i = dias.Count; i < ejercicio.ejercicio.intDia; i++)
                {
                    dias.Add(null);
                }
                // The slot is read as dynamic so the phase lists of the anonymous day object can
                // be reached by name.
                dynamic diaActual = dias[ejercicio.ejercicio.intDia - 1];
                if (diaActual == null)
                {
                    // The first exercise of a day creates that day's object with empty lists for
                    // the warm-up, training and recovery phases.
                    diaActual = new
                    {
                        Calentamiento = new List<object>(),
                        Entrenamiento = new List<object>(),
                        Recuperacion = new List<object>(),
                    };
                    dias[ejercicio.ejercicio.intDia - 1] = diaActual;
                }

                List<object> lista;
                // The phase is chosen by exact string match on the type name. "Calentamiento" and
                // "Entrenamiento" go to their own lists, and any other value, null included, goes
                // to Recuperacion.
                if (ejercicio.nombreTipoEjercicio == "Calentamiento")
                    lista = diaActual.Calentamiento;
                else if (ejercicio.nombreTipoEjercicio == "Entrenamiento")
                    lista = diaActual.Entrenamiento;
                else
                    lista = diaActual.Recuperacion;
                    // Each exercise is flattened into an anonymous object that merges the stored
                    // row's fields with the names, muscle group, media URLs, notes and tips
                    // supplied by the helper.
                    lista.Add(new
                    {
                        idRutinaEjercicio = ejercicio.ejercicio.intPKRutinaEjercicio,
                        idRutina = ejercicio.ejercicio.intFKRutina,
                        idEjercicio = ejercicio.ejercicio.intFKEjercicio,
                        idTipoEjercicio = ejercicio.ejercicio.intFKTipoEjercicio,
                        idEmpresa = ejercicio.ejercicio.intEmpresa,
                        dia = ejercicio.ejercicio.intDia,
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
                        nombreTipoEjercicio = ejercicio.nombreTipoEjercicio,
                        nombreEjercicio = ejercicio.nombreEjercicio,
                        idGrupoMuscular = ejercicio.idGrupoMuscular,
                        nombreGrupoMuscular = ejercicio.nombreGrupoMuscular,
                        urlImagen = ejercicio.UrlImagen,
                        urlVideo = ejercicio.UrlVideo,
                        secuencia = ejercicio.ejercicio.intSecuencia,
                        observacion = ejercicio.observacion,
                        ubicacion = ejercicio.ubicacion,
                        EjercicioApp_Tips = ejercicio.Tips,
                        TipoIntensidad = ejercicio.TipoIntensidad
                    });
            }

            // empleadoEncargado is always 0 here. The validity date is formatted as
            // day-month-year, or as an empty string when missing.
            var result = new
            {
                idRutina = rutina.intPKRutina,
                nombre = rutina.strDescripcion,
                ciclo = rutina.strCiclo,
                empleadoEncargado = 0,
                Dias = rutina.intDiasRutina,
                activa = rutina.bitActivo,
                empresa = rutina.intEmpresa,
                tipoRutina = rutina.intTipoRutina,
                objetivos = objetivosDescri,
                dia = dias,
                idPlantilla = rutina.intPlantilla,
                Comentario = rutina.strComentarios,
                vigencia = rutina.datVigencia == null ? "" : rutina.datVigencia.Value.ToString("dd-MM-yyyy"),
                solicitaMedicion = rutina.bitSolicitaMedicion,
                idMedicion = rutina.intMedicion,
                maximaCarga = maximaCarga
            };
            return result;
        }

        /// <summary>
        /// Gym-scoped version of CargarInformacionRutina. Each helper is created with the gym id,
        /// the routine is only found if it belongs to that gym, and the result also carries the app
        /// message flag.
        /// </summary>
        public object CargarInformacionRutinaAPI(int idRutina, int cdgimnasio)
        {
            RutinaEjercicioClienteBll rutinaEjercicioClienteBll = new RutinaEjercicioClienteBll(cdgimnasio);
            RutinaXObjetivoClienteBll rutinaXObjetivoClienteBll = new RutinaXObjetivoClienteBll(cdgimnasio);
            ObjetivosBll objetivosBll = new ObjetivosBll(cdgimnasio);
            DAL.gim_clientes cliente = new DAL.gim_clientes();
            ClientesBll clienteBll = new ClientesBll(cdgimnasio);
            int edad = 0;
            double calculoEdad = 0;
            int maximaCarga = 0;
            DAL.tblRutinasClientes rutina;
            using (var db = instanciaOBJCn())
            {
                // Unlike ConsultarRutina, this lookup filters by gym. A routine id from another
                // gym gives null, which then throws at the first field access below.
                rutina = db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == idRutina && x.intEmpresa == cdgimnasio);
            }
            List<RutinaEjercicioClienteBll.ResultadoRutinaEjercicioClienteMedia> ejercicios = rutinaEjercicioClienteBll.ObtenerEjerciciosPorRutinaAPI(idRutina);
            List<int> objetivos = rutinaXObjetivoClienteBll.ConsultarIdsRutinasXObjetivos(idRutina);
            cliente = clienteBll.GetClienteByIdentificacionYGym(rutina.strIdentificacionCliente, rutina.intEmpresa);
            if (cliente != null)
            {
                if (cliente.cli_fecha_nacimien != null)
                {
                    // Same age rule as CargarInformacionRutina: days since birth over 365, rounded
                    // to the nearest year. Age is 0 when no birth date is stored.
                    calculoEdad = ((double)(DateTime.Now.Date - Convert.ToDateTime(cliente.cli_fecha_nacimien.ToString()).Date).TotalDays) / 365;
                    edad = Convert.ToInt32(calculoEdad);
                }
                else
                {
                    edad = 0;
                }
                maximaCarga = 220 - edad;
            }
            List<string> objetivosDescri = objetivosBll.GetListObjetivosDescri(objetivos, rutina.intEmpresa);
            List<object> dias = new List<object>();
            foreach (var ejercicio in ejercicios)
            {
                // Same padding as CargarInformacionRutina: day N is stored at index N − 1, and
                // gaps before it stay null.
                for (int i = dias.Count; i < ejercicio.ejercicio.intDia; i++)
                {
                    dias.Add(null);
                }
                dynamic diaActual = dias[ejercicio.ejercicio.intDia - 1];
                if (diaActual == null)
                {
                    diaActual = new
                    {
                        Calentamiento = new List<object>(),
                        Entrenamiento = new List<object>(),
                        Recuperacion = new List<object>(),
                    };
                    dias[ejercicio.ejercicio.intDia - 1] = diaActual;
                }

                List<object> lista;
                // Exact string match on the type name, as in CargarInformacionRutina. Unmatched or
                // null type names fall into Recuperacion.
                if (ejercicio.nombreTipoEjercicio == "Calentamiento")
                    lista = diaActual.Calentamiento;
                else if (ejercicio.nombreTipoEjercicio == "Entrenamiento")
                    lista = diaActual.Entrenamiento;
                else
                    lista = diaActual.Recuperacion;
                    lista.Add(new
                    {
                        idRutinaEjercicio = ejercicio.ejercicio.intPKRutinaEjercicio,
                        idRutina = ejercicio.ejercicio.intFKRutina,
                        idEjercicio = ejercicio.ejercicio.intFKEjercicio,
                        idTipoEjercicio = ejercicio.ejercicio.intFKTipoEjercicio,
                        idEmpresa = ejercicio.ejercicio.intEmpresa,
                        dia = ejercicio.ejercicio.intDia,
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
                        nombreTipoEjercicio = ejercicio.nombreTipoEjercicio,
                        nombreEjercicio = ejercicio.nombreEjercicio,
                        idGrupoMuscular = ejercicio.idGrupoMuscular,
                        nombreGrupoMuscular = ejercicio.nombreGrupoMuscular,
                        urlImagen = ejercicio.UrlImagen,
                        urlVideo = ejercicio.UrlVideo,
                        secuencia = ejercicio.ejercicio.intSecuencia,
                        observacion = ejercicio.observacion,
                        ubicacion = ejercicio.ubicacion,
                        EjercicioApp_Tips = ejercicio.Tips,
                        TipoIntensidad = ejercicio.TipoIntensidad
                    }); ;
            }

            // Same shape as CargarInformacionRutina's result, plus mostrarMensajeApp, which reads
            // false when the stored flag is null.
            var result = new
            {
                idRutina = rutina.intPKRutina,
                nombre = rutina.strDescripcion,
                ciclo = rutina.strCiclo,
                empleadoEncargado = 0,
                Dias = rutina.intDiasRutina,
                activa = rutina.bitActivo,
                empresa = rutina.intEmpresa,
                tipoRutina = rutina.intTipoRutina,
                objetivos = objetivosDescri,
                dia = dias,
                idPlantilla = rutina.intPlantilla,
                Comentario = rutina.strComentarios,
                vigencia = rutina.datVigencia == null ? "" : rutina.datVigencia.Value.ToString("dd-MM-yyyy"),
                solicitaMedicion = rutina.bitSolicitaMedicion,
                idMedicion = rutina.intMedicion,
                maximaCarga = maximaCarga,
                mostrarMensajeApp = rutina.bitMostrar_mensaje_app == null ? false : rutina.bitMostrar_mensaje_app
            };
            return result;
        }

        #endregion Carga de Informacion Rutina Cliente

        #region inserciones y actualizaciones

        /// <summary>
        /// Stamps the new routine with the gym id, the user as both creator and modifier, and the
        /// current time as both creation and modification date. It then inserts the routine and
        /// logs it.
        /// </summary>
        public void InsertarEncabezadoRutina(DAL.tblRutinasClientes rutina, int cdgimnasio, string usuario)
        {
            using (var db = instanciaOBJCn())
            {
                rutina.intEmpresa = cdgimnasio;
                rutina.strUsuarioModificacion = usuario;
                rutina.strUsuarioCreacion = usuario;
                rutina.datFechaCreacion = DateTime.Now;
                rutina.datFechaModificacion = DateTime.Now;
                db.tblRutinasClientes.InsertOnSubmit(rutina);
                db.SubmitChanges();
                // The movement is written after SubmitChanges, so the logged JSON reflects the row
                // as it was saved.
                SaveMovementInsert(cdgimnasio, rutina);
            }
        }

        /// <summary>
        /// Overwrites the stored routine's editable header fields with those of the given routine,
        /// then logs the before and after states.
        /// </summary>
        public void ActualizarEncabezadoRutina(DAL.tblRutinasClientes rutina, int cdgimnasio, string usuario)
        {
            using (var db = instanciaOBJCn())
            {
                // Only a routine belonging to the given gym is found; an id from another gym is
                // treated as not found.
                var old = db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == rutina.intPKRutina && x.intEmpresa == cdgimnasio);
                // The snapshot is taken before any field is assigned, so the old JSON holds the
                // stored values. CopiarRutina returns null for a missing row, which lets the copy
                // come before the null check.
                var before = CopiarRutina(old);
                if (old == null) throw new Exception("No se encontró la rutina");
                // The employee identification, creation user and creation date are not copied from
                // the input, so they keep their stored values. The app message flag is left
                // unchanged too.
                old.strDescripcion = rutina.strDescripcion;
                old.strCiclo = rutina.strCiclo;
                old.intDiasRutina = rutina.intDiasRutina;
                old.bitActivo = rutina.bitActivo;
                old.intEmpresa = cdgimnasio;
                old.strUsuarioModificacion = usuario;
                old.datFechaModificacion = DateTime.Now;
                old.intTipoRutina = rutina.intTipoRutina;
                old.strIdentificacionCliente = rutina.strIdentificacionCliente;
                old.strComentarios = rutina.strComentarios;
                old.intPlantilla = rutina.intPlantilla;
                old.datVigencia = rutina.datVigencia;
                old.bitSolicitaMedicion = rutina.bitSolicitaMedicion;
                old.intMedicion = rutina.intMedicion;
                db.SubmitChanges();
                SaveMovementUpdate(cdgimnasio, before, old);
            }
        }

        /// <summary>
        /// Only deactivates the routine. The modification user and date are not changed, but the
        /// before and after states are still logged.
        /// </summary>
        public void ActualizarEncabezadoRutinaEstado(int rutina, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var old = db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == rutina && x.intEmpresa == cdgimnasio);
                var before = CopiarRutina(old);
                if (old == null) throw new Exception("No se encontró la rutina");
                old.bitActivo = false;
                db.SubmitChanges();

                SaveMovementUpdate(cdgimnasio, before, old);
            }
        }

        /// <summary>
        /// Sets the routine's app message flag to true. Returns false when the routine is not found
        /// in the gym, and true once the change is saved.
        /// </summary>
        public bool ActualizarEstadoMensajeApp(int gymId, int Id)
        {
            // This method opens the parameterless context directly instead of going through
            // instanciaOBJCn.
            using (var db = new AbstractEntityDataContext())
            {
                DAL.tblRutinasClientes cliente = new DAL.tblRutinasClientes();
                cliente = db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == Id && x.intEmpresa == gymId);

                if (cliente != null)
                {
                    cliente.bitMostrar_mensaje_app = true;
                    db.SubmitChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Copies the saved routine into the etblRutinasClientes shape, serialises it and records
        /// an insert movement with an empty old JSON.
        /// </summary>
        private void SaveMovementInsert(int cdgimnasio, DAL.tblRutinasClientes rutina)
        {
            etblRutinasClientes data = new etblRutinasClientes
            {
                bitActivo = rutina.bitActivo,
                datFechaCreacion = rutina.datFechaCreacion,
                datFechaModificacion = rutina.datFechaModificacion,
                intDiasRutina = rutina.intDiasRutina,
                intEmpresa = rutina.intEmpresa,
                intPKRutina = rutina.intPKRutina,
                intTipoRutina = rutina.intTipoRutina,
                strCiclo = rutina.strCiclo,
                strDescripcion = rutina.strDescripcion,
                strIdentificacionEmpleado = rutina.strIdentificacionEmpleado,
                strUsuarioCreacion = rutina.strUsuarioCreacion,
                strUsuarioModificacion = rutina.strUsuarioModificacion,
                bitSolicitaMedicion = rutina.bitSolicitaMedicion,
                datVigencia = rutina.datVigencia,
                intMedicion = rutina.intMedicion,
                intPlantilla = rutina.intPlantilla,
                strComentarios = rutina.strComentarios,
                strIdentificacionCliente = rutina.strIdentificacionCliente
            };

            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblRutinasClientes> jsonConvert = new ConvertEntityToJSON<etblRutinasClientes>();
            string oldJSON = "";
            string newJSON = jsonConvert.GetJSONFromEntity(data);
            // The movement carries the table name, a readable label, action code "I", the gym and
            // both JSON strings.
            movementsBll.InsertMovement("tblRutinasClientes", "Rutinas de clientes", "I", cdgimnasio, oldJSON, newJSON);
        }

        /// <summary>
        /// Serialises the before and after routines through the same etblRutinasClientes shape and
        /// records an update movement with action code "U". Both JSON strings therefore hold the
        /// same set of fields.
        /// </summary>
        private void SaveMovementUpdate(int cdgimnasio, DAL.tblRutinasClientes rutinaBefore, DAL.tblRutinasClientes rutinaAfter)
        {
            etblRutinasClientes eRutinasClientesBefore = new etblRutinasClientes
            {
                bitActivo = rutinaBefore.bitActivo,
                datFechaCreacion = rutinaBefore.datFechaCreacion,
                datFechaModificacion = rutinaBefore.datFechaModificacion,
                intDiasRutina = rutinaBefore.intDiasRutina,
                intEmpresa = rutinaBefore.intEmpresa,
                intPKRutina = rutinaBefore.intPKRutina,
                intTipoRutina = rutinaBefore.intTipoRutina,
                strCiclo = rutinaBefore.strCiclo,
                strDescripcion = rutinaBefore.strDescripcion,
                strIdentificacionEmpleado = rutinaBefore.strIdentificacionEmpleado,
                strUsuarioCreacion = rutinaBefore.strUsuarioCreacion,
                strUsuarioModificacion = rutinaBefore.strUsuarioModificacion,
                bitSolicitaMedicion = rutinaBefore.bitSolicitaMedicion,
                datVigencia = rutinaBefore.datVigencia,
                intMedicion = rutinaBefore.intMedicion,
                intPlantilla = rutinaBefore.intPlantilla,
                strComentarios = rutinaBefore.strComentarios,
                strIdentificacionCliente = rutinaBefore.strIdentificacionCliente
            };

            etblRutinasClientes eRutinasClientesAfter = new etblRutinasClientes
            {
                bitActivo = rutinaAfter.bitActivo,
                datFechaCreacion = rutinaAfter.datFechaCreacion,
                datFechaModificacion = rutinaAfter.datFechaModificacion,
                intDiasRutina = rutinaAfter.intDiasRutina,
                intEmpresa = rutinaAfter.intEmpresa,
                intPKRutina = rutinaAfter.intPKRutina,
                intTipoRutina = rutinaAfter.intTipoRutina,
                strCiclo = rutinaAfter.strCiclo,
                strDescripcion = rutinaAfter.strDescripcion,
                strIdentificacionEmpleado = rutinaAfter.strIdentificacionEmpleado,
                strUsuarioCreacion = rutinaAfter.strUsuarioCreacion,
                strUsuarioModificacion = rutinaAfter.strUsuarioModificacion,
                bitSolicitaMedicion = rutinaAfter.bitSolicitaMedicion,
                datVigencia = rutinaAfter.datVigencia,
                intMedicion = rutinaAfter.intMedicion,
                intPlantilla = rutinaAfter.intPlantilla,
                strComentarios = rutinaAfter.strComentarios,
                strIdentificacionCliente = rutinaAfter.strIdentificacionCliente
            };

            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblRutinasClientes> jsonConvert = new ConvertEntityToJSON<etblRutinasClientes>();
            // The before object must be a detached copy taken before the edit. If it were the
            // tracked row, both JSON strings would show the new values.
            string oldJSON = jsonConvert.GetJSONFromEntity(eRutinasClientesBefore);
            string newJSON = jsonConvert.GetJSONFromEntity(eRutinasClientesAfter);
            movementsBll.InsertMovement("tblRutinasClientes", "Rutinas de clientes", "U", cdgimnasio, oldJSON, newJSON);

        }

        #endregion inserciones y actualizaciones

        /// <summary>
        /// Enables a routine only when the checks pass, and returns the error codes otherwise.
        /// Disabling needs no check. The routine is found by id in any gym, and its own gym is used for the log.
        /// </summary>
        public List<string> HabilitarRutina(int idRutina, bool habilitado)
        {
            // Writes a movement in both cases, so a rejected enable still logs an update entry
            // whose old and new JSON are the same.
            using (var db = instanciaOBJCn())
            {
                var rutina = db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == idRutina);
                if (rutina == null) throw new Exception("No existe la rutina");

                // The movement is logged under the routine's own company, found by its id alone.
                MovementsBll movementsBll = new MovementsBll(rutina.intEmpresa);
                ConvertEntityToJSON<DAL.tblRutinasClientes> jsonConvert = new ConvertEntityToJSON<DAL.tblRutinasClientes>();
                // The tracked entity itself is serialised here, not an etblRutinasClientes copy.
                // This must happen before bitActivo is changed for the old JSON to hold the
                // previous state.
                string oldJSON = jsonConvert.GetJSONFromEntity(rutina);

                // Validation runs only for enabling, so a routine with no exercises or no goals
                // can still be disabled.
                var mensajesError = habilitado ? ValidarSiPuedeHabilitarRutina(rutina) : new List<string>();
                // The flag is saved only when no error codes were returned. Otherwise the routine
                // is left untouched and the codes go back to the caller.
                if (mensajesError.Count == 0)
                {
                    rutina.bitActivo = habilitado;
                    db.SubmitChanges();
                }
                string newJSON = jsonConvert.GetJSONFromEntity(rutina);
                movementsBll.InsertMovement("tblRutinasClientes", "Rutinas de clientes", "U", rutina.intEmpresa, oldJSON, newJSON);
                return mensajesError;
            }
        }

        /// <summary>
        /// Deletes the gym's routine by id and returns true. Throws when no such routine exists in
        /// that gym. No movement entry is written for the deletion.
        /// </summary>
        public bool Eliminar(int cdgimnasio, int idRutina)
        {
            using (var db = instanciaOBJCn())
            {
                var rutina = db.tblRutinasClientes.FirstOrDefault(x => x.intPKRutina == idRutina && x.intEmpresa == cdgimnasio);
                if (rutina == null) throw new Exception("No se encontró una Rutina");
                db.tblRutinasClientes.DeleteOnSubmit(rutina);
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Detached copy of the fields that are written to the movement log.
        /// </summary>
        private DAL.tblRutinasClientes CopiarRutina(DAL.tblRutinasClientes r)
        {
            // A null input gives null, so callers can copy a row before they check whether it was
            // found.
            if (r == null) return null;
            // Builds a new, untracked entity, so later edits to the tracked row do not change this
            // copy.
            return new DAL.tblRutinasClientes
            {
                bitActivo = r.bitActivo,
                datFechaCreacion = r.datFechaCreacion,
                datFechaModificacion = r.datFechaModificacion,
                intDiasRutina = r.intDiasRutina,
                intEmpresa = r.intEmpresa,
                intPKRutina = r.intPKRutina,
                intTipoRutina = r.intTipoRutina,
                strCiclo = r.strCiclo,
                strDescripcion = r.strDescripcion,
                strIdentificacionEmpleado = r.strIdentificacionEmpleado,
                strUsuarioCreacion = r.strUsuarioCreacion,
                strUsuarioModificacion = r.strUsuarioModificacion,
                bitSolicitaMedicion = r.bitSolicitaMedicion,
                datVigencia = r.datVigencia,
                intMedicion = r.intMedicion,
                intPlantilla = r.intPlantilla,
                strComentarios = r.strComentarios,
                strIdentificacionCliente = r.strIdentificacionCliente
            };
        }

        /// <summary>
        /// Each call returns a new context that the caller disposes. A stored gym id of zero
        /// selects the parameterless constructor; any other value is passed to the gym-specific
        /// one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// One row of the routine listings: the client, the routine and the employee found for it,
        /// which may be null.
        /// </summary>
        public struct ResultadoRutinasClientes
        {
            public DAL.gim_clientes cliente;
            public DAL.tblRutinasClientes rutina;
            public DAL.gim_empleados empleado;
        }
    }
}
