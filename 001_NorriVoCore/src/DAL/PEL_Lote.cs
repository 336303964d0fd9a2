/*
 * Maps each row of dbo.PEL_Lote to an object that LINQ to SQL can load, track and write back, with
 * one property per column and two object references, to the PEL_AccountInfo row and the TblEstado
 * row it points to. Every column setter takes the same path: it returns at once on an equal value,
 * otherwise it runs the optional before-hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and runs the after-hook. The two reference setters keep three things in step:
 * the held object, the other side's PEL_Lote collection and the matching key field, IdCuenta or
 * IdEstado. Once a reference has been loaded or assigned, its key can only change through that
 * reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_Lote")]
	public partial class PEL_Lote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument object with an empty property name serves every PropertyChanging
		/// event from this type, so listeners learn that the row is about to change but not which
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdLote;
		
		private int _IdCuenta;
		
		private string _URL;
		
		private int _IdEstado;
		
		private bool _Activo;
		
		private string _cc_Identificador;
		
		private string _cc_LlaveTransaccional;
		
		private string _cc_LlaveMD5;
		
		private int _cdgimnasio;
		
		private string _cc_checksum;
		
		private string _cc_Descripcion;
		
		private System.Nullable<bool> _Notificada;
		
		/// <summary>
		/// On a new object this default EntityRef reads as null and counts as neither loaded nor
		/// assigned until the PEL_AccountInfo setter runs.
		/// </summary>
		private EntityRef<PEL_AccountInfo> _PEL_AccountInfo;
		
		private EntityRef<TblEstado> _TblEstado;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// These hooks have no body here. If no other part of this partial class implements one, its
    /// call has no effect; otherwise it runs inside the matching setter, around the change events.
    /// </summary>
    partial void OnCreated();
    partial void OnIdLoteChanging(int value);
    partial void OnIdLoteChanged();
    partial void OnIdCuentaChanging(int value);
    partial void OnIdCuentaChanged();
    partial void OnURLChanging(string value);
    partial void OnURLChanged();
    partial void OnIdEstadoChanging(int value);
    partial void OnIdEstadoChanged();
    partial void OnActivoChanging(bool value);
    partial void OnActivoChanged();
    partial void Oncc_IdentificadorChanging(string value);
    partial void Oncc_IdentificadorChanged();
    partial void Oncc_LlaveTransaccionalChanging(string value);
    partial void Oncc_LlaveTransaccionalChanged();
    partial void Oncc_LlaveMD5Changing(string value);
    partial void Oncc_LlaveMD5Changed();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncc_checksumChanging(string value);
    partial void Oncc_checksumChanged();
    partial void Oncc_DescripcionChanging(string value);
    partial void Oncc_DescripcionChanged();
    partial void OnNotificadaChanging(System.Nullable<bool> value);
    partial void OnNotificadaChanged();
    #endregion
		
    public PEL_Lote()
    {
      this._PEL_AccountInfo = default(EntityRef<PEL_AccountInfo>);
      this._TblEstado = default(EntityRef<TblEstado>);
      this.OnCreated();
    }
		
		/// <summary>
		/// The database assigns IdLote on insert, and AutoSync.OnInsert copies the assigned number
		/// back into this property afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLote", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdLote
		{
			get
			{
				return this._IdLote;
			}
			set
			{
				// Equal values return at once, so assigning the current value raises no events and
				// marks nothing as changed.
				if ((this._IdLote != value))
				{
					this.OnIdLoteChanging(value);
					// PropertyChanging fires before the field is written, so a listener still sees
					// the old value at that moment.
					this.SendPropertyChanging();
					this._IdLote = value;
					this.SendPropertyChanged("IdLote");
					this.OnIdLoteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCuenta", DbType="Int NOT NULL")]
		public int IdCuenta
		{
			get
			{
				return this._IdCuenta;
			}
			set
			{
				if ((this._IdCuenta != value))
				{
					// Once PEL_AccountInfo has been loaded or assigned, the key may only change
					// through that reference. For example, after it is set to an account whose
					// aci_IdCuenta is 12, setting IdCuenta to 13 throws.
					if (this._PEL_AccountInfo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCuentaChanging(value);
					this.SendPropertyChanging();
					this._IdCuenta = value;
					this.SendPropertyChanged("IdCuenta");
					this.OnIdCuentaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_URL", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string URL
		{
			get
			{
				return this._URL;
			}
			set
			{
				if ((this._URL != value))
				{
					this.OnURLChanging(value);
					this.SendPropertyChanging();
					this._URL = value;
					this.SendPropertyChanged("URL");
					this.OnURLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEstado", DbType="Int NOT NULL")]
		public int IdEstado
		{
			get
			{
				return this._IdEstado;
			}
			set
			{
				if ((this._IdEstado != value))
				{
					// This is the same guard as for IdCuenta, tied to the TblEstado reference.
					if (this._TblEstado.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEstadoChanging(value);
					this.SendPropertyChanging();
					this._IdEstado = value;
					this.SendPropertyChanged("IdEstado");
					this.OnIdEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Activo", DbType="Bit NOT NULL")]
		public bool Activo
		{
			get
			{
				return this._Activo;
			}
			set
			{
				if ((this._Activo != value))
				{
					this.OnActivoChanging(value);
					this.SendPropertyChanging();
					this._Activo = value;
					this.SendPropertyChanged("Activo");
					this.OnActivoChanged();
				}
			}
		}
		
		/// <summary>
		/// NChar(50) is fixed length, so SQL Server pads stored values with spaces to 50
		/// characters. A value read back can therefore differ from the one that was set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_Identificador", DbType="NChar(50) NOT NULL", CanBeNull=false)]
		public string cc_Identificador
		{
			get
			{
				return this._cc_Identificador;
			}
			set
			{
				if ((this._cc_Identificador != value))
				{
					this.Oncc_IdentificadorChanging(value);
					this.SendPropertyChanging();
					this._cc_Identificador = value;
					this.SendPropertyChanged("cc_Identificador");
					this.Oncc_IdentificadorChanged();
				}
			}
		}
		
		/// <summary>
		/// NChar(10) caps this column, and cc_LlaveMD5, at 10 characters, padded when stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_LlaveTransaccional", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string cc_LlaveTransaccional
		{
			get
			{
				return this._cc_LlaveTransaccional;
			}
			set
			{
				if ((this._cc_LlaveTransaccional != value))
				{
					this.Oncc_LlaveTransaccionalChanging(value);
					this.SendPropertyChanging();
					this._cc_LlaveTransaccional = value;
					this.SendPropertyChanged("cc_LlaveTransaccional");
					this.Oncc_LlaveTransaccionalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_LlaveMD5", DbType="NChar(10) NOT NULL", CanBeNull=false)]
		public string cc_LlaveMD5
		{
			get
			{
				return this._cc_LlaveMD5;
			}
			set
			{
				if ((this._cc_LlaveMD5 != value))
				{
					this.Oncc_LlaveMD5Changing(value);
					this.SendPropertyChanging();
					this._cc_LlaveMD5 = value;
					this.SendPropertyChanged("cc_LlaveMD5");
					this.Oncc_LlaveMD5Changed();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_checksum", DbType="VarChar(50)")]
		public string cc_checksum
		{
			get
			{
				return this._cc_checksum;
			}
			set
			{
				if ((this._cc_checksum != value))
				{
					this.Oncc_checksumChanging(value);
					this.SendPropertyChanging();
					this._cc_checksum = value;
					this.SendPropertyChanged("cc_checksum");
					this.Oncc_checksumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_Descripcion", DbType="VarChar(2000)")]
		public string cc_Descripcion
		{
			get
			{
				return this._cc_Descripcion;
			}
			set
			{
				if ((this._cc_Descripcion != value))
				{
					this.Oncc_DescripcionChanging(value);
					this.SendPropertyChanging();
					this._cc_Descripcion = value;
					this.SendPropertyChanged("cc_Descripcion");
					this.Oncc_DescripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// Null, false and true are three distinct values, and the != test counts a change from
		/// null to false as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notificada", DbType="Bit")]
		public System.Nullable<bool> Notificada
		{
			get
			{
				return this._Notificada;
			}
			set
			{
				if ((this._Notificada != value))
				{
					this.OnNotificadaChanging(value);
					this.SendPropertyChanging();
					this._Notificada = value;
					this.SendPropertyChanged("Notificada");
					this.OnNotificadaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PEL_AccountInfo_PEL_Lote", Storage="_PEL_AccountInfo", ThisKey="IdCuenta", OtherKey="aci_IdCuenta", IsForeignKey=true)]
		public PEL_AccountInfo PEL_AccountInfo
		{
			get
			{
				return this._PEL_AccountInfo.Entity;
			}
			set
			{
				PEL_AccountInfo previousValue = this._PEL_AccountInfo.Entity;
				// The second test lets the body run even when old and new are both null on a fresh
				// object. Assigning null then marks the reference as assigned and resets IdCuenta
				// to 0, and after that the IdCuenta setter throws.
				if (((previousValue != value) 
							|| (this._PEL_AccountInfo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old account's
						// collection. If that removal leads back into this setter with null, the
						// guard then finds no change and stops.
						this._PEL_AccountInfo.Entity = null;
						previousValue.PEL_Lote.Remove(this);
					}
					// The new object is stored before the row joins its collection, so a call back
					// into this setter with the same account finds nothing to change.
					this._PEL_AccountInfo.Entity = value;
					if ((value != null))
					{
						value.PEL_Lote.Add(this);
						// The key is written straight to the field, because the IdCuenta setter
						// would throw now that the reference is assigned. Only the PEL_AccountInfo
						// change event fires. For example, an account with aci_IdCuenta 12 leaves
						// IdCuenta at 12.
						this._IdCuenta = value.aci_IdCuenta;
					}
					else
					{
						// Clearing the reference sets the key to 0 instead of leaving the old
						// number behind.
						this._IdCuenta = default(int);
					}
					this.SendPropertyChanged("PEL_AccountInfo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TblEstado_PEL_Lote", Storage="_TblEstado", ThisKey="IdEstado", OtherKey="IdEstado", IsForeignKey=true)]
		public TblEstado TblEstado
		{
			get
			{
				return this._TblEstado.Entity;
			}
			set
			{
				// This follows the same steps as PEL_AccountInfo, with IdEstado as the key on both
				// sides.
				TblEstado previousValue = this._TblEstado.Entity;
				if (((previousValue != value) 
							|| (this._TblEstado.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TblEstado.Entity = null;
						previousValue.PEL_Lote.Remove(this);
					}
					this._TblEstado.Entity = value;
					if ((value != null))
					{
						value.PEL_Lote.Add(this);
						this._IdEstado = value.IdEstado;
					}
					else
					{
						this._IdEstado = default(int);
					}
					this.SendPropertyChanged("TblEstado");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Both helpers raise their event only when something has subscribed. With no listeners, a
		/// property change is just a field write.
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
