/*
 * Menu grid row with an id, a name, a description and a state flag.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eGridMenus
    {
        public int menuId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public bool state { get; set; }
    }
}
