/*
 * Holds per-branch report data on additional charges, each with its count and value.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class infEntrenamientoPersonalizado
    {
        public int idSucursal { get; set; }
        public string sucursal { get; set; }
        /// <summary>
        /// cobroAdicional is null until assigned.
        /// </summary>
        public List<CobroAdicional> cobroAdicional { get; set; }
    }

    public class CobroAdicional
    {
        public int idCobroAdicional { get; set; }
        public string cobroAdicional { get; set; }
        public int cantidad { get; set; }
        /// <summary>
        /// valor is a string while cantidad is an int, so the value keeps whatever text form it was
        /// given.
        /// </summary>
        public string valor { get; set; }
    }
}
