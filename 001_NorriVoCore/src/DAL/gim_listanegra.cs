#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_listanegra")]
	public class gim_listanegra : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared empty-named argument serves every PropertyChanging event. It signals only
		/// that the object is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private double _listneg_floatId;
		
		private string _listneg_strNombre;
		
		private string _listneg_strTelefono;
		
		private string _listneg_strDireccion;
		
		private string _listneg_strEmail;
		
		private bool _listneg_bitEstado;
		
		private System.Nullable<int> _listneg_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		public gim_listanegra()
		{
		}
		
		/// <summary>
		/// The key is a double compared by exact equality, so 5.0 and 5.0000001 are different keys.
		/// A NaN never equals itself, so setting NaN raises both events every time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_floatId", DbType="Float NOT NULL", IsPrimaryKey=true)]
		public double listneg_floatId
		{
			get
			{
				return this._listneg_floatId;
			}
			set
			{
				// An equal value returns without events, so the row is not marked as changed.
				if ((this._listneg_floatId != value))
				{
					this.SendPropertyChanging();
					this._listneg_floatId = value;
					this.SendPropertyChanged("listneg_floatId");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL but the field starts as null, so it must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_strNombre", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string listneg_strNombre
		{
			get
			{
				return this._listneg_strNombre;
			}
			set
			{
				if ((this._listneg_strNombre != value))
				{
					this.SendPropertyChanging();
					this._listneg_strNombre = value;
					this.SendPropertyChanged("listneg_strNombre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_strTelefono", DbType="VarChar(50)")]
		public string listneg_strTelefono
		{
			get
			{
				return this._listneg_strTelefono;
			}
			set
			{
				if ((this._listneg_strTelefono != value))
				{
					this.SendPropertyChanging();
					this._listneg_strTelefono = value;
					this.SendPropertyChanged("listneg_strTelefono");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_strDireccion", DbType="VarChar(200)")]
		public string listneg_strDireccion
		{
			get
			{
				return this._listneg_strDireccion;
			}
			set
			{
				if ((this._listneg_strDireccion != value))
				{
					this.SendPropertyChanging();
					this._listneg_strDireccion = value;
					this.SendPropertyChanged("listneg_strDireccion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_strEmail", DbType="VarChar(100)")]
		public string listneg_strEmail
		{
			get
			{
				return this._listneg_strEmail;
			}
			set
			{
				if ((this._listneg_strEmail != value))
				{
					this.SendPropertyChanging();
					this._listneg_strEmail = value;
					this.SendPropertyChanged("listneg_strEmail");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL, and the field starts as false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_bitEstado", DbType="Bit NOT NULL")]
		public bool listneg_bitEstado
		{
			get
			{
				return this._listneg_bitEstado;
			}
			set
			{
				if ((this._listneg_bitEstado != value))
				{
					this.SendPropertyChanging();
					this._listneg_bitEstado = value;
					this.SendPropertyChanged("listneg_bitEstado");
				}
			}
		}
		
		/// <summary>
		/// The column is a nullable integer, and null to 0 counts as a change under lifted
		/// comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listneg_modificado", DbType="Int")]
		public System.Nullable<int> listneg_modificado
		{
			get
			{
				return this._listneg_modificado;
			}
			set
			{
				if ((this._listneg_modificado != value))
				{
					this.SendPropertyChanging();
					this._listneg_modificado = value;
					this.SendPropertyChanged("listneg_modificado");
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
		/// This is the second half of the composite key. It is not database-generated and must be
		/// set before insert.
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
		
		/// <summary>
		/// The column is NOT NULL and limited to 50 characters, and the field starts as null.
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
		/// Each change raises a fresh argument carrying the property name, so handlers can tell
		/// which column changed.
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
