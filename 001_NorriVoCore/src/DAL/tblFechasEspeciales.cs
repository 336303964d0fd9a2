/*
 * Maps rows of dbo.tblFechasEspeciales to objects that LINQ to SQL can query and save. Each
 * property guards its field with an equality check and then raises PropertyChanging and
 * PropertyChanged around the write, with partial hooks before and after. There are no references
 * to other tables, so no key has to be kept in step with a loaded entity.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblFechasEspeciales")]
	public partial class tblFechasEspeciales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared argument object for all PropertyChanging events; it identifies no
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdGimnasio;
		
		/// <summary>
		/// Nullable because the DateTime column allows NULL; null is stored as a database NULL.
		/// </summary>
		private System.Nullable<System.DateTime> _dtmFechaEspecial;
		
		/// <summary>
		/// SmallInt maps to short, so values are limited to -32768 through 32767, and converting a
		/// larger int into it needs an explicit cast.
		/// </summary>
		private short _intAno;
		
		private short _intidTipoFecha;
		
		private int _intpkIdFechaEspecial;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdGimnasioChanging(int value);
    partial void OncdGimnasioChanged();
    partial void OndtmFechaEspecialChanging(System.Nullable<System.DateTime> value);
    partial void OndtmFechaEspecialChanged();
    partial void OnintAnoChanging(short value);
    partial void OnintAnoChanged();
    partial void OnintidTipoFechaChanging(short value);
    partial void OnintidTipoFechaChanged();
    partial void OnintpkIdFechaEspecialChanging(int value);
    partial void OnintpkIdFechaEspecialChanged();
    #endregion
		
		/// <summary>
		/// There are no association fields to set up, so construction only calls the OnCreated
		/// hook.
		/// </summary>
		public tblFechasEspeciales()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdGimnasio", DbType="Int NOT NULL")]
		public int cdGimnasio
		{
			get
			{
				return this._cdGimnasio;
			}
			set
			{
				if ((this._cdGimnasio != value))
				{
					this.OncdGimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdGimnasio = value;
					this.SendPropertyChanged("cdGimnasio");
					this.OncdGimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaEspecial", DbType="DateTime")]
		public System.Nullable<System.DateTime> dtmFechaEspecial
		{
			get
			{
				return this._dtmFechaEspecial;
			}
			set
			{
				// The lifted comparison treats two nulls as equal and null against any date as
				// different, so setting null on a null field raises no events.
				if ((this._dtmFechaEspecial != value))
				{
					this.OndtmFechaEspecialChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaEspecial = value;
					this.SendPropertyChanged("dtmFechaEspecial");
					this.OndtmFechaEspecialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAno", DbType="SmallInt NOT NULL")]
		public short intAno
		{
			get
			{
				return this._intAno;
			}
			set
			{
				if ((this._intAno != value))
				{
					this.OnintAnoChanging(value);
					this.SendPropertyChanging();
					this._intAno = value;
					this.SendPropertyChanged("intAno");
					this.OnintAnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intidTipoFecha", DbType="SmallInt NOT NULL")]
		public short intidTipoFecha
		{
			get
			{
				return this._intidTipoFecha;
			}
			set
			{
				if ((this._intidTipoFecha != value))
				{
					this.OnintidTipoFechaChanging(value);
					this.SendPropertyChanging();
					this._intidTipoFecha = value;
					this.SendPropertyChanged("intidTipoFecha");
					this.OnintidTipoFechaChanged();
				}
			}
		}
		
		/// <summary>
		/// The database assigns this identity when the row is inserted, and the value is copied
		/// back into the field after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdFechaEspecial", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdFechaEspecial
		{
			get
			{
				return this._intpkIdFechaEspecial;
			}
			set
			{
				if ((this._intpkIdFechaEspecial != value))
				{
					this.OnintpkIdFechaEspecialChanging(value);
					this.SendPropertyChanging();
					this._intpkIdFechaEspecial = value;
					this.SendPropertyChanged("intpkIdFechaEspecial");
					this.OnintpkIdFechaEspecialChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every field write so a tracker can capture the prior values; nothing
		/// happens if no handler is attached.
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
