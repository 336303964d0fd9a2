/*
 * Maps rows of dbo.tblDanza_Sede to objects with an int column and a string column of up to 50
 * characters that may be NULL. Setters skip unchanged values and call only partial hooks, raising
 * no change events. No column is marked as primary key, so LINQ to SQL can read these rows but
 * rejects inserts, updates and deletes through a DataContext.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDanza_Sede")]
	public partial class tblDanza_Sede
	{
		
		private int _idsede;
		
		private string _Descrip_sed;
		
    #region Definiciones de extensibilidad
    partial void OnCreated();
    partial void Onidsede_Changing(int value);
    partial void Onidsede_Changed();
    partial void OnDescrip_sedChanging(string value);
    partial void OnDescrip_sedChanged();
    #endregion
		
		public tblDanza_Sede()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idsede", DbType="Int NOT NULL")]
		public int idsede
		{
			get
			{
				return this._idsede;
			}
			set
			{
				if ((this._idsede != value))
				{
					this.Onidsede_Changing(value);
					this._idsede = value;
					this.Onidsede_Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descrip_sed", DbType="VarChar(50)")]
		public string Descrip_sed
		{
			get
			{
				return this._Descrip_sed;
			}
			set
			{
				if ((this._Descrip_sed != value))
				{
					this.OnDescrip_sedChanging(value);
					this._Descrip_sed = value;
					this.OnDescrip_sedChanged();
				}
			}
		}
	}
}
#pragma warning restore 1591
