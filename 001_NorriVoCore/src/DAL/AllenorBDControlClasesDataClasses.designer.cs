namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ModuleMedicalModule")]
	public class ModuleMedicalModule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ModuleID;
		
		private string _Name;

		private EntitySet<ConfigurationMedicalModule> _ConfigurationMedicalModule;
		
		private EntitySet<CUP> _CUP;
		
		private EntitySet<SectionMedicalModule> _SectionMedicalModule;
		
		private EntitySet<MedicalConsultationDetailDoctor> _MedicalConsultationDetailDoctor;
		
		private EntitySet<MedicalConsultationDetailPhysiotherapist> _MedicalConsultationDetailPhysiotherapist;
		
		private EntitySet<MedicalConsultationDetailEvaluator> _MedicalConsultationDetailEvaluator;
		
		private EntitySet<MedicalConsultationDetailNutritionist> _MedicalConsultationDetailNutritionist;
		
		private EntitySet<MedicalConsultation> _MedicalConsultation;

		public ModuleMedicalModule()
		{
			this._ConfigurationMedicalModule = new EntitySet<ConfigurationMedicalModule>(new Action<ConfigurationMedicalModule>(this.attach_ConfigurationMedicalModule), new Action<ConfigurationMedicalModule>(this.detach_ConfigurationMedicalModule));
			this._CUP = new EntitySet<CUP>(new Action<CUP>(this.attach_CUP), new Action<CUP>(this.detach_CUP));
			this._SectionMedicalModule = new EntitySet<SectionMedicalModule>(new Action<SectionMedicalModule>(this.attach_SectionMedicalModule), new Action<SectionMedicalModule>(this.detach_SectionMedicalModule));
			this._MedicalConsultationDetailDoctor = new EntitySet<MedicalConsultationDetailDoctor>(new Action<MedicalConsultationDetailDoctor>(this.attach_MedicalConsultationDetailDoctor), new Action<MedicalConsultationDetailDoctor>(this.detach_MedicalConsultationDetailDoctor));
			this._MedicalConsultationDetailPhysiotherapist = new EntitySet<MedicalConsultationDetailPhysiotherapist>(new Action<MedicalConsultationDetailPhysiotherapist>(this.attach_MedicalConsultationDetailPhysiotherapist), new Action<MedicalConsultationDetailPhysiotherapist>(this.detach_MedicalConsultationDetailPhysiotherapist));
			this._MedicalConsultationDetailEvaluator = new EntitySet<MedicalConsultationDetailEvaluator>(new Action<MedicalConsultationDetailEvaluator>(this.attach_MedicalConsultationDetailEvaluator), new Action<MedicalConsultationDetailEvaluator>(this.detach_MedicalConsultationDetailEvaluator));
			this._MedicalConsultationDetailNutritionist = new EntitySet<MedicalConsultationDetailNutritionist>(new Action<MedicalConsultationDetailNutritionist>(this.attach_MedicalConsultationDetailNutritionist), new Action<MedicalConsultationDetailNutritionist>(this.detach_MedicalConsultationDetailNutritionist));
			this._MedicalConsultation = new EntitySet<MedicalConsultation>(new Action<MedicalConsultation>(this.attach_MedicalConsultation), new Action<MedicalConsultation>(this.detach_MedicalConsultation));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				if ((this._ModuleID != value))
				{
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_ConfigurationMedicalModule", Storage="_ConfigurationMedicalModule", ThisKey="ModuleID", OtherKey="ModuleID")]
		public EntitySet<ConfigurationMedicalModule> ConfigurationMedicalModule
		{
			get
			{
				return this._ConfigurationMedicalModule;
			}
			set
			{
				this._ConfigurationMedicalModule.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_CUP", Storage="_CUP", ThisKey="ModuleID", OtherKey="ModuleID")]
		public EntitySet<CUP> CUP
		{
			get
			{
				return this._CUP;
			}
			set
			{
				this._CUP.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_SectionMedicalModule", Storage="_SectionMedicalModule", ThisKey="ModuleID", OtherKey="ModuleID")]
		public EntitySet<SectionMedicalModule> SectionMedicalModule
		{
			get
			{
				return this._SectionMedicalModule;
			}
			set
			{
				this._SectionMedicalModule.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultationDetailDoctor", Storage="_MedicalConsultationDetailDoctor", ThisKey="ModuleID", OtherKey="ReferredTo")]
		public EntitySet<MedicalConsultationDetailDoctor> MedicalConsultationDetailDoctor
		{
			get
			{
				return this._MedicalConsultationDetailDoctor;
			}
			set
			{
				this._MedicalConsultationDetailDoctor.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultationDetailPhysiotherapist", Storage="_MedicalConsultationDetailPhysiotherapist", ThisKey="ModuleID", OtherKey="ReferredTo")]
		public EntitySet<MedicalConsultationDetailPhysiotherapist> MedicalConsultationDetailPhysiotherapist
		{
			get
			{
				return this._MedicalConsultationDetailPhysiotherapist;
			}
			set
			{
				this._MedicalConsultationDetailPhysiotherapist.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultationDetailEvaluator", Storage="_MedicalConsultationDetailEvaluator", ThisKey="ModuleID", OtherKey="ReferredTo")]
		public EntitySet<MedicalConsultationDetailEvaluator> MedicalConsultationDetailEvaluator
		{
			get
			{
				return this._MedicalConsultationDetailEvaluator;
			}
			set
			{
				this._MedicalConsultationDetailEvaluator.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultationDetailNutritionist", Storage="_MedicalConsultationDetailNutritionist", ThisKey="ModuleID", OtherKey="ReferredTo")]
		public EntitySet<MedicalConsultationDetailNutritionist> MedicalConsultationDetailNutritionist
		{
			get
			{
				return this._MedicalConsultationDetailNutritionist;
			}
			set
			{
				this._MedicalConsultationDetailNutritionist.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_MedicalConsultation", Storage="_MedicalConsultation", ThisKey="ModuleID", OtherKey="ModuleID")]
		public EntitySet<MedicalConsultation> MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation;
			}
			set
			{
				this._MedicalConsultation.Assign(value);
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

		private void attach_ConfigurationMedicalModule(ConfigurationMedicalModule entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_ConfigurationMedicalModule(ConfigurationMedicalModule entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_CUP(CUP entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_CUP(CUP entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_SectionMedicalModule(SectionMedicalModule entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_SectionMedicalModule(SectionMedicalModule entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_MedicalConsultationDetailDoctor(MedicalConsultationDetailDoctor entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_MedicalConsultationDetailDoctor(MedicalConsultationDetailDoctor entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_MedicalConsultationDetailPhysiotherapist(MedicalConsultationDetailPhysiotherapist entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_MedicalConsultationDetailPhysiotherapist(MedicalConsultationDetailPhysiotherapist entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_MedicalConsultationDetailEvaluator(MedicalConsultationDetailEvaluator entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_MedicalConsultationDetailEvaluator(MedicalConsultationDetailEvaluator entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_MedicalConsultationDetailNutritionist(MedicalConsultationDetailNutritionist entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_MedicalConsultationDetailNutritionist(MedicalConsultationDetailNutritionist entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}

		private void attach_MedicalConsultation(MedicalConsultation entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = this;
		}
		
		private void detach_MedicalConsultation(MedicalConsultation entity)
		{
			this.SendPropertyChanging();
			entity.ModuleMedicalModule = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Not_Saved_Clients_WS")]
	public class Not_Saved_Clients_WS : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private string _strClientId;
		
		private int _intTriesNumber;
		
		private bool _bitSaved;
		
		private System.DateTime _dateRegister;
		
		private string _strInitialMessage;
		
		private System.Nullable<System.DateTime> _dateLastTry;
		
		private string _strMessageLog;
		
		private System.Nullable<bool> _bitModified;
		
		private int _cdgimnasio;

		private string _bits_replica;

		public Not_Saved_Clients_WS()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strClientId", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strClientId
		{
			get
			{
				return this._strClientId;
			}
			set
			{
				if ((this._strClientId != value))
				{
					this.SendPropertyChanging();
					this._strClientId = value;
					this.SendPropertyChanged("strClientId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTriesNumber", DbType="Int NOT NULL")]
		public int intTriesNumber
		{
			get
			{
				return this._intTriesNumber;
			}
			set
			{
				if ((this._intTriesNumber != value))
				{
					this.SendPropertyChanging();
					this._intTriesNumber = value;
					this.SendPropertyChanged("intTriesNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitSaved", DbType="Bit NOT NULL")]
		public bool bitSaved
		{
			get
			{
				return this._bitSaved;
			}
			set
			{
				if ((this._bitSaved != value))
				{
					this.SendPropertyChanging();
					this._bitSaved = value;
					this.SendPropertyChanged("bitSaved");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateRegister", DbType="DateTime NOT NULL")]
		public System.DateTime dateRegister
		{
			get
			{
				return this._dateRegister;
			}
			set
			{
				if ((this._dateRegister != value))
				{
					this.SendPropertyChanging();
					this._dateRegister = value;
					this.SendPropertyChanged("dateRegister");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strInitialMessage", DbType="VarChar(MAX)")]
		public string strInitialMessage
		{
			get
			{
				return this._strInitialMessage;
			}
			set
			{
				if ((this._strInitialMessage != value))
				{
					this.SendPropertyChanging();
					this._strInitialMessage = value;
					this.SendPropertyChanged("strInitialMessage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateLastTry", DbType="DateTime")]
		public System.Nullable<System.DateTime> dateLastTry
		{
			get
			{
				return this._dateLastTry;
			}
			set
			{
				if ((this._dateLastTry != value))
				{
					this.SendPropertyChanging();
					this._dateLastTry = value;
					this.SendPropertyChanged("dateLastTry");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strMessageLog", DbType="VarChar(MAX)")]
		public string strMessageLog
		{
			get
			{
				return this._strMessageLog;
			}
			set
			{
				if ((this._strMessageLog != value))
				{
					this.SendPropertyChanging();
					this._strMessageLog = value;
					this.SendPropertyChanged("strMessageLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitModified", DbType="Bit")]
		public System.Nullable<bool> bitModified
		{
			get
			{
				return this._bitModified;
			}
			set
			{
				if ((this._bitModified != value))
				{
					this.SendPropertyChanging();
					this._bitModified = value;
					this.SendPropertyChanged("bitModified");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Notificacion_Generica")]
	public class Notificacion_Generica : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PileID;
		
		private string _CustomerID;
		
		private string _CustomerName;
		
		private string _Receptor;
		
		private string _CustomerTelephone;
		
		private int _cdgimnasio;
		
		private System.DateTime _DateStartPlan;
		
		private System.DateTime _DateEndPlan;
		
		private System.DateTime _CreationDate;
		
		private string _CreationUser;

		public Notificacion_Generica()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PileID
		{
			get
			{
				return this._PileID;
			}
			set
			{
				if ((this._PileID != value))
				{
					this.SendPropertyChanging();
					this._PileID = value;
					this.SendPropertyChanged("PileID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerID", DbType="NVarChar(MAX)")]
		public string CustomerID
		{
			get
			{
				return this._CustomerID;
			}
			set
			{
				if ((this._CustomerID != value))
				{
					this.SendPropertyChanging();
					this._CustomerID = value;
					this.SendPropertyChanged("CustomerID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerName", DbType="NVarChar(MAX)")]
		public string CustomerName
		{
			get
			{
				return this._CustomerName;
			}
			set
			{
				if ((this._CustomerName != value))
				{
					this.SendPropertyChanging();
					this._CustomerName = value;
					this.SendPropertyChanged("CustomerName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Receptor", DbType="NVarChar(200)")]
		public string Receptor
		{
			get
			{
				return this._Receptor;
			}
			set
			{
				if ((this._Receptor != value))
				{
					this.SendPropertyChanging();
					this._Receptor = value;
					this.SendPropertyChanged("Receptor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerTelephone", DbType="NVarChar(200)")]
		public string CustomerTelephone
		{
			get
			{
				return this._CustomerTelephone;
			}
			set
			{
				if ((this._CustomerTelephone != value))
				{
					this.SendPropertyChanging();
					this._CustomerTelephone = value;
					this.SendPropertyChanged("CustomerTelephone");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateStartPlan", DbType="DateTime NOT NULL")]
		public System.DateTime DateStartPlan
		{
			get
			{
				return this._DateStartPlan;
			}
			set
			{
				if ((this._DateStartPlan != value))
				{
					this.SendPropertyChanging();
					this._DateStartPlan = value;
					this.SendPropertyChanged("DateStartPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEndPlan", DbType="DateTime NOT NULL")]
		public System.DateTime DateEndPlan
		{
			get
			{
				return this._DateEndPlan;
			}
			set
			{
				if ((this._DateEndPlan != value))
				{
					this.SendPropertyChanging();
					this._DateEndPlan = value;
					this.SendPropertyChanged("DateEndPlan");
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
					this.SendPropertyChanging();
					this._CreationDate = value;
					this.SendPropertyChanged("CreationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationUser", DbType="NVarChar(MAX)")]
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
					this.SendPropertyChanging();
					this._CreationUser = value;
					this.SendPropertyChanged("CreationUser");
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
