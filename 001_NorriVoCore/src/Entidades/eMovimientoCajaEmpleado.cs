/*
 * One cash movement by an employee in a gym: amount, payment method id and description, type and
 * reason, with idCuadreCaja linking it to a tblCajaApertura record.
 */
namespace NorriVo.Core.Entidades
{
    public class eMovimientoCajaEmpleado
    {
        public int id { get; set; }
        public int cdgimnasio { get; set; }
        public double valorMovimiento { get; set; }        
        public int identificacionEmpleado { get; set; }
        public int metodoPagoId { get; set; }
        public string tipo { get; set; }
        public string metodoPagoDescripcion { get; set; }
        public string motivo { get; set; }
        public int idCuadreCaja { get; set;}        
    }
}
