namespace Solnotra.NorriVo.AppCode.Pagos
{
	/// <summary>
	/// Descripción breve de Pago_TC
	/// </summary>
	public class Pago_TC
	{
		/// <summary>
		/// Has no fields or methods, and the constructor does no work.
		/// </summary>
		public Pago_TC()
		{
		}
	}
}
