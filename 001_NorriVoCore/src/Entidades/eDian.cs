/*
 * Settings record keyed by code and cdgimnasio. It holds int numbering fields, a prefix, IVA flags
 * and a percentage, three message strings, string dates and replica markers.
 */
namespace NorriVo.Core.Entidades
{
    public class eDian
    {
        public int code { get; set; }
        public int numberFrom { get; set; }
        public int numberUp { get; set; }
        public string name { get; set; }
        public int initialNumber { get; set; }
        public int actualNumber { get; set; }
        public string prefix { get; set; }
        public string regime { get; set; }
        public bool iva { get; set; }
        /// <summary>
        /// ivaPercentage is an int, so it holds whole numbers only and cannot represent a
        /// fractional rate.
        /// </summary>
        public int ivaPercentage { get; set; }
        public bool ivaIncluded { get; set; }
        public bool printResolution { get; set; }
        public string messageOne { get; set; }
        public string messageTwo { get; set; }
        public string messageThree { get; set; }
        public int cdgimnasio { get; set; }
        public bool sellOnline { get; set; }
        public string resolutionNumber { get; set; }
        public string user { get; set; }
        public string initialDate { get; set; }
        public string finalDate { get; set; }
        public bool modify { get; set; }
        public bool haveTechnologicalSupplier { get; set; }
        public string InvoiceNumber { get; set; }
        public string tipoFacturaImpresion { get; set; }
        public string bits_replica { get; set; }
        /// <summary>
        /// bool_modificado_replica and dia_bitventaonline are nullable, so null is a third state
        /// distinct from false. sellOnline is a separate non-nullable bool.
        /// </summary>
        public System.Nullable<bool> bool_modificado_replica { get; set; }
        public System.Nullable<bool> dia_bitventaonline { get; set; }

    }
}
