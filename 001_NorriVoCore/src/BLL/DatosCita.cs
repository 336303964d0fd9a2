/*
 * Flat data holder for the fields of one cita, made only of auto-properties with no validation.
 * Strings start as null and numbers start at 0 until a caller sets them, and Apto starts as false.
 */
using System;

namespace NorriVo.Core.BLL
{
    public class DatosCita
    {
        public string nombreProfesional
        {
            get;
            set;
        }
        public string especialidad
        {
            get;
            set;
        }
        /// <summary>
        /// fechaCita and horaCita are plain strings rather than DateTime, so no parsing or format
        /// check happens here and their format depends on whoever fills them.
        /// </summary>
        public string fechaCita
        {
            get;
            set;
        }
        public string horaCita
        {
            get;
            set;
        }
        /// <summary>
        /// numeroCita and idConsulta are separate integers, and nothing in this class keeps them
        /// related.
        /// </summary>
        public Int32 numeroCita
        {
            get;
            set;
        }
        public string planVigente
        {
            get;
            set;
        }
        public string vencimientoPlanVigente
        {
            get;
            set;
        }
        public Int32 cdGimnasio
        {
            get;
            set;
        }
        public string Identificacion
        {
            get;
            set;
        }
        public Int32 tipoConsulta
        {
            get;
            set;
        }
        public string enfermedad
        {
            get;
            set;
        }
        public string nombreAcompanante
        {
            get;
            set;
        }
        public string telefonoAcompanante
        {
            get;
            set;
        }
        public string parentescoAcompanante
        {
            get;
            set;
        }
        public string Recomendaciones
        {
            get;
            set;
        }
        public int RemitidoEspecialidad
        {
            get;
            set;
        }
        /// <summary>
        /// Left at 0 unless it is set, so a reader cannot tell "not given" from zero days.
        /// </summary>
        public int intDiasProximaCita
        {
            get;
            set;
        }
        public int NumeroSesionFisio
        {
            get;
            set;
        }
        public string ValoracionFisio
        {
            get;
            set;
        }
        public string EvolucionFisio
        {
            get;
            set;
        }
        /// <summary>
        /// SesionPositiva is an int, not a bool, so any value can be stored.
        /// </summary>
        public int SesionPositiva
        {
            get;
            set;
        }
        public string ResultadoExamenes
        {
            get;
            set;
        }
        public string Observacion
        {
            get;
            set;
        }
        public int DiasSemana
        {
            get;
            set;
        }
        public string TiempoDiario
        {
            get;
            set;
        }
        public string Rangos
        {
            get;
            set;
        }
        public string DescripcionTipoCosulta { get; set; }
        public Int32 idConsulta { get; set; }
        /// <summary>
        /// The habit fields such as Fuma and Licor are strings, so any text is accepted, while Apto
        /// below is a real bool.
        /// </summary>
        public String Fuma { get; set; }
        public String FrecuenciaFuma { get; set; }
        public String Licor { get; set; }
        public String FrecuenciaLicor { get; set; }
        public String HoraLevantada { get; set; }
        public String HoraAcuesta { get; set; }
        public String HoraEntrena { get; set; }
        public String TiempoEntrenamiento { get; set; }
        public String AlimentosNoConsume { get; set; }
        public String AlimentosConsume { get; set; }
        public bool Apto { get; set; }
        
    }
}
