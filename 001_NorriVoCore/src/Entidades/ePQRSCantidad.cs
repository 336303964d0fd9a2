/*
 * Count for each case name; idTipoCaso is nullable and may be missing.
 */
namespace NorriVo.Core.Entidades
{
    public class ePQRSCantidad
	{
		public string nombreCaso { get; set; }
		public int cantidad { get; set; }
        public int? idTipoCaso { get; set; } 
	}
}
