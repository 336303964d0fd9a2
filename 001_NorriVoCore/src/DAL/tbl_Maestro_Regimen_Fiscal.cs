/*
 * Maps dbo.tbl_Maestro_Regimen_Fiscal for LINQ to SQL: a code and a description under an integer
 * key that the database assigns. Each setter returns at once if the value is unchanged. Otherwise
 * it brackets the field write between PropertyChanging and PropertyChanged, with a partial hook
 * before and after, so listeners see the old state first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Regimen_Fiscal")]
	public partial class tbl_Maestro_Regimen_Fiscal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single empty-name argument object is reused for every PropertyChanging raise.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdRegimenFiscal;
		
		private string _strCodigo;
		
		private string _strDescripcion;
		
		public tbl_Maestro_Regimen_Fiscal()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this key on insert, and AutoSync.OnInsert writes it back into
		/// _intPkIdRegimenFiscal. Before submission it reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdRegimenFiscal", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdRegimenFiscal
		{
			get
			{
				return this._intPkIdRegimenFiscal;
			}
			set
			{
				if ((this._intPkIdRegimenFiscal != value))
				{
					this.OnintPkIdRegimenFiscalChanging(value);
					this.SendPropertyChanging();
					this._intPkIdRegimenFiscal = value;
					this.SendPropertyChanged("intPkIdRegimenFiscal");
					this.OnintPkIdRegimenFiscalChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is VarChar(50) NOT NULL with CanBeNull=false, so it holds up to 50 characters
		/// and never NULL. strDescripcion below has the same limits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strCodigo", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strCodigo
		{
			get
			{
				return this._strCodigo;
			}
			set
			{
				// The comparison is on string contents, so setting equal text produces no hooks or
				// events.
				if ((this._strCodigo != value))
				{
					this.OnstrCodigoChanging(value);
					this.SendPropertyChanging();
					this._strCodigo = value;
					this.SendPropertyChanged("strCodigo");
					this.OnstrCodigoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				if ((this._strDescripcion != value))
				{
					this.OnstrDescripcionChanging(value);
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
					this.OnstrDescripcionChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		partial void OnCreated();
		
		/// <summary>
		/// These hooks run around each setter's events; any hook with no implementation is skipped.
		/// </summary>
		partial void OnintPkIdRegimenFiscalChanging(int value);
		partial void OnintPkIdRegimenFiscalChanged();
		partial void OnstrCodigoChanging(string value);
		partial void OnstrCodigoChanged();
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// New arguments are built per call, carrying the changed property's name, for example
		/// "strCodigo".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
