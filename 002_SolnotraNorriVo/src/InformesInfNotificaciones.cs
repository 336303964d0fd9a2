/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Web;

namespace Solnotra.NorriVo
{
    public class InformesInfNotificaciones
    {
        public InformesInfNotificaciones()
        {
        }
    }
}
