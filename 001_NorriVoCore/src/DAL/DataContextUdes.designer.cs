#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracion_Periodos_Prorrateo_Det")]
	public partial class tblConfiguracion_Periodos_Prorrateo_Det : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private System.Nullable<int> _intFkIdPeriodo;
		
		private int _cdgimnasio;
		
		private System.DateTime _dtmFechaInicioProrrateo;
		
		private System.DateTime _dtmFechaFinProrrateo;
		
		private bool _bitEstadoProrrateo;
		
		private System.Nullable<System.DateTime> _fechaCreacion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void OnintFkIdPeriodoChanging(System.Nullable<int> value);
    partial void OnintFkIdPeriodoChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OndtmFechaInicioProrrateoChanging(System.DateTime value);
    partial void OndtmFechaInicioProrrateoChanged();
    partial void OndtmFechaFinProrrateoChanging(System.DateTime value);
    partial void OndtmFechaFinProrrateoChanged();
    partial void OnbitEstadoProrrateoChanging(bool value);
    partial void OnbitEstadoProrrateoChanged();
    partial void OnfechaCreacionChanging(System.Nullable<System.DateTime> value);
    partial void OnfechaCreacionChanged();
    #endregion
		
    public tblConfiguracion_Periodos_Prorrateo_Det()
    {
      OnCreated();
    }
		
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
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdPeriodo", DbType="Int")]
		public System.Nullable<int> intFkIdPeriodo
		{
			get
			{
				return this._intFkIdPeriodo;
			}
			set
			{
				if ((this._intFkIdPeriodo != value))
				{
					this.OnintFkIdPeriodoChanging(value);
					this.SendPropertyChanging();
					this._intFkIdPeriodo = value;
					this.SendPropertyChanged("intFkIdPeriodo");
					this.OnintFkIdPeriodoChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaInicioProrrateo", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaInicioProrrateo
		{
			get
			{
				return this._dtmFechaInicioProrrateo;
			}
			set
			{
				if ((this._dtmFechaInicioProrrateo != value))
				{
					this.OndtmFechaInicioProrrateoChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaInicioProrrateo = value;
					this.SendPropertyChanged("dtmFechaInicioProrrateo");
					this.OndtmFechaInicioProrrateoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaFinProrrateo", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaFinProrrateo
		{
			get
			{
				return this._dtmFechaFinProrrateo;
			}
			set
			{
				if ((this._dtmFechaFinProrrateo != value))
				{
					this.OndtmFechaFinProrrateoChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaFinProrrateo = value;
					this.SendPropertyChanged("dtmFechaFinProrrateo");
					this.OndtmFechaFinProrrateoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstadoProrrateo", DbType="Bit NOT NULL")]
		public bool bitEstadoProrrateo
		{
			get
			{
				return this._bitEstadoProrrateo;
			}
			set
			{
				if ((this._bitEstadoProrrateo != value))
				{
					this.OnbitEstadoProrrateoChanging(value);
					this.SendPropertyChanging();
					this._bitEstadoProrrateo = value;
					this.SendPropertyChanged("bitEstadoProrrateo");
					this.OnbitEstadoProrrateoChanged();
				}
			}
		}
		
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfiguracion_Periodos_Prorrateo_Enc")]
	public partial class tblConfiguracion_Periodos_Prorrateo_Enc : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intIdPeriodo;
		
		private int _cdgimnasio;
		
		private string _strDescripcionProrrateo;
		
		private bool _bitEstadoProrrateo;
		
		private System.Nullable<System.DateTime> _fechaCreacion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintIdPeriodoChanging(int value);
    partial void OnintIdPeriodoChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnstrDescripcionProrrateoChanging(string value);
    partial void OnstrDescripcionProrrateoChanged();
    partial void OnbitEstadoProrrateoChanging(bool value);
    partial void OnbitEstadoProrrateoChanged();
    partial void OnfechaCreacionChanging(System.Nullable<System.DateTime> value);
    partial void OnfechaCreacionChanged();
    #endregion
		
    public tblConfiguracion_Periodos_Prorrateo_Enc()
    {
      OnCreated();
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdPeriodo", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intIdPeriodo
		{
			get
			{
				return this._intIdPeriodo;
			}
			set
			{
				if ((this._intIdPeriodo != value))
				{
					this.OnintIdPeriodoChanging(value);
					this.SendPropertyChanging();
					this._intIdPeriodo = value;
					this.SendPropertyChanged("intIdPeriodo");
					this.OnintIdPeriodoChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcionProrrateo", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string strDescripcionProrrateo
		{
			get
			{
				return this._strDescripcionProrrateo;
			}
			set
			{
				if ((this._strDescripcionProrrateo != value))
				{
					this.OnstrDescripcionProrrateoChanging(value);
					this.SendPropertyChanging();
					this._strDescripcionProrrateo = value;
					this.SendPropertyChanged("strDescripcionProrrateo");
					this.OnstrDescripcionProrrateoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstadoProrrateo", DbType="Bit NOT NULL")]
		public bool bitEstadoProrrateo
		{
			get
			{
				return this._bitEstadoProrrateo;
			}
			set
			{
				if ((this._bitEstadoProrrateo != value))
				{
					this.OnbitEstadoProrrateoChanging(value);
					this.SendPropertyChanging();
					this._bitEstadoProrrateo = value;
					this.SendPropertyChanged("bitEstadoProrrateo");
					this.OnbitEstadoProrrateoChanged();
				}
			}
		}
		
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CreditNote")]
	public partial class CreditNote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CreditNoteID;
		
		private int _GYMID;
		
		private string _ClientID;
		
		private int _InvoiceID;
		
		private int _BranchID;
		
		private int _DianID;
		
		private int _ConceptCreditNoteID;
		
		private double _CreditNoteValue;
		
		private double _CreditNoteValueIVA;
		
		private double _CreditNoteTotalValue;
		
		private string _Comment;
		
		private string _DocumentID;
		
		private System.Nullable<int> _TechnologicalSupplierID;
		
		private System.Nullable<bool> _Modified;
		
		private string _bits_replica;
		
		private string _CreationUser;
		
		private System.DateTime _CreationDate;
		
		private string _EstablishmentInvoiceNumber;
		
		private string _InvoiceNumber;
		
		private System.Nullable<int> _CodigoNotaCredito;
		
		private System.Nullable<int> _NumeroNotaCredito;
		
		private System.Nullable<bool> _bitDocumentoElectronicoNC;
		
		private System.Nullable<bool> _bitGrupoFamiliar;
		
		private System.Nullable<bool> _bitPuntos;
		
		private EntitySet<CreditNoteDetail> _CreditNoteDetail;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnCreditNoteIDChanging(int value);
    partial void OnCreditNoteIDChanged();
    partial void OnGYMIDChanging(int value);
    partial void OnGYMIDChanged();
    partial void OnClientIDChanging(string value);
    partial void OnClientIDChanged();
    partial void OnInvoiceIDChanging(int value);
    partial void OnInvoiceIDChanged();
    partial void OnBranchIDChanging(int value);
    partial void OnBranchIDChanged();
    partial void OnDianIDChanging(int value);
    partial void OnDianIDChanged();
    partial void OnConceptCreditNoteIDChanging(int value);
    partial void OnConceptCreditNoteIDChanged();
    partial void OnCreditNoteValueChanging(double value);
    partial void OnCreditNoteValueChanged();
    partial void OnCreditNoteValueIVAChanging(double value);
    partial void OnCreditNoteValueIVAChanged();
    partial void OnCreditNoteTotalValueChanging(double value);
    partial void OnCreditNoteTotalValueChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    partial void OnDocumentIDChanging(string value);
    partial void OnDocumentIDChanged();
    partial void OnTechnologicalSupplierIDChanging(System.Nullable<int> value);
    partial void OnTechnologicalSupplierIDChanged();
    partial void OnModifiedChanging(System.Nullable<bool> value);
    partial void OnModifiedChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OnCreationUserChanging(string value);
    partial void OnCreationUserChanged();
    partial void OnCreationDateChanging(System.DateTime value);
    partial void OnCreationDateChanged();
    partial void OnEstablishmentInvoiceNumberChanging(string value);
    partial void OnEstablishmentInvoiceNumberChanged();
    partial void OnInvoiceNumberChanging(string value);
    partial void OnInvoiceNumberChanged();
    partial void OnCodigoNotaCreditoChanging(System.Nullable<int> value);
    partial void OnCodigoNotaCreditoChanged();
    partial void OnNumeroNotaCreditoChanging(System.Nullable<int> value);
    partial void OnNumeroNotaCreditoChanged();
    partial void OnbitDocumentoElectronicoNCChanging(System.Nullable<bool> value);
    partial void OnbitDocumentoElectronicoNCChanged();
    partial void OnbitGrupoFamiliarChanging(System.Nullable<bool> value);
    partial void OnbitGrupoFamiliarChanged();
    partial void OnbitPuntosChanging(System.Nullable<bool> value);
    partial void OnbitPuntosChanged();
    #endregion
		
    public CreditNote()
    {
			this._CreditNoteDetail = new EntitySet<CreditNoteDetail>(new Action<CreditNoteDetail>(this.attach_CreditNoteDetail), new Action<CreditNoteDetail>(this.detach_CreditNoteDetail));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int CreditNoteID
		{
			get
			{
				return this._CreditNoteID;
			}
			set
			{
				if ((this._CreditNoteID != value))
				{
					this.OnCreditNoteIDChanging(value);
					this.SendPropertyChanging();
					this._CreditNoteID = value;
					this.SendPropertyChanged("CreditNoteID");
					this.OnCreditNoteIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GYMID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int GYMID
		{
			get
			{
				return this._GYMID;
			}
			set
			{
				if ((this._GYMID != value))
				{
					this.OnGYMIDChanging(value);
					this.SendPropertyChanging();
					this._GYMID = value;
					this.SendPropertyChanged("GYMID");
					this.OnGYMIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientID", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string ClientID
		{
			get
			{
				return this._ClientID;
			}
			set
			{
				if ((this._ClientID != value))
				{
					this.OnClientIDChanging(value);
					this.SendPropertyChanging();
					this._ClientID = value;
					this.SendPropertyChanged("ClientID");
					this.OnClientIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceID", DbType="Int NOT NULL")]
		public int InvoiceID
		{
			get
			{
				return this._InvoiceID;
			}
			set
			{
				if ((this._InvoiceID != value))
				{
					this.OnInvoiceIDChanging(value);
					this.SendPropertyChanging();
					this._InvoiceID = value;
					this.SendPropertyChanged("InvoiceID");
					this.OnInvoiceIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", DbType="Int NOT NULL")]
		public int BranchID
		{
			get
			{
				return this._BranchID;
			}
			set
			{
				if ((this._BranchID != value))
				{
					this.OnBranchIDChanging(value);
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
					this.OnBranchIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DianID", DbType="Int NOT NULL")]
		public int DianID
		{
			get
			{
				return this._DianID;
			}
			set
			{
				if ((this._DianID != value))
				{
					this.OnDianIDChanging(value);
					this.SendPropertyChanging();
					this._DianID = value;
					this.SendPropertyChanged("DianID");
					this.OnDianIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConceptCreditNoteID", DbType="Int NOT NULL")]
		public int ConceptCreditNoteID
		{
			get
			{
				return this._ConceptCreditNoteID;
			}
			set
			{
				if ((this._ConceptCreditNoteID != value))
				{
					this.OnConceptCreditNoteIDChanging(value);
					this.SendPropertyChanging();
					this._ConceptCreditNoteID = value;
					this.SendPropertyChanged("ConceptCreditNoteID");
					this.OnConceptCreditNoteIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteValue", DbType="Float NOT NULL")]
		public double CreditNoteValue
		{
			get
			{
				return this._CreditNoteValue;
			}
			set
			{
				if ((this._CreditNoteValue != value))
				{
					this.OnCreditNoteValueChanging(value);
					this.SendPropertyChanging();
					this._CreditNoteValue = value;
					this.SendPropertyChanged("CreditNoteValue");
					this.OnCreditNoteValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteValueIVA", DbType="Float NOT NULL")]
		public double CreditNoteValueIVA
		{
			get
			{
				return this._CreditNoteValueIVA;
			}
			set
			{
				if ((this._CreditNoteValueIVA != value))
				{
					this.OnCreditNoteValueIVAChanging(value);
					this.SendPropertyChanging();
					this._CreditNoteValueIVA = value;
					this.SendPropertyChanged("CreditNoteValueIVA");
					this.OnCreditNoteValueIVAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteTotalValue", DbType="Float NOT NULL")]
		public double CreditNoteTotalValue
		{
			get
			{
				return this._CreditNoteTotalValue;
			}
			set
			{
				if ((this._CreditNoteTotalValue != value))
				{
					this.OnCreditNoteTotalValueChanging(value);
					this.SendPropertyChanging();
					this._CreditNoteTotalValue = value;
					this.SendPropertyChanged("CreditNoteTotalValue");
					this.OnCreditNoteTotalValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="VarChar(MAX)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentID", DbType="VarChar(100)")]
		public string DocumentID
		{
			get
			{
				return this._DocumentID;
			}
			set
			{
				if ((this._DocumentID != value))
				{
					this.OnDocumentIDChanging(value);
					this.SendPropertyChanging();
					this._DocumentID = value;
					this.SendPropertyChanged("DocumentID");
					this.OnDocumentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TechnologicalSupplierID", DbType="Int")]
		public System.Nullable<int> TechnologicalSupplierID
		{
			get
			{
				return this._TechnologicalSupplierID;
			}
			set
			{
				if ((this._TechnologicalSupplierID != value))
				{
					this.OnTechnologicalSupplierIDChanging(value);
					this.SendPropertyChanging();
					this._TechnologicalSupplierID = value;
					this.SendPropertyChanged("TechnologicalSupplierID");
					this.OnTechnologicalSupplierIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Modified", DbType="Bit")]
		public System.Nullable<bool> Modified
		{
			get
			{
				return this._Modified;
			}
			set
			{
				if ((this._Modified != value))
				{
					this.OnModifiedChanging(value);
					this.SendPropertyChanging();
					this._Modified = value;
					this.SendPropertyChanged("Modified");
					this.OnModifiedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50)")]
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
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUser", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string CreationUser
		{
			get
			{
				return this._CreationUser;
			}
			set
			{
				if ((this._CreationUser != value))
				{
					this.OnCreationUserChanging(value);
					this.SendPropertyChanging();
					this._CreationUser = value;
					this.SendPropertyChanged("CreationUser");
					this.OnCreationUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="DateTime NOT NULL")]
		public System.DateTime CreationDate
		{
			get
			{
				return this._CreationDate;
			}
			set
			{
				if ((this._CreationDate != value))
				{
					this.OnCreationDateChanging(value);
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
					this.OnCreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EstablishmentInvoiceNumber", DbType="VarChar(MAX)")]
		public string EstablishmentInvoiceNumber
		{
			get
			{
				return this._EstablishmentInvoiceNumber;
			}
			set
			{
				if ((this._EstablishmentInvoiceNumber != value))
				{
					this.OnEstablishmentInvoiceNumberChanging(value);
					this.SendPropertyChanging();
					this._EstablishmentInvoiceNumber = value;
					this.SendPropertyChanged("EstablishmentInvoiceNumber");
					this.OnEstablishmentInvoiceNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceNumber", DbType="VarChar(MAX)")]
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
					this.OnInvoiceNumberChanging(value);
					this.SendPropertyChanging();
					this._InvoiceNumber = value;
					this.SendPropertyChanged("InvoiceNumber");
					this.OnInvoiceNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodigoNotaCredito", DbType="Int")]
		public System.Nullable<int> CodigoNotaCredito
		{
			get
			{
				return this._CodigoNotaCredito;
			}
			set
			{
				if ((this._CodigoNotaCredito != value))
				{
					this.OnCodigoNotaCreditoChanging(value);
					this.SendPropertyChanging();
					this._CodigoNotaCredito = value;
					this.SendPropertyChanged("CodigoNotaCredito");
					this.OnCodigoNotaCreditoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NumeroNotaCredito", DbType="Int")]
		public System.Nullable<int> NumeroNotaCredito
		{
			get
			{
				return this._NumeroNotaCredito;
			}
			set
			{
				if ((this._NumeroNotaCredito != value))
				{
					this.OnNumeroNotaCreditoChanging(value);
					this.SendPropertyChanging();
					this._NumeroNotaCredito = value;
					this.SendPropertyChanged("NumeroNotaCredito");
					this.OnNumeroNotaCreditoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDocumentoElectronicoNC", DbType="Bit")]
		public System.Nullable<bool> bitDocumentoElectronicoNC
		{
			get
			{
				return this._bitDocumentoElectronicoNC;
			}
			set
			{
				if ((this._bitDocumentoElectronicoNC != value))
				{
					this.OnbitDocumentoElectronicoNCChanging(value);
					this.SendPropertyChanging();
					this._bitDocumentoElectronicoNC = value;
					this.SendPropertyChanged("bitDocumentoElectronicoNC");
					this.OnbitDocumentoElectronicoNCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitGrupoFamiliar", DbType="Bit")]
		public System.Nullable<bool> bitGrupoFamiliar
		{
			get
			{
				return this._bitGrupoFamiliar;
			}
			set
			{
				if ((this._bitGrupoFamiliar != value))
				{
					this.OnbitGrupoFamiliarChanging(value);
					this.SendPropertyChanging();
					this._bitGrupoFamiliar = value;
					this.SendPropertyChanged("bitGrupoFamiliar");
					this.OnbitGrupoFamiliarChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPuntos", DbType="Bit")]
		public System.Nullable<bool> bitPuntos
		{
			get
			{
				return this._bitPuntos;
			}
			set
			{
				if ((this._bitPuntos != value))
				{
					this.OnbitPuntosChanging(value);
					this.SendPropertyChanging();
					this._bitPuntos = value;
					this.SendPropertyChanged("bitPuntos");
					this.OnbitPuntosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CreditNote_CreditNoteDetail", Storage="_CreditNoteDetail", ThisKey="CreditNoteID,GYMID", OtherKey="CreditNoteID,GYMID")]
		public EntitySet<CreditNoteDetail> CreditNoteDetail
		{
			get
			{
				return this._CreditNoteDetail;
			}
			set
			{
				this._CreditNoteDetail.Assign(value);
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
		
		private void attach_CreditNoteDetail(CreditNoteDetail entity)
		{
			this.SendPropertyChanging();
			entity.CreditNote = this;
		}
		
		private void detach_CreditNoteDetail(CreditNoteDetail entity)
		{
			this.SendPropertyChanging();
			entity.CreditNote = null;
		}
	}
}
#pragma warning restore 1591
