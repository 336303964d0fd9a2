/*
 * Cash register opening and closing record for one employee at a gym, keyed by idCuadreCaja, with
 * nullable opening, closing, cash and other-method totals, an invoice value and count, and a list
 * of per-denomination cash lines.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{   
    public class tblCajaApertura
    {
        public int idCuadreCaja { get; set; }
        public int cdgimnasio { get; set; }
        public string nombreEmpleado { get; set; }
        public int identificacionEmpleado { get; set; }
        public DateTime fechaAperturaCaja { get; set; }
        /// <summary>
        /// Closing date is a non-nullable DateTime, so a record not yet closed still carries some
        /// value here.
        /// </summary>
        public DateTime fechaCierreCaja { get; set; }
        public double? totalCajaApertura { get; set; }
        public double? totalCierreApertura { get; set; }
        public double? totalEfectivoApertura { get; set; }
        public double? totalEfectivoCierre { get; set; }
        public double? totalOtrosMediosPago { get; set; }
        public double? factura_ValorTotal { get; set; }
        public int? cantidad_factura_total { get; set; }
        public bool? bitAgregarEfectivoDenominacion { get; set; }
        public List<tblCajaAperturaEfectivo> listCajaAperturaEfectivo { get; set; } 

    }
}
