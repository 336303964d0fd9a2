/*
 * Generic id and description row whose bitEstado status is an int, not a bool.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eGenericaMaestros
    {
        public int intId { get; set; }
        public string strDescripcion { get; set; }
        public int bitEstado { get; set; }
    }
}
