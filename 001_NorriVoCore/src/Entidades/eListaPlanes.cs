/*
 * Holds one purchased plan row with nullable purchase and expiry dates, a start date as a string
 * and a nullable value.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eListaPlanes
    {
        public string NombrePlan { get; set; }
        public string Sucursal { get; set; }
        public DateTime? FechaCompra { get; set; }
        public string FechaInicio { get; set; }
        public DateTime? FechaVencimiento { get; set; }
        public double? Valor { get; set; }
        public int NumFactura { get; set; }
        public string TipoCompra { get; set; }
        /// <summary>
        /// Payment methods appear both in this list and in strFormasPago, and nothing here keeps
        /// the two in step.
        /// </summary>
        public List<String> FormasPago { get; set; }
        public string strFormasPago { get; set; }
        public int IdSucursal { get; set; }
    }
}
