/*
 * Serializable holder of one string value, codigo.
 */
using System;
using System.Web;

namespace NorriVo.Core.Helpers
{
    [Serializable]
    public class eLectorReseva
    {
        public string codigo { get; set; }
    }


}
