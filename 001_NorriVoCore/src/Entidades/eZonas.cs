/*
 * Describes one zone in a branch, with a nested objZonas shape that also carries the branch name.
 */
namespace NorriVo.Core.Entidades
{
    public class eZonas
    {
        public int id { get; set; }
        public string zonalId { get; set; }
        public int branchId { get; set; }
        public string idterminal { get; set; }
        public string name { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// state and updateState are separate bools.
        /// </summary>
        public bool state { get; set; }
        public bool updateState { get; set; }

        /// <summary>
        /// objZonas repeats the zone fields except updateState and adds NombreSucursal, so mapping
        /// between the two shapes drops or supplies those fields.
        /// </summary>
        public class objZonas
        {
            public int id { get; set; }
            public string zonalId { get; set; }
            public int branchId { get; set; }
            public string idterminal { get; set; }
            public string name { get; set; }
            public string descripcion { get; set; }
            public bool state { get; set; }

            public string NombreSucursal { get; set; }
        }
    }
}
