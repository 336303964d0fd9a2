/*
 * Maps dbo.tbl_Maestro_Procedencia for LINQ to SQL as a code and description pair under an integer
 * key that the database generates. Setters do nothing when the new value equals the stored one. On
 * a real change they call a partial hook, raise PropertyChanging, write the field, raise
 * PropertyChanged and call a second hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tbl_Maestro_Procedencia")]
	public partial class tbl_Maestro_Procedencia : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This is shared by all instances. Its empty name tells listeners only that the object is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdProcedencia;
		
		private string _strCodigo;
		
		private string _strDescripcion;
		
		public tbl_Maestro_Procedencia()
		{
			OnCreated();
		}
		
		/// <summary>
		/// This is an IDENTITY key: the database chooses it, and AutoSync.OnInsert copies it back
		/// after the insert. A new object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdProcedencia", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdProcedencia
		{
			get
			{
				return this._intPkIdProcedencia;
			}
			set
			{
				if ((this._intPkIdProcedencia != value))
				{
					this.OnintPkIdProcedenciaChanging(value);
					this.SendPropertyChanging();
					this._intPkIdProcedencia = value;
					this.SendPropertyChanged("intPkIdProcedencia");
					this.OnintPkIdProcedenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// Both string columns are VarChar(50) NOT NULL, mapped with CanBeNull=false. The database
		/// column holds at most 50 characters and no NULL.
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
				// String != compares the text, so assigning equal text again raises no events.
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
		/// These hooks run around each setter's events, with Changing receiving the incoming value.
		/// Any hook left unimplemented is skipped.
		/// </summary>
		partial void OnintPkIdProcedenciaChanging(int value);
		partial void OnintPkIdProcedenciaChanged();
		partial void OnstrCodigoChanging(string value);
		partial void OnstrCodigoChanged();
		partial void OnstrDescripcionChanging(string value);
		partial void OnstrDescripcionChanged();
		
		/// <summary>
		/// Called before each write. If nothing has subscribed, the null check skips the raise.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
