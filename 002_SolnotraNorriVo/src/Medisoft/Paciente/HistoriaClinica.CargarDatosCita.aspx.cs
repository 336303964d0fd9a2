/*
 * Static page methods of the clinical-history page that a browser client calls to load and save
 * data for a patient's appointment. Each method first reads the logged-in employee from the
 * ASP.NET session key "Empleado". All of them except ValidateSession treat a missing entry as the
 * error "DeadSession". The employee's cdgimnasio then scopes every query, and the employee's
 * specialty, name, identification and branch are passed along when a history is saved. The loaders
 * turn DataTable rows from the business-layer classes into lists of simple objects that are sent
 * back to the client, while guardarHistoriaClinica parses a JSON string and passes it on to
 * guardarHistoria. Callers must handle three failure styles: thrown exceptions with a prefixed
 * message, a result whose text starts with "Error,", and null for some empty results.
 */
using Newtonsoft.Json;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Medisoft.Paciente
{


    public partial class HistoriaClinica : System.Web.UI.Page
    {

        /// <summary>
        /// Returns the specialty stored on the session employee without touching the database. A
        /// missing session surfaces as a thrown exception whose text contains "DeadSession" behind
        /// this method's prefix.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string validarEspecialidad()
        {
            try
            {
                ObjSession obSession = new ObjSession();
                // The cast of an absent session key yields null, which the next check turns into
                // the DeadSession exception.
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                return obSession.especiality;
            }
            catch (Exception error)
            {
                // Concatenating the exception calls its ToString(), so the new message carries the
                // original type, message and stack trace, e.g. "Error en validarEspecialidad:
                // System.Exception: DeadSession ...". The original is not attached as
                // InnerException.
                throw new Exception("Error en validarEspecialidad: " + error);
            }
        }

        /// <summary>
        /// Builds the header for a new appointment from several sources: professional name and
        /// specialty from session, the current server date and time, the patient's appointment
        /// count, and the description and expiry of the patient's latest plan. It always returns a
        /// one-element list; on failure that element carries error text instead of data.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosCita> cargarDatosCita(string identificacion)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosCita> listaDatos = new List<DatosCita>();

                var ultimoPlan = new gim_planes_usuario();
                var detallePlan = new gim_planes();

                var data = new DatosCita();

                // The latest plan has to be fetched first because its plan code is the key for the
                // plan-detail lookup on the next line.
                ultimoPlan = ultimoPlanUsuario(identificacion, obSession.cdgimnasio);

                // If ultimoPlanUsuario returns null, or the plan code cannot be converted to an
                // int, the exception lands in the catch below and the caller gets the error
                // element instead of a header.
                detallePlan = detallePlanUsuario(obSession.cdgimnasio, Convert.ToInt32(ultimoPlan.plusu_codigo_plan));

                data.nombreProfesional = obSession.NombreUsuario;
                data.especialidad = obSession.especiality;
                // Date and time come from the server clock, formatted with the thread culture's
                // short patterns, so the client receives display text whose layout depends on
                // server settings.
                data.fechaCita = DateTime.Now.ToShortDateString();
                data.horaCita = DateTime.Now.ToShortTimeString();
                // numeroCita is computed for the same patient identification and gym as the plan
                // lookups.
                data.numeroCita = CargarNumeroCitas(identificacion, obSession.cdgimnasio);

                data.planVigente = detallePlan.pla_descripc;

                // The expiry is rendered with its type's default ToString() format, unlike the
                // short date and time formats used above.
                data.vencimientoPlanVigente = ultimoPlan.plusu_fecha_vcto.ToString();

                listaDatos.Add(data);

                return listaDatos;
            }
            catch (Exception error)
            {
                // Errors are not thrown here. The client gets a normal one-element list whose
                // nombreProfesional is "Error," plus the message, e.g. "Error,DeadSession" when
                // the session expired, with every other field left at its default.
                List<DatosCita> listaDatos = new List<DatosCita>();

                var data = new DatosCita();

                data.nombreProfesional = "Error," + error.Message;

                listaDatos.Add(data);

                return listaDatos;
            }
        }

        /// <summary>
        /// Loads the patient's physical-exam record for the session gym and maps only the first
        /// returned row into a one-element list. Whatever ordering consultarExamenFisico applies
        /// decides which exam that is.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<tblExamenFisico> cargarDatosFisicos(string identificacion)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<tblExamenFisico> listaDatos = new List<tblExamenFisico>();

                DataTable dt = new DataTable();
                ExamenFisicoBll objExamenFisico = new ExamenFisicoBll();

                dt = objExamenFisico.consultarExamenFisico(obSession.cdgimnasio, identificacion);
                // When there is no exam the method returns null rather than an empty list, so
                // callers must test for null before reading the first item.
                if (dt.Rows.Count == 0) return null;

                tblExamenFisico data = new tblExamenFisico();
                // The integer, boolean and date columns are converted without DBNull checks. A
                // null in intPkExamenFisico, intFkConsulta, intEmpresa, bitActivo or
                // datFechaCreacion makes Convert throw and the whole call fails, whereas a null
                // string column just becomes "".
                data.intPkExamenFisico = Convert.ToInt32(dt.Rows[0]["intPkExamenFisico"]);
                data.intFkConsulta = Convert.ToInt32(dt.Rows[0]["intFkConsulta"]);
                // Measurements and derived indexes such as IMC, fat percentages and body-density
                // estimates are passed through as stored strings; nothing here recalculates or
                // checks them.
                data.strPeso = dt.Rows[0]["strPeso"].ToString();
                data.strTalla = dt.Rows[0]["strTalla"].ToString();
                data.strFrecuenciaCardiaca = dt.Rows[0]["strFrecuenciaCardiaca"].ToString();
                data.strPresionArterialSistolica = dt.Rows[0]["strPresionArterialSistolica"].ToString();
                data.strPresionArterialDiastolica = dt.Rows[0]["strPresionArterialDiastolica"].ToString();
                data.strTemperatura = dt.Rows[0]["strTemperatura"].ToString();
                data.strRecomendacionRiesgoEspalda = dt.Rows[0]["strRecomendacionRiesgoEspalda"].ToString();
                data.strRecomendacionRiesgoCaderaInferior = dt.Rows[0]["strRecomendacionRiesgoCaderaInferior"].ToString();
                data.strRecomendacionRiesgoCaderaSuperior = dt.Rows[0]["strRecomendacionRiesgoCaderaSuperior"].ToString();
                data.strIMC = dt.Rows[0]["strIMC"].ToString();
                data.strPorcentajeGrasa = dt.Rows[0]["strPorcentajeGrasa"].ToString();
                data.strAHA = dt.Rows[0]["strAHA"].ToString();
                data.strYuhasz = dt.Rows[0]["strYuhasz"].ToString();
                data.strIndiceAdiposidad = dt.Rows[0]["strIndiceAdiposidad"].ToString();
                data.strDensidadCorporalJacksonPollock = dt.Rows[0]["strDensidadCorporalJacksonPollock"].ToString();
                data.strDensidadCorporalDurinWomersley = dt.Rows[0]["strDensidadCorporalDurinWomersley"].ToString();
                data.strPorcentajeGrasaJacksonPollock = dt.Rows[0]["strPorcentajeGrasaJacksonPollock"].ToString();
                data.strPorcentajeDurinWomersley = dt.Rows[0]["strPorcentajeDurinWomersley"].ToString();
                data.strDistribucionCorporalJacksonPollockMagro = dt.Rows[0]["strDistribucionCorporalJacksonPollockMagro"].ToString();
                data.strDistribucionCorporalJacksonPollockGraso = dt.Rows[0]["strDistribucionCorporalJacksonPollockGraso"].ToString();
                data.strDistribucionCorporalDurinWomersleyMagro = dt.Rows[0]["strDistribucionCorporalDurinWomersleyMagro"].ToString();
                data.strDistribucionCorporalDurinWomersleyGraso = dt.Rows[0]["strDistribucionCorporalDurinWomersleyGraso"].ToString();
                data.strPesoProporcional = dt.Rows[0]["strPesoProporcional"].ToString();
                data.strPesoGraso = dt.Rows[0]["strPesoGraso"].ToString();
                data.strRelacionCinturaCadera = dt.Rows[0]["strRelacionCinturaCadera"].ToString();
                data.strPresionArterialMedia = dt.Rows[0]["strPresionArterialMedia"].ToString();
                data.strDobleProducto = dt.Rows[0]["strDobleProducto"].ToString();
                data.intEmpresa = Convert.ToInt32(dt.Rows[0]["intEmpresa"].ToString());
                // bitActivo goes through ToString() first, so the method depends on the bit column
                // rendering as "True" or "False", which Convert.ToBoolean parses. An empty string
                // from a null throws FormatException.
                data.bitActivo = Convert.ToBoolean(dt.Rows[0]["bitActivo"].ToString());
                // strUsuarioModificacion is filled with the record's creation date as a short date
                // string, not with a user identifier.
                data.strUsuarioModificacion = Convert.ToDateTime(dt.Rows[0]["datFechaCreacion"].ToString()).ToShortDateString();
                data.PorcentajeMasaMuscular = dt.Rows[0]["PorcentajeMasaMuscular"].ToString();
                data.GrasaVisceral = dt.Rows[0]["GrasaVisceral"].ToString();
                data.CaloriasBasales = dt.Rows[0]["CaloriasBasales"].ToString();

                listaDatos.Add(data);

                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarDatosFisicos: " + error);
            }
        }

        /// <summary>
        /// Saves the history form. dato is a JSON string that is parsed into a dynamic object and
        /// handed to guardarHistoria together with the employee's identification, specialty, gym,
        /// name and branch from session, plus idCita unchanged as a string. Whatever
        /// guardarHistoria returns is passed straight back.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string guardarHistoriaClinica(
            string dato,
            string idCita
            )
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                string especialidad = obSession.especiality;


                // Deserializing without a target type yields a Json.NET JToken, normally a
                // JObject, so member access on it is resolved at run time. Malformed JSON throws
                // and ends in the catch below.
                dynamic d = JsonConvert.DeserializeObject(dato);

                // The author, specialty, gym and branch are taken from session, not from dato, so
                // the request body cannot set them.
                return guardarHistoria(
                    d,
                    obSession.IdentificacionUsuario,
                    especialidad,
                    obSession.cdgimnasio,
                    obSession.NombreUsuario,
                    obSession.IdSucursal,
                    idCita);
            }
            catch (Exception error)
            {
                // Failures come back as a string starting with "Error," (e.g.
                // "Error,DeadSession"), so callers must check that prefix to tell an error from a
                // normal result.
                return "Error," + error.Message;
            }
        }

        /// <summary>
        /// Reloads a saved appointment for display. Each row from consultarCitasDetalle for the
        /// patient, gym and appointment id becomes one DatosCita, with numeroCita taken from the
        /// patient's total appointment count rather than from the row.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosCita> cargarDatosCitaDetalle(string identificacion, int idCita)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosCita> listaDatos = new List<DatosCita>();

                CitasBll objCitas = new CitasBll();

                DataTable dt2 = new DataTable();

                // The count is fetched once before the loop and copied into every item, so all
                // returned items show the same numeroCita.
                int cantidad = objCitas.obtenerCantidadCitasPaciente(obSession.cdgimnasio, identificacion);

                dt2 = objCitas.consultarCitasDetalle(obSession.cdgimnasio, identificacion, idCita);

                // With no rows the method returns an empty list, unlike cargarDatosFisicos, which
                // returns null.
                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        DatosCita data = new DatosCita();
                        // The full name joins the first name and both surnames with single spaces.
                        // An empty second surname still leaves its space, e.g. "X", "Y" and ""
                        // give "X Y " with a trailing blank.
                        data.nombreProfesional = row["emp_nombre"].ToString() + " " + row["emp_primer_apellido"].ToString() + " " + row["emp_segundo_apellido"].ToString();
                        data.especialidad = row["strDescripcion"].ToString();
                        // fechaCita and horaCita are the raw ToString() of the stored values, so
                        // their format follows the server culture and differs from the short
                        // formats used in cargarDatosCita.
                        data.fechaCita = row["datFechaCita"].ToString();
                        data.horaCita = row["timHoraCita"].ToString();
                        data.numeroCita = cantidad;
                        // Nullable numeric columns fall back to 0 instead of throwing, so to the
                        // client 0 means both unset and a stored zero. intPkConsulta has no such
                        // guard, and a null there fails the whole call.
                        data.cdGimnasio = row["intEmpresa"] == DBNull.Value ? 0 : Convert.ToInt32(row["intEmpresa"]);
                        data.Identificacion = row["strIdentificacionPaciente"].ToString();
                        data.tipoConsulta = (row["intFkTipoConsulta"] == DBNull.Value ? 0 : Convert.ToInt32(row["intFkTipoConsulta"]));
                        data.enfermedad = row["strEnfermedadActual"].ToString();
                        data.nombreAcompanante = row["strNombreAcompanante"].ToString();
                        data.telefonoAcompanante = row["strTelefonoAcompanante"].ToString();
                        data.parentescoAcompanante = row["strParentescoAcompanante"].ToString();
                        data.Recomendaciones = row["strRecomendaciones"].ToString();
                        data.RemitidoEspecialidad = (row["intRemitidoEspecialidad"] == DBNull.Value ? 0 : Convert.ToInt32(row["intRemitidoEspecialidad"]));
                        data.intDiasProximaCita = (row["intDiasProximaCita"] == DBNull.Value ? 0 : Convert.ToInt32(row["intDiasProximaCita"]));
                        data.NumeroSesionFisio = (row["intNumeroSesionFisio"] == DBNull.Value ? 0 : Convert.ToInt32(row["intNumeroSesionFisio"]));
                        data.NumeroSesionNutri = (row["intNumeroSesionNutri"] == DBNull.Value ? 0 : Convert.ToInt32(row["intNumeroSesionNutri"]));
                        data.ValoracionFisio = row["strValoracionFisio"].ToString();
                        data.EvolucionFisio = row["strEvolucionFisio"].ToString();
                        // bitSesionPositiva is converted to an int, so true arrives as 1, while
                        // false and null both arrive as 0.
                        data.SesionPositiva = (row["bitSesionPositiva"] == DBNull.Value ? 0 : Convert.ToInt32(row["bitSesionPositiva"]));
                        data.ResultadoExamenes = row["strResultadoExamenes"].ToString();
                        data.Observacion = row["strObservacion"].ToString();
                        data.DiasSemana = (row["intDiasSemana"] == DBNull.Value ? 0 : Convert.ToInt32(row["intDiasSemana"]));
                        data.TiempoDiario = row["strTiempoDiario"].ToString();
                        data.Rangos = row["strRangos"].ToString();
                        data.DescripcionTipoCosulta = row["strDescripcionTipoCosulta"].ToString();
                        data.idConsulta = Convert.ToInt32(row["intPkConsulta"]);
                        // bitFuma and bitLicor, by contrast, are sent as text: "True", "False", or
                        // "" for null.
                        data.Fuma = row["bitFuma"].ToString();
                        data.FrecuenciaFuma = row["strFrecuenciaFuma"].ToString();
                        data.Licor = row["bitLicor"].ToString();
                        data.FrecuenciaLicor = row["strFrecuenciaLicor"].ToString();
                        data.HoraLevantada = row["strHoraLevantada"].ToString();
                        data.HoraAcuesta = row["strHoraAcuesta"].ToString();
                        data.HoraEntrena = row["strHoraEntrena"].ToString();
                        data.TiempoEntrenamiento = row["strTiempoEntrenamiento"].ToString();
                        data.AlimentosNoConsume = row["strAlimentosNoConsume"].ToString();
                        data.AlimentosConsume = row["strAlimentosConsume"].ToString();

                        listaDatos.Add(data);
                    }
                }
                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarDatosCitaDetalle: " + error);
            }
        }

        /// <summary>
        /// Lists the objectives recorded for the patient in one appointment of the session gym, one
        /// DatosObjetivos per row with its id, description and note. With no rows it returns an
        /// empty list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosObjetivos> cargarObjetivosDetalle(string identificacion, int cita)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosObjetivos> listaDatos = new List<DatosObjetivos>();

                // objTipoSangre here holds an ObjetivosBll; the same variable name is reused for a
                // different BLL in each of the loaders below.
                ObjetivosBll objTipoSangre = new ObjetivosBll();

                DataTable dt2 = new DataTable();

                dt2 = objTipoSangre.ObtenerObjetivosxCita(obSession.cdgimnasio, identificacion, cita);

                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        DatosObjetivos data = new DatosObjetivos();
                        // intPkObjetivo is converted without a DBNull check, so the key column
                        // must be present in every row.
                        data.Objetivo = Convert.ToInt32(row["intPkObjetivo"]);
                        data.DescripcionObjetivo = row["strDescripcion"].ToString();
                        data.Nota = row["strNota"].ToString();
                        listaDatos.Add(data);
                    }
                }
                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarObjetivosDetalle: " + error);
            }
        }


        /// <summary>
        /// The four antecedent loaders that follow share one shape. Each queries one kind of
        /// antecedent for the gym, patient and appointment, then copies id, description,
        /// consultation id, employee and patient identification, observation and note into an
        /// object whose field names carry the kind's suffix (AD, AP, AF, AO).
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosAntecedentesDeportivos> cargarAntecedentesDeportivosDetalle(string identificacion, int cita)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosAntecedentesDeportivos> listaDatos = new List<DatosAntecedentesDeportivos>();

                AntecedenteDeportivoBll objTipoSangre = new AntecedenteDeportivoBll();

                DataTable dt2 = new DataTable();

                dt2 = objTipoSangre.consultarAntecedentesDeportivosDetallebyCita(obSession.cdgimnasio, identificacion, cita);


                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        DatosAntecedentesDeportivos data = new DatosAntecedentesDeportivos();
                        data.AntecedenteDeportivo = Convert.ToInt32(row["intPkAntecedenteDeportivo"]);

                        data.DescripcionAD = row["strDescripcion"].ToString();
                        // Both the antecedent key and intPkConsulta are converted without DBNull
                        // checks, so a null in either fails the call, while null text columns
                        // become "".
                        data.IdConsulta = Convert.ToInt32(row["intPkConsulta"]);
                        data.IdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                        data.IdentificacionPaciente = row["strIdentificacionPaciente"].ToString();
                        data.ObservacionAD = row["strObservacion"].ToString();
                        data.NotaAD = row["strNota"].ToString();

                        listaDatos.Add(data);
                    }

                }

                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarAntecedentesDeportivosDetalle: " + error);
            }
        }



        /// <summary>
        /// Personal antecedents follow the same mapping, with strObservacion and strNota landing in
        /// ObservacionAP and NotaAP.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosAntecedentesPersonales> cargarAntecedentesPersonalesDetalle(string identificacion, int cita)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosAntecedentesPersonales> listaDatos = new List<DatosAntecedentesPersonales>();

                AntecedentePersonalBll objTipoSangre = new AntecedentePersonalBll();

                DataTable dt2 = new DataTable();

                dt2 = objTipoSangre.consultarAntecedentesPersonalesDetallebyCita(obSession.cdgimnasio, identificacion, cita);


                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        DatosAntecedentesPersonales data = new DatosAntecedentesPersonales();
                        data.AntecedentePersonal = Convert.ToInt32(row["intPkAntecedentePersonal"]);

                        data.DescripcionAP = row["strDescripcion"].ToString();
                        data.IdConsulta = Convert.ToInt32(row["intPkConsulta"]);
                        data.IdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                        data.IdentificacionPaciente = row["strIdentificacionPaciente"].ToString();
                        data.ObservacionAP = row["strObservacion"].ToString();
                        data.NotaAP = row["strNota"].ToString();

                        listaDatos.Add(data);
                    }

                }

                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarAntecedentesPersonalesDetalle: " + error);
            }
        }


        /// <summary>
        /// Family antecedents follow the same mapping, with the AF suffix on description,
        /// observation and note.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosAntecedentesFamiliares> cargarAntecedentesFamiliaresDetalle(string identificacion, int cita)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosAntecedentesFamiliares> listaDatos = new List<DatosAntecedentesFamiliares>();

                AntecedenteFamiliarBll objTipoSangre = new AntecedenteFamiliarBll();

                DataTable dt2 = new DataTable();

                dt2 = objTipoSangre.consultarAntecedentesFamiliaresDetallebyCita(obSession.cdgimnasio, identificacion, cita);


                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        DatosAntecedentesFamiliares data = new DatosAntecedentesFamiliares();
                        data.AntecedenteFamiliar = Convert.ToInt32(row["intPkAntecedenteFamiliar"]);

                        data.DescripcionAF = row["strDescripcion"].ToString();
                        data.IdConsulta = Convert.ToInt32(row["intPkConsulta"]);
                        data.IdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                        data.IdentificacionPaciente = row["strIdentificacionPaciente"].ToString();
                        data.ObservacionAF = row["strObservacion"].ToString();
                        data.NotaAF = row["strNota"].ToString();

                        listaDatos.Add(data);
                    }

                }

                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarAntecedentesFamiliaresDetalle: " + error);
            }
        }



        /// <summary>
        /// Occupational antecedents follow the same mapping, with the AO suffix on description,
        /// observation and note.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosAntecedentesOcupacionales> cargarAntecedentesOcupacionalesDetalle(string identificacion, int cita)
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                    throw new Exception("DeadSession");

                List<DatosAntecedentesOcupacionales> listaDatos = new List<DatosAntecedentesOcupacionales>();

                AntecedenteOcupacionalBll objTipoSangre = new AntecedenteOcupacionalBll();

                DataTable dt2 = new DataTable();

                dt2 = objTipoSangre.consultarAntecedentesOcupacionalesDetallebyCita(obSession.cdgimnasio, identificacion, cita);


                if (dt2.Rows.Count > 0)
                {
                    foreach (DataRow row in dt2.Rows)
                    {
                        DatosAntecedentesOcupacionales data = new DatosAntecedentesOcupacionales();
                        data.AntecedenteOcupacional = Convert.ToInt32(row["intPkAntecedenteOcupacional"]);

                        data.DescripcionAO = row["strDescripcion"].ToString();
                        data.IdConsulta = Convert.ToInt32(row["intPkConsulta"]);
                        data.IdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                        data.IdentificacionPaciente = row["strIdentificacionPaciente"].ToString();
                        data.ObservacionAO = row["strObservacion"].ToString();
                        data.NotaAO = row["strNota"].ToString();

                        listaDatos.Add(data);
                    }

                }

                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en cargarAntecedentesOcupacionalesDetalle: " + error);
            }
        }

        /// <summary>
        /// Unlike the other methods, an expired session yields false here instead of an exception,
        /// so this call can probe the session state without error handling.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool ValidateSession()
        {
            try
            {
                ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (obSession == null)
                {
                    return false;
                }
                return true;
            }
            catch (Exception error)
            {
                throw new Exception("Error en ValidateSession: " + error);
            }
        }

        /// <summary>
        /// Loads the patient's initial medical survey, one EncuestaMedica per question. Unlike the
        /// other loaders it filters by the session branch (IdSucursal) as well as the gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<EncuestaMedica> cargarEncuestaMedica(string idPaciente)
        {
            try
            {
                ObjSession ObjSession = new ObjSession();
                ObjSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                // This method names its local variable ObjSession after its type, which is why the
                // reads below go through that local.
                if (ObjSession == null) throw new Exception("DeadSession");

                DataTable dt = new DataTable();
                List<EncuestaMedica> listaDatos = new List<EncuestaMedica>();

                EncuestaInicialBll objEncuestaInicial = new EncuestaInicialBll();
                dt = objEncuestaInicial.consultarAnamnesis2(ObjSession.cdgimnasio, ObjSession.IdSucursal, idPaciente);

                // With no survey rows the method returns null, not an empty list.
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    EncuestaMedica objEncuestaMedica = new EncuestaMedica();

                    objEncuestaMedica.idEncuestaInicial = row["intPkEncuestaInicial"].ToString();
                    objEncuestaMedica.idAnamnesis = row["idPregunta"].ToString();
                    objEncuestaMedica.pregunta = row["pregunta"].ToString();
                    // generaAlerta and respuesta are bit values rendered as text, parsed back and
                    // shown as "si" or "no"; e.g. a row whose respuesta is "True" gives "si". A
                    // null in either column becomes "" and makes Convert.ToBoolean throw
                    // FormatException.
                    objEncuestaMedica.generaAlerta = Convert.ToBoolean(row["generaAlerta"].ToString()) == true ? "si" : "no";
                    objEncuestaMedica.respuesta = Convert.ToBoolean(row["respuesta"].ToString()) == true ? "si" : "no";

                    listaDatos.Add(objEncuestaMedica);
                }
                return listaDatos;
            }
            catch (Exception error)
            {
                // The caught exception is rethrown without a prefix, so a dead session reaches the
                // client with the bare message "DeadSession".
                throw error;
            }
        }

        /// <summary>
        /// Lists the diagnoses for a patient identification and appointment in the session gym.
        /// idCita arrives as a string and goes through Convert.ToInt32, so null becomes 0 and
        /// non-numeric text throws FormatException before the query runs.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosDiagnostico> obtenerDiagnosticos(string identificacion, string idCita)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession obSession = new ObjSession();
                obSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (obSession == null) throw new Exception("DeadSession");

                DataTable dt = new DataTable();
                List<DatosDiagnostico> listaDatos = new List<DatosDiagnostico>();

                DiagnosticosBll objDiagnosticosBll = new DiagnosticosBll();
                dt = objDiagnosticosBll.obtenerDiagnosticosXCedulaYCita(identificacion, Convert.ToInt32(idCita), obSession.cdgimnasio);

                // No diagnoses returns null; failures, including a dead session, are thrown.
                if (dt.Rows.Count == 0) return null;

                foreach (DataRow row in dt.Rows)
                {
                    DatosDiagnostico objEncuestaMedica = new DatosDiagnostico();

                    // The id columns go through ToString() before Convert.ToInt32, so a null id
                    // becomes "" and throws FormatException, failing the whole call.
                    objEncuestaMedica.Diagnostico = Convert.ToInt32(row["intPkDiagnostico"].ToString());
                    objEncuestaMedica.Consulta = Convert.ToInt32(row["intPkConsulta"].ToString());
                    objEncuestaMedica.identificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                    objEncuestaMedica.identificacionPaciente = row["strIdentificacionPaciente"].ToString();
                    objEncuestaMedica.descripcionDiagnostico = row["strDescripcion"].ToString();
                    objEncuestaMedica.notadiagnostico = row["strNota"].ToString();

                    listaDatos.Add(objEncuestaMedica);
                }
                return listaDatos;
            }
            catch (Exception error)
            {
                throw new Exception("Error en obtenerDiagnosticos: " + error);
            }
        }

    }
}
