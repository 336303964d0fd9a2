/*
 * Maps dbo.prueba rows to objects with one optional text column. The class has no mapped primary
 * key and raises no change events.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.prueba")]
	public partial class prueba
	{
		private string _referencia;

		public prueba()
		{
		}

  	[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_referencia", DbType="VarChar(100)")]
		public string referencia
		{
			get
			{
				return this._referencia;
			}
			set
			{
				if ((this._referencia != value))
				{
					this._referencia = value;
				}
			}
		}
	}
}
