/*
 * Describes one exercise within a routine: its day, sequence and circuit, and its load, time and
 * rest settings.
 */
namespace NorriVo.Core.Entidades
{
    public class etblRutinaEjercicio
    {
        public int intPKRutinaEjercicio;
        public int intFKRutina;
        public int intFKEjercicio;
        public int intFKTipoEjercicio;
        public int intEmpresa;
        public int intDia;
        public int intSecuencia;
        public int intCircuito;
        /// <summary>
        /// The nullable ints may be left null when the value does not apply to the exercise.
        /// </summary>
        public int? intTiempo;
        public string strIntensidad;
        /// <summary>
        /// intPulso and intCarga are strings despite their int prefix, so they can hold free text.
        /// </summary>
        public string intPulso;
        public int? intSeries;
        public int? intRepeticiones;
        public string intCarga;
        public double? floPeso;
        public int? intVelocidad;
        public int? intDescanso;
    }
}
