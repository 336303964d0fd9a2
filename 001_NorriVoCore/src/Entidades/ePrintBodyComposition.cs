/*
 * Print-ready body composition values, all held as strings, so number formatting is done before
 * they are assigned.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintBodyComposition
    {
        /// <summary>
        /// The first six names match decimal? properties on eMedicalModuleDoctor. Here they are
        /// text and may carry any formatting.
        /// </summary>
        public string proportionalWeight { get; set; }
        public string muscleMassPercentage { get; set; }
        public string hipWaistRelationship { get; set; }
        public string IMC { get; set; }
        public string visceralFatPercentage { get; set; }
        public string KBasalCalories { get; set; }
        /// <summary>
        /// The remaining properties have no counterpart on eMedicalModuleDoctor, so their values
        /// come from elsewhere.
        /// </summary>
        public string porcentajeHidratacion { get; set; }
        public string masaMuscular { get; set; }
        public string edadMetabolica { get; set; }
        public string masaOsea { get; set; }
        public string clasificacionFisica { get; set; }
        public string MasaGrasaDetComposicion { get; set; }
        public string RangoGrasaCorporalDetComposicion { get; set; }
        public string MasaLibreGrasaDetComposicion { get; set; }
        public string ClasificacionGrasaVisceralDetComposicion { get; set; }
        public string MasaAguaDetComposicion { get; set; }
        public string TasaMetabolicaBasalDetComposicion { get; set; }
        public string IngestaDiariaCaloriasDetComposicion { get; set; }

        /// <summary>
        /// Ten segment values follow, pairing a fat percentage with a muscle mass for each arm,
        /// each leg and the trunk.
        /// </summary>
        public string PorcentajeGrasaBrazoIzquierdoMasaYTroncoExtremidades { get; set; }
        public string MasaMuscularBrazoIzquierdoMasaYTroncoExtremidades { get; set; }
        public string PorcentajeGrasaBrazoDerechoMasaYTroncoExtremidades { get; set; }
        public string MasaMuscularBrazoDerechoMasaYTroncoExtremidades { get; set; }
        public string PorcentajeGrasaPiernaDerechaMasaYTroncoExtremidades { get; set; }
        public string MasaMuscularPiernaDerechaMasaYTroncoExtremidades { get; set; }
        public string PorcentajeGrasaPiernaIzquierdaMasaYTroncoExtremidades { get; set; }
        public string MasaMuscularPiernaIzquierdaMasaYTroncoExtremidades { get; set; }
        public string PorcentajeGrasaTroncoMasaYTroncoExtremidades { get; set; }
        public string MasaMuscularPiernaTroncoYTroncoExtremidades { get; set; }
    }
}
