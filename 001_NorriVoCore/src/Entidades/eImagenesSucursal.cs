/*
 * Describes one image by numeric id, name, path and a main flag, with a separate error string.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eImagenesSucursal
    {
        public int intId { get; set; }
        public string strNombreImg { get; set; }
        public bool bitPrincipal { get; set; }
        public string strRuta { get; set; }
        public string strError { get; set; }
    }
}
