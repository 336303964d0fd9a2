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
	/// Maps to dbo.gim_dian with a composite primary key of dia_codigo and cdgimnasio, so only the
	/// pair identifies a row. The DataContext uses that pair for its identity cache and for the
	/// WHERE clause of updates and deletes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_dian")]
	public class gim_dian : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// LINQ to SQL reads and writes these fields directly when it materializes rows, because
		/// each column names its field as Storage, so loading a row raises no change events. In a
		/// new instance the non-nullable fields start at 0 or false, and an insert sends those
		/// values if the caller never sets them.
		/// </summary>
		private int _dia_codigo;
		
		private int _dia_desde_numero;
		
		private int _dia_hasta_numero;
		
		private string _dia_resolucion;

		private int _dia_numero_inicio;

		private int _dia_numero_actual;
		
		private string _dia_prefijo;
		
		private string _dia_regimen;
		
		private bool _dia_iva;
		
		private int _dia_iva_por;
		
		private bool _dia_iva_incluido;
		
		/// <summary>
		/// Nullable fields like this one correspond to columns declared without NOT NULL, and a
		/// null here is written as SQL NULL.
		/// </summary>
		private System.Nullable<bool> _dia_imprimirresolucion;
		
		private string _dia_mensaje1;
		
		private string _dia_mensaje2;
		
		private string _dia_mensaje3;
		
		private System.Nullable<int> _dia_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _dia_bitventaonline;
		
		/// <summary>
		/// Backs a VarChar(50) NOT NULL column, so an insert that leaves this string null cannot
		/// succeed against the table.
		/// </summary>
		private string _bits_replica;
		
		private string _User;
		
		private string _ResolutionNumber;
		
		private System.Nullable<System.DateTime> _InitialDate;
		
		private System.Nullable<System.DateTime> _FinalDate;
		
		private string _InvoiceNumber;
		
		private string _tipoFacturaImpresion;

        /// <summary>
        /// Leaves every field at its type default: strings null, ints 0, bools false and nullables
        /// null. No events fire, because no setter runs.
        /// </summary>
        public gim_dian()
		{
		}
		
		/// <summary>
		/// This is one of the two key columns. Once an object is attached to a DataContext, LINQ to
		/// SQL treats key members as its identity and will not submit a changed key value, so
		/// moving a row to a new key means deleting it and inserting a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int dia_codigo
		{
			get
			{
				return this._dia_codigo;
			}
			set
			{
				// The comparison keeps a no-op set silent. For example, assigning 5 when the field
				// already holds 5 raises neither event, and the tracker does not mark the column
				// as modified.
				if ((this._dia_codigo != value))
				{
					// PropertyChanging has to fire before the field is overwritten, because the
					// tracker takes its snapshot of original values in that handler. Raising it
					// after the assignment would record the new value as the original.
					this.SendPropertyChanging();
					this._dia_codigo = value;
					// The string passed here has to match the property name exactly, because
					// listeners such as data-bound controls key their refresh on it.
					this.SendPropertyChanged("dia_codigo");
				}
			}
		}
		
		/// <summary>
		/// This NOT NULL int reads 0 on a new object until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_desde_numero", DbType="Int NOT NULL")]
		public int dia_desde_numero
		{
			get
			{
				return this._dia_desde_numero;
			}
			set
			{
				if ((this._dia_desde_numero != value))
				{
					this.SendPropertyChanging();
					this._dia_desde_numero = value;
					this.SendPropertyChanged("dia_desde_numero");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_hasta_numero", DbType="Int NOT NULL")]
		public int dia_hasta_numero
		{
			get
			{
				return this._dia_hasta_numero;
			}
			set
			{
				if ((this._dia_hasta_numero != value))
				{
					this.SendPropertyChanging();
					this._dia_hasta_numero = value;
					this.SendPropertyChanged("dia_hasta_numero");
				}
			}
		}
		
		/// <summary>
		/// String != compares contents ordinally, not references. Assigning an equal but distinct
		/// instance raises nothing, while a change of case, such as "abc" to "ABC", counts as a
		/// change. Nothing in this class checks the VarChar(500) length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_resolucion", DbType="VarChar(500)")]
		public string dia_resolucion
		{
			get
			{
				return this._dia_resolucion;
			}
			set
			{
				if ((this._dia_resolucion != value))
				{
					this.SendPropertyChanging();
					this._dia_resolucion = value;
					this.SendPropertyChanged("dia_resolucion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_numero_inicio", DbType="Int NOT NULL")]
		public int dia_numero_inicio
		{
			get
			{
				return this._dia_numero_inicio;
			}
			set
			{
				if ((this._dia_numero_inicio != value))
				{
					this.SendPropertyChanging();
					this._dia_numero_inicio = value;
					this.SendPropertyChanged("dia_numero_inicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_numero_actual", DbType="Int NOT NULL")]
		public int dia_numero_actual
		{
			get
			{
				return this._dia_numero_actual;
			}
			set
			{
				if ((this._dia_numero_actual != value))
				{
					this.SendPropertyChanging();
					this._dia_numero_actual = value;
					this.SendPropertyChanged("dia_numero_actual");
				}
			}
		}
		
		/// <summary>
		/// The VarChar(50) limit on this column is not enforced by the setter, so an over-long
		/// value is only rejected by the server during submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_prefijo", DbType="VarChar(50)")]
		public string dia_prefijo
		{
			get
			{
				return this._dia_prefijo;
			}
			set
			{
				if ((this._dia_prefijo != value))
				{
					this.SendPropertyChanging();
					this._dia_prefijo = value;
					this.SendPropertyChanged("dia_prefijo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_regimen", DbType="VarChar(500)")]
		public string dia_regimen
		{
			get
			{
				return this._dia_regimen;
			}
			set
			{
				if ((this._dia_regimen != value))
				{
					this.SendPropertyChanging();
					this._dia_regimen = value;
					this.SendPropertyChanged("dia_regimen");
				}
			}
		}
		
		/// <summary>
		/// A Bit NOT NULL column maps to a plain bool, which reads false on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_iva", DbType="Bit NOT NULL")]
		public bool dia_iva
		{
			get
			{
				return this._dia_iva;
			}
			set
			{
				if ((this._dia_iva != value))
				{
					this.SendPropertyChanging();
					this._dia_iva = value;
					this.SendPropertyChanged("dia_iva");
				}
			}
		}
		
		/// <summary>
		/// This int has no range check here, so any value, negative ones included, is accepted and
		/// sent as it is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_iva_por", DbType="Int NOT NULL")]
		public int dia_iva_por
		{
			get
			{
				return this._dia_iva_por;
			}
			set
			{
				if ((this._dia_iva_por != value))
				{
					this.SendPropertyChanging();
					this._dia_iva_por = value;
					this.SendPropertyChanged("dia_iva_por");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_iva_incluido", DbType="Bit NOT NULL")]
		public bool dia_iva_incluido
		{
			get
			{
				return this._dia_iva_incluido;
			}
			set
			{
				if ((this._dia_iva_incluido != value))
				{
					this.SendPropertyChanging();
					this._dia_iva_incluido = value;
					this.SendPropertyChanged("dia_iva_incluido");
				}
			}
		}
		
		/// <summary>
		/// A nullable Bit column gives the property three states: true, false and null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_imprimirresolucion", DbType="Bit")]
		public System.Nullable<bool> dia_imprimirresolucion
		{
			get
			{
				return this._dia_imprimirresolucion;
			}
			set
			{
				// Lifted != treats two nulls as equal and treats null against any value as
				// different. Going from null to false therefore raises both events, while null to
				// null raises none.
				if ((this._dia_imprimirresolucion != value))
				{
					this.SendPropertyChanging();
					this._dia_imprimirresolucion = value;
					this.SendPropertyChanged("dia_imprimirresolucion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_mensaje1", DbType="VarChar(200)")]
		public string dia_mensaje1
		{
			get
			{
				return this._dia_mensaje1;
			}
			set
			{
				if ((this._dia_mensaje1 != value))
				{
					this.SendPropertyChanging();
					this._dia_mensaje1 = value;
					this.SendPropertyChanged("dia_mensaje1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_mensaje2", DbType="VarChar(200)")]
		public string dia_mensaje2
		{
			get
			{
				return this._dia_mensaje2;
			}
			set
			{
				if ((this._dia_mensaje2 != value))
				{
					this.SendPropertyChanging();
					this._dia_mensaje2 = value;
					this.SendPropertyChanged("dia_mensaje2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_mensaje3", DbType="VarChar(200)")]
		public string dia_mensaje3
		{
			get
			{
				return this._dia_mensaje3;
			}
			set
			{
				if ((this._dia_mensaje3 != value))
				{
					this.SendPropertyChanging();
					this._dia_mensaje3 = value;
					this.SendPropertyChanged("dia_mensaje3");
				}
			}
		}
		
		/// <summary>
		/// A nullable Int column; null and 0 are distinct values here, and switching between them
		/// raises events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_modificado", DbType="Int")]
		public System.Nullable<int> dia_modificado
		{
			get
			{
				return this._dia_modificado;
			}
			set
			{
				// The comparison on Nullable<int> is lifted, so 0 against null counts as a change
				// and 3 against 3 does not.
				if ((this._dia_modificado != value))
				{
					this.SendPropertyChanging();
					this._dia_modificado = value;
					this.SendPropertyChanged("dia_modificado");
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
		/// This is the second key column, paired with dia_codigo. Changing it on a tracked object
		/// runs into the same identity rule as the other key.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia_bitventaonline", DbType="Bit")]
		public System.Nullable<bool> dia_bitventaonline
		{
			get
			{
				return this._dia_bitventaonline;
			}
			set
			{
				if ((this._dia_bitventaonline != value))
				{
					this.SendPropertyChanging();
					this._dia_bitventaonline = value;
					this.SendPropertyChanged("dia_bitventaonline");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false declares the property non-nullable in the mapping, which matches the NOT
		/// NULL on the column.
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
		
		/// <summary>
		/// [User] is bracketed because USER is a reserved word in T-SQL. The brackets make the
		/// generated SQL quote the column name, while the property keeps the plain name User.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_User", Name="[User]", DbType="VarChar(MAX)")]
		public string User
		{
			get
			{
				return this._User;
			}
			set
			{
				if ((this._User != value))
				{
					this.SendPropertyChanging();
					this._User = value;
					this.SendPropertyChanged("User");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResolutionNumber", DbType="VarChar(MAX)")]
		public string ResolutionNumber
		{
			get
			{
				return this._ResolutionNumber;
			}
			set
			{
				if ((this._ResolutionNumber != value))
				{
					this.SendPropertyChanging();
					this._ResolutionNumber = value;
					this.SendPropertyChanged("ResolutionNumber");
				}
			}
		}
		
		/// <summary>
		/// Maps to a nullable SQL datetime column. That type stores time in steps of roughly 3 ms,
		/// so a value can come back rounded after a save and reload.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> InitialDate
		{
			get
			{
				return this._InitialDate;
			}
			set
			{
				// DateTime equality compares only ticks and ignores Kind. Replacing a Local value
				// with a Utc value of the same ticks raises no events and is not saved, while two
				// values one tick apart do count as a change.
				if ((this._InitialDate != value))
				{
					this.SendPropertyChanging();
					this._InitialDate = value;
					this.SendPropertyChanged("InitialDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FinalDate
		{
			get
			{
				return this._FinalDate;
			}
			set
			{
				if ((this._FinalDate != value))
				{
					this.SendPropertyChanging();
					this._FinalDate = value;
					this.SendPropertyChanged("FinalDate");
				}
			}
		}
		
		/// <summary>
		/// Unlike ResolutionNumber, which is VarChar(MAX), this string column is limited to
		/// VarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="VarChar(50)")]
		public string InvoiceNumber
		{
			get
			{
				return this._InvoiceNumber;
			}
			set
			{
				if ((this._InvoiceNumber != value))
				{
					this.SendPropertyChanging();
					this._InvoiceNumber = value;
					this.SendPropertyChanged("InvoiceNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipoFacturaImpresion", DbType="VarChar(MAX)")]
		public string tipoFacturaImpresion
		{
			get
			{
				return this._tipoFacturaImpresion;
			}
			set
			{
				if ((this._tipoFacturaImpresion != value))
				{
					this.SendPropertyChanging();
					this._tipoFacturaImpresion = value;
					this.SendPropertyChanged("tipoFacturaImpresion");
				}
			}
		}

        /// <summary>
        /// Both events start with no subscribers. The DataContext attaches to PropertyChanging when
        /// it begins tracking an instance, and UI binding may attach to PropertyChanged.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with a shared argument whose PropertyName is empty, so a
        /// listener learns that some property is about to change but not which one. Because the
        /// method is virtual, a derived class can override it to add work before every change.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((PropertyChanging != null)) {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
		/// <summary>
		/// Unlike the changing path, this allocates a new argument on each call so that it can
		/// carry the specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
            if ((PropertyChanged != null)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// One instance is shared by every object of this class and created once when the type
        /// initializes, which avoids an allocation on each setter call.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
	
	/// <summary>
	/// Maps to dbo.ConfiguracionPTSIIGO with a single database-generated key. Here cdgimnasio is an
	/// ordinary NOT NULL column rather than part of the key, so the mapping itself allows several
	/// rows with one cdgimnasio value.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConfiguracionPTSIIGO")]
	public class ConfiguracionPTSIIGO : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _ConfiguracionID;
		
		private int _cdgimnasio;
		
		/// <summary>
		/// These Int columns are nullable, so null and 0 are separate states that the setters
		/// compare as different.
		/// </summary>
		private System.Nullable<int> _DocCode;
		
		private string _TaxAddName;
		
		private System.Nullable<int> _TaxAddId;
		
		private string _TaxDiscountName;
		
		private System.Nullable<int> _TaxDiscountId;
		
		private System.Nullable<int> _gim_empresasID;

        public ConfiguracionPTSIIGO()
		{
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements, and AutoSync.OnInsert copies
		/// the identity value assigned by the server back into the field after the insert. Before
		/// SubmitChanges, a new object reads 0 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfiguracionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConfiguracionID
		{
			get
			{
				return this._ConfiguracionID;
			}
			set
			{
				if ((this._ConfiguracionID != value))
				{
					this.SendPropertyChanging();
					this._ConfiguracionID = value;
					this.SendPropertyChanged("ConfiguracionID");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocCode", DbType="Int")]
		public System.Nullable<int> DocCode
		{
			get
			{
				return this._DocCode;
			}
			set
			{
				if ((this._DocCode != value))
				{
					this.SendPropertyChanging();
					this._DocCode = value;
					this.SendPropertyChanged("DocCode");
				}
			}
		}
		
		/// <summary>
		/// Each of these names is stored independently of its paired id column, and the class does
		/// not keep the two in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxAddName", DbType="VarChar(50)")]
		public string TaxAddName
		{
			get
			{
				return this._TaxAddName;
			}
			set
			{
				if ((this._TaxAddName != value))
				{
					this.SendPropertyChanging();
					this._TaxAddName = value;
					this.SendPropertyChanged("TaxAddName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxAddId", DbType="Int")]
		public System.Nullable<int> TaxAddId
		{
			get
			{
				return this._TaxAddId;
			}
			set
			{
				if ((this._TaxAddId != value))
				{
					this.SendPropertyChanging();
					this._TaxAddId = value;
					this.SendPropertyChanged("TaxAddId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxDiscountName", DbType="VarChar(50)")]
		public string TaxDiscountName
		{
			get
			{
				return this._TaxDiscountName;
			}
			set
			{
				if ((this._TaxDiscountName != value))
				{
					this.SendPropertyChanging();
					this._TaxDiscountName = value;
					this.SendPropertyChanged("TaxDiscountName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxDiscountId", DbType="Int")]
		public System.Nullable<int> TaxDiscountId
		{
			get
			{
				return this._TaxDiscountId;
			}
			set
			{
				if ((this._TaxDiscountId != value))
				{
					this.SendPropertyChanging();
					this._TaxDiscountId = value;
					this.SendPropertyChanged("TaxDiscountId");
				}
			}
		}
		
		/// <summary>
		/// This nullable int is a plain column; no association attribute links it to another class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gim_empresasID", DbType="Int")]
		public System.Nullable<int> gim_empresasID
		{
			get
			{
				return this._gim_empresasID;
			}
			set
			{
				if ((this._gim_empresasID != value))
				{
					this.SendPropertyChanging();
					this._gim_empresasID = value;
					this.SendPropertyChanged("gim_empresasID");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging() {
            if ((PropertyChanging != null)) {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
		protected virtual void SendPropertyChanged(String propertyName) {
            if ((PropertyChanged != null)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
	
	/// <summary>
	/// Maps to dbo.gim_ConfigCodigo_Nota_Creditos. The key is Codigo plus cdgimnasio, while Id is
	/// an identity column outside the key, so lookups by identity use the pair and not Id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ConfigCodigo_Nota_Creditos")]
	public class gim_ConfigCodigo_Nota_Creditos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private int _Codigo;
		
		private int _cdgimnasio;
		
		private string _NombreNumeracion;
		
		/// <summary>
		/// These three NOT NULL ints are independent in this class. Nothing here orders or bounds
		/// them against each other, so any combination is saved as given.
		/// </summary>
		private int _NumeroInicialNC;
		
		private int _NumeroFinalNC;
		
		private int _NumeroActualNC;
		
		private System.Nullable<bool> _bitEstado;
		
		private System.Nullable<System.DateTime> _FECHA;

        public gim_ConfigCodigo_Nota_Creditos()
		{
		}
		
		/// <summary>
		/// AutoSync.Always refreshes this field from the database after both inserts and updates.
		/// Because the column is generated by the server, LINQ to SQL does not write it, so a value
		/// set in code raises events but does not reach the table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Together with cdgimnasio, this column forms the composite key that the DataContext uses
		/// as the object's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				if ((this._Codigo != value))
				{
					this.SendPropertyChanging();
					this._Codigo = value;
					this.SendPropertyChanged("Codigo");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NombreNumeracion", DbType="VarChar(MAX)")]
		public string NombreNumeracion
		{
			get
			{
				return this._NombreNumeracion;
			}
			set
			{
				if ((this._NombreNumeracion != value))
				{
					this.SendPropertyChanging();
					this._NombreNumeracion = value;
					this.SendPropertyChanged("NombreNumeracion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroInicialNC", DbType="Int NOT NULL")]
		public int NumeroInicialNC
		{
			get
			{
				return this._NumeroInicialNC;
			}
			set
			{
				if ((this._NumeroInicialNC != value))
				{
					this.SendPropertyChanging();
					this._NumeroInicialNC = value;
					this.SendPropertyChanged("NumeroInicialNC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroFinalNC", DbType="Int NOT NULL")]
		public int NumeroFinalNC
		{
			get
			{
				return this._NumeroFinalNC;
			}
			set
			{
				if ((this._NumeroFinalNC != value))
				{
					this.SendPropertyChanging();
					this._NumeroFinalNC = value;
					this.SendPropertyChanged("NumeroFinalNC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroActualNC", DbType="Int NOT NULL")]
		public int NumeroActualNC
		{
			get
			{
				return this._NumeroActualNC;
			}
			set
			{
				if ((this._NumeroActualNC != value))
				{
					this.SendPropertyChanging();
					this._NumeroActualNC = value;
					this.SendPropertyChanged("NumeroActualNC");
				}
			}
		}
		
		/// <summary>
		/// A nullable bit gives this flag three states, and a new object starts at null rather than
		/// false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit")]
		public System.Nullable<bool> bitEstado
		{
			get
			{
				return this._bitEstado;
			}
			set
			{
				if ((this._bitEstado != value))
				{
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
				}
			}
		}
		
		/// <summary>
		/// The same datetime rules apply here: equality ignores Kind, and SQL datetime rounds to
		/// steps of roughly 3 ms.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FECHA", DbType="DateTime")]
		public System.Nullable<System.DateTime> FECHA
		{
			get
			{
				return this._FECHA;
			}
			set
			{
				if ((this._FECHA != value))
				{
					this.SendPropertyChanging();
					this._FECHA = value;
					this.SendPropertyChanged("FECHA");
				}
			}
		}

        /// <summary>
        /// These events have no listeners until a DataContext or binding attaches them.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The argument is shared and its name is empty, so listeners see that a change is coming
        /// but not which property it affects.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((PropertyChanging != null)) {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
		protected virtual void SendPropertyChanged(String propertyName) {
            if ((PropertyChanged != null)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single static instance serves all objects of this class.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
	
	/// <summary>
	/// Maps to dbo.gim_terminos_sistema, a three-column table keyed by a database-generated id.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_terminos_sistema")]
	public class gim_terminos_sistema : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _id;
		
		private string _descripcion;
		
		private System.Nullable<System.DateTime> _fecha;

        public gim_terminos_sistema()
		{
		}
		
		/// <summary>
		/// The server assigns this identity on insert, and AutoSync.OnInsert reads it back, so a
		/// new object holds 0 until SubmitChanges completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// Limited to VarChar(100) at the database. Null is allowed, because the column has no NOT
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion", DbType="VarChar(100)")]
		public string descripcion
		{
			get
			{
				return this._descripcion;
			}
			set
			{
				if ((this._descripcion != value))
				{
					this.SendPropertyChanging();
					this._descripcion = value;
					this.SendPropertyChanged("descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha
		{
			get
			{
				return this._fecha;
			}
			set
			{
				if ((this._fecha != value))
				{
					this.SendPropertyChanging();
					this._fecha = value;
					this.SendPropertyChanged("fecha");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging() {
            if ((PropertyChanging != null)) {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
		protected virtual void SendPropertyChanged(String propertyName) {
            if ((PropertyChanged != null)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
	
	/// <summary>
	/// Maps to dbo.gim_terminos_sistema_reemplazo. No association attribute is declared, so
	/// fkTerminoSistema is a plain int with no navigation property, and any join to another table
	/// is written by the caller.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_terminos_sistema_reemplazo")]
	public class gim_terminos_sistema_reemplazo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _id;
		
		/// <summary>
		/// This NOT NULL int defaults to 0 on a new object. The class itself does not check that it
		/// refers to an existing row.
		/// </summary>
		private int _fkTerminoSistema;
		
		private int _cdgimnasio;
		
		private string _descripcion;
		
		/// <summary>
		/// A nullable bit, so estado is three-valued: an object loaded with NULL reads null, not
		/// false.
		/// </summary>
		private System.Nullable<bool> _estado;
		
		private System.Nullable<System.DateTime> _fecha;

        public gim_terminos_sistema_reemplazo()
		{
		}
		
		/// <summary>
		/// The key is generated by the server and synced back only on insert. Later updates do not
		/// re-read it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkTerminoSistema", DbType="Int NOT NULL")]
		public int fkTerminoSistema
		{
			get
			{
				return this._fkTerminoSistema;
			}
			set
			{
				if ((this._fkTerminoSistema != value))
				{
					this.SendPropertyChanging();
					this._fkTerminoSistema = value;
					this.SendPropertyChanged("fkTerminoSistema");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descripcion", DbType="VarChar(100)")]
		public string descripcion
		{
			get
			{
				return this._descripcion;
			}
			set
			{
				if ((this._descripcion != value))
				{
					this.SendPropertyChanging();
					this._descripcion = value;
					this.SendPropertyChanged("descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit")]
		public System.Nullable<bool> estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha
		{
			get
			{
				return this._fecha;
			}
			set
			{
				// Nullable<DateTime> comparison treats null to null as no change and null to any
				// date as a change. Between two dates, only the ticks are compared.
				if ((this._fecha != value))
				{
					this.SendPropertyChanging();
					this._fecha = value;
					this.SendPropertyChanged("fecha");
				}
			}
		}

        /// <summary>
        /// The DataContext subscribes to PropertyChanging when the object becomes tracked, and UI
        /// bindings subscribe to PropertyChanged.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Fires with the shared empty-named argument before any field is assigned, which lets the
        /// tracker copy the original values first.
        /// </summary>
        protected virtual void SendPropertyChanging() {
            if ((PropertyChanging != null)) {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }
		
		/// <summary>
		/// Each call builds fresh event arguments that name the property, so handlers can react to
		/// the specific column that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
            if ((PropertyChanged != null)) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Allocated once per type and reused for every changing notification from any instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
#pragma warning restore 1591
