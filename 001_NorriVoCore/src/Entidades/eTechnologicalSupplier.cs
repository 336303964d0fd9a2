/*
 * Stores the settings for one technological supplier: name, API address, code, user and options
 * for graphic representations.
 */
namespace NorriVo.Core.Entidades
{
    public class eTechnologicalSupplier
    {
        public int technologicalSupplierID { get; set; }
        public string name { get; set; }
        public int cdgimnasio { get; set; }
        public string urlApi { get; set; }
        public string code { get; set; }
        /// <summary>
        /// test is a plain bool that defaults to false.
        /// </summary>
        public bool test { get; set; }
        public string user { get; set; }
        public string Unique_code_name_FE { get; set; }
        /// <summary>
        /// The two bitGraphic flags are nullable bools, so unset (null) is distinct from false and
        /// must be handled apart.
        /// </summary>
        public bool? bitGraphic_query { get; set; }
        public bool? bitGraphic_generation { get; set; }
        public string UrlConsultaPdfRepresentacionGrafica { get; set; }
        public string IDPdfRepresentacionGrafica { get; set; }
    }
}
