/*
 * Maps each row of the dbo.gim_pqrs table onto one object for LINQ to SQL. The row holds an
 * identity key, a nullable case type id, client and employee identifiers, an employee name,
 * cdgimnasio and sucursal codes, a creation time, state text, a title, a message and an optional
 * image. A DataContext loading rows writes straight into the private fields named by each Storage
 * setting, so loading fires none of the hooks or events below. Later assignments go through
 * setters that raise PropertyChanging, store the value, then raise PropertyChanged, and a change
 * tracker listening to these decides what to write back on submit.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_pqrs")]
	public partial class gim_pqrs : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every object and every property of this class. The changing
		/// event therefore carries an empty property name, so a listener learns only that something
		/// on the object is about to change, not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key. On a new object it stays 0 until the row has been
		/// inserted.
		/// </summary>
		private int _intIDCaso;
		
		private System.Nullable<int> _IdTipoCaso;
		
		private string _strNombreCaso;
		
		private string _strIdentificacionCliente;
		
		private string _IdentificacionEmpleado;
		
		private string _nombreEmpleado;
		
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<int> _sucursal;
		
		private System.Nullable<System.DateTime> _fechaCreacion;
		
		private string _strEstado;
		
		private string _titulo;
		
		private string _mensaje;
		
		private System.Data.Linq.Binary _imagen;
		
		public gim_pqrs()
		{
			// OnCreated is the only construction hook. If no other part of this partial class
			// implements it, the call is dropped and every field starts at its default: 0 for the
			// key and null for all the rest.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this value, so it is left out of the INSERT. AutoSync.OnInsert
		/// copies the generated number back into _intIDCaso after the insert. It is also the key
		/// the DataContext uses to locate the row for updates and deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDCaso", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intIDCaso
		{
			get
			{
				return this._intIDCaso;
			}
			set
			{
				// Assigning the value already held does nothing: no hook runs and no event fires,
				// so the column is not seen as modified.
				if ((this._intIDCaso != value))
				{
					// The Changing hook runs before anything is stored. An implementation can
					// throw to reject the value, and the object is then left untouched.
					this.OnintIDCasoChanging(value);
					// PropertyChanging must fire before the field is overwritten. A listening
					// change tracker uses this moment to keep a copy of the original values it
					// needs for the later UPDATE.
					this.SendPropertyChanging();
					this._intIDCaso = value;
					// The name passed here must match the property name exactly, because listeners
					// that bind to properties match on this string.
					this.SendPropertyChanged("intIDCaso");
					this.OnintIDCasoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTipoCaso", DbType="Int")]
		public System.Nullable<int> IdTipoCaso
		{
			get
			{
				return this._IdTipoCaso;
			}
			set
			{
				// This is a lifted comparison on Nullable<int>. Setting null over 5 counts as a
				// change, while setting null over null does not.
				if ((this._IdTipoCaso != value))
				{
					this.OnIdTipoCasoChanging(value);
					this.SendPropertyChanging();
					this._IdTipoCaso = value;
					this.SendPropertyChanged("IdTipoCaso");
					this.OnIdTipoCasoChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) stores non-Unicode text, so characters outside the database's code page may
		/// not come back as they were written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreCaso", DbType="VarChar(MAX)")]
		public string strNombreCaso
		{
			get
			{
				return this._strNombreCaso;
			}
			set
			{
				if ((this._strNombreCaso != value))
				{
					this.OnstrNombreCasoChanging(value);
					this.SendPropertyChanging();
					this._strNombreCaso = value;
					this.SendPropertyChanged("strNombreCaso");
					this.OnstrNombreCasoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionCliente", DbType="VarChar(MAX)")]
		public string strIdentificacionCliente
		{
			get
			{
				return this._strIdentificacionCliente;
			}
			set
			{
				if ((this._strIdentificacionCliente != value))
				{
					this.OnstrIdentificacionClienteChanging(value);
					this.SendPropertyChanging();
					this._strIdentificacionCliente = value;
					this.SendPropertyChanged("strIdentificacionCliente");
					this.OnstrIdentificacionClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionEmpleado", DbType="VarChar(MAX)")]
		public string IdentificacionEmpleado
		{
			get
			{
				return this._IdentificacionEmpleado;
			}
			set
			{
				if ((this._IdentificacionEmpleado != value))
				{
					this.OnIdentificacionEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._IdentificacionEmpleado = value;
					this.SendPropertyChanged("IdentificacionEmpleado");
					this.OnIdentificacionEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreEmpleado", DbType="VarChar(MAX)")]
		public string nombreEmpleado
		{
			get
			{
				return this._nombreEmpleado;
			}
			set
			{
				if ((this._nombreEmpleado != value))
				{
					this.OnnombreEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._nombreEmpleado = value;
					this.SendPropertyChanged("nombreEmpleado");
					this.OnnombreEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sucursal", DbType="Int")]
		public System.Nullable<int> sucursal
		{
			get
			{
				return this._sucursal;
			}
			set
			{
				if ((this._sucursal != value))
				{
					this.OnsucursalChanging(value);
					this.SendPropertyChanging();
					this._sucursal = value;
					this.SendPropertyChanged("sucursal");
					this.OnsucursalChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped to SQL Server datetime, which cannot hold dates before 1753. A value such as
		/// DateTime.MinValue will be rejected when written, whereas null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fechaCreacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> fechaCreacion
		{
			get
			{
				return this._fechaCreacion;
			}
			set
			{
				if ((this._fechaCreacion != value))
				{
					this.OnfechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._fechaCreacion = value;
					this.SendPropertyChanged("fechaCreacion");
					this.OnfechaCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strEstado", DbType="VarChar(MAX)")]
		public string strEstado
		{
			get
			{
				return this._strEstado;
			}
			set
			{
				if ((this._strEstado != value))
				{
					this.OnstrEstadoChanging(value);
					this.SendPropertyChanging();
					this._strEstado = value;
					this.SendPropertyChanged("strEstado");
					this.OnstrEstadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_titulo", DbType="VarChar(MAX)")]
		public string titulo
		{
			get
			{
				return this._titulo;
			}
			set
			{
				if ((this._titulo != value))
				{
					this.OntituloChanging(value);
					this.SendPropertyChanging();
					this._titulo = value;
					this.SendPropertyChanged("titulo");
					this.OntituloChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mensaje", DbType="VarChar(MAX)")]
		public string mensaje
		{
			get
			{
				return this._mensaje;
			}
			set
			{
				if ((this._mensaje != value))
				{
					this.OnmensajeChanging(value);
					this.SendPropertyChanging();
					this._mensaje = value;
					this.SendPropertyChanged("mensaje");
					this.OnmensajeChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps the image out of the optimistic concurrency check that the other
		/// columns take part in by default. An update still fails if another column changed in the
		/// database since loading, but not if only the image did.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imagen", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary imagen
		{
			get
			{
				return this._imagen;
			}
			set
			{
				if ((this._imagen != value))
				{
					this.OnimagenChanging(value);
					this.SendPropertyChanging();
					this._imagen = value;
					this.SendPropertyChanged("imagen");
					this.OnimagenChanged();
				}
			}
		}
		
		/// <summary>
		/// The change tracker subscribes here so that it can snapshot an object before its first
		/// modification.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Virtual so that a derived class can intercept the notice. Nothing is raised when there
		/// are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing arguments, this allocates new arguments carrying the property
		/// name on each real change.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// These are optional hooks. Any hook with no implementing part is removed together with
        /// its calls and the evaluation of their arguments, so the setters pay nothing for unused
        /// hooks.
        /// </summary>
        partial void OnCreated();
        partial void OnintIDCasoChanging(int value);
        partial void OnintIDCasoChanged();
        partial void OnIdTipoCasoChanging(System.Nullable<int> value);
        partial void OnIdTipoCasoChanged();
        partial void OnstrNombreCasoChanging(string value);
        partial void OnstrNombreCasoChanged();
        partial void OnstrIdentificacionClienteChanging(string value);
        partial void OnstrIdentificacionClienteChanged();
        partial void OnIdentificacionEmpleadoChanging(string value);
        partial void OnIdentificacionEmpleadoChanged();
        partial void OnnombreEmpleadoChanging(string value);
        partial void OnnombreEmpleadoChanged();
        partial void OncdgimnasioChanging(System.Nullable<int> value);
        partial void OncdgimnasioChanged();
        partial void OnsucursalChanging(System.Nullable<int> value);
        partial void OnsucursalChanged();
        partial void OnfechaCreacionChanging(System.Nullable<System.DateTime> value);
        partial void OnfechaCreacionChanged();
        partial void OnstrEstadoChanging(string value);
        partial void OnstrEstadoChanged();
        partial void OntituloChanging(string value);
        partial void OntituloChanged();
        partial void OnmensajeChanging(string value);
        partial void OnmensajeChanged();
        partial void OnimagenChanging(System.Data.Linq.Binary value);
        partial void OnimagenChanged();
    }
}
#pragma warning restore 1591
