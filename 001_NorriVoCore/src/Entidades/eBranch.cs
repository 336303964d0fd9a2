/*
 * Branch data with name, code, location, schedule and phone, plus lists of benefits, images and
 * classes, a nullable opening date and an error string.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eBranch
    {
        public string nombre { get; set; }
        public int codigo { get; set; }
        public string preapertura { get; set; }
        public string ciudad { get; set; }
        public string departamento { get; set; }
        public string direccion { get; set; }
        public string horario { get; set; }
        public List<eBeneficios> beneficios { get; set; }
        public List<eImagenesSucursal> imagen { get; set; }
        public List<eClasses> clases { get; set; }
        public string error { get; set; }
        public string telefono { get; set; }
        public DateTime? fechaApertura { get; set; }
    }
}
