#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ajustar")]
	public class gim_ajustar : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A shared empty-named argument serves every PropertyChanging event, so handlers cannot
		/// tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _aju_numero;
		
		private System.Nullable<bool> _Aju_tipo;
		
		private System.Nullable<double> _aju_cantidad;
		
		private string _aju_descripcion;
		
		private System.Nullable<System.DateTime> _aju_fecha;
		
		private System.Nullable<int> _aju_codigo_cobro;
		
		private bool _aju_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _bits_replica;
		
		private System.Nullable<int> _aju_id_sucursal;
		
		private System.Nullable<double> _aju_id_Usuario;
		
		private int _cdgimnasio;
		
		public gim_ajustar()
		{
		}
		
		/// <summary>
		/// This is half of the composite key and is not generated by the database. The caller must
		/// set it together with cdgimnasio before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int aju_numero
		{
			get
			{
				return this._aju_numero;
			}
			set
			{
				if ((this._aju_numero != value))
				{
					this.SendPropertyChanging();
					this._aju_numero = value;
					this.SendPropertyChanged("aju_numero");
				}
			}
		}
		
		/// <summary>
		/// The nullable Bit column allows three states: true, false and null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Aju_tipo", DbType="Bit")]
		public System.Nullable<bool> Aju_tipo
		{
			get
			{
				return this._Aju_tipo;
			}
			set
			{
				// Lifted comparison treats null and false as different, so moving between them
				// raises both events.
				if ((this._Aju_tipo != value))
				{
					this.SendPropertyChanging();
					this._Aju_tipo = value;
					this.SendPropertyChanged("Aju_tipo");
				}
			}
		}
		
		/// <summary>
		/// The Float column maps to a double, and changes are detected by exact double equality.
		/// For example, 1.0 and 1.0000001 count as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_cantidad", DbType="Float")]
		public System.Nullable<double> aju_cantidad
		{
			get
			{
				return this._aju_cantidad;
			}
			set
			{
				if ((this._aju_cantidad != value))
				{
					this.SendPropertyChanging();
					this._aju_cantidad = value;
					this.SendPropertyChanged("aju_cantidad");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_descripcion", DbType="VarChar(600)")]
		public string aju_descripcion
		{
			get
			{
				return this._aju_descripcion;
			}
			set
			{
				if ((this._aju_descripcion != value))
				{
					this.SendPropertyChanging();
					this._aju_descripcion = value;
					this.SendPropertyChanged("aju_descripcion");
				}
			}
		}
		
		/// <summary>
		/// SmallDateTime covers only 1900 through 2079 at minute precision, a narrower range than
		/// .NET DateTime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_fecha", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> aju_fecha
		{
			get
			{
				return this._aju_fecha;
			}
			set
			{
				if ((this._aju_fecha != value))
				{
					this.SendPropertyChanging();
					this._aju_fecha = value;
					this.SendPropertyChanged("aju_fecha");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_codigo_cobro", DbType="Int")]
		public System.Nullable<int> aju_codigo_cobro
		{
			get
			{
				return this._aju_codigo_cobro;
			}
			set
			{
				if ((this._aju_codigo_cobro != value))
				{
					this.SendPropertyChanging();
					this._aju_codigo_cobro = value;
					this.SendPropertyChanged("aju_codigo_cobro");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, and the field starts as false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_modificado", DbType="Bit NOT NULL")]
		public bool aju_modificado
		{
			get
			{
				return this._aju_modificado;
			}
			set
			{
				if ((this._aju_modificado != value))
				{
					this.SendPropertyChanging();
					this._aju_modificado = value;
					this.SendPropertyChanged("aju_modificado");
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
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL but the field starts as null, so a value must be assigned before
		/// insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_id_sucursal", DbType="Int")]
		public System.Nullable<int> aju_id_sucursal
		{
			get
			{
				return this._aju_id_sucursal;
			}
			set
			{
				if ((this._aju_id_sucursal != value))
				{
					this.SendPropertyChanging();
					this._aju_id_sucursal = value;
					this.SendPropertyChanged("aju_id_sucursal");
				}
			}
		}
		
		/// <summary>
		/// This identifier is stored as a Float and held as a nullable double, compared exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aju_id_Usuario", DbType="Float")]
		public System.Nullable<double> aju_id_Usuario
		{
			get
			{
				return this._aju_id_Usuario;
			}
			set
			{
				if ((this._aju_id_Usuario != value))
				{
					this.SendPropertyChanging();
					this._aju_id_Usuario = value;
					this.SendPropertyChanged("aju_id_Usuario");
				}
			}
		}
		
		/// <summary>
		/// This is the second half of the key. Unlike AccountTypes, it has no mapped association,
		/// so the setter never throws.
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument naming the property is built on each change.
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
#pragma warning restore 1591
