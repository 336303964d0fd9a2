/*
 * Maps rows of the dbo.gim_congelacion_solicitud table to objects through LINQ to SQL attribute
 * mapping, with one property per column backed by a private field. LINQ to SQL fills the backing
 * fields named in each Storage setting directly when it loads a row. Code that assigns a property
 * goes through the setter instead. Each setter compares the new value with the stored one and,
 * only when they differ, raises PropertyChanging, stores the value, then raises PropertyChanged
 * with the property's name, so a tracking DataContext or bound UI learns of the change in that
 * order.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The table name here must match the database object exactly, because LINQ to SQL builds its
	/// SELECT, INSERT and UPDATE statements from it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_congelacion_solicitud")]
	public class gim_congelacion_solicitud : INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// Holds the identity key; it stays 0 on a new object until an insert is submitted and the
        /// database value is synced back.
        /// </summary>
        private int _CongelacionSolicitudId;
        
        private string _ClienteIdentificacion;
        
        /// <summary>
        /// Nullable date fields map to Date columns, so null means the column is NULL rather than a
        /// default date.
        /// </summary>
        private System.Nullable<System.DateTime> _FechaRegistro;
        
        private System.Nullable<System.DateTime> _FechaCongelacionDesde;
        
        private System.Nullable<System.DateTime> _FechaCongelacionHasta;

        private string _DocumentoSoporteURL;

        private System.Nullable<int> _PlanId;
        
        private System.Nullable<int> _SucursalId;
        
        private string _MensajeCliente;
        
        /// <summary>
        /// A nullable flag mapped to a Bit column has three states: null when the column is NULL,
        /// true, or false.
        /// </summary>
        private System.Nullable<bool> _esAprobada;
        
        private System.Nullable<int> _EmpleadoId;
        
        private System.Nullable<System.DateTime> _FechaGestionEmpleado;
        
        private string _ObservacionGestionEmpleado;
        
        private System.Nullable<bool> _estaPendienteActivacion;

        private System.Nullable<System.DateTime> _FechaActivacion;
        
        private System.Nullable<int> _cdgimnasio;
        
        private System.Nullable<int> _num_fac;
        
        private string _tipo_fac;
        
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create the object before it fills
		/// the backing fields from a row.
		/// </summary>
		public gim_congelacion_solicitud()
		{
		}

		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements, and AutoSync.OnInsert reads
		/// the generated identity back into the field after the insert. Any value assigned here
		/// before inserting is not sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CongelacionSolicitudId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CongelacionSolicitudId
		{
			get
			{
				return this._CongelacionSolicitudId;
			}
			set
			{
				// The setter raises no events when the value is unchanged, so reassigning the
				// loaded key does not mark the object as modified.
				if ((this._CongelacionSolicitudId != value))
				{
					this.SendPropertyChanging();
					this._CongelacionSolicitudId = value;
					this.SendPropertyChanged("CongelacionSolicitudId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClienteIdentificacion", DbType="VarChar(MAX)")]
		public string ClienteIdentificacion
		{
			get
			{
				return this._ClienteIdentificacion;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string from another
				// source raises no events. Null and the empty string count as different.
				if ((this._ClienteIdentificacion != value))
				{
					this.SendPropertyChanging();
					this._ClienteIdentificacion = value;
					this.SendPropertyChanged("ClienteIdentificacion");
				}
			}
		}
		
		/// <summary>
		/// DbType Date stores only the calendar date in SQL Server, so any time-of-day part of the
		/// DateTime is lost on save and comes back as midnight.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaRegistro", DbType="Date")]
		public System.Nullable<System.DateTime> FechaRegistro
		{
			get
			{
				return this._FechaRegistro;
			}
			set
			{
				// Nullable comparison treats two nulls as equal and null against any date as
				// different. Clearing an already-null date is therefore a no-op, while setting a
				// first date raises both events.
				if ((this._FechaRegistro != value))
				{
					this.SendPropertyChanging();
					this._FechaRegistro = value;
					this.SendPropertyChanged("FechaRegistro");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCongelacionDesde", DbType="Date")]
		public System.Nullable<System.DateTime> FechaCongelacionDesde
		{
			get
			{
				return this._FechaCongelacionDesde;
			}
			set
			{
				if ((this._FechaCongelacionDesde != value))
				{
					this.SendPropertyChanging();
					this._FechaCongelacionDesde = value;
					this.SendPropertyChanged("FechaCongelacionDesde");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCongelacionHasta", DbType="Date")]
		public System.Nullable<System.DateTime> FechaCongelacionHasta
		{
			get
			{
				return this._FechaCongelacionHasta;
			}
			set
			{
				if ((this._FechaCongelacionHasta != value))
				{
					this.SendPropertyChanging();
					this._FechaCongelacionHasta = value;
					this.SendPropertyChanged("FechaCongelacionHasta");
				}
			}
		}

        /// <summary>
        /// This is a VarChar(MAX) column holding a plain string; the class does no format checking
        /// on it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DocumentoSoporteURL", DbType = "VarChar(MAX)")]
        public string DocumentoSoporteURL
        {
            get
            {
                return this._DocumentoSoporteURL;
            }
            set
            {
                if ((this._DocumentoSoporteURL != value))
                {
                    this.SendPropertyChanging();
                    this._DocumentoSoporteURL = value;
                    this.SendPropertyChanged("DocumentoSoporteURL");
                }
            }
        }
        
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlanId", DbType="Int")]
		public System.Nullable<int> PlanId
		{
			get
			{
				return this._PlanId;
			}
			set
			{
				if ((this._PlanId != value))
				{
					this.SendPropertyChanging();
					this._PlanId = value;
					this.SendPropertyChanged("PlanId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SucursalId", DbType="Int")]
		public System.Nullable<int> SucursalId
		{
			get
			{
				return this._SucursalId;
			}
			set
			{
				if ((this._SucursalId != value))
				{
					this.SendPropertyChanging();
					this._SucursalId = value;
					this.SendPropertyChanged("SucursalId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MensajeCliente", DbType="VarChar(MAX)")]
		public string MensajeCliente
		{
			get
			{
				return this._MensajeCliente;
			}
			set
			{
				if ((this._MensajeCliente != value))
				{
					this.SendPropertyChanging();
					this._MensajeCliente = value;
					this.SendPropertyChanged("MensajeCliente");
				}
			}
		}
		
		/// <summary>
		/// Because this property is nullable, false and null are distinct. For example, moving from
		/// null to false makes null != false true, so both events fire and the change is persisted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_esAprobada", DbType="Bit")]
		public System.Nullable<bool> esAprobada
		{
			get
			{
				return this._esAprobada;
			}
			set
			{
				if ((this._esAprobada != value))
				{
					this.SendPropertyChanging();
					this._esAprobada = value;
					this.SendPropertyChanged("esAprobada");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmpleadoId", DbType="Int")]
		public System.Nullable<int> EmpleadoId
		{
			get
			{
				return this._EmpleadoId;
			}
			set
			{
				if ((this._EmpleadoId != value))
				{
					this.SendPropertyChanging();
					this._EmpleadoId = value;
					this.SendPropertyChanged("EmpleadoId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaGestionEmpleado", DbType="Date")]
		public System.Nullable<System.DateTime> FechaGestionEmpleado
		{
			get
			{
				return this._FechaGestionEmpleado;
			}
			set
			{
				if ((this._FechaGestionEmpleado != value))
				{
					this.SendPropertyChanging();
					this._FechaGestionEmpleado = value;
					this.SendPropertyChanged("FechaGestionEmpleado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ObservacionGestionEmpleado", DbType="VarChar(MAX)")]
		public string ObservacionGestionEmpleado
		{
			get
			{
				return this._ObservacionGestionEmpleado;
			}
			set
			{
				if ((this._ObservacionGestionEmpleado != value))
				{
					this.SendPropertyChanging();
					this._ObservacionGestionEmpleado = value;
					this.SendPropertyChanged("ObservacionGestionEmpleado");
				}
			}
		}
		
		/// <summary>
		/// Mapped to a nullable Bit like esAprobada, so a NULL in the database reads back as null,
		/// not false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estaPendienteActivacion", DbType="Bit")]
		public System.Nullable<bool> estaPendienteActivacion
		{
			get
			{
				return this._estaPendienteActivacion;
			}
			set
			{
				if ((this._estaPendienteActivacion != value))
				{
					this.SendPropertyChanging();
					this._estaPendienteActivacion = value;
					this.SendPropertyChanged("estaPendienteActivacion");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FechaActivacion", DbType = "Date")]
        public System.Nullable<System.DateTime> FechaActivacion
        {
            get
            {
                return this._FechaActivacion;
            }
            set
            {
                if ((this._FechaActivacion != value))
                {
                    this.SendPropertyChanging();
                    this._FechaActivacion = value;
                    this.SendPropertyChanged("FechaActivacion");
                }
            }
        }
        
		/// <summary>
		/// cdgimnasio, num_fac and tipo_fac are plain nullable or string columns, stored exactly as
		/// assigned with no checks between them.
		/// </summary>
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_num_fac", DbType="Int")]
		public System.Nullable<int> num_fac
		{
			get
			{
				return this._num_fac;
			}
			set
			{
				if ((this._num_fac != value))
				{
					this.SendPropertyChanging();
					this._num_fac = value;
					this.SendPropertyChanged("num_fac");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipo_fac", DbType="VarChar(MAX)")]
		public string tipo_fac
		{
			get
			{
				return this._tipo_fac;
			}
			set
			{
				if ((this._tipo_fac != value))
				{
					this.SendPropertyChanging();
					this._tipo_fac = value;
					this.SendPropertyChanged("tipo_fac");
				}
			}
		}
		
		/// <summary>
		/// A DataContext that tracks this object subscribes here, which lets it record the object's
		/// state just before a setter overwrites a field.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the backing field changes, so subscribers still see the old value. It
		/// passes one shared args instance instead of the property name, and subscribers must not
		/// rely on it to identify the property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field is assigned and carries the property name passed by the setter. A
		/// misspelled name here would notify the wrong property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// This single static instance is reused for every changing notification on every object,
        /// so no new args object is created on each set.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
