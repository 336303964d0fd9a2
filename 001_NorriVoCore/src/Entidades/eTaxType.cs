/*
 * Holds a tax type's id, description, user and gym, plus a Del flag that defaults to false.
 */
using System.Data.Linq.Mapping;

namespace NorriVo.Core.Entidades
{
    public class eTaxType
    {
        public int taxTypeID { get; set; }

        public string description { get; set; }

        public string user { get; set; }

        public int cdgimnasio { get; set; }
        public bool Del { get; set; }
    }
}
