/*
 * Maps dbo.PEL_CobroCuenta rows for LINQ to SQL: a database-generated key cc_intId, NOT NULL
 * integer, bit and DateTime columns, nullable NVarChar(MAX) text columns, and a foreign key
 * Id_CobroRecDebito that points at PEL_CobroRecuDebito.crd_intId. Every plain setter skips
 * unchanged values, then runs its partial Changing hook, PropertyChanging, the field write,
 * PropertyChanged and its partial Changed hook in that order. Id_CobroRecDebito and the
 * PEL_CobroRecuDebito reference share one field, so the reference setter keeps the key and the
 * parent's PEL_CobroCuenta collection in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PEL_CobroCuenta")]
	public partial class PEL_CobroCuenta : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance serves all PropertyChanging events; its empty name tells listeners a change
		/// is coming without naming the member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Written both by its own setter and directly by the PEL_CobroRecuDebito setter, which
		/// copies crd_intId here or resets it to 0.
		/// </summary>
		private int _Id_CobroRecDebito;
		
		private bool _cc_bitUsada;
		
		private string _cc_checksum;
		
		private string _cc_descripcion;
		
		private System.DateTime _cc_fecha;
		
		private string _cc_Identificador;
		
		private int _cc_intId;
		
		private string _cc_LlaveMD5;
		
		private string _cc_LlaveTransaccional;
		
		private string _cc_strReferencia;
		
		private int _cdgimnasio;
		
		private int _Id_cuenta;
		
		private int _Id_Estado;
		
		/// <summary>
		/// Holds the loaded or assigned parent; its HasLoadedOrAssignedValue flag decides whether
		/// the raw key may still be set.
		/// </summary>
		private EntityRef<PEL_CobroRecuDebito> _PEL_CobroRecuDebito;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnId_CobroRecDebitoChanging(int value);
    partial void OnId_CobroRecDebitoChanged();
    partial void Oncc_bitUsadaChanging(bool value);
    partial void Oncc_bitUsadaChanged();
    partial void Oncc_checksumChanging(string value);
    partial void Oncc_checksumChanged();
    partial void Oncc_descripcionChanging(string value);
    partial void Oncc_descripcionChanged();
    partial void Oncc_fechaChanging(System.DateTime value);
    partial void Oncc_fechaChanged();
    partial void Oncc_IdentificadorChanging(string value);
    partial void Oncc_IdentificadorChanged();
    partial void Oncc_intIdChanging(int value);
    partial void Oncc_intIdChanged();
    partial void Oncc_LlaveMD5Changing(string value);
    partial void Oncc_LlaveMD5Changed();
    partial void Oncc_LlaveTransaccionalChanging(string value);
    partial void Oncc_LlaveTransaccionalChanged();
    partial void Oncc_strReferenciaChanging(string value);
    partial void Oncc_strReferenciaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnId_cuentaChanging(int value);
    partial void OnId_cuentaChanged();
    partial void OnId_EstadoChanging(int value);
    partial void OnId_EstadoChanged();
    #endregion
		
		/// <summary>
		/// The reference starts unloaded and unassigned, so until a parent is attached
		/// Id_CobroRecDebito can be set directly; OnCreated then runs any partial initialisation,
		/// doing nothing if no other part implements it.
		/// </summary>
		public PEL_CobroCuenta()
		{
			this._PEL_CobroRecuDebito = default(EntityRef<PEL_CobroRecuDebito>);
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the private field, so LINQ to SQL fills it directly when reading rows and
		/// no setter, hook or event runs during loading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id_CobroRecDebito", DbType="Int NOT NULL")]
		public int Id_CobroRecDebito
		{
			get
			{
				return this._Id_CobroRecDebito;
			}
			set
			{
				if ((this._Id_CobroRecDebito != value))
				{
					// With a parent attached, a differing key throws
					// ForeignKeyReferenceAlreadyHasValueException before any hook or event,
					// leaving the object unchanged.
					if (this._PEL_CobroRecuDebito.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnId_CobroRecDebitoChanging(value);
					this.SendPropertyChanging();
					this._Id_CobroRecDebito = value;
					this.SendPropertyChanged("Id_CobroRecDebito");
					this.OnId_CobroRecDebitoChanged();
				}
			}
		}
		
		/// <summary>
		/// Starts false in a new object and is written as 0 unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_bitUsada", DbType="Bit NOT NULL")]
		public bool cc_bitUsada
		{
			get
			{
				return this._cc_bitUsada;
			}
			set
			{
				if ((this._cc_bitUsada != value))
				{
					this.Oncc_bitUsadaChanging(value);
					this.SendPropertyChanging();
					this._cc_bitUsada = value;
					this.SendPropertyChanged("cc_bitUsada");
					this.Oncc_bitUsadaChanged();
				}
			}
		}
		
		/// <summary>
		/// String != compares content, so assigning equal text raises nothing, while null and the
		/// empty string count as different and do raise both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_checksum", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_descripcion", DbType="NVarChar(MAX)")]
		public string cc_descripcion
		{
			get
			{
				return this._cc_descripcion;
			}
			set
			{
				if ((this._cc_descripcion != value))
				{
					this.Oncc_descripcionChanging(value);
					this.SendPropertyChanging();
					this._cc_descripcion = value;
					this.SendPropertyChanged("cc_descripcion");
					this.Oncc_descripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// Left unset, this holds DateTime.MinValue, which is below the range the SQL Server
		/// datetime type accepts, so an insert needs a real value here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_fecha", DbType="DateTime NOT NULL")]
		public System.DateTime cc_fecha
		{
			get
			{
				return this._cc_fecha;
			}
			set
			{
				if ((this._cc_fecha != value))
				{
					this.Oncc_fechaChanging(value);
					this.SendPropertyChanging();
					this._cc_fecha = value;
					this.SendPropertyChanged("cc_fecha");
					this.Oncc_fechaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_Identificador", DbType="NVarChar(MAX)")]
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
		/// Generated by the database on insert and read back by AutoSync.OnInsert; a new object
		/// holds 0 until SubmitChanges inserts it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cc_intId
		{
			get
			{
				return this._cc_intId;
			}
			set
			{
				if ((this._cc_intId != value))
				{
					this.Oncc_intIdChanging(value);
					this.SendPropertyChanging();
					this._cc_intId = value;
					this.SendPropertyChanged("cc_intId");
					this.Oncc_intIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_LlaveMD5", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_LlaveTransaccional", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cc_strReferencia", DbType="NVarChar(MAX)")]
		public string cc_strReferencia
		{
			get
			{
				return this._cc_strReferencia;
			}
			set
			{
				if ((this._cc_strReferencia != value))
				{
					this.Oncc_strReferenciaChanging(value);
					this.SendPropertyChanging();
					this._cc_strReferencia = value;
					this.SendPropertyChanged("cc_strReferencia");
					this.Oncc_strReferenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain NOT NULL integer with no association, so no other entity is checked against it
		/// here.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id_cuenta", DbType="Int NOT NULL")]
		public int Id_cuenta
		{
			get
			{
				return this._Id_cuenta;
			}
			set
			{
				if ((this._Id_cuenta != value))
				{
					this.OnId_cuentaChanging(value);
					this.SendPropertyChanging();
					this._Id_cuenta = value;
					this.SendPropertyChanged("Id_cuenta");
					this.OnId_cuentaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id_Estado", DbType="Int NOT NULL")]
		public int Id_Estado
		{
			get
			{
				return this._Id_Estado;
			}
			set
			{
				if ((this._Id_Estado != value))
				{
					this.OnId_EstadoChanging(value);
					this.SendPropertyChanging();
					this._Id_Estado = value;
					this.SendPropertyChanged("Id_Estado");
					this.OnId_EstadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Links ThisKey Id_CobroRecDebito to OtherKey crd_intId; IsForeignKey marks this side as
		/// the child that holds the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PEL_CobroRecuDebito_PEL_CobroCuenta", Storage="_PEL_CobroRecuDebito", ThisKey="Id_CobroRecDebito", OtherKey="crd_intId", IsForeignKey=true)]
		public PEL_CobroRecuDebito PEL_CobroRecuDebito
		{
			get
			{
				return this._PEL_CobroRecuDebito.Entity;
			}
			set
			{
				PEL_CobroRecuDebito previousValue = this._PEL_CobroRecuDebito.Entity;
				// Proceeds on a different parent or when the reference was never loaded or
				// assigned, so even a first assignment of null marks it assigned and blocks later
				// direct key writes.
				if (((previousValue != value) 
							|| (this._PEL_CobroRecuDebito.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first means that if removal from the old parent's
						// collection calls back into this setter with null, the guard above finds
						// nothing to do and the call ends.
						this._PEL_CobroRecuDebito.Entity = null;
						previousValue.PEL_CobroCuenta.Remove(this);
					}
					this._PEL_CobroRecuDebito.Entity = value;
					if ((value != null))
					{
						value.PEL_CobroCuenta.Add(this);
						// Copies the parent's key without the Id_CobroRecDebito setter, which
						// would throw here; a parent with crd_intId 12 gives 12, and null gives 0,
						// with PropertyChanged raised only for "PEL_CobroRecuDebito".
						this._Id_CobroRecDebito = value.crd_intId;
					}
					else
					{
						this._Id_CobroRecDebito = default(int);
					}
					this.SendPropertyChanged("PEL_CobroRecuDebito");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each field write so a listener such as a change tracker can record the old
		/// state; with no handler attached nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh event arguments with the property name on each call, unlike the shared args
		/// used for PropertyChanging.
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
