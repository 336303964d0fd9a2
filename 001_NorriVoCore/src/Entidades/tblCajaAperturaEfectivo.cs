/*
 * One cash line by denomination for an employee's register count, with nullable quantity and
 * subtotal, a type string, and idCuadreCaja linking it to tblCajaApertura.
 */
namespace NorriVo.Core.Entidades
{
    public class tblCajaAperturaEfectivo
    {
        public int idDetalleEfectivo { get; set; }
        public int cdgimnasio { get; set; }
        public int DenominacionID { get; set; }
        public string DenominacionDescripcion { get; set; }        
        public int identificacionEmpleado { get; set; }
        public int? cantidad { get; set; }
        public double? subtotal { get; set; }
        public string tipo { get; set; }
        public int  idCuadreCaja { get; set; }
    }
}
