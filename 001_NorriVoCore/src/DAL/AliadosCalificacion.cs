/*
 * Maps one row of the dbo.AliadosCalificacion table for LINQ to SQL. Identity is the composite of
 * cdgimnasio, FechaCreacion and IdentificacionCliente. The database generates none of them, so the
 * caller must set all three before an insert. Setters follow the same compare, hook, notify,
 * store, notify, hook sequence as the other entities. No association is mapped, so IdAliado and
 * IdSucursal are plain nullable ints with no reference object kept in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AliadosCalificacion")]
	public partial class AliadosCalificacion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Accepts any int or null; this class checks no range.
		/// </summary>
		private System.Nullable<int> _Calificacion;
		
		private int _cdgimnasio;
		
		private string _Comentarios;
		
		private System.DateTime _FechaCreacion;
		
		private System.Nullable<int> _IdAliado;
		
		private string _IdentificacionCliente;
		
		private System.Nullable<int> _IdSucursal;
		
		private string _Tipo;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnCalificacionChanging(System.Nullable<int> value);
    partial void OnCalificacionChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnComentariosChanging(string value);
    partial void OnComentariosChanged();
    partial void OnFechaCreacionChanging(System.DateTime value);
    partial void OnFechaCreacionChanged();
    partial void OnIdAliadoChanging(System.Nullable<int> value);
    partial void OnIdAliadoChanged();
    partial void OnIdentificacionClienteChanging(string value);
    partial void OnIdentificacionClienteChanged();
    partial void OnIdSucursalChanging(System.Nullable<int> value);
    partial void OnIdSucursalChanged();
    partial void OnTipoChanging(string value);
    partial void OnTipoChanged();
    #endregion
		
		public AliadosCalificacion()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Calificacion", DbType="Int")]
		public System.Nullable<int> Calificacion
		{
			get
			{
				return this._Calificacion;
			}
			set
			{
				if ((this._Calificacion != value))
				{
					this.OnCalificacionChanging(value);
					this.SendPropertyChanging();
					this._Calificacion = value;
					this.SendPropertyChanged("Calificacion");
					this.OnCalificacionChanged();
				}
			}
		}
		
		/// <summary>
		/// Part of the three-column key: two rows with equal cdgimnasio, FechaCreacion and
		/// IdentificacionCliente are the same entity to the DataContext identity cache.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comentarios", DbType="NVarChar(MAX)")]
		public string Comentarios
		{
			get
			{
				return this._Comentarios;
			}
			set
			{
				if ((this._Comentarios != value))
				{
					this.OnComentariosChanging(value);
					this.SendPropertyChanging();
					this._Comentarios = value;
					this.SendPropertyChanged("Comentarios");
					this.OnComentariosChanged();
				}
			}
		}
		
		/// <summary>
		/// A non-nullable DateTime starts at DateTime.MinValue, below the range of the SQL DateTime
		/// type, so an unset value fails when the row is inserted. Because this column sits in the
		/// key, two entries for the same client and cdgimnasio need distinct timestamps.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime NOT NULL", IsPrimaryKey=true)]
		public System.DateTime FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				if ((this._FechaCreacion != value))
				{
					this.OnFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
					this.OnFechaCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAliado", DbType="Int")]
		public System.Nullable<int> IdAliado
		{
			get
			{
				return this._IdAliado;
			}
			set
			{
				if ((this._IdAliado != value))
				{
					this.OnIdAliadoChanging(value);
					this.SendPropertyChanging();
					this._IdAliado = value;
					this.SendPropertyChanged("IdAliado");
					this.OnIdAliadoChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks this key column as non-nullable for LINQ to SQL. The 100-character
		/// size in DbType is not checked by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionCliente", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string IdentificacionCliente
		{
			get
			{
				return this._IdentificacionCliente;
			}
			set
			{
				// Ordinal comparison: an identifier that differs only in case counts as a change.
				if ((this._IdentificacionCliente != value))
				{
					this.OnIdentificacionClienteChanging(value);
					this.SendPropertyChanging();
					this._IdentificacionCliente = value;
					this.SendPropertyChanged("IdentificacionCliente");
					this.OnIdentificacionClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSucursal", DbType="Int")]
		public System.Nullable<int> IdSucursal
		{
			get
			{
				return this._IdSucursal;
			}
			set
			{
				if ((this._IdSucursal != value))
				{
					this.OnIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._IdSucursal = value;
					this.SendPropertyChanged("IdSucursal");
					this.OnIdSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tipo", DbType="NVarChar(MAX)")]
		public string Tipo
		{
			get
			{
				return this._Tipo;
			}
			set
			{
				if ((this._Tipo != value))
				{
					this.OnTipoChanging(value);
					this.SendPropertyChanging();
					this._Tipo = value;
					this.SendPropertyChanged("Tipo");
					this.OnTipoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The changing event never names the property. Only SendPropertyChanged passes the name
		/// that was edited.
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
