/*
 * Three shapes for a client's points program. eCargaPuntosCliente holds a loaded balance with
 * dates both as DateTime and as text. eCargaPuntosClienteHistorial holds one movement with its
 * points and an optional balance. eCargaPuntosClienteRedimir pairs an additional charge with its
 * point cost and stock.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eCargaPuntosCliente
    {
        public string identificacion { get; set; }
        public string nombrePrograma { get; set; }
        public DateTime fechaInicial { get; set; }
        /// <summary>
        /// Text copies of the dates sit beside the DateTime values; fechaInicial is a plain
        /// DateTime while fechaFinal is nullable.
        /// </summary>
        public string strFechaInicial { get; set; }
        public string strFechaFinal { get; set; }
        public DateTime? fechaFinal { get; set; }
        public double puntos { get; set; }
        public bool? estado { get; set; }
        public string idPrograma { get; set; }
        public string idEncabezado { get; set; }
        public DateTime? fechaLimite { get; set; }
        public string tieneCobros { get; set; }
    }

    public class eCargaPuntosClienteHistorial
    {
        public string movimiento { get; set; }
        public string concepto { get; set; }
        public string strfecha { get; set; }
        public DateTime? fecha { get; set; }
        public double? saldo { get; set; }
        public double puntos { get; set; }
        public string cdplusu { get; set; }
    }

    public class eCargaPuntosClienteRedimir
    {
        public string nombreCobroAdicional { get; set; }
        public int idPrograma { get; set; }
        public int idCobroAdicional { get; set; }
        public int? valorPuntosCobroAdicional { get; set; }
        public string identificacion { get; set; }
        public string nombrePrograma { get; set; }
        public int? stock { get; set; }
        public bool bitSinCantidad { get; set; }
        /// <summary>
        /// Points total as a double, while the per-charge point cost above is a nullable int.
        /// </summary>
        public double puntosTotales { get; set; }
    }
}
