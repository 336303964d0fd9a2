namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContractDetail_PreInvoice")]
	public class ContractDetail_PreInvoice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _contractDetailPreInvoiceId;
		
		private int _dtcont_FKcontrato;
		
		private double _dtcont_doc_cliente;
		
		private System.DateTime _dtcont_fecha_firma;
		
		private System.Data.Linq.Binary _dtcont_huella_cliente;
		
		private int _dtcont_numero_plan;
		
		private int _dtcont_tipo_plan;
		
		private int _dtcont_sucursal_plan;
		
		private int _cdgimnasio;
		
		private int _dtcont_fkdia_codigo;
		
		private string _dtcont_txtContrato;
		
		private System.Data.Linq.Binary _dtcont_firma_cliente;
		
		private System.Nullable<bool> _dtcont_firmado_acudiente;
		
		private int _dtcont_numcontrato;
		
		private string _contractDetailState;
		
		private int _preInvoiceId;
		
		public ContractDetail_PreInvoice()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contractDetailPreInvoiceId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int contractDetailPreInvoiceId
		{
			get
			{
				return this._contractDetailPreInvoiceId;
			}
			set
			{
				if ((this._contractDetailPreInvoiceId != value))
				{
					this.SendPropertyChanging();
					this._contractDetailPreInvoiceId = value;
					this.SendPropertyChanged("contractDetailPreInvoiceId");
				}
			}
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
				if ((this._dtcont_FKcontrato != value))
				{
					this.SendPropertyChanging();
					this._dtcont_FKcontrato = value;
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
				if ((this._dtcont_fecha_firma != value))
				{
					this.SendPropertyChanging();
					this._dtcont_fecha_firma = value;
					this.SendPropertyChanged("dtcont_fecha_firma");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_huella_cliente", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary dtcont_huella_cliente
		{
			get
			{
				return this._dtcont_huella_cliente;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_txtContrato", DbType="NText", UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_firma_cliente", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtcont_numcontrato", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contractDetailState", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string contractDetailState
		{
			get
			{
				return this._contractDetailState;
			}
			set
			{
				if ((this._contractDetailState != value))
				{
					this.SendPropertyChanging();
					this._contractDetailState = value;
					this.SendPropertyChanged("contractDetailState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_preInvoiceId", DbType="Int NOT NULL")]
		public int preInvoiceId
		{
			get
			{
				return this._preInvoiceId;
			}
			set
			{
				if ((this._preInvoiceId != value))
				{
					this.SendPropertyChanging();
					this._preInvoiceId = value;
					this.SendPropertyChanged("preInvoiceId");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MovementsTables")]
	public class MovementsTables : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MovementsTablesId;
		
		private string _TableName;
		
		private string _TableNameShow;
		
		private string _TypeMovemnt;
		
		private int _cdgimnasio;
		
		private string _LoginModify;
		
		private System.DateTime _Date;
		
		private string _RegisterBefore;
		
		private string _RegisterAfter;
		
		public MovementsTables()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovementsTablesId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int MovementsTablesId
		{
			get
			{
				return this._MovementsTablesId;
			}
			set
			{
				if ((this._MovementsTablesId != value))
				{
					this.SendPropertyChanging();
					this._MovementsTablesId = value;
					this.SendPropertyChanged("MovementsTablesId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this.SendPropertyChanging();
					this._TableName = value;
					this.SendPropertyChanged("TableName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableNameShow", DbType="VarChar(200) NOT NULL", CanBeNull=false)]
		public string TableNameShow
		{
			get
			{
				return this._TableNameShow;
			}
			set
			{
				if ((this._TableNameShow != value))
				{
					this.SendPropertyChanging();
					this._TableNameShow = value;
					this.SendPropertyChanged("TableNameShow");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeMovemnt", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string TypeMovemnt
		{
			get
			{
				return this._TypeMovemnt;
			}
			set
			{
				if ((this._TypeMovemnt != value))
				{
					this.SendPropertyChanging();
					this._TypeMovemnt = value;
					this.SendPropertyChanged("TypeMovemnt");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LoginModify", DbType="VarChar(80)")]
		public string LoginModify
		{
			get
			{
				return this._LoginModify;
			}
			set
			{
				if ((this._LoginModify != value))
				{
					this.SendPropertyChanging();
					this._LoginModify = value;
					this.SendPropertyChanged("LoginModify");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterBefore", DbType="NVarChar(MAX)")]
		public string RegisterBefore
		{
			get
			{
				return this._RegisterBefore;
			}
			set
			{
				if ((this._RegisterBefore != value))
				{
					this.SendPropertyChanging();
					this._RegisterBefore = value;
					this.SendPropertyChanged("RegisterBefore");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegisterAfter", DbType="NVarChar(MAX)")]
		public string RegisterAfter
		{
			get
			{
				return this._RegisterAfter;
			}
			set
			{
				if ((this._RegisterAfter != value))
				{
					this.SendPropertyChanging();
					this._RegisterAfter = value;
					this.SendPropertyChanged("RegisterAfter");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_planes_paquete")]
	public class gim_planes_paquete : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intpkIdPaquete;
		
		private int _pla_codigo_ppal;
		
		private int _pla_codigo_paquete;
		
		private int _cdgimnasio;
		
		private EntityRef<gim_planes> _gim_planes;
		
		private EntityRef<gim_planes> _gim_planes1;
		
		public gim_planes_paquete()
		{
			this._gim_planes = default(EntityRef<gim_planes>);
			this._gim_planes1 = default(EntityRef<gim_planes>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdPaquete", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdPaquete
		{
			get
			{
				return this._intpkIdPaquete;
			}
			set
			{
				if ((this._intpkIdPaquete != value))
				{
					this.SendPropertyChanging();
					this._intpkIdPaquete = value;
					this.SendPropertyChanged("intpkIdPaquete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo_ppal", DbType="Int NOT NULL")]
		public int pla_codigo_ppal
		{
			get
			{
				return this._pla_codigo_ppal;
			}
			set
			{
				if ((this._pla_codigo_ppal != value))
				{
					if (this._gim_planes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pla_codigo_ppal = value;
					this.SendPropertyChanged("pla_codigo_ppal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pla_codigo_paquete", DbType="Int NOT NULL")]
		public int pla_codigo_paquete
		{
			get
			{
				return this._pla_codigo_paquete;
			}
			set
			{
				if ((this._pla_codigo_paquete != value))
				{
					if (this._gim_planes1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pla_codigo_paquete = value;
					this.SendPropertyChanged("pla_codigo_paquete");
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
					if (this._gim_planes.HasLoadedOrAssignedValue || this._gim_planes1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_planes_gim_planes_paquete", Storage="_gim_planes", ThisKey="pla_codigo_ppal,cdgimnasio", OtherKey="pla_codigo,cdgimnasio", IsForeignKey=true)]
		public gim_planes gim_planes
		{
			get
			{
				return this._gim_planes.Entity;
			}
			set
			{
				gim_planes previousValue = this._gim_planes.Entity;
				if (((previousValue != value) 
							|| (this._gim_planes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_planes.Entity = null;
						previousValue.gim_planes_paquete.Remove(this);
					}
					this._gim_planes.Entity = value;
					if ((value != null))
					{
						value.gim_planes_paquete.Add(this);
						this._pla_codigo_ppal = value.pla_codigo;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._pla_codigo_ppal = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_planes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_planes_gim_planes_paquete1", Storage="_gim_planes1", ThisKey="pla_codigo_paquete,cdgimnasio", OtherKey="pla_codigo,cdgimnasio", IsForeignKey=true)]
		public gim_planes gim_planes1
		{
			get
			{
				return this._gim_planes1.Entity;
			}
			set
			{
				gim_planes previousValue = this._gim_planes1.Entity;
				if (((previousValue != value) 
							|| (this._gim_planes1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_planes1.Entity = null;
						previousValue.gim_planes_paquete1.Remove(this);
					}
					this._gim_planes1.Entity = value;
					if ((value != null))
					{
						value.gim_planes_paquete1.Add(this);
						this._pla_codigo_paquete = value.pla_codigo;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._pla_codigo_paquete = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_planes1");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PreInvoice")]
	public class PreInvoice : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _preInvoiceId;
		
		private int _gymId;
		
		private int _branchId;
		
		private string _clientId;
		
		private int _planId;

		private string _preInvoiceState;
		
		private System.DateTime _createDate;
		
		private System.Nullable<int> _invoiceId;

        public PreInvoice()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_preInvoiceId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int preInvoiceId
		{
			get
			{
				return this._preInvoiceId;
			}
			set
			{
				if ((this._preInvoiceId != value))
				{
					this.SendPropertyChanging();
					this._preInvoiceId = value;
					this.SendPropertyChanged("preInvoiceId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gymId", DbType="Int NOT NULL")]
		public int gymId
		{
			get
			{
				return this._gymId;
			}
			set
			{
				if ((this._gymId != value))
				{
					this.SendPropertyChanging();
					this._gymId = value;
					this.SendPropertyChanged("gymId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branchId", DbType="Int NOT NULL")]
		public int branchId
		{
			get
			{
				return this._branchId;
			}
			set
			{
				if ((this._branchId != value))
				{
					this.SendPropertyChanging();
					this._branchId = value;
					this.SendPropertyChanged("branchId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clientId", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string clientId
		{
			get
			{
				return this._clientId;
			}
			set
			{
				if ((this._clientId != value))
				{
					this.SendPropertyChanging();
					this._clientId = value;
					this.SendPropertyChanged("clientId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_planId", DbType="Int NOT NULL")]
		public int planId
		{
			get
			{
				return this._planId;
			}
			set
			{
				if ((this._planId != value))
				{
					this.SendPropertyChanging();
					this._planId = value;
					this.SendPropertyChanged("planId");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_preInvoiceState", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string preInvoiceState
		{
			get
			{
				return this._preInvoiceState;
			}
			set
			{
				if ((this._preInvoiceState != value))
				{
					this.SendPropertyChanging();
					this._preInvoiceState = value;
					this.SendPropertyChanged("preInvoiceState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createDate", DbType="DateTime NOT NULL")]
		public System.DateTime createDate
		{
			get
			{
				return this._createDate;
			}
			set
			{
				if ((this._createDate != value))
				{
					this.SendPropertyChanging();
					this._createDate = value;
					this.SendPropertyChanged("createDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoiceId", DbType="Int")]
		public System.Nullable<int> invoiceId
		{
			get
			{
				return this._invoiceId;
			}
			set
			{
				if ((this._invoiceId != value))
				{
					this.SendPropertyChanging();
					this._invoiceId = value;
					this.SendPropertyChanged("invoiceId");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ReactivatedInvoices")]
	public class ReactivatedInvoices : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _reactivatedInvoicesId;
		
		private int _gymId;
		
		private int _branchId;
		
		private string _clientId;
		
		private int _invoiceId;
		
		private int _dianId;
		
		private System.DateTime _createDate;
		
		private string _userId;
		
		private bool _reactivationState;
		
		public ReactivatedInvoices()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_reactivatedInvoicesId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int reactivatedInvoicesId
		{
			get
			{
				return this._reactivatedInvoicesId;
			}
			set
			{
				if ((this._reactivatedInvoicesId != value))
				{
					this.SendPropertyChanging();
					this._reactivatedInvoicesId = value;
					this.SendPropertyChanged("reactivatedInvoicesId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gymId", DbType="Int NOT NULL")]
		public int gymId
		{
			get
			{
				return this._gymId;
			}
			set
			{
				if ((this._gymId != value))
				{
					this.SendPropertyChanging();
					this._gymId = value;
					this.SendPropertyChanged("gymId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branchId", DbType="Int NOT NULL")]
		public int branchId
		{
			get
			{
				return this._branchId;
			}
			set
			{
				if ((this._branchId != value))
				{
					this.SendPropertyChanging();
					this._branchId = value;
					this.SendPropertyChanged("branchId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clientId", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string clientId
		{
			get
			{
				return this._clientId;
			}
			set
			{
				if ((this._clientId != value))
				{
					this.SendPropertyChanging();
					this._clientId = value;
					this.SendPropertyChanged("clientId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoiceId", DbType="Int NOT NULL")]
		public int invoiceId
		{
			get
			{
				return this._invoiceId;
			}
			set
			{
				if ((this._invoiceId != value))
				{
					this.SendPropertyChanging();
					this._invoiceId = value;
					this.SendPropertyChanged("invoiceId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dianId", DbType="Int NOT NULL")]
		public int dianId
		{
			get
			{
				return this._dianId;
			}
			set
			{
				if ((this._dianId != value))
				{
					this.SendPropertyChanging();
					this._dianId = value;
					this.SendPropertyChanged("dianId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_createDate", DbType="DateTime NOT NULL")]
		public System.DateTime createDate
		{
			get
			{
				return this._createDate;
			}
			set
			{
				if ((this._createDate != value))
				{
					this.SendPropertyChanging();
					this._createDate = value;
					this.SendPropertyChanged("createDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				if ((this._userId != value))
				{
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_reactivationState", DbType="Bit NOT NULL")]
		public bool reactivationState
		{
			get
			{
				return this._reactivationState;
			}
			set
			{
				if ((this._reactivationState != value))
				{
					this.SendPropertyChanging();
					this._reactivationState = value;
					this.SendPropertyChanged("reactivationState");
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
