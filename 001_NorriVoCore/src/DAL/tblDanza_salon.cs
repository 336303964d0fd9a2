/*
 * Maps rows of dbo.tblDanza_salon to objects holding a database-generated int, a description of up
 * to 50 characters and a nullable int column. Like tblDanza_Sede it raises no change events, only
 * partial hooks in each setter. No column is a primary key, so LINQ to SQL reads rows through it
 * but rejects inserts, updates and deletes.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblDanza_salon")]
	public partial class tblDanza_salon
	{
		
		private int _idsalon;
		
		private string _Descrip_sal;
		
		/// <summary>
		/// System.Nullable&lt;int&gt; lets a NULL column load as null. The setter's != treats null
		/// and any number as different and two nulls as equal.
		/// </summary>
		private System.Nullable<int> _idfksucursal;
		
    #region Definiciones de extensibilidad
    partial void OnCreated();
    partial void Onidsalon_Changing(int value);
    partial void Onidsalon_Changed();
    partial void OnDescrip_salChanging(string value);
    partial void OnDescrip_salChanged();
    partial void Onidfksucursal_Changing(System.Nullable<int> value);
    partial void Onidfksucursal_Changed();
    #endregion
		
		public tblDanza_salon()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of the values LINQ to SQL writes. AutoSync.Always
		/// makes it reread the column from the database after every insert or update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idsalon", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int idsalon
		{
			get
			{
				return this._idsalon;
			}
			set
			{
				if ((this._idsalon != value))
				{
					this.Onidsalon_Changing(value);
					this._idsalon = value;
					this.Onidsalon_Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descrip_sal", DbType="VarChar(50)")]
		public string Descrip_sal
		{
			get
			{
				return this._Descrip_sal;
			}
			set
			{
				if ((this._Descrip_sal != value))
				{
					this.OnDescrip_salChanging(value);
					this._Descrip_sal = value;
					this.OnDescrip_salChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idfksucursal", DbType="Int")]
		public System.Nullable<int> idfksucursal
		{
			get
			{
				return this._idfksucursal;
			}
			set
			{
				if ((this._idfksucursal != value))
				{
					this.Onidfksucursal_Changing(value);
					this._idfksucursal = value;
					this.Onidfksucursal_Changed();
				}
			}
		}
	}
}
#pragma warning restore 1591
