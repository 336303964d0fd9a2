/*
 * Holds one plan line per client invoice: client, plan and branch text; nullable purchase, start
 * and expiry dates; and ticket counts as strings. The state fields differ in type, because
 * EstadoSolocobro is a bool while EstadoCongelado is a string. NumeroFactura is a double.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eListaPlanesCliente
    {
        public string IdCliente { get; set; }
        public string Cliente { get; set; }
        public string TipoCliente { get; set; }
        public string CodigoPlan { get; set; }
        public string Plan { get; set; }
        public double NumeroFactura { get; set; }
        public string TipoPlan { get; set; }
        public DateTime? FechadeCompra { get; set; }
        public DateTime? FechadeInicio { get; set; }
        public DateTime? FechaVencimiento { get; set; }
        public string Sucursal { get; set; }
        public bool EstadoSolocobro { get; set; }
        public string EstadoCongelado { get; set; }
        public string TiqueteEntrada { get; set; }
        public string TiquetesReserva { get; set; }
        public int codDian { get; set; }
        public int idSuc { get; set; }
    }
}
