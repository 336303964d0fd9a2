/*
 * Flat holder that joins a movement (Consulta, Descripcion), one SignoVital reading and the full
 * set of ExamenFisico fields in one object, grouped by regions. The layout matches the perimeter
 * and pliegue holders except for the middle region.
 */
using System;

namespace NorriVo.Core.BLL
{
    public class DatosMovimientoSignoVital
    {
        #region Movimiento
        /// <summary>
        /// Consulta and FkConsulta further down are independent properties, and nothing here keeps
        /// them equal.
        /// </summary>
        public int Consulta { get; set; }
        public string Descripcion { get; set; }
        #endregion

        #region SignoVital
        public int PkSignoVital { get; set; }
        public string DescripcionSignoVital { get; set; }
        /// <summary>
        /// Valor is an integer, so fractional readings cannot be held; a reading of 36.6 would have
        /// to be rounded by the caller.
        /// </summary>
        public Int32 Valor { get; set; }
        #endregion

        #region ExamenFisico
        public int PkExamenFisico { get; set; }
        public int FkConsulta { get; set; }
        /// <summary>
        /// Every exam measure is stored as a string, so numbers such as Temperatura get no type or
        /// range check in this class.
        /// </summary>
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
        #endregion
    }
}
