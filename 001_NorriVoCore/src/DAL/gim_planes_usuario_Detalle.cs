/*
 * Maps one row of the dbo.gim_planes_usuario_Detalle table to a LINQ to SQL entity whose
 * properties each front one private field named in their Column Storage setting. Every property
 * setter keeps the same order: do nothing if the new value equals the stored one, call the
 * matching partial "ing" hook with the incoming value, raise PropertyChanging, store the value,
 * raise PropertyChanged with the property name, then call the partial "ed" hook. PropertyChanging
 * always carries one shared empty-name argument, while PropertyChanged names the property. Six
 * columns are marked as primary key, so a row is identified by their combination rather than by id
 * alone.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_usuario_Detalle")]
	public partial class gim_planes_usuario_Detalle : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is reused for every PropertyChanging notification, so no allocation is made
		/// per change. Its empty property name tells listeners only that some column is about to
		/// change. LINQ to SQL's change tracker listens to this event to record original values
		/// before the first edit.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL reads and writes these backing fields through each Column's Storage name.
		/// Loading a row from the database therefore fills them directly, without running the
		/// setters, hooks or events.
		/// </summary>
		private int _id;
		
		private int _cdgimnasio;
		
		private int _Numero_de_factura;
		
		private int _intSucursal;
		
		private int _intCodigo_DIAN;
		
		/// <summary>
		/// Nullable fields map to columns that allow NULL. Their lifted != comparison treats two
		/// nulls as equal, and treats null as different from false or 0.
		/// </summary>
		private System.Nullable<bool> _bitEsPlan;
		
		private string _Tipo_producto;
		
		private int _Codigo_producto;

		private string _Descripcion;

		private System.Nullable<double> _ValorUnitario;

		private System.Nullable<double> _cantidad_venta;

		/// <summary>
		/// Columns declared NOT NULL use plain double or int fields. A new entity holds 0 here
		/// until something assigns a value, and that 0 is what an insert sends.
		/// </summary>
		private double _porcentajeIva;

		private double _Subtotal;

		private double _porcentajeDescuento;

		private double _Total_Descuento;

		private System.Nullable<double> _Iva_Venta;

		private double _Total;
		
		private System.Nullable<bool> _bitCuotaAdministracion;
		
		/// <summary>
		/// Plain string fields start as null. Its column is NOT NULL, so this one must be assigned
		/// before the row is inserted.
		/// </summary>
		private string _bits_replica;
		
		private System.Nullable<bool> _bitGrupoFamiliar;
		
		private string _stringIdentificacionGrupoFamiliar;
		
		private System.Nullable<double> _Numero_Cortesia;

		/// <summary>
		/// Runs the OnCreated partial hook so another part of the class can set defaults. If no
		/// part implements it, the call does nothing and every field keeps its default of 0 or
		/// null.
		/// </summary>
		public gim_planes_usuario_Detalle()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns id. After the insert,
		/// LINQ to SQL copies the generated value back into _id, replacing whatever was set here
		/// beforehand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return _id;
			}
			set
			{
				// The early return on an equal value means a repeated assignment raises no events
				// and runs no hooks. The change tracker then does not see the entity as modified
				// by it.
				if ((_id != value))
				{
					// The "ing" hook runs while _id still holds the old value. An implementation
					// can inspect the incoming value, or throw to stop the assignment before any
					// event fires or the field changes.
					this.Onidchanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.Onidchanged();
				}
			}
		}
		
		/// <summary>
		/// This is one of the six key members. Together with the other five, it forms the identity
		/// LINQ to SQL uses to match this object to its database row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cdgimnasio
		{
			get
			{
				return _cdgimnasio;
			}
			set
			{
				if ((_cdgimnasio != value))
				{
					this.Oncdgimnasioing(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.Oncdgimnasioed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero_de_factura", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Numero_de_factura
		{
			get
			{
				return _Numero_de_factura;
			}
			set
			{
				if ((_Numero_de_factura != value))
				{
					this.OnNumero_de_facturaing(value);
					this.SendPropertyChanging();
					this._Numero_de_factura = value;
					this.SendPropertyChanged("Numero_de_factura");
					this.OnNumero_de_facturaed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intSucursal
		{
			get
			{
				return _intSucursal;
			}
			set
			{
				if ((_intSucursal != value))
				{
					this.OnintSucursaling(value);
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
					this.OnintSucursaled();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCodigo_DIAN", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intCodigo_DIAN
		{
			get
			{
				return _intCodigo_DIAN;
			}
			set
			{
				if ((_intCodigo_DIAN != value))
				{
					this.OnintCodigo_DIANing(value);
					this.SendPropertyChanging();
					this._intCodigo_DIAN = value;
					this.SendPropertyChanged("intCodigo_DIAN");
					this.OnintCodigo_DIANed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEsPlan", DbType="Bit")]
		public System.Nullable<bool> bitEsPlan
		{
			get
			{
				return _bitEsPlan;
			}
			set
			{
				if ((_bitEsPlan != value))
				{
					this.OnbitEsPlaning(value);
					this.SendPropertyChanging();
					this._bitEsPlan = value;
					this.SendPropertyChanged("bitEsPlan");
					this.OnbitEsPlaned();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo_producto", DbType="VarChar(MAX)")]
		public string Tipo_producto
		{
			get
			{
				return _Tipo_producto;
			}
			set
			{
				// For strings, != compares contents, so assigning an equal string from another
				// instance raises nothing. Changing null to an empty string does count as a
				// change.
				if ((_Tipo_producto != value))
				{
					this.OnTipo_productoing(value);
					this.SendPropertyChanging();
					this._Tipo_producto = value;
					this.SendPropertyChanged("Tipo_producto");
					this.OnTipo_productoed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo_producto", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Codigo_producto
		{
			get
			{
				return _Codigo_producto;
			}
			set
			{
				if ((_Codigo_producto != value))
				{
					this.OnCodigo_productoing(value);
					this.SendPropertyChanging();
					this._Codigo_producto = value;
					this.SendPropertyChanged("Codigo_producto");
					this.OnCodigo_productoed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(MAX)")]
		public string Descripcion
		{
			get
			{
				return _Descripcion;
			}
			set
			{
				if ((_Descripcion != value))
				{
					this.OnDescripcioning(value);
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
					this.OnDescripcioned();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValorUnitario", DbType="Float")]
		public System.Nullable<double> ValorUnitario
		{
			get
			{
				return _ValorUnitario;
			}
			set
			{
				// For nullable doubles, the lifted != is true when exactly one side is null. It is
				// also true when both hold NaN, so assigning NaN again still runs the hooks and
				// both events.
				if ((_ValorUnitario != value))
				{
					this.OnValorUnitarioing(value);
					this.SendPropertyChanging();
					this._ValorUnitario = value;
					this.SendPropertyChanged("ValorUnitario");
					this.OnValorUnitarioed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cantidad_venta", DbType="Float")]
		public System.Nullable<double> cantidad_venta
		{
			get
			{
				return _cantidad_venta;
			}
			set
			{
				if ((_cantidad_venta != value))
				{
					this.Oncantidad_ventaing(value);
					this.SendPropertyChanging();
					this._cantidad_venta = value;
					this.SendPropertyChanged("cantidad_venta");
					this.Oncantidad_ventaed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcentajeIva", DbType="Float NOT NULL")]
		public double porcentajeIva
		{
			get
			{
				return _porcentajeIva;
			}
			set
			{
				if ((_porcentajeIva != value))
				{
					this.OnporcentajeIvaing(value);
					this.SendPropertyChanging();
					this._porcentajeIva = value;
					this.SendPropertyChanged("porcentajeIva");
					this.OnporcentajeIvaed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subtotal", DbType="Float NOT NULL")]
		public double Subtotal
		{
			get
			{
				return _Subtotal;
			}
			set
			{
				if ((_Subtotal != value))
				{
					this.OnSubtotaling(value);
					this.SendPropertyChanging();
					this._Subtotal = value;
					this.SendPropertyChanged("Subtotal");
					this.OnSubtotaled();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcentajeDescuento", DbType="Float NOT NULL")]
		public double porcentajeDescuento
		{
			get
			{
				return _porcentajeDescuento;
			}
			set
			{
				if ((_porcentajeDescuento != value))
				{
					this.OnporcentajeDescuentoing(value);
					this.SendPropertyChanging();
					this._porcentajeDescuento = value;
					this.SendPropertyChanged("porcentajeDescuento");
					this.OnporcentajeDescuentoed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total_Descuento", DbType="Float NOT NULL")]
		public double Total_Descuento
		{
			get
			{
				return _Total_Descuento;
			}
			set
			{
				if ((_Total_Descuento != value))
				{
					this.OnTotal_Descuentoing(value);
					this.SendPropertyChanging();
					this._Total_Descuento = value;
					this.SendPropertyChanged("Total_Descuento");
					this.OnTotal_Descuentoed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Iva_Venta", DbType="Float")]
		public System.Nullable<double> Iva_Venta
		{
			get
			{
				return _Iva_Venta;
			}
			set
			{
				if ((_Iva_Venta != value))
				{
					this.OnIva_Ventaing(value);
					this.SendPropertyChanging();
					this._Iva_Venta = value;
					this.SendPropertyChanged("Iva_Venta");
					this.OnIva_Ventaed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Total", DbType="Float NOT NULL")]
		public double Total
		{
			get
			{
				return _Total;
			}
			set
			{
				// For example, setting Total from 0 to 150.5 calls OnTotaling(150.5), raises
				// PropertyChanging, stores 150.5, raises PropertyChanged("Total") and then calls
				// OnTotaled(). Setting 150.5 again does none of this.
				if ((_Total != value))
				{
					this.OnTotaling(value);
					this.SendPropertyChanging();
					this._Total = value;
					this.SendPropertyChanged("Total");
					this.OnTotaled();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitCuotaAdministracion", DbType="Bit")]
		public System.Nullable<bool> bitCuotaAdministracion
		{
			get
			{
				return _bitCuotaAdministracion;
			}
			set
			{
				if ((_bitCuotaAdministracion != value))
				{
					this.OnbitCuotaAdministracioning(value);
					this.SendPropertyChanging();
					this._bitCuotaAdministracion = value;
					this.SendPropertyChanged("bitCuotaAdministracion");
					this.OnbitCuotaAdministracioned();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and a NOT NULL VarChar(50) column set the rules for this value. The
		/// setter itself accepts null or strings longer than 50 characters, so those rules are only
		/// applied once the row reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return _bits_replica;
			}
			set
			{
				if ((_bits_replica != value))
				{
					this.Onbits_replicaing(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGrupoFamiliar", DbType="Bit")]
		public System.Nullable<bool> bitGrupoFamiliar
		{
			get
			{
				return _bitGrupoFamiliar;
			}
			set
			{
				if ((_bitGrupoFamiliar != value))
				{
					this.OnbitGrupoFamiliaring(value);
					this.SendPropertyChanging();
					this._bitGrupoFamiliar = value;
					this.SendPropertyChanged("bitGrupoFamiliar");
					this.OnbitGrupoFamiliared();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stringIdentificacionGrupoFamiliar", DbType="VarChar(MAX)")]
		public string stringIdentificacionGrupoFamiliar
		{
			get
			{
				return _stringIdentificacionGrupoFamiliar;
			}
			set
			{
				if ((_stringIdentificacionGrupoFamiliar != value))
				{
					this.OnstringIdentificacionGrupoFamiliaring(value);
					this.SendPropertyChanging();
					this._stringIdentificacionGrupoFamiliar = value;
					this.SendPropertyChanged("stringIdentificacionGrupoFamiliar");
					this.OnstringIdentificacionGrupoFamiliared();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numero_Cortesia", DbType="Float")]
		public System.Nullable<double> Numero_Cortesia
		{
			get
			{
				return _Numero_Cortesia;
			}
			set
			{
				if ((_Numero_Cortesia != value))
				{
					this.OnNumero_Cortesiaing(value);
					this.SendPropertyChanging();
					this._Numero_Cortesia = value;
					this.SendPropertyChanged("Numero_Cortesia");
					this.OnNumero_Cortesiaed();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field changes, using the shared empty-name arguments. It is virtual,
		/// so a subclass can change how the notification is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field is stored, with a new arguments object naming the property. For
		/// example, the Total setter passes "Total", so bound listeners can refresh just that
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#region Extensibility Method Definitions
		/// <summary>
		/// Each of these may be implemented in another part of this partial class. Any left
		/// unimplemented makes its calls do nothing, and their argument expressions are not
		/// evaluated. The "ing" hooks receive the incoming value before the change; the "ed" hooks
		/// take no arguments and run after PropertyChanged.
		/// </summary>
		partial void OnCreated();
		partial void Onidchanging(int value);
		partial void Onidchanged();
		partial void Oncdgimnasioing(int value);
		partial void Oncdgimnasioed();
		partial void OnNumero_de_facturaing(int value);
		partial void OnNumero_de_facturaed();
		partial void OnintSucursaling(int value);
		partial void OnintSucursaled();
		partial void OnintCodigo_DIANing(int value);
		partial void OnintCodigo_DIANed();
		partial void OnbitEsPlaning(System.Nullable<bool> value);
		partial void OnbitEsPlaned();
		partial void OnTipo_productoing(string value);
		partial void OnTipo_productoed();
		partial void OnCodigo_productoing(int value);
		partial void OnCodigo_productoed();
		partial void OnDescripcioning(string value);
		partial void OnDescripcioned();
		partial void OnValorUnitarioing(System.Nullable<double> value);
		partial void OnValorUnitarioed();
		partial void Oncantidad_ventaing(System.Nullable<double> value);
		partial void Oncantidad_ventaed();
		partial void OnporcentajeIvaing(double value);
		partial void OnporcentajeIvaed();
		partial void OnSubtotaling(double value);
		partial void OnSubtotaled();
		partial void OnporcentajeDescuentoing(double value);
		partial void OnporcentajeDescuentoed();
		partial void OnTotal_Descuentoing(double value);
		partial void OnTotal_Descuentoed();
		partial void OnIva_Ventaing(System.Nullable<double> value);
		partial void OnIva_Ventaed();
		partial void OnTotaling(double value);
		partial void OnTotaled();
		partial void OnbitCuotaAdministracioning(System.Nullable<bool> value);
		partial void OnbitCuotaAdministracioned();
		partial void Onbits_replicaing(string value);
		partial void Onbits_replicaed();
		partial void OnbitGrupoFamiliaring(System.Nullable<bool> value);
		partial void OnbitGrupoFamiliared();
		partial void OnstringIdentificacionGrupoFamiliaring(string value);
		partial void OnstringIdentificacionGrupoFamiliared();
		partial void OnNumero_Cortesiaing(System.Nullable<double> value);
		partial void OnNumero_Cortesiaed();
		#endregion
	}
}
#pragma warning restore 1591
