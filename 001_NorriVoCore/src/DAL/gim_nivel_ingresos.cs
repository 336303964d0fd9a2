/*
 * Maps rows of dbo.gim_nivel_ingresos to a LINQ to SQL entity keyed by the pair niving_codigo and
 * cdgimnasio, so the same niving_codigo can appear once for each cdgimnasio value. Unlike the
 * identity-keyed entities, the caller supplies both key values and the database generates nothing.
 * The setters follow the shared pattern: they skip equal values and raise PropertyChanging before
 * and PropertyChanged after each store.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_nivel_ingresos")]
	public partial class gim_nivel_ingresos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-name arguments reused by every PropertyChanging notification of this
		/// entity.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _niving_codigo;
		
		private string _niving_rango;
		
		private System.Nullable<int> _niving_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onniving_codigoChanging(int value);
    partial void Onniving_codigoChanged();
    partial void Onniving_rangoChanging(string value);
    partial void Onniving_rangoChanged();
    partial void Onniving_modificadoChanging(System.Nullable<int> value);
    partial void Onniving_modificadoChanged();
    partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    #endregion
		

		/// <summary>
		/// Only runs OnCreated, so a new instance starts with 0 in both key fields until they are
		/// assigned.
		/// </summary>
		public gim_nivel_ingresos()
		{
			OnCreated();
		}
		
		/// <summary>
		/// First half of the composite key. For example, rows (3, 1) and (3, 2) are distinct, while
		/// a second (3, 1) violates the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_niving_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int niving_codigo
		{
			get
			{
				return this._niving_codigo;
			}
			set
			{
				if ((this._niving_codigo != value))
				{
					this.Onniving_codigoChanging(value);
					this.SendPropertyChanging();
					this._niving_codigo = value;
					this.SendPropertyChanged("niving_codigo");
					this.Onniving_codigoChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL VarChar(50) marked CanBeNull=false, yet the field starts as null, so it needs a
		/// value before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_niving_rango", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string niving_rango
		{
			get
			{
				return this._niving_rango;
			}
			set
			{
				if ((this._niving_rango != value))
				{
					this.Onniving_rangoChanging(value);
					this.SendPropertyChanging();
					this._niving_rango = value;
					this.SendPropertyChanged("niving_rango");
					this.Onniving_rangoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable here, whereas the similar modificado counters in gim_MvtoTelemercadeo and
		/// gim_pago_creditos are Int NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_niving_modificado", DbType="Int")]
		public System.Nullable<int> niving_modificado
		{
			get
			{
				return this._niving_modificado;
			}
			set
			{
				if ((this._niving_modificado != value))
				{
					this.Onniving_modificadoChanging(value);
					this.SendPropertyChanging();
					this._niving_modificado = value;
					this.SendPropertyChanged("niving_modificado");
					this.Onniving_modificadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// Second half of the composite key; LINQ to SQL uses it together with niving_codigo to
		/// identify the row it updates or deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// A nullable VarChar(50) here, while gim_pago_creditos declares bits_replica as NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Notification helper used by every setter before its store; it does nothing when
		/// PropertyChanging has no subscribers.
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
