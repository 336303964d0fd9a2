/*
 * Serializable holder of three string values: alta, media and baja.
 */
using System;
using System.Web;

namespace NorriVo.Core.Helpers
{
    [Serializable]
    public class eListaIntensidad
    {
        public string alta { get; set; }
        public string media { get; set; }
        public string baja { get; set; }

    }
}
