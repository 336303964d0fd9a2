/*
 * Holds the data-transfer classes of the clinical-history page and four static page methods that
 * read a patient's saved personal, family, sports and occupational antecedents. Each method takes
 * the logged-in employee from session state and fails if there is none. It then asks its own BLL
 * for rows filtered by the employee's gym code and the patient's identification. The rows are
 * mapped, in table order, to the shared listObjetivosC shape and returned to the calling script as
 * JSON; an empty result comes back as null. Any failure is rethrown as a plain Exception whose
 * message names the method.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {
        /// <summary>
        /// Instance fields are created with each page object. The static web methods below cannot
        /// reach instance fields, so each one reads the session and builds its BLL object itself.
        /// </summary>
        ObjSession session_Emp = new ObjSession();
        TipoConsultaBll tipoConsultaBll = new TipoConsultaBll();
        EspecialidadesBll especialidadesBll = new EspecialidadesBll();
        /// <summary>
        /// Being static, this one value is shared by every request and every user of the page in
        /// the application domain, not kept per session. It starts at 0 rather than null even
        /// though the type is nullable.
        /// </summary>
        public static int? diasproximacita = 0;
        /// <summary>
        /// Subclase maestros
        /// </summary>
        [Serializable]
        public class Maestros
        {
            /// <summary>
            /// Every member is a plain settable property, so instances can be filled with object
            /// initializers and rebuilt by serializers that need a parameterless constructor.
            /// </summary>
            public int idMaestro { get; set; }
            public int idFkMaestro { get; set; }
            public string descripcion { get; set; }
            public string desTablaMaestro { get; set; }
            public int idEmpresa { get; set; }
            public bool bitActivo { get; set; }
        }

        /// <summary>
        /// Unlike most neighbouring classes, it has no [Serializable] attribute, so formatters that
        /// require the attribute reject it. JSON serialization of page-method results does not
        /// depend on the attribute.
        /// </summary>
        public class Informe
        {
            public string Descripcion { get; set; }
        }

        /// <summary>
        /// Flat patient record in which each lookup appears as an id paired with its description
        /// (idEPSPaciente with descripcionEPSPaciente, idBarrioPaciente with
        /// descripcionBarrioPaciente), so one instance carries both the key and the text to show.
        /// </summary>
        [Serializable]
        public class historiaClinica
        {
            /// <summary>
            /// The appointment key is typed as a string here, while the other keys in the class are
            /// int, so comparisons with numeric ids need a conversion.
            /// </summary>
            public string idCitaP { get; set; }
            public int idSucursal { get; set; }
            public string descripcionSucursal { get; set; }
            public int cdGimnasio { get; set; }
            public string identificacionPaciente { get; set; }
            public int idTipoIdentificacionPaciente { get; set; }
            public string descripcionIdentificacionPaciente { get; set; }
            public string nombrePaciente { get; set; }
            public string primerApellidoPaciente { get; set; }
            public string segundoApellidoPaciente { get; set; }
            /// <summary>
            /// Dates, and further down the ideal body values, are held as strings, so parsing and
            /// format rules rest entirely on whoever fills and reads them.
            /// </summary>
            public string fechaNacimientoPaciente { get; set; }
            public string fechaIngresoPaciente { get; set; }
            public string direccionPaciente { get; set; }
            public string correoPaciente { get; set; }
            public string telefonoPaciente { get; set; }
            public string celularPaciente { get; set; }
            public string RHPaciente { get; set; }
            public bool estadoPaciente { get; set; }
            public int idSexoPaciente { get; set; }
            public string descripcionSexoPaciente { get; set; }
            public int idSucursalPaciente { get; set; }
            public string descripcionSucursalPaciente { get; set; }
            public int idProfesionPaciente { get; set; }
            public string descripcionProfesionPaciente { get; set; }
            public int idBarrioPaciente { get; set; }
            public string descripcionBarrioPaciente { get; set; }
            public int idEPSPaciente { get; set; }
            public string descripcionEPSPaciente { get; set; }
            public int idMedicinaPrepagadaPaciente { get; set; }
            public string descripcionMedicinaPrepagadaPaciente { get; set; }
            public string foto { get; set; }
            public string tipoAfiliacion { get; set; }
            public string nombreContacto { get; set; }
            public string telefonoContacto { get; set; }
            public string parentesco { get; set; }
            public string altoRiesgo { get; set; }
            public string promedioIngresos { get; set; }
            public string pesoIdeal { get; set; }
            public string pesoIdealMagro { get; set; }
            public string imcIdeal { get; set; }
            public string porcentajeGrasaIdeal { get; set; }
            public string diasIdeal { get; set; }
            public string horasIdeal { get; set; }
            public bool apto { get; set; }
        }

        /// <summary>
        /// Combines the appointment header (professional, date, time, number, current plan) with
        /// answers gathered in the consultation, including physiotherapy session data, nutrition
        /// session data and lifestyle habits, in one object.
        /// </summary>
        [Serializable]
        public class DatosCita
        {
            public string nombreProfesional { get; set; }
            public string especialidad { get; set; }
            /// <summary>
            /// Date and time of the appointment travel as separate strings, so any ordering or
            /// arithmetic on them needs parsing first.
            /// </summary>
            public string fechaCita { get; set; }
            public string horaCita { get; set; }
            public int numeroCita { get; set; }
            public string planVigente { get; set; }
            public string vencimientoPlanVigente { get; set; }
            public int cdGimnasio { get; set; }
            public string Identificacion { get; set; }
            public int tipoConsulta { get; set; }
            public string enfermedad { get; set; }
            public string nombreAcompanante { get; set; }
            public string telefonoAcompanante { get; set; }
            public string parentescoAcompanante { get; set; }
            public string Recomendaciones { get; set; }
            public int RemitidoEspecialidad { get; set; }
            /// <summary>
            /// This is a non-nullable int, while the static diasproximacita field is int?, so
            /// copying between them needs a null check or a default.
            /// </summary>
            public int intDiasProximaCita { get; set; }
            public int NumeroSesionFisio { get; set; }
            public string ValoracionFisio { get; set; }
            public string EvolucionFisio { get; set; }
            public int SesionPositiva { get; set; }
            public string ResultadoExamenes { get; set; }
            public string Observacion { get; set; }
            /// <summary>
            /// DiasSemana is a count, while TiempoDiario and Rangos stay free text.
            /// </summary>
            public int DiasSemana { get; set; }
            public string TiempoDiario { get; set; }
            public string Rangos { get; set; }
            public string DescripcionTipoCosulta { get; set; }
            public int idConsulta { get; set; }
            public string Fuma { get; set; }
            public string FrecuenciaFuma { get; set; }
            public string Licor { get; set; }
            public string FrecuenciaLicor { get; set; }
            public string HoraLevantada { get; set; }
            public int NumeroSesionNutri { get; set; }
            public string HoraAcuesta { get; set; }
            public string HoraEntrena { get; set; }
            public string TiempoEntrenamiento { get; set; }
            public string AlimentosNoConsume { get; set; }
            public string AlimentosConsume { get; set; }
        }

        /// <summary>
        /// Links a diagnosis key to a consultation. It carries both the employee's and the
        /// patient's identification strings, so one row can be traced to who recorded it and for
        /// whom.
        /// </summary>
        [Serializable]
        public class DatosDiagnostico
        {
            public int Diagnostico { get; set; }
            public int Consulta { get; set; }
            public string identificacionEmpleado { get; set; }
            public string identificacionPaciente { get; set; }
            public string descripcionDiagnostico { get; set; }
            public string notadiagnostico { get; set; }
        }

        /// <summary>
        /// Has the same shape as DatosEjercicioContraindicado. The first property is the row's own
        /// key, Ejercicio is the exercise id and Consulta the consultation it belongs to.
        /// </summary>
        [Serializable]
        public class DatosEjercicioRecomendado
        {
            public int EjerciciosRecomendados { get; set; }
            public int Ejercicio { get; set; }
            public int Consulta { get; set; }
            public string DescripcionEjercicio { get; set; }
            public string NotaEjercicioRecomendado { get; set; }
        }

        /// <summary>
        /// Mirrors DatosEjercicioRecomendado field for field, so a change to one shape usually
        /// needs the same change to the other.
        /// </summary>
        [Serializable]
        public class DatosEjercicioContraindicado
        {
            public int EjerciciosContraindicados { get; set; }
            public int Ejercicio { get; set; }
            public int Consulta { get; set; }
            public string DescripcionEjercicio { get; set; }
            public string NotaEjercicioContraindicado { get; set; }
        }

        /// <summary>
        /// Every member is a string, generaAlerta included. Code that decides whether an answer
        /// raises an alert therefore compares text rather than testing a boolean.
        /// </summary>
        [Serializable]
        public class EncuestaMedica
        {
            public string idEncuestaInicial { get; set; }
            public string idAnamnesis { get; set; }
            public string pregunta { get; set; }
            public string generaAlerta { get; set; }
            public string respuesta { get; set; }
        }

        /// <summary>
        /// Objectives are tied to the patient's identification rather than to a consultation key.
        /// </summary>
        [Serializable]
        public class DatosObjetivos
        {
            public int Objetivo { get; set; }
            public string Identificacion { get; set; }
            public string DescripcionObjetivo { get; set; }
            public string Nota { get; set; }
        }

        /// <summary>
        /// This class and the next three share one layout: a key, a description, a consultation id,
        /// employee and patient identification, an observation and a note, with a two-letter suffix
        /// per kind. The four getters at the end of the file do not return these types; they return
        /// listObjetivosC.
        /// </summary>
        [Serializable]
        public class DatosAntecedentesDeportivos
        {
            public int AntecedenteDeportivo { get; set; }
            public string DescripcionAD { get; set; }
            public int IdConsulta { get; set; }
            public string IdentificacionEmpleado { get; set; }
            public string IdentificacionPaciente { get; set; }
            public string ObservacionAD { get; set; }
            public string NotaAD { get; set; }
        }

        /// <summary>
        /// Personal-antecedent variant of the shared antecedent layout, with the AP suffix.
        /// </summary>
        [Serializable]
        public class DatosAntecedentesPersonales
        {
            public int AntecedentePersonal { get; set; }
            public string DescripcionAP { get; set; }
            public int IdConsulta { get; set; }
            public string IdentificacionEmpleado { get; set; }
            public string IdentificacionPaciente { get; set; }
            public string ObservacionAP { get; set; }
            public string NotaAP { get; set; }
        }

        /// <summary>
        /// Family-antecedent variant of the shared antecedent layout, with the AF suffix.
        /// </summary>
        [Serializable]
        public class DatosAntecedentesFamiliares
        {
            public int AntecedenteFamiliar { get; set; }
            public string DescripcionAF { get; set; }
            public int IdConsulta { get; set; }
            public string IdentificacionEmpleado { get; set; }
            public string IdentificacionPaciente { get; set; }
            public string ObservacionAF { get; set; }
            public string NotaAF { get; set; }
        }

        /// <summary>
        /// Occupational-antecedent variant of the shared antecedent layout, with the AO suffix.
        /// </summary>
        [Serializable]
        public class DatosAntecedentesOcupacionales
        {
            public int AntecedenteOcupacional { get; set; }
            public string DescripcionAO { get; set; }
            public int IdConsulta { get; set; }
            public string IdentificacionEmpleado { get; set; }
            public string IdentificacionPaciente { get; set; }
            public string ObservacionAO { get; set; }
            public string NotaAO { get; set; }
        }

        /// <summary>
        /// Holds one perimeter measurement (PkPerimetro with its numeric Valor) alongside the full
        /// set of physical-exam results of the consultation, which are repeated as strings.
        /// </summary>
        [Serializable]
        public class DatosMovimientoPerimetro
        {
            public int Consulta { get; set; }
            public string Descripcion { get; set; }
            public int PkPerimetro { get; set; }
            public string DescripcionPerimetro { get; set; }
            /// <summary>
            /// Valor is a float here and in the skinfold class, so fractional measurements such as
            /// 82.5 are kept.
            /// </summary>
            public float Valor { get; set; }
            public int PkExamenFisico { get; set; }
            public int FkConsulta { get; set; }
            public string Peso { get; set; }
            public string Talla { get; set; }
            public string FrecuenciaCardiaca { get; set; }
            public string PresionArterialSistolica { get; set; }
            public string PresionArterialDiastolica { get; set; }
            public string Temperatura { get; set; }
            public string RecomendacionRiesgoEspalda { get; set; }
            public string RecomendacionRiesgoCaderaInferior { get; set; }
            public string RecomendacionRiesgoCaderaSuperior { get; set; }
            public string IMC { get; set; }
            public string PorcentajeGrasa { get; set; }
            public string AHA { get; set; }
            public string Yuhasz { get; set; }
            public string IndiceAdiposidad { get; set; }
            public string DensidadCorporalJacksonPollock { get; set; }
            public string DensidadCorporalDurinWomersley { get; set; }
            public string PorcentajeGrasaJacksonPollock { get; set; }
            public string PorcentajeDurinWomersley { get; set; }
            public string DistribucionCorporalJacksonPollockMagro { get; set; }
            public string DistribucionCorporalJacksonPollockGraso { get; set; }
            public string DistribucionCorporalDurinWomersleyMagro { get; set; }
            public string DistribucionCorporalDurinWomersleyGraso { get; set; }
            public string PesoProporcional { get; set; }
            public string PesoGraso { get; set; }
            public string RelacionCinturaCadera { get; set; }
            public string PresionArterialMedia { get; set; }
            public string DobleProducto { get; set; }
        }

        /// <summary>
        /// Same exam fields as DatosMovimientoPerimetro, keyed by a skinfold id instead of a
        /// perimeter id.
        /// </summary>
        [Serializable]
        public class DatosMovimientoPliegue
        {
            public int Consulta { get; set; }
            public string Descripcion { get; set; }
            public int PkPliegue { get; set; }
            public string DescripcionPliegue { get; set; }
            public float Valor { get; set; }
            public int PkExamenFisico { get; set; }
            public int FkConsulta { get; set; }
            public string Peso { get; set; }
            public string Talla { get; set; }
            public string FrecuenciaCardiaca { get; set; }
            public string PresionArterialSistolica { get; set; }
            public string PresionArterialDiastolica { get; set; }
            public string Temperatura { get; set; }
            public string RecomendacionRiesgoEspalda { get; set; }
            public string RecomendacionRiesgoCaderaInferior { get; set; }
            public string RecomendacionRiesgoCaderaSuperior { get; set; }
            public string IMC { get; set; }
            public string PorcentajeGrasa { get; set; }
            public string AHA { get; set; }
            public string Yuhasz { get; set; }
            public string IndiceAdiposidad { get; set; }
            public string DensidadCorporalJacksonPollock { get; set; }
            public string DensidadCorporalDurinWomersley { get; set; }
            public string PorcentajeGrasaJacksonPollock { get; set; }
            public string PorcentajeDurinWomersley { get; set; }
            public string DistribucionCorporalJacksonPollockMagro { get; set; }
            public string DistribucionCorporalJacksonPollockGraso { get; set; }
            public string DistribucionCorporalDurinWomersleyMagro { get; set; }
            public string DistribucionCorporalDurinWomersleyGraso { get; set; }
            public string PesoProporcional { get; set; }
            public string PesoGraso { get; set; }
            public string RelacionCinturaCadera { get; set; }
            public string PresionArterialMedia { get; set; }
            public string DobleProducto { get; set; }
        }

        /// <summary>
        /// Repeats the exam fields of the perimeter and skinfold classes and adds body-composition
        /// and functional-test results, each test paired with its own observation string.
        /// </summary>
        [Serializable]
        public class DatosMovimientoSignoVital
        {
            public int Consulta { get; set; }
            public string Descripcion { get; set; }
            public int PkSignoVital { get; set; }
            public string DescripcionSignoVital { get; set; }
            /// <summary>
            /// Valor is an int here, unlike the float in the perimeter and skinfold classes, so a
            /// vital-sign value such as 36.6 cannot be held in it without losing the fraction.
            /// </summary>
            public int Valor { get; set; }
            public int PkExamenFisico { get; set; }
            public int FkConsulta { get; set; }
            public string Peso { get; set; }
            public string Talla { get; set; }
            public string FrecuenciaCardiaca { get; set; }
            public string PresionArterialSistolica { get; set; }
            public string PresionArterialDiastolica { get; set; }
            public string Temperatura { get; set; }
            public string RecomendacionRiesgoEspalda { get; set; }
            public string RecomendacionRiesgoCaderaInferior { get; set; }
            public string RecomendacionRiesgoCaderaSuperior { get; set; }
            public string IMC { get; set; }
            public string PorcentajeGrasa { get; set; }
            public string AHA { get; set; }
            public string Yuhasz { get; set; }
            public string IndiceAdiposidad { get; set; }
            public string DensidadCorporalJacksonPollock { get; set; }
            public string DensidadCorporalDurinWomersley { get; set; }
            public string PorcentajeGrasaJacksonPollock { get; set; }
            public string PorcentajeDurinWomersley { get; set; }
            public string DistribucionCorporalJacksonPollockMagro { get; set; }
            public string DistribucionCorporalJacksonPollockGraso { get; set; }
            public string DistribucionCorporalDurinWomersleyMagro { get; set; }
            public string DistribucionCorporalDurinWomersleyGraso { get; set; }
            public string PesoProporcional { get; set; }
            public string PesoGraso { get; set; }
            public string RelacionCinturaCadera { get; set; }
            public string PresionArterialMedia { get; set; }
            public string DobleProducto { get; set; }
            public string PorcentajeMasaMuscular { get; set; }
            public string GrasaVisceral { get; set; }
            public string CaloriasBasales { get; set; }
            public string FuerzaAbdominal { get; set; }
            public string ObsFuerzaAbdominal { get; set; }
            public string ValoracionCore { get; set; }
            public string ObsCore { get; set; }
            public string SentadillaBasica { get; set; }
            public string ObsSentadillaB { get; set; }
            public string SentadillaProfunda { get; set; }
            public string ObsSentadillaP { get; set; }
        }

        /// <summary>
        /// One yes/no answer per system being evaluated, keyed by EvaluacionPorSistema.
        /// </summary>
        [Serializable]
        public class DatosEvaluacionXSistemas
        {
            public int EvaluacionPorSistema { get; set; }
            public string Descripcion { get; set; }
            public bool Respuesta { get; set; }
        }

        /// <summary>
        /// Medication, duration, dose and treatment are all free text, with no numeric units
        /// enforced.
        /// </summary>
        [Serializable]
        public class DatosConsumoMedicamentos
        {
            public string medicamento { get; set; }
            public string tiempoconsumo { get; set; }
            public string dosis { get; set; }
            public string tratamiento { get; set; }
        }

        /// <summary>
        /// Same free-text shape as the medication class, without the treatment field.
        /// </summary>
        [Serializable]
        public class DatosConsumoComplementos
        {
            public string complemento { get; set; }
            public string tiempoconsumo { get; set; }
            public string dosis { get; set; }
        }

        /// <summary>
        /// One entry of a food diary: a time of day as text and the food eaten then.
        /// </summary>
        [Serializable]
        public class DatosConsumoAlimento
        {
            public string hora { get; set; }
            public string alimento { get; set; }
        }

        /// <summary>
        /// A simple id-and-description pair, shaped like the other lookup lists of the page.
        /// </summary>
        [Serializable]
        public class listRiesgosEspalda
        {
            public int id { get; set; }
            public string Descripcion { get; set; }
        }

        /// <summary>
        /// Despite its prefix, intPk is typed as a string, so a numeric key travels as text and
        /// must be converted before numeric use.
        /// </summary>
        public class Elemento
        {
            public string txtElemento { get; set; }
            public string txtNota { get; set; }
            public string intPk { get; set; }
        }

        /// <summary>
        /// Pairs two ids only, with no description or note.
        /// </summary>
        public class Flexibilidad
        {
            public int idGrupo { get; set; }
            public int idretraccion { get; set; }
        }

        /// <summary>
        /// The joint is referenced by id, and the limitation and the observation are free text.
        /// </summary>
        public class Articulacion
        {
            public int idarticulacion { get; set; }
            public string limitacion { get; set; }
            public string observacion { get; set; }
        }
        /// <summary>
        /// Identifies a postural finding by a segment id and a view id, with a free-text
        /// observation.
        /// </summary>
        public class Postura
        {
            public int idsegmento { get; set; }

            public int idvista { get; set; }
            public string observacion { get; set; }
        }

        /// <summary>
        /// Return shape of all four antecedent getters below. id receives the primary key of
        /// whichever antecedent table was read, so the meaning of id depends on which method
        /// produced the list.
        /// </summary>
        [Serializable]
        public class listObjetivosC
        {
            public int id { get; set; }
            public string Descripcion { get; set; }
            public string Nota { get; set; }
        }

        /// <summary>
        /// Page method called from client script. Example: if the BLL returns two rows for the gym
        /// and patient, the result is a two-item list in row order. If it returns no rows, the
        /// result is null.
        /// </summary>
        [WebMethod]
        public static List<listObjetivosC> consultarAntcedtsPersonalesGuardados(string strIdentificacionPaciente)
        {
            // Everything in the body, including the missing-session check, the cast and the column
            // reads, ends in the catch below when it throws.
            try
            {
                ObjSession session_Emp = new ObjSession();
                // A value stored under "Empleado" that is not an ObjSession makes this cast throw
                // InvalidCastException, which also reaches the catch.
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // The catch wraps this exception, so the client receives "DeadSession" embedded in
                // a longer message rather than as the bare text. Any client check must look for it
                // inside the message.
                if (session_Emp == null) throw new Exception("DeadSession");

                AntecedentePersonalBll bll = new AntecedentePersonalBll();
                DataTable dt = new DataTable();
                List<listObjetivosC> antecedentesPersonales = new List<listObjetivosC>();

                // Rows are limited to the logged-in employee's gym code. The patient
                // identification is passed through unchanged, so an empty or unknown value just
                // yields no rows.
                dt = bll.ObtenerAntcedtsPersonalesxUsuarioxFecha(session_Emp.cdgimnasio, strIdentificacionPaciente);
                // No rows produce null rather than an empty list, so callers must test for null
                // before iterating.
                if (dt.Rows.Count == 0)
                    return null;
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Convert.ToInt32 throws on a DBNull key, while ToString turns a DBNull
                        // description or note into an empty string. A missing column name makes
                        // the indexer throw instead.
                        antecedentesPersonales.Add(new listObjetivosC()
                        {
                            id = Convert.ToInt32(dr["intPkAntecedentePersonal"]),
                            Descripcion = dr["strDescripcion"].ToString(),
                            Nota = dr["strNota"].ToString()
                        });
                    }
                    // Items keep the order in which the BLL returned the rows; no sorting happens
                    // here.
                    return antecedentesPersonales;
                }
            }
            catch (Exception ex)
            {
                // Concatenating ex uses its ToString, which embeds type, message and stack trace
                // in the new message. The original exception is not kept as InnerException, so
                // callers cannot catch by the original type.
                throw new Exception("Error en consultarAntcedtsPersonalesGuardados: " + ex);
            }
        }

        /// <summary>
        /// Same flow as the personal-antecedent getter, reading family antecedents through
        /// AntecedenteFamiliarBll.
        /// </summary>
        [WebMethod]
        public static List<listObjetivosC> consultarAntcedtsFamiliaresGuardados(string strIdentificacionPaciente)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // A null session raises "DeadSession", which the catch below rewraps with this
                // method's name.
                if (session_Emp == null) throw new Exception("DeadSession");

                AntecedenteFamiliarBll bll = new AntecedenteFamiliarBll();
                DataTable dt = new DataTable();
                List<listObjetivosC> antecedentesFamiliares = new List<listObjetivosC>();

                // Rows are filtered by the session's gym code and the given patient
                // identification.
                dt = bll.ObtenerAntcedtsFamiliaresxUsuarioxFecha(session_Emp.cdgimnasio, strIdentificacionPaciente);
                // An empty table yields null, not an empty list.
                if (dt.Rows.Count == 0)
                    return null;
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The key comes from intPkAntecedenteFamiliar; a DBNull there makes
                        // Convert.ToInt32 throw, which the catch reports.
                        antecedentesFamiliares.Add(new listObjetivosC()
                        {
                            id = Convert.ToInt32(dr["intPkAntecedenteFamiliar"]),
                            Descripcion = dr["strDescripcion"].ToString(),
                            Nota = dr["strNota"].ToString()
                        });
                    }
                    return antecedentesFamiliares;
                }
            }
            catch (Exception ex)
            {
                // The message names this method, so the failing antecedent kind can be told from
                // the text alone.
                throw new Exception("Error en consultarAntcedtsFamiliaresGuardados: " + ex);
            }
        }

        /// <summary>
        /// Same flow again, for sports antecedents, through AntecedenteDeportivoBll.
        /// </summary>
        [WebMethod]
        public static List<listObjetivosC> consultarAntcedtsDeportivosGuardados(string strIdentificacionPaciente)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // Without a logged-in employee the method stops here, before any data access.
                if (session_Emp == null) throw new Exception("DeadSession");

                AntecedenteDeportivoBll bll = new AntecedenteDeportivoBll();
                DataTable dt = new DataTable();
                List<listObjetivosC> antecedentesDeportivos = new List<listObjetivosC>();

                // Only rows for the employee's gym and this patient come back.
                dt = bll.ObtenerAntcedtsDeportivosxUsuarioxFecha(session_Emp.cdgimnasio, strIdentificacionPaciente);
                // Callers receive null when the patient has no saved sports antecedents.
                if (dt.Rows.Count == 0)
                    return null;
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // id comes from intPkAntecedenteDeportivo, so it identifies a row of the
                        // sports table only.
                        antecedentesDeportivos.Add(new listObjetivosC()
                        {
                            id = Convert.ToInt32(dr["intPkAntecedenteDeportivo"]),
                            Descripcion = dr["strDescripcion"].ToString(),
                            Nota = dr["strNota"].ToString()
                        });
                    }
                    return antecedentesDeportivos;
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception carries the full text of the original, stack trace
                // included.
                throw new Exception("Error en consultarAntcedtsDeportivosGuardados: " + ex);
            }
        }

        /// <summary>
        /// Last of the four getters, for occupational antecedents, through
        /// AntecedenteOcupacionalBll.
        /// </summary>
        [WebMethod]
        public static List<listObjetivosC> consultarAntcedtsOcupacionalesGuardados(string strIdentificacionPaciente)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                // A missing session ends in the catch, just as in the other three getters.
                if (session_Emp == null) throw new Exception("DeadSession");

                AntecedenteOcupacionalBll bll = new AntecedenteOcupacionalBll();
                DataTable dt = new DataTable();
                List<listObjetivosC> antecedentesOcupacionales = new List<listObjetivosC>();

                // The query is scoped to the session's gym code and the given patient
                // identification.
                dt = bll.ObtenerAntcedtsOcupacionalesxUsuarioxFecha(session_Emp.cdgimnasio, strIdentificacionPaciente);
                // Zero rows return null; client code must handle that case as it does for the
                // other kinds.
                if (dt.Rows.Count == 0)
                    return null;
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The key comes from intPkAntecedenteOcupacional. DBNull text columns
                        // become empty strings rather than nulls.
                        antecedentesOcupacionales.Add(new listObjetivosC()
                        {
                            id = Convert.ToInt32(dr["intPkAntecedenteOcupacional"]),
                            Descripcion = dr["strDescripcion"].ToString(),
                            Nota = dr["strNota"].ToString()
                        });
                    }
                    return antecedentesOcupacionales;
                }
            }
            catch (Exception ex)
            {
                // The wrapper message names this method, and the original exception is kept only
                // as text.
                throw new Exception("Error en consultarAntcedtsOcupacionalesGuardados: " + ex);
            }
        }
    }
}
