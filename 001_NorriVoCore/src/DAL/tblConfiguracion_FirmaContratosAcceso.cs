/*
 * Maps one row of the dbo.tblConfiguracion_FirmaContratosAcceso table to an object for LINQ to
 * SQL, with four non-null columns: an identity key, a contract-type id, a bit status and
 * cdgimnasio. Each property setter compares the new value with its field and, only when it
 * differs, raises PropertyChanging, stores the value, then raises PropertyChanged with that
 * property's name.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracion_FirmaContratosAcceso")]
	public class tblConfiguracion_FirmaContratosAcceso : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name, so every PropertyChanging event reuses
		/// it and never says which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkId;
		
		private int _intFkIdTipoContrato;
		
		private bool _bitEstado;
		
		private int _cdgimnasio;
		
		public tblConfiguracion_FirmaContratosAcceso()
		{
		}
		
		/// <summary>
		/// The database generates this identity on insert, and AutoSync.OnInsert reads the
		/// generated value back into _intPkId after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkId
		{
			get
			{
				return this._intPkId;
			}
			set
			{
				// Assigning an equal value raises no events; otherwise PropertyChanging fires
				// before the field changes, so a listener can still read the old value.
				if ((this._intPkId != value))
				{
					this.SendPropertyChanging();
					this._intPkId = value;
					this.SendPropertyChanged("intPkId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdTipoContrato", DbType="Int NOT NULL")]
		public int intFkIdTipoContrato
		{
			get
			{
				return this._intFkIdTipoContrato;
			}
			set
			{
				if ((this._intFkIdTipoContrato != value))
				{
					this.SendPropertyChanging();
					this._intFkIdTipoContrato = value;
					this.SendPropertyChanged("intFkIdTipoContrato");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit NOT NULL")]
		public bool bitEstado
		{
			get
			{
				return this._bitEstado;
			}
			set
			{
				if ((this._bitEstado != value))
				{
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this builds new args on each call carrying the changed
		/// property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
