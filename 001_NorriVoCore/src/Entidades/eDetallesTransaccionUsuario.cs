using System;

namespace NorriVo.Core.Entidades
{
    /// <summary>
    /// One online payment of a client for display (transaction with its detail): the value, with
    /// tax, is the seventh column, which the history grids format as money.
    /// </summary>
    public class eDetallesTransaccionUsuario
    {
        public string Referencia { get; set; }
        public DateTime Fecha { get; set; }
        public string Plan { get; set; }
        public string Sucursal { get; set; }
        public string MedioPago { get; set; }
        public string Estado { get; set; }
        public decimal Valor { get; set; }
    }
}
