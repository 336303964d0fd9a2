/*
 * Describes one branch: name, int code, location, schedule, phone, mail and country, a benefits
 * list, one image string and a list of eImagenesSucursal, along with commission settings and a
 * promotional-code flag.
 */
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eListaSucuRest
    {
        public string nombre { get; set; }
        public int codigo { get; set; }
        public string preapertura { get; set; }
        public string ciudad { get; set; }
        public string departamento { get; set; }
        public string direccion { get; set; }
        public string horario { get; set; }
        public List<string> beneficios { get; set; }
        public string imagen { get; set; }
        public string error { get; set; }
        public bool applyCommissionDA { get; set; }
        /// <summary>
        /// Here commissionDAId is a plain int, so an absent id reads 0, unlike the nullable id in
        /// eInvoiceClient.
        /// </summary>
        public int commissionDAId { get; set; }
        public double commissionValue { get; set; }
        public string telefono { get; set; }
        public bool bitCodigoPromocional { get; set; }
        public string nombrePais { get; set; }
        public string correo { get; set; }
        public List<eImagenesSucursal> imagenes { get; set; }
    }
}
