namespace Solnotra.NorriVo.AppCode.Pagos
{
	/// <summary>
	/// Descripción breve de Pago_TE
	/// </summary>
	public class Pago_TE
	{
		/// <summary>
		/// Has no fields or methods, and the constructor does no work.
		/// </summary>
		public Pago_TE()
		{
		}
	}
}
