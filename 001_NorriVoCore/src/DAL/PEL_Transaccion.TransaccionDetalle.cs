namespace NorriVo.Core.DAL
{
	using System.Data.Linq;

	// A transaction's details (PEL_TransaccionDetalle by its reference in the gym), which PEL_Transaccion.cs does not
	// map: the desktop sync's table of transactions (WSComunicaNetVigente) leaves this relation out by its name.
	public partial class PEL_Transaccion
	{
		private EntitySet<PEL_TransaccionDetalle> _PEL_TransaccionDetalle = new EntitySet<PEL_TransaccionDetalle>();
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PEL_Transaccion_PEL_TransaccionDetalle", Storage="_PEL_TransaccionDetalle", ThisKey="tran_strReferencia,cdgimnasio", OtherKey="FK_strReferencia,cdgimnasio")]
		public EntitySet<PEL_TransaccionDetalle> PEL_TransaccionDetalle
		{
			get
			{
				return this._PEL_TransaccionDetalle;
			}
			set
			{
				this._PEL_TransaccionDetalle.Assign(value);
			}
		}
	}
}
