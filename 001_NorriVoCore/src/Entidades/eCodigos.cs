/*
 * Result pair made of a valido flag and an error text.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCodigos
    {
        public string error { get; set; }
        public bool valido { get; set; }
    }
}
