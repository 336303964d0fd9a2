namespace Solnotra.NorriVo.AppCode.Pagos
{
	/// <summary>
	/// Descripción breve de Pago_PSE
	/// </summary>
	public class Pago_PSE
	{
		/// <summary>
		/// Has no fields or methods, and the constructor does no work.
		/// </summary>
		public Pago_PSE()
		{
		}
	}
}
