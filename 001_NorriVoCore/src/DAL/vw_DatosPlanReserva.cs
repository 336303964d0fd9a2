/*
 * Maps the dbo.vw_DatosPlanReserva view for LINQ to SQL as six columns: cdgimnasio, an optional
 * start date, a required plusu_fecha_vcto, a text client identifier and two required integer
 * counts. No column is marked as a primary key, so LINQ to SQL can read rows but cannot insert,
 * update or delete them through SubmitChanges. Setters still run the usual sequence: skip equal
 * values, then the Changing hook, PropertyChanging, the store, PropertyChanged and the Changed
 * hook, which lets bound views refresh after a row is edited in memory.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_DatosPlanReserva")]
	public partial class vw_DatosPlanReserva : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimnasio;
		
		/// <summary>
		/// This is the only nullable column: null means the view returned no start date, while
		/// plusu_fecha_vcto is always set on loaded rows.
		/// </summary>
		private System.Nullable<System.DateTime> _plusu_fecha_inicio;
		
		/// <summary>
		/// Declared NOT NULL, so a loaded row always carries a value; on a new instance it stays
		/// DateTime.MinValue.
		/// </summary>
		private System.DateTime _plusu_fecha_vcto;
		
		/// <summary>
		/// Free-length text that may be null; it is compared and stored as given, with no trimming
		/// or case folding.
		/// </summary>
		private string _plusu_identifi_cliente;
		
		/// <summary>
		/// Both counts are NOT NULL integers; the class keeps them as read and sets no range
		/// limits, so negative values pass through unchanged.
		/// </summary>
		private int _plusu_intcantidadtotaltiquetes;
		
		private int _plusu_puntosdisponibles;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onplusu_fecha_inicioChanging(System.Nullable<System.DateTime> value);
    partial void Onplusu_fecha_inicioChanged();
    partial void Onplusu_fecha_vctoChanging(System.DateTime value);
    partial void Onplusu_fecha_vctoChanged();
    partial void Onplusu_identifi_clienteChanging(string value);
    partial void Onplusu_identifi_clienteChanged();
    partial void Onplusu_intcantidadtotaltiquetesChanging(int value);
    partial void Onplusu_intcantidadtotaltiquetesChanged();
    partial void Onplusu_puntosdisponiblesChanging(int value);
    partial void Onplusu_puntosdisponiblesChanged();
    #endregion
		
		/// <summary>
		/// There are no child collections or associations, so construction only calls the optional
		/// OnCreated hook.
		/// </summary>
		public vw_DatosPlanReserva()
		{
			OnCreated();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_inicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> plusu_fecha_inicio
		{
			get
			{
				return this._plusu_fecha_inicio;
			}
			set
			{
				// Lifted comparison: it notifies when the value moves between null and a date or
				// between two different dates, and null to null is a no-op.
				if ((this._plusu_fecha_inicio != value))
				{
					this.Onplusu_fecha_inicioChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_inicio = value;
					this.SendPropertyChanged("plusu_fecha_inicio");
					this.Onplusu_fecha_inicioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_fecha_vcto", DbType="DateTime NOT NULL")]
		public System.DateTime plusu_fecha_vcto
		{
			get
			{
				return this._plusu_fecha_vcto;
			}
			set
			{
				if ((this._plusu_fecha_vcto != value))
				{
					this.Onplusu_fecha_vctoChanging(value);
					this.SendPropertyChanging();
					this._plusu_fecha_vcto = value;
					this.SendPropertyChanged("plusu_fecha_vcto");
					this.Onplusu_fecha_vctoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_identifi_cliente", DbType="NVarChar(MAX)")]
		public string plusu_identifi_cliente
		{
			get
			{
				return this._plusu_identifi_cliente;
			}
			set
			{
				if ((this._plusu_identifi_cliente != value))
				{
					this.Onplusu_identifi_clienteChanging(value);
					this.SendPropertyChanging();
					this._plusu_identifi_cliente = value;
					this.SendPropertyChanged("plusu_identifi_cliente");
					this.Onplusu_identifi_clienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_intcantidadtotaltiquetes", DbType="Int NOT NULL")]
		public int plusu_intcantidadtotaltiquetes
		{
			get
			{
				return this._plusu_intcantidadtotaltiquetes;
			}
			set
			{
				// An unchanged assignment returns here, so the Changing hook and both events fire
				// only on real changes.
				if ((this._plusu_intcantidadtotaltiquetes != value))
				{
					this.Onplusu_intcantidadtotaltiquetesChanging(value);
					this.SendPropertyChanging();
					this._plusu_intcantidadtotaltiquetes = value;
					this.SendPropertyChanged("plusu_intcantidadtotaltiquetes");
					this.Onplusu_intcantidadtotaltiquetesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_plusu_puntosdisponibles", DbType="Int NOT NULL")]
		public int plusu_puntosdisponibles
		{
			get
			{
				return this._plusu_puntosdisponibles;
			}
			set
			{
				if ((this._plusu_puntosdisponibles != value))
				{
					this.Onplusu_puntosdisponiblesChanging(value);
					this.SendPropertyChanging();
					this._plusu_puntosdisponibles = value;
					this.SendPropertyChanged("plusu_puntosdisponibles");
					this.Onplusu_puntosdisponiblesChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Reuses one shared args object because PropertyChanging here never names a property;
		/// PropertyChanged below allocates new args carrying the name.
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
