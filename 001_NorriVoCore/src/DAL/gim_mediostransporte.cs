/*
 * Maps rows of dbo.gim_mediostransporte to change-tracked objects for LINQ to SQL, with each row
 * identified by the pair medtrans_codigo and cdgimnasio. Each setter skips unchanged values and
 * otherwise places the field write between PropertyChanging and PropertyChanged. This gives a
 * DataContext the chance to snapshot the object before its first edit. Loaded values are written
 * straight into the Storage fields, so the events fire only for changes that code makes after
 * loading.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_mediostransporte")]
	public class gim_mediostransporte : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _medtrans_codigo;
		
		private string _medtrans_descripcion;
		
		private System.Nullable<int> _medtrans_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;

		public gim_mediostransporte()
		{
		}
		
		/// <summary>
		/// This is only half of the key, so two rows may share a code as long as cdgimnasio
		/// differs. For example, code 1 with cdgimnasio 5 and code 1 with cdgimnasio 6 are distinct
		/// rows. Once an object is attached to a DataContext, changing either key member makes
		/// SubmitChanges throw rather than move the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_medtrans_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int medtrans_codigo
		{
			get
			{
				return this._medtrans_codigo;
			}
			set
			{
				if ((this._medtrans_codigo != value))
				{
					this.SendPropertyChanging();
					this._medtrans_codigo = value;
					this.SendPropertyChanged("medtrans_codigo");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares this column non-nullable and limited to 50 characters. The setter
		/// checks neither rule and accepts null or a longer string like any other value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_medtrans_descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string medtrans_descripcion
		{
			get
			{
				return this._medtrans_descripcion;
			}
			set
			{
				if ((this._medtrans_descripcion != value))
				{
					this.SendPropertyChanging();
					this._medtrans_descripcion = value;
					this.SendPropertyChanged("medtrans_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_medtrans_modificado", DbType="Int")]
		public System.Nullable<int> medtrans_modificado
		{
			get
			{
				return this._medtrans_modificado;
			}
			set
			{
				if ((this._medtrans_modificado != value))
				{
					this.SendPropertyChanging();
					this._medtrans_modificado = value;
					this.SendPropertyChanged("medtrans_modificado");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				// String != compares contents, not references. Assigning a different string
				// instance with the same characters therefore raises no events and leaves the
				// object unchanged for tracking.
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
