#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The Name must match the table and schema in the database, because LINQ to SQL builds every
	/// SELECT, INSERT, UPDATE and DELETE for this class against it.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_contrato")]
	public class gim_detalle_contrato : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single argument object is shared by every PropertyChanging event of every instance.
		/// Its property name is empty, so handlers learn that a change is coming but not which
		/// property it affects.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL reads and writes these backing fields directly through the Storage settings,
		/// so they hold exactly what the row held, with no setter logic applied.
		/// </summary>
		private int _dtcont_FKcontrato;
		
		/// <summary>
		/// This is a double because the column is Float, so it can't hold every large whole number
		/// exactly: 9007199254740993 would be stored as 9007199254740992.
		/// </summary>
		private double _dtcont_doc_cliente;
		
		private System.DateTime _dtcont_fecha_firma;
		
		/// <summary>
		/// Binary wraps a byte array, and null here stands for a database NULL, which the Image
		/// columns allow.
		/// </summary>
		private System.Data.Linq.Binary _dtcont_huella_cliente;
		
		private int _dtcont_numero_plan;
		
		private int _dtcont_tipo_plan;
		
		private int _dtcont_sucursal_plan;

		private int _cdgimnasio;
		
		private int _dtcont_fkdia_codigo;
		
		/// <summary>
		/// Nullable, so a NULL in the column stays distinct from false.
		/// </summary>
		private System.Nullable<bool> _bool_modificado_replica;
		
		private string _bits_replica;
		
		private string _dtcont_txtContrato;
		
		private System.Data.Linq.Binary _dtcont_firma_cliente;
		
		private System.Nullable<bool> _dtcont_firmado_acudiente;
		
		private System.Nullable<int> _dtcont_modificado;
		
		private int _dtcont_numcontrato;
		
		private System.Data.Linq.Binary _dtcont_huella_acudiente;
		
		private System.Data.Linq.Binary _dtcont_firma_acudiente;
		
		private string _dtcont_Id_Acudiente;
		
		private string _dtcont_Nombre_Acudiente;

		/// <summary>
		/// Every field starts at its default until assigned or loaded: 0 for the ints, null for
		/// strings and binaries, and DateTime.MinValue for dtcont_fecha_firma. Year 1 is below the
		/// SQL Server DateTime range, which starts at 1753, so that date must be set before an
		/// insert.
		/// </summary>
		public gim_detalle_contrato()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_FKcontrato", DbType="Int NOT NULL")]
		public int dtcont_FKcontrato
		{
			get
			{
				return this._dtcont_FKcontrato;
			}
			set
			{
				// The inequality guard keeps an assignment of the current value from raising
				// either event.
				if ((this._dtcont_FKcontrato != value))
				{
					// This must run before the assignment. A DataContext tracking this object
					// copies the original values when it hears this notification, and once the
					// field is overwritten the old value is gone.
					this.SendPropertyChanging();
					this._dtcont_FKcontrato = value;
					// The string must match the property name exactly, or listeners will be told
					// about a property that does not exist.
					this.SendPropertyChanged("dtcont_FKcontrato");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_doc_cliente", DbType="Float NOT NULL")]
		public double dtcont_doc_cliente
		{
			get
			{
				return this._dtcont_doc_cliente;
			}
			set
			{
				// Doubles compare by value, but NaN never equals itself, so assigning NaN over NaN
				// still raises both events.
				if ((this._dtcont_doc_cliente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_doc_cliente = value;
					this.SendPropertyChanged("dtcont_doc_cliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_fecha_firma", DbType="DateTime NOT NULL")]
		public System.DateTime dtcont_fecha_firma
		{
			get
			{
				return this._dtcont_fecha_firma;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and is not stored.
				if ((this._dtcont_fecha_firma != value))
				{
					this.SendPropertyChanging();
					this._dtcont_fecha_firma = value;
					this.SendPropertyChanged("dtcont_fecha_firma");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the WHERE clause that LINQ to SQL adds for
		/// optimistic concurrency. SQL Server cannot compare Image values in a WHERE clause.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_huella_cliente", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary dtcont_huella_cliente
		{
			get
			{
				return this._dtcont_huella_cliente;
			}
			set
			{
				// Binary defines its own inequality operator that compares contents, so a
				// different Binary instance with the same bytes counts as unchanged.
				if ((this._dtcont_huella_cliente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_huella_cliente = value;
					this.SendPropertyChanged("dtcont_huella_cliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_numero_plan", DbType="Int NOT NULL")]
		public int dtcont_numero_plan
		{
			get
			{
				return this._dtcont_numero_plan;
			}
			set
			{
				if ((this._dtcont_numero_plan != value))
				{
					this.SendPropertyChanging();
					this._dtcont_numero_plan = value;
					this.SendPropertyChanged("dtcont_numero_plan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_tipo_plan", DbType="Int NOT NULL")]
		public int dtcont_tipo_plan
		{
			get
			{
				return this._dtcont_tipo_plan;
			}
			set
			{
				if ((this._dtcont_tipo_plan != value))
				{
					this.SendPropertyChanging();
					this._dtcont_tipo_plan = value;
					this.SendPropertyChanged("dtcont_tipo_plan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_sucursal_plan", DbType="Int NOT NULL")]
		public int dtcont_sucursal_plan
		{
			get
			{
				return this._dtcont_sucursal_plan;
			}
			set
			{
				if ((this._dtcont_sucursal_plan != value))
				{
					this.SendPropertyChanging();
					this._dtcont_sucursal_plan = value;
					this.SendPropertyChanged("dtcont_sucursal_plan");
				}
			}
		}
		
		/// <summary>
		/// cdgimnasio and dtcont_numcontrato together form the primary key. LINQ to SQL uses the
		/// pair for object identity and to target UPDATE and DELETE, and it rejects a change to
		/// either one on an object it already tracks, so set both before inserting.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_fkdia_codigo", DbType="Int NOT NULL")]
		public int dtcont_fkdia_codigo
		{
			get
			{
				return this._dtcont_fkdia_codigo;
			}
			set
			{
				if ((this._dtcont_fkdia_codigo != value))
				{
					this.SendPropertyChanging();
					this._dtcont_fkdia_codigo = value;
					this.SendPropertyChanged("dtcont_fkdia_codigo");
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
		/// This column is nullable here, unlike bits_replica in the other notifying tables in this
		/// namespace.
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
				// Strings compare by value, so an equal string in a separate instance is not a
				// change. Null and the empty string do count as different.
				if ((this._bits_replica != value))
				{
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
        /// <summary>
        /// The NText column is kept out of the concurrency check for the same reason as the Image
        /// columns, since SQL Server cannot compare it in a WHERE clause either.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dtcont_txtContrato", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
		public string dtcont_txtContrato
		{
			get
			{
				return this._dtcont_txtContrato;
			}
			set
			{
				if ((this._dtcont_txtContrato != value))
				{
					this.SendPropertyChanging();
					this._dtcont_txtContrato = value;
					this.SendPropertyChanged("dtcont_txtContrato");
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dtcont_firma_cliente", DbType = "Image", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
		public System.Data.Linq.Binary dtcont_firma_cliente
		{
			get
			{
				return this._dtcont_firma_cliente;
			}
			set
			{
				if ((this._dtcont_firma_cliente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_firma_cliente = value;
					this.SendPropertyChanged("dtcont_firma_cliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_firmado_acudiente", DbType="Bit")]
		public System.Nullable<bool> dtcont_firmado_acudiente
		{
			get
			{
				return this._dtcont_firmado_acudiente;
			}
			set
			{
				if ((this._dtcont_firmado_acudiente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_firmado_acudiente = value;
					this.SendPropertyChanged("dtcont_firmado_acudiente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_modificado", DbType="Int")]
		public System.Nullable<int> dtcont_modificado
		{
			get
			{
				return this._dtcont_modificado;
			}
			set
			{
				if ((this._dtcont_modificado != value))
				{
					this.SendPropertyChanging();
					this._dtcont_modificado = value;
					this.SendPropertyChanged("dtcont_modificado");
				}
			}
		}
		
		/// <summary>
		/// This is the second half of the composite key with cdgimnasio; on its own it does not
		/// identify a row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_numcontrato", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int dtcont_numcontrato
		{
			get
			{
				return this._dtcont_numcontrato;
			}
			set
			{
				if ((this._dtcont_numcontrato != value))
				{
					this.SendPropertyChanging();
					this._dtcont_numcontrato = value;
					this.SendPropertyChanged("dtcont_numcontrato");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_huella_acudiente", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary dtcont_huella_acudiente
		{
			get
			{
				return this._dtcont_huella_acudiente;
			}
			set
			{
				if ((this._dtcont_huella_acudiente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_huella_acudiente = value;
					this.SendPropertyChanged("dtcont_huella_acudiente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_firma_acudiente", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary dtcont_firma_acudiente
		{
			get
			{
				return this._dtcont_firma_acudiente;
			}
			set
			{
				if ((this._dtcont_firma_acudiente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_firma_acudiente = value;
					this.SendPropertyChanged("dtcont_firma_acudiente");
				}
			}
		}
		
		/// <summary>
		/// With no DbType, LINQ to SQL takes the column type from string, and because string is a
		/// reference type, the mapping allows null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_Id_Acudiente")]
		public string dtcont_Id_Acudiente
		{
			get
			{
				return this._dtcont_Id_Acudiente;
			}
			set
			{
				if ((this._dtcont_Id_Acudiente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_Id_Acudiente = value;
					this.SendPropertyChanged("dtcont_Id_Acudiente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_Nombre_Acudiente")]
		public string dtcont_Nombre_Acudiente
		{
			get
			{
				return this._dtcont_Nombre_Acudiente;
			}
			set
			{
				if ((this._dtcont_Nombre_Acudiente != value))
				{
					this.SendPropertyChanging();
					this._dtcont_Nombre_Acudiente = value;
					this.SendPropertyChanged("dtcont_Nombre_Acudiente");
				}
			}
		}
		
		/// <summary>
		/// A DataContext that tracks this object subscribes here. The event fires with the shared
		/// empty-named arguments before any field changes.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Fires after the new value is stored and carries the property's name, for data binding
		/// and other listeners.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived type can intercept notifications. The null check skips the call
		/// when nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing side, this builds new arguments on every call, because each one
		/// carries a property name.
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
