/*
 * Food grid row: id, description, type id and name, an image string and a state flag.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eGridFoods
    {
        public int foodId { get; set; }
        public string description { get; set; }
        public int foodTypeId { get; set; }
        public string foodTypeDesc { get; set; }
        public string imagen { get; set; }
        public bool state { get; set; }
    }
}
