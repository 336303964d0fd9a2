#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CreditNoteDetail")]
	public partial class CreditNoteDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CreditNoteDetailID;
		
		private int _CreditNoteID;
		
		private int _GYMID;
		
		private int _ProductID;
		
		private bool _IsProduct;
		
		private double _MaxValueCreditNote;
		
		private System.Nullable<bool> _Modified;
		
		private string _bits_replica;
		
		private double _CreditNoteValue;
		
		private double _CreditNoteValueIVA;
		
		private EntityRef<CreditNote> _CreditNote;
		
    #region Extensibility Method Definitions
    partial void OnCreditNoteDetailIDChanging(int value);
    partial void OnCreditNoteDetailIDChanged();
    partial void OnCreditNoteIDChanging(int value);
    partial void OnCreditNoteIDChanged();
    partial void OnGYMIDChanging(int value);
    partial void OnGYMIDChanged();
    partial void OnProductIDChanging(int value);
    partial void OnProductIDChanged();
    partial void OnIsProductChanging(bool value);
    partial void OnIsProductChanged();
    partial void OnMaxValueCreditNoteChanging(double value);
    partial void OnMaxValueCreditNoteChanged();
    partial void OnModifiedChanging(System.Nullable<bool> value);
    partial void OnModifiedChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OnCreditNoteValueChanging(double value);
    partial void OnCreditNoteValueChanged();
    partial void OnCreditNoteValueIVAChanging(double value);
    partial void OnCreditNoteValueIVAChanged();
    #endregion

		public CreditNoteDetail()
		{
			this._CreditNote = default(EntityRef<CreditNote>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteDetailID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int CreditNoteDetailID
		{
			get
			{
				return this._CreditNoteDetailID;
			}
			set
			{
				if ((this._CreditNoteDetailID != value))
				{
					this.OnCreditNoteDetailIDChanging(value);
					this.SendPropertyChanging();
					this._CreditNoteDetailID = value;
					this.SendPropertyChanged("CreditNoteDetailID");
					this.OnCreditNoteDetailIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreditNoteID", DbType="Int NOT NULL")]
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
					if (this._CreditNote.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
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
					if (this._CreditNote.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnGYMIDChanging(value);
					this.SendPropertyChanging();
					this._GYMID = value;
					this.SendPropertyChanged("GYMID");
					this.OnGYMIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductID", DbType="Int NOT NULL")]
		public int ProductID
		{
			get
			{
				return this._ProductID;
			}
			set
			{
				if ((this._ProductID != value))
				{
					this.OnProductIDChanging(value);
					this.SendPropertyChanging();
					this._ProductID = value;
					this.SendPropertyChanged("ProductID");
					this.OnProductIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsProduct", DbType="Bit NOT NULL")]
		public bool IsProduct
		{
			get
			{
				return this._IsProduct;
			}
			set
			{
				if ((this._IsProduct != value))
				{
					this.OnIsProductChanging(value);
					this.SendPropertyChanging();
					this._IsProduct = value;
					this.SendPropertyChanged("IsProduct");
					this.OnIsProductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxValueCreditNote", DbType="Float NOT NULL")]
		public double MaxValueCreditNote
		{
			get
			{
				return this._MaxValueCreditNote;
			}
			set
			{
				if ((this._MaxValueCreditNote != value))
				{
					this.OnMaxValueCreditNoteChanging(value);
					this.SendPropertyChanging();
					this._MaxValueCreditNote = value;
					this.SendPropertyChanged("MaxValueCreditNote");
					this.OnMaxValueCreditNoteChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CreditNote_CreditNoteDetail", Storage="_CreditNote", ThisKey="CreditNoteID,GYMID", OtherKey="CreditNoteID,GYMID", IsForeignKey=true)]
		public CreditNote CreditNote
		{
			get
			{
				return this._CreditNote.Entity;
			}
			set
			{
				CreditNote previousValue = this._CreditNote.Entity;
				if (((previousValue != value) 
							|| (this._CreditNote.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CreditNote.Entity = null;
						previousValue.CreditNoteDetail.Remove(this);
					}
					this._CreditNote.Entity = value;
					if ((value != null))
					{
						value.CreditNoteDetail.Add(this);
						this._CreditNoteID = value.CreditNoteID;
						this._GYMID = value.GYMID;
					}
					else
					{
						this._CreditNoteID = default(int);
						this._GYMID = default(int);
					}
					this.SendPropertyChanged("CreditNote");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Tablets")]
	public partial class Tablets : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _tabletId;
		
		private string _description;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OntabletIdChanging(int value);
    partial void OntabletIdChanged();
    partial void OndescriptionChanging(string value);
    partial void OndescriptionChanged();
    #endregion
		
		public Tablets()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tabletId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int tabletId
		{
			get
			{
				return this._tabletId;
			}
			set
			{
				if ((this._tabletId != value))
				{
					this.OntabletIdChanging(value);
					this.SendPropertyChanging();
					this._tabletId = value;
					this.SendPropertyChanged("tabletId");
					this.OntabletIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(200)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.OndescriptionChanging(value);
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
					this.OndescriptionChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TabletForms")]
	public partial class TabletForms : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _formId;
		
		private string _description;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnformIdChanging(int value);
    partial void OnformIdChanged();
    partial void OndescriptionChanging(string value);
    partial void OndescriptionChanged();
    #endregion
		
		public TabletForms()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_formId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int formId
		{
			get
			{
				return this._formId;
			}
			set
			{
				if ((this._formId != value))
				{
					this.OnformIdChanging(value);
					this.SendPropertyChanging();
					this._formId = value;
					this.SendPropertyChanged("formId");
					this.OnformIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(MAX)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.OndescriptionChanging(value);
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
					this.OndescriptionChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TabletConfiguration")]
	public partial class TabletConfiguration : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<int> _branchId;
		
		private System.Nullable<int> _formId;
		
		private System.Nullable<int> _tabletId;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void OncdgimnasioChanging(System.Nullable<int> value);
    partial void OncdgimnasioChanged();
    partial void OnbranchIdChanging(System.Nullable<int> value);
    partial void OnbranchIdChanged();
    partial void OnformIdChanging(System.Nullable<int> value);
    partial void OnformIdChanged();
    partial void OntabletIdChanging(System.Nullable<int> value);
    partial void OntabletIdChanged();
    #endregion
		
		public TabletConfiguration()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branchId", DbType="Int")]
		public System.Nullable<int> branchId
		{
			get
			{
				return this._branchId;
			}
			set
			{
				if ((this._branchId != value))
				{
					this.OnbranchIdChanging(value);
					this.SendPropertyChanging();
					this._branchId = value;
					this.SendPropertyChanged("branchId");
					this.OnbranchIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_formId", DbType="Int")]
		public System.Nullable<int> formId
		{
			get
			{
				return this._formId;
			}
			set
			{
				if ((this._formId != value))
				{
					this.OnformIdChanging(value);
					this.SendPropertyChanging();
					this._formId = value;
					this.SendPropertyChanged("formId");
					this.OnformIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tabletId", DbType="Int")]
		public System.Nullable<int> tabletId
		{
			get
			{
				return this._tabletId;
			}
			set
			{
				if ((this._tabletId != value))
				{
					this.OntabletIdChanging(value);
					this.SendPropertyChanging();
					this._tabletId = value;
					this.SendPropertyChanged("tabletId");
					this.OntabletIdChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ConfigCuentasContables")]
	public partial class gim_ConfigCuentasContables : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cuecont_intTipo;
		
		private System.Nullable<int> _cuecont_intPlan;
		
		private string _cuecont_strCuentaContable;
		
		private int _cuecont_intSucursal;
		
		private System.Nullable<double> _cuecont_porcentaje;
		
		private System.Nullable<double> _cuecont_valorinicial;
		
		private System.Nullable<double> _cuecont_valorfinal;
		
		private string _cuecont_strTipoCD;
		
		private bool _cuecont_bitState;
		
		private string _cuecont_strCounterpartAccount;
		
		private string _cuecont_strCounterpartAccountType;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private int _cuecont_pkId;
		
		private bool _cuecont_modificado;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Oncuecont_intTipoChanging(int value);
    partial void Oncuecont_intTipoChanged();
    partial void Oncuecont_intPlanChanging(System.Nullable<int> value);
    partial void Oncuecont_intPlanChanged();
    partial void Oncuecont_strCuentaContableChanging(string value);
    partial void Oncuecont_strCuentaContableChanged();
    partial void Oncuecont_intSucursalChanging(int value);
    partial void Oncuecont_intSucursalChanged();
    partial void Oncuecont_porcentajeChanging(System.Nullable<double> value);
    partial void Oncuecont_porcentajeChanged();
    partial void Oncuecont_valorinicialChanging(System.Nullable<double> value);
    partial void Oncuecont_valorinicialChanged();
    partial void Oncuecont_valorfinalChanging(System.Nullable<double> value);
    partial void Oncuecont_valorfinalChanged();
    partial void Oncuecont_strTipoCDChanging(string value);
    partial void Oncuecont_strTipoCDChanged();
    partial void Oncuecont_bitStateChanging(bool value);
    partial void Oncuecont_bitStateChanged();
    partial void Oncuecont_strCounterpartAccountChanging(string value);
    partial void Oncuecont_strCounterpartAccountChanged();
    partial void Oncuecont_strCounterpartAccountTypeChanging(string value);
    partial void Oncuecont_strCounterpartAccountTypeChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Oncuecont_pkIdChanging(int value);
    partial void Oncuecont_pkIdChanged();
    partial void Oncuecont_modificadoChanging(bool value);
    partial void Oncuecont_modificadoChanged();
    #endregion
		
		public gim_ConfigCuentasContables()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_intTipo", DbType="Int NOT NULL")]
		public int cuecont_intTipo
		{
			get
			{
				return this._cuecont_intTipo;
			}
			set
			{
				if ((this._cuecont_intTipo != value))
				{
					this.Oncuecont_intTipoChanging(value);
					this.SendPropertyChanging();
					this._cuecont_intTipo = value;
					this.SendPropertyChanged("cuecont_intTipo");
					this.Oncuecont_intTipoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_intPlan", DbType="Int")]
		public System.Nullable<int> cuecont_intPlan
		{
			get
			{
				return this._cuecont_intPlan;
			}
			set
			{
				if ((this._cuecont_intPlan != value))
				{
					this.Oncuecont_intPlanChanging(value);
					this.SendPropertyChanging();
					this._cuecont_intPlan = value;
					this.SendPropertyChanged("cuecont_intPlan");
					this.Oncuecont_intPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_strCuentaContable", DbType="VarChar(50)")]
		public string cuecont_strCuentaContable
		{
			get
			{
				return this._cuecont_strCuentaContable;
			}
			set
			{
				if ((this._cuecont_strCuentaContable != value))
				{
					this.Oncuecont_strCuentaContableChanging(value);
					this.SendPropertyChanging();
					this._cuecont_strCuentaContable = value;
					this.SendPropertyChanged("cuecont_strCuentaContable");
					this.Oncuecont_strCuentaContableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_intSucursal", DbType="Int NOT NULL")]
		public int cuecont_intSucursal
		{
			get
			{
				return this._cuecont_intSucursal;
			}
			set
			{
				if ((this._cuecont_intSucursal != value))
				{
					this.Oncuecont_intSucursalChanging(value);
					this.SendPropertyChanging();
					this._cuecont_intSucursal = value;
					this.SendPropertyChanged("cuecont_intSucursal");
					this.Oncuecont_intSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_porcentaje", DbType="Float")]
		public System.Nullable<double> cuecont_porcentaje
		{
			get
			{
				return this._cuecont_porcentaje;
			}
			set
			{
				if ((this._cuecont_porcentaje != value))
				{
					this.Oncuecont_porcentajeChanging(value);
					this.SendPropertyChanging();
					this._cuecont_porcentaje = value;
					this.SendPropertyChanged("cuecont_porcentaje");
					this.Oncuecont_porcentajeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_valorinicial", DbType="Float")]
		public System.Nullable<double> cuecont_valorinicial
		{
			get
			{
				return this._cuecont_valorinicial;
			}
			set
			{
				if ((this._cuecont_valorinicial != value))
				{
					this.Oncuecont_valorinicialChanging(value);
					this.SendPropertyChanging();
					this._cuecont_valorinicial = value;
					this.SendPropertyChanged("cuecont_valorinicial");
					this.Oncuecont_valorinicialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_valorfinal", DbType="Float")]
		public System.Nullable<double> cuecont_valorfinal
		{
			get
			{
				return this._cuecont_valorfinal;
			}
			set
			{
				if ((this._cuecont_valorfinal != value))
				{
					this.Oncuecont_valorfinalChanging(value);
					this.SendPropertyChanging();
					this._cuecont_valorfinal = value;
					this.SendPropertyChanged("cuecont_valorfinal");
					this.Oncuecont_valorfinalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_strTipoCD", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string cuecont_strTipoCD
		{
			get
			{
				return this._cuecont_strTipoCD;
			}
			set
			{
				if ((this._cuecont_strTipoCD != value))
				{
					this.Oncuecont_strTipoCDChanging(value);
					this.SendPropertyChanging();
					this._cuecont_strTipoCD = value;
					this.SendPropertyChanged("cuecont_strTipoCD");
					this.Oncuecont_strTipoCDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_bitState", DbType="Bit NOT NULL")]
		public bool cuecont_bitState
		{
			get
			{
				return this._cuecont_bitState;
			}
			set
			{
				if ((this._cuecont_bitState != value))
				{
					this.Oncuecont_bitStateChanging(value);
					this.SendPropertyChanging();
					this._cuecont_bitState = value;
					this.SendPropertyChanged("cuecont_bitState");
					this.Oncuecont_bitStateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_strCounterpartAccount", DbType="VarChar(MAX)")]
		public string cuecont_strCounterpartAccount
		{
			get
			{
				return this._cuecont_strCounterpartAccount;
			}
			set
			{
				if ((this._cuecont_strCounterpartAccount != value))
				{
					this.Oncuecont_strCounterpartAccountChanging(value);
					this.SendPropertyChanging();
					this._cuecont_strCounterpartAccount = value;
					this.SendPropertyChanged("cuecont_strCounterpartAccount");
					this.Oncuecont_strCounterpartAccountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_strCounterpartAccountType", DbType="VarChar(MAX)")]
		public string cuecont_strCounterpartAccountType
		{
			get
			{
				return this._cuecont_strCounterpartAccountType;
			}
			set
			{
				if ((this._cuecont_strCounterpartAccountType != value))
				{
					this.Oncuecont_strCounterpartAccountTypeChanging(value);
					this.SendPropertyChanging();
					this._cuecont_strCounterpartAccountType = value;
					this.SendPropertyChanged("cuecont_strCounterpartAccountType");
					this.Oncuecont_strCounterpartAccountTypeChanged();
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_pkId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cuecont_pkId
		{
			get
			{
				return this._cuecont_pkId;
			}
			set
			{
				if ((this._cuecont_pkId != value))
				{
					this.Oncuecont_pkIdChanging(value);
					this.SendPropertyChanging();
					this._cuecont_pkId = value;
					this.SendPropertyChanged("cuecont_pkId");
					this.Oncuecont_pkIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cuecont_modificado", DbType="Bit NOT NULL")]
		public bool cuecont_modificado
		{
			get
			{
				return this._cuecont_modificado;
			}
			set
			{
				if ((this._cuecont_modificado != value))
				{
					this.Oncuecont_modificadoChanging(value);
					this.SendPropertyChanging();
					this._cuecont_modificado = value;
					this.SendPropertyChanged("cuecont_modificado");
					this.Oncuecont_modificadoChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ClassAttendance")]
	public partial class ClassAttendance : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<int> _cdreserva;
		
		private System.Nullable<int> _cdclase;
		
		private System.Nullable<int> _cdhorario_clase;
		
		private System.Nullable<System.DateTime> _inicioAtencion;
		
		private System.Nullable<System.DateTime> _finAtencion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void OncdgimnasioChanging(System.Nullable<int> value);
    partial void OncdgimnasioChanged();
    partial void OncdreservaChanging(System.Nullable<int> value);
    partial void OncdreservaChanged();
    partial void OncdclaseChanging(System.Nullable<int> value);
    partial void OncdclaseChanged();
    partial void Oncdhorario_claseChanging(System.Nullable<int> value);
    partial void Oncdhorario_claseChanged();
    partial void OninicioAtencionChanging(System.Nullable<System.DateTime> value);
    partial void OninicioAtencionChanged();
    partial void OnfinAtencionChanging(System.Nullable<System.DateTime> value);
    partial void OnfinAtencionChanged();
    #endregion
		
		public ClassAttendance()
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdreserva", DbType="Int")]
		public System.Nullable<int> cdreserva
		{
			get
			{
				return this._cdreserva;
			}
			set
			{
				if ((this._cdreserva != value))
				{
					this.OncdreservaChanging(value);
					this.SendPropertyChanging();
					this._cdreserva = value;
					this.SendPropertyChanged("cdreserva");
					this.OncdreservaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int")]
		public System.Nullable<int> cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this.OncdclaseChanging(value);
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
					this.OncdclaseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int")]
		public System.Nullable<int> cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this.Oncdhorario_claseChanging(value);
					this.SendPropertyChanging();
					this._cdhorario_clase = value;
					this.SendPropertyChanged("cdhorario_clase");
					this.Oncdhorario_claseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_inicioAtencion", DbType="DateTime")]
		public System.Nullable<System.DateTime> inicioAtencion
		{
			get
			{
				return this._inicioAtencion;
			}
			set
			{
				if ((this._inicioAtencion != value))
				{
					this.OninicioAtencionChanging(value);
					this.SendPropertyChanging();
					this._inicioAtencion = value;
					this.SendPropertyChanged("inicioAtencion");
					this.OninicioAtencionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_finAtencion", DbType="DateTime")]
		public System.Nullable<System.DateTime> finAtencion
		{
			get
			{
				return this._finAtencion;
			}
			set
			{
				if ((this._finAtencion != value))
				{
					this.OnfinAtencionChanging(value);
					this.SendPropertyChanging();
					this._finAtencion = value;
					this.SendPropertyChanged("finAtencion");
					this.OnfinAtencionChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Configuration_Contracts_Quiosco")]
	public partial class Configuration_Contracts_Quiosco : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _configurationContractsQuioscoId;
		
		private int _gymId;
		
		private int _contractTypeId;
		
		private bool _configurationContractsState;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnconfigurationContractsQuioscoIdChanging(int value);
    partial void OnconfigurationContractsQuioscoIdChanged();
    partial void OngymIdChanging(int value);
    partial void OngymIdChanged();
    partial void OncontractTypeIdChanging(int value);
    partial void OncontractTypeIdChanged();
    partial void OnconfigurationContractsStateChanging(bool value);
    partial void OnconfigurationContractsStateChanged();
    #endregion
		
		public Configuration_Contracts_Quiosco()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_configurationContractsQuioscoId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int configurationContractsQuioscoId
		{
			get
			{
				return this._configurationContractsQuioscoId;
			}
			set
			{
				if ((this._configurationContractsQuioscoId != value))
				{
					this.OnconfigurationContractsQuioscoIdChanging(value);
					this.SendPropertyChanging();
					this._configurationContractsQuioscoId = value;
					this.SendPropertyChanged("configurationContractsQuioscoId");
					this.OnconfigurationContractsQuioscoIdChanged();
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
					this.OngymIdChanging(value);
					this.SendPropertyChanging();
					this._gymId = value;
					this.SendPropertyChanged("gymId");
					this.OngymIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_contractTypeId", DbType="Int NOT NULL")]
		public int contractTypeId
		{
			get
			{
				return this._contractTypeId;
			}
			set
			{
				if ((this._contractTypeId != value))
				{
					this.OncontractTypeIdChanging(value);
					this.SendPropertyChanging();
					this._contractTypeId = value;
					this.SendPropertyChanged("contractTypeId");
					this.OncontractTypeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_configurationContractsState", DbType="Bit NOT NULL")]
		public bool configurationContractsState
		{
			get
			{
				return this._configurationContractsState;
			}
			set
			{
				if ((this._configurationContractsState != value))
				{
					this.OnconfigurationContractsStateChanging(value);
					this.SendPropertyChanging();
					this._configurationContractsState = value;
					this.SendPropertyChanged("configurationContractsState");
					this.OnconfigurationContractsStateChanged();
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
