/*
 * Holds the same fields as etblRutinaEjercicio for a client's routine exercise.
 */
namespace NorriVo.Core.Entidades
{
    public class etblRutinaEjercicioCliente
    {
        public int intPKRutinaEjercicio;
        public int intFKRutina;
        public int intFKEjercicio;
        public int intFKTipoEjercicio;
        /// <summary>
        /// intEmpresa is nullable here, while it is a plain int in etblRutinaEjercicio, so copying
        /// between the two needs a null check.
        /// </summary>
        public int? intEmpresa;
        public int intDia;
        public int intSecuencia;
        public int intCircuito;
        public int? intTiempo;
        public string strIntensidad;
        public string intPulso;
        public int? intSeries;
        public int? intRepeticiones;
        public string intCarga;
        public double? floPeso;
        public int? intVelocidad;
        public int? intDescanso;
    }
}
