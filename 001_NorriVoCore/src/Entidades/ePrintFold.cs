/*
 * Skinfold readings as print strings, one per site, matching the fold properties of
 * eMedicalModuleDoctor by name. Because they are strings, an empty or null value is how an
 * unmeasured site reaches the printout.
 */
namespace NorriVo.Core.Entidades
{
    public class ePrintFold
    {
        public string subscapularFold { get; set; }
        public string tricipitalFold { get; set; }
        public string axillaryFold { get; set; }
        public string bicipitalFold { get; set; }
        public string breastFold { get; set; }
        public string abdomenFold { get; set; }
        public string suprailiacFold { get; set; }
        public string middleSuprailiacFold { get; set; }
        public string lateralSuprailiacFold { get; set; }
        public string supraspinalFold { get; set; }
        public string ileocrestalFold { get; set; }
        public string thighFold { get; set; }
        public string legFold { get; set; }

    }
}
