namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_feedingSessions")]
	public partial class gim_feedingSessions : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_Numero;
		
		private string _Descripcion;
		
		private System.Nullable<int> _modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _bit_state;
		
		private EntitySet<gim_feedingSessionDetail> _gim_feedingSessionDetail;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(ChangeAction action);
		partial void OnCreated();
		partial void OnPK_NumeroChanging(int value);
		partial void OnPK_NumeroChanged();
		partial void OnDescripcionChanging(string value);
		partial void OnDescripcionChanged();
		partial void OnmodificadoChanging(System.Nullable<int> value);
		partial void OnmodificadoChanged();
		partial void Onbool_modificado_replicaChanging(System.Nullable<bool> value);
		partial void Onbool_modificado_replicaChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void Onbits_replicaChanging(string value);
		partial void Onbits_replicaChanged();
		partial void Onbit_stateChanging(System.Nullable<bool> value);
		partial void Onbit_stateChanged();
		#endregion
		
		public gim_feedingSessions()
		{
			this._gim_feedingSessionDetail = new EntitySet<gim_feedingSessionDetail>(new Action<gim_feedingSessionDetail>(this.attach_gim_feedingSessionDetail), new Action<gim_feedingSessionDetail>(this.detach_gim_feedingSessionDetail));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_Numero", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_Numero
		{
			get
			{
				return this._PK_Numero;
			}
			set
			{
				if ((this._PK_Numero != value))
				{
					this.OnPK_NumeroChanging(value);
					this.SendPropertyChanging();
					this._PK_Numero = value;
					this.SendPropertyChanged("PK_Numero");
					this.OnPK_NumeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(300)")]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.OnDescripcionChanging(value);
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
					this.OnDescripcionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modificado", DbType="Int")]
		public System.Nullable<int> modificado
		{
			get
			{
				return this._modificado;
			}
			set
			{
				if ((this._modificado != value))
				{
					this.OnmodificadoChanging(value);
					this.SendPropertyChanging();
					this._modificado = value;
					this.SendPropertyChanged("modificado");
					this.OnmodificadoChanged();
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
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_state", DbType="Bit")]
		public System.Nullable<bool> bit_state
		{
			get
			{
				return this._bit_state;
			}
			set
			{
				if ((this._bit_state != value))
				{
					this.Onbit_stateChanging(value);
					this.SendPropertyChanging();
					this._bit_state = value;
					this.SendPropertyChanged("bit_state");
					this.Onbit_stateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingSessions_gim_feedingSessionDetail", Storage="_gim_feedingSessionDetail", ThisKey="PK_Numero,cdgimnasio", OtherKey="FK_feedingSessionsId,cdgimnasio")]
		public EntitySet<gim_feedingSessionDetail> gim_feedingSessionDetail
		{
			get
			{
				return this._gim_feedingSessionDetail;
			}
			set
			{
				this._gim_feedingSessionDetail.Assign(value);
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
		
		private void attach_gim_feedingSessionDetail(gim_feedingSessionDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingSessions = this;
		}
		
		private void detach_gim_feedingSessionDetail(gim_feedingSessionDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingSessions = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_feedingPlan")]
	public partial class gim_feedingPlan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_feedingPlanId;
		
		private int _cdgimnasio;
		
		private int _FK_nutritionGuideId;
		
		private string _Description;
		
		private bool _bitPerDay;
		
		private bool _bitPerFoods;
		
		private string _client_identifi;
		
		private string _user_identifi;
		
		private string _user_name;
		
		private int _branch_id;
		
		private System.Nullable<int> _especiality_id;
		
		private string _especiality_name;
		
		private System.Nullable<System.DateTime> _creationDate;
		
		private string _weight;
		
		private string _goalWeight;
		
		private string _IMC;
		
		private string _fatDurnin;
		
		private string _fatYuhasz;
		
		private string _fatJackson;
		
		private string _fat;
		
		private string _goalFat;
		
		private string _historicalHTML;
		
		private string _nutritionalGuide;
		
		private System.Nullable<int> _MedicalConsultationID;
		
		private EntitySet<gim_dietDay> _gim_dietDay;
		
		private EntitySet<gim_nutritionRecomendationDetail> _gim_nutritionRecomendationDetail;
		
		private EntitySet<gim_objetivesFeedingPlanDetail> _gim_objetivesFeedingPlanDetail;
		
		private EntityRef<gim_nutritionGuide> _gim_nutritionGuide;
		
		#region Extensibility Method Definitions
		partial void OnLoaded();
		partial void OnValidate(ChangeAction action);
		partial void OnCreated();
		partial void OnPK_feedingPlanIdChanging(int value);
		partial void OnPK_feedingPlanIdChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnFK_nutritionGuideIdChanging(int value);
		partial void OnFK_nutritionGuideIdChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnbitPerDayChanging(bool value);
		partial void OnbitPerDayChanged();
		partial void OnbitPerFoodsChanging(bool value);
		partial void OnbitPerFoodsChanged();
		partial void Onclient_identifiChanging(string value);
		partial void Onclient_identifiChanged();
		partial void Onuser_identifiChanging(string value);
		partial void Onuser_identifiChanged();
		partial void Onuser_nameChanging(string value);
		partial void Onuser_nameChanged();
		partial void Onbranch_idChanging(int value);
		partial void Onbranch_idChanged();
		partial void Onespeciality_idChanging(System.Nullable<int> value);
		partial void Onespeciality_idChanged();
		partial void Onespeciality_nameChanging(string value);
		partial void Onespeciality_nameChanged();
		partial void OncreationDateChanging(System.Nullable<System.DateTime> value);
		partial void OncreationDateChanged();
		partial void OnweightChanging(string value);
		partial void OnweightChanged();
		partial void OngoalWeightChanging(string value);
		partial void OngoalWeightChanged();
		partial void OnIMCChanging(string value);
		partial void OnIMCChanged();
		partial void OnfatDurninChanging(string value);
		partial void OnfatDurninChanged();
		partial void OnfatYuhaszChanging(string value);
		partial void OnfatYuhaszChanged();
		partial void OnfatJacksonChanging(string value);
		partial void OnfatJacksonChanged();
		partial void OnfatChanging(string value);
		partial void OnfatChanged();
		partial void OngoalFatChanging(string value);
		partial void OngoalFatChanged();
		partial void OnhistoricalHTMLChanging(string value);
		partial void OnhistoricalHTMLChanged();
		partial void OnnutritionalGuideChanging(string value);
		partial void OnnutritionalGuideChanged();
		partial void OnMedicalConsultationIDChanging(System.Nullable<int> value);
		partial void OnMedicalConsultationIDChanged();
		#endregion
		
		public gim_feedingPlan()
		{
			this._gim_dietDay = new EntitySet<gim_dietDay>(new Action<gim_dietDay>(this.attach_gim_dietDay), new Action<gim_dietDay>(this.detach_gim_dietDay));
			this._gim_nutritionRecomendationDetail = new EntitySet<gim_nutritionRecomendationDetail>(new Action<gim_nutritionRecomendationDetail>(this.attach_gim_nutritionRecomendationDetail), new Action<gim_nutritionRecomendationDetail>(this.detach_gim_nutritionRecomendationDetail));
			this._gim_objetivesFeedingPlanDetail = new EntitySet<gim_objetivesFeedingPlanDetail>(new Action<gim_objetivesFeedingPlanDetail>(this.attach_gim_objetivesFeedingPlanDetail), new Action<gim_objetivesFeedingPlanDetail>(this.detach_gim_objetivesFeedingPlanDetail));
			this._gim_nutritionGuide = default(EntityRef<gim_nutritionGuide>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_feedingPlanId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_feedingPlanId
		{
			get
			{
				return this._PK_feedingPlanId;
			}
			set
			{
				if ((this._PK_feedingPlanId != value))
				{
					this.OnPK_feedingPlanIdChanging(value);
					this.SendPropertyChanging();
					this._PK_feedingPlanId = value;
					this.SendPropertyChanged("PK_feedingPlanId");
					this.OnPK_feedingPlanIdChanged();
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
					if (this._gim_nutritionGuide.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_nutritionGuideId", DbType="Int NOT NULL")]
		public int FK_nutritionGuideId
		{
			get
			{
				return this._FK_nutritionGuideId;
			}
			set
			{
				if ((this._FK_nutritionGuideId != value))
				{
					if (this._gim_nutritionGuide.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_nutritionGuideIdChanging(value);
					this.SendPropertyChanging();
					this._FK_nutritionGuideId = value;
					this.SendPropertyChanged("FK_nutritionGuideId");
					this.OnFK_nutritionGuideIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPerDay", DbType="Bit NOT NULL")]
		public bool bitPerDay
		{
			get
			{
				return this._bitPerDay;
			}
			set
			{
				if ((this._bitPerDay != value))
				{
					this.OnbitPerDayChanging(value);
					this.SendPropertyChanging();
					this._bitPerDay = value;
					this.SendPropertyChanged("bitPerDay");
					this.OnbitPerDayChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitPerFoods", DbType="Bit NOT NULL")]
		public bool bitPerFoods
		{
			get
			{
				return this._bitPerFoods;
			}
			set
			{
				if ((this._bitPerFoods != value))
				{
					this.OnbitPerFoodsChanging(value);
					this.SendPropertyChanging();
					this._bitPerFoods = value;
					this.SendPropertyChanged("bitPerFoods");
					this.OnbitPerFoodsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_client_identifi", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string client_identifi
		{
			get
			{
				return this._client_identifi;
			}
			set
			{
				if ((this._client_identifi != value))
				{
					this.Onclient_identifiChanging(value);
					this.SendPropertyChanging();
					this._client_identifi = value;
					this.SendPropertyChanged("client_identifi");
					this.Onclient_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_identifi", DbType="VarChar(15)")]
		public string user_identifi
		{
			get
			{
				return this._user_identifi;
			}
			set
			{
				if ((this._user_identifi != value))
				{
					this.Onuser_identifiChanging(value);
					this.SendPropertyChanging();
					this._user_identifi = value;
					this.SendPropertyChanged("user_identifi");
					this.Onuser_identifiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_user_name", DbType="VarChar(MAX)")]
		public string user_name
		{
			get
			{
				return this._user_name;
			}
			set
			{
				if ((this._user_name != value))
				{
					this.Onuser_nameChanging(value);
					this.SendPropertyChanging();
					this._user_name = value;
					this.SendPropertyChanged("user_name");
					this.Onuser_nameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branch_id", DbType="Int NOT NULL")]
		public int branch_id
		{
			get
			{
				return this._branch_id;
			}
			set
			{
				if ((this._branch_id != value))
				{
					this.Onbranch_idChanging(value);
					this.SendPropertyChanging();
					this._branch_id = value;
					this.SendPropertyChanged("branch_id");
					this.Onbranch_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_especiality_id", DbType="Int")]
		public System.Nullable<int> especiality_id
		{
			get
			{
				return this._especiality_id;
			}
			set
			{
				if ((this._especiality_id != value))
				{
					this.Onespeciality_idChanging(value);
					this.SendPropertyChanging();
					this._especiality_id = value;
					this.SendPropertyChanged("especiality_id");
					this.Onespeciality_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_especiality_name", DbType="VarChar(MAX)")]
		public string especiality_name
		{
			get
			{
				return this._especiality_name;
			}
			set
			{
				if ((this._especiality_name != value))
				{
					this.Onespeciality_nameChanging(value);
					this.SendPropertyChanging();
					this._especiality_name = value;
					this.SendPropertyChanged("especiality_name");
					this.Onespeciality_nameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_creationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> creationDate
		{
			get
			{
				return this._creationDate;
			}
			set
			{
				if ((this._creationDate != value))
				{
					this.OncreationDateChanging(value);
					this.SendPropertyChanging();
					this._creationDate = value;
					this.SendPropertyChanged("creationDate");
					this.OncreationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_weight", DbType="VarChar(100)")]
		public string weight
		{
			get
			{
				return this._weight;
			}
			set
			{
				if ((this._weight != value))
				{
					this.OnweightChanging(value);
					this.SendPropertyChanging();
					this._weight = value;
					this.SendPropertyChanged("weight");
					this.OnweightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_goalWeight", DbType="VarChar(100)")]
		public string goalWeight
		{
			get
			{
				return this._goalWeight;
			}
			set
			{
				if ((this._goalWeight != value))
				{
					this.OngoalWeightChanging(value);
					this.SendPropertyChanging();
					this._goalWeight = value;
					this.SendPropertyChanged("goalWeight");
					this.OngoalWeightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMC", DbType="VarChar(100)")]
		public string IMC
		{
			get
			{
				return this._IMC;
			}
			set
			{
				if ((this._IMC != value))
				{
					this.OnIMCChanging(value);
					this.SendPropertyChanging();
					this._IMC = value;
					this.SendPropertyChanged("IMC");
					this.OnIMCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatDurnin", DbType="VarChar(100)")]
		public string fatDurnin
		{
			get
			{
				return this._fatDurnin;
			}
			set
			{
				if ((this._fatDurnin != value))
				{
					this.OnfatDurninChanging(value);
					this.SendPropertyChanging();
					this._fatDurnin = value;
					this.SendPropertyChanged("fatDurnin");
					this.OnfatDurninChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatYuhasz", DbType="VarChar(100)")]
		public string fatYuhasz
		{
			get
			{
				return this._fatYuhasz;
			}
			set
			{
				if ((this._fatYuhasz != value))
				{
					this.OnfatYuhaszChanging(value);
					this.SendPropertyChanging();
					this._fatYuhasz = value;
					this.SendPropertyChanged("fatYuhasz");
					this.OnfatYuhaszChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fatJackson", DbType="VarChar(100)")]
		public string fatJackson
		{
			get
			{
				return this._fatJackson;
			}
			set
			{
				if ((this._fatJackson != value))
				{
					this.OnfatJacksonChanging(value);
					this.SendPropertyChanging();
					this._fatJackson = value;
					this.SendPropertyChanged("fatJackson");
					this.OnfatJacksonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat", DbType="VarChar(100)")]
		public string fat
		{
			get
			{
				return this._fat;
			}
			set
			{
				if ((this._fat != value))
				{
					this.OnfatChanging(value);
					this.SendPropertyChanging();
					this._fat = value;
					this.SendPropertyChanged("fat");
					this.OnfatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_goalFat", DbType="VarChar(100)")]
		public string goalFat
		{
			get
			{
				return this._goalFat;
			}
			set
			{
				if ((this._goalFat != value))
				{
					this.OngoalFatChanging(value);
					this.SendPropertyChanging();
					this._goalFat = value;
					this.SendPropertyChanged("goalFat");
					this.OngoalFatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_historicalHTML", DbType="VarChar(MAX)")]
		public string historicalHTML
		{
			get
			{
				return this._historicalHTML;
			}
			set
			{
				if ((this._historicalHTML != value))
				{
					this.OnhistoricalHTMLChanging(value);
					this.SendPropertyChanging();
					this._historicalHTML = value;
					this.SendPropertyChanged("historicalHTML");
					this.OnhistoricalHTMLChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nutritionalGuide", DbType="VarChar(MAX)")]
		public string nutritionalGuide
		{
			get
			{
				return this._nutritionalGuide;
			}
			set
			{
				if ((this._nutritionalGuide != value))
				{
					this.OnnutritionalGuideChanging(value);
					this.SendPropertyChanging();
					this._nutritionalGuide = value;
					this.SendPropertyChanged("nutritionalGuide");
					this.OnnutritionalGuideChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int")]
		public System.Nullable<int> MedicalConsultationID
		{
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				if ((this._MedicalConsultationID != value))
				{
					this.OnMedicalConsultationIDChanging(value);
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
					this.OnMedicalConsultationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingPlan_gim_dietDay", Storage="_gim_dietDay", ThisKey="PK_feedingPlanId,cdgimnasio", OtherKey="FK_feedingPlanId,cdgimnasio")]
		public EntitySet<gim_dietDay> gim_dietDay
		{
			get
			{
				return this._gim_dietDay;
			}
			set
			{
				this._gim_dietDay.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingPlan_gim_nutritionRecomendationDetail", Storage="_gim_nutritionRecomendationDetail", ThisKey="PK_feedingPlanId,cdgimnasio", OtherKey="FK_feedingPlanId,cdgimnasio")]
		public EntitySet<gim_nutritionRecomendationDetail> gim_nutritionRecomendationDetail
		{
			get
			{
				return this._gim_nutritionRecomendationDetail;
			}
			set
			{
				this._gim_nutritionRecomendationDetail.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingPlan_gim_objetivesFeedingPlanDetail", Storage="_gim_objetivesFeedingPlanDetail", ThisKey="PK_feedingPlanId,cdgimnasio", OtherKey="FK_feedingPlanId,cdgimnasio")]
		public EntitySet<gim_objetivesFeedingPlanDetail> gim_objetivesFeedingPlanDetail
		{
			get
			{
				return this._gim_objetivesFeedingPlanDetail;
			}
			set
			{
				this._gim_objetivesFeedingPlanDetail.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionGuide_gim_feedingPlan", Storage="_gim_nutritionGuide", ThisKey="FK_nutritionGuideId,cdgimnasio", OtherKey="PK_nutritionGuideId,cdgimnasio", IsForeignKey=true)]
		public gim_nutritionGuide gim_nutritionGuide
		{
			get
			{
				return this._gim_nutritionGuide.Entity;
			}
			set
			{
				gim_nutritionGuide previousValue = this._gim_nutritionGuide.Entity;
				if (((previousValue != value) 
							|| (this._gim_nutritionGuide.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_nutritionGuide.Entity = null;
						previousValue.gim_feedingPlan.Remove(this);
					}
					this._gim_nutritionGuide.Entity = value;
					if ((value != null))
					{
						value.gim_feedingPlan.Add(this);
						this._FK_nutritionGuideId = value.PK_nutritionGuideId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_nutritionGuideId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_nutritionGuide");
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
		
		private void attach_gim_dietDay(gim_dietDay entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingPlan = this;
		}
		
		private void detach_gim_dietDay(gim_dietDay entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingPlan = null;
		}
		
		private void attach_gim_nutritionRecomendationDetail(gim_nutritionRecomendationDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingPlan = this;
		}
		
		private void detach_gim_nutritionRecomendationDetail(gim_nutritionRecomendationDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingPlan = null;
		}
		
		private void attach_gim_objetivesFeedingPlanDetail(gim_objetivesFeedingPlanDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingPlan = this;
		}
		
		private void detach_gim_objetivesFeedingPlanDetail(gim_objetivesFeedingPlanDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_feedingPlan = null;
		}
	}
}
#pragma warning restore 1591
