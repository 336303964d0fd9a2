namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblVersion")]
	public class tblVersion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _strVersion;
		
		private bool _bitState;
		
		private bool _bitDelete;
		
		private System.DateTime _creationDate;
		
		private string _creationUser;
		
		private System.Nullable<System.DateTime> _modifiedDate;
		
		private string _modifiedUser;
		
		private System.Nullable<int> _applicationId;
		
		private System.Nullable<int> _platformId;
		
		private EntitySet<NoveltyByVersion> _NoveltyByVersion;
		
		private EntitySet<VersionByUser> _VersionByUser;

		public tblVersion()
		{
			this._NoveltyByVersion = new EntitySet<NoveltyByVersion>(new Action<NoveltyByVersion>(this.attach_NoveltyByVersion), new Action<NoveltyByVersion>(this.detach_NoveltyByVersion));
			this._VersionByUser = new EntitySet<VersionByUser>(new Action<VersionByUser>(this.attach_VersionByUser), new Action<VersionByUser>(this.detach_VersionByUser));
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
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strVersion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string strVersion
		{
			get
			{
				return this._strVersion;
			}
			set
			{
				if ((this._strVersion != value))
				{
					this.SendPropertyChanging();
					this._strVersion = value;
					this.SendPropertyChanged("strVersion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitState", DbType="Bit NOT NULL")]
		public bool bitState
		{
			get
			{
				return this._bitState;
			}
			set
			{
				if ((this._bitState != value))
				{
					this.SendPropertyChanging();
					this._bitState = value;
					this.SendPropertyChanged("bitState");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitDelete", DbType="Bit NOT NULL")]
		public bool bitDelete
		{
			get
			{
				return this._bitDelete;
			}
			set
			{
				if ((this._bitDelete != value))
				{
					this.SendPropertyChanging();
					this._bitDelete = value;
					this.SendPropertyChanged("bitDelete");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_creationDate", DbType="DateTime NOT NULL")]
		public System.DateTime creationDate
		{
			get
			{
				return this._creationDate;
			}
			set
			{
				if ((this._creationDate != value))
				{
					this.SendPropertyChanging();
					this._creationDate = value;
					this.SendPropertyChanged("creationDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_creationUser", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string creationUser
		{
			get
			{
				return this._creationUser;
			}
			set
			{
				if ((this._creationUser != value))
				{
					this.SendPropertyChanging();
					this._creationUser = value;
					this.SendPropertyChanged("creationUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> modifiedDate
		{
			get
			{
				return this._modifiedDate;
			}
			set
			{
				if ((this._modifiedDate != value))
				{
					this.SendPropertyChanging();
					this._modifiedDate = value;
					this.SendPropertyChanged("modifiedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modifiedUser", DbType="VarChar(100)")]
		public string modifiedUser
		{
			get
			{
				return this._modifiedUser;
			}
			set
			{
				if ((this._modifiedUser != value))
				{
					this.SendPropertyChanging();
					this._modifiedUser = value;
					this.SendPropertyChanged("modifiedUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_applicationId", DbType="Int")]
		public System.Nullable<int> applicationId
		{
			get
			{
				return this._applicationId;
			}
			set
			{
				if ((this._applicationId != value))
				{
					this.SendPropertyChanging();
					this._applicationId = value;
					this.SendPropertyChanged("applicationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_platformId", DbType="Int")]
		public System.Nullable<int> platformId
		{
			get
			{
				return this._platformId;
			}
			set
			{
				if ((this._platformId != value))
				{
					this.SendPropertyChanging();
					this._platformId = value;
					this.SendPropertyChanged("platformId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVersion_NoveltyByVersion", Storage="_NoveltyByVersion", ThisKey="id", OtherKey="versionId")]
		public EntitySet<NoveltyByVersion> NoveltyByVersion
		{
			get
			{
				return this._NoveltyByVersion;
			}
			set
			{
				this._NoveltyByVersion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVersion_VersionByUser", Storage="_VersionByUser", ThisKey="id", OtherKey="versionId")]
		public EntitySet<VersionByUser> VersionByUser
		{
			get
			{
				return this._VersionByUser;
			}
			set
			{
				this._VersionByUser.Assign(value);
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
		
		private void attach_NoveltyByVersion(NoveltyByVersion entity)
		{
			this.SendPropertyChanging();
			entity.tblVersion = this;
		}
		
		private void detach_NoveltyByVersion(NoveltyByVersion entity)
		{
			this.SendPropertyChanging();
			entity.tblVersion = null;
		}
		
		private void attach_VersionByUser(VersionByUser entity)
		{
			this.SendPropertyChanging();
			entity.tblVersion = this;
		}
		
		private void detach_VersionByUser(VersionByUser entity)
		{
			this.SendPropertyChanging();
			entity.tblVersion = null;
		}
	}
}
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ProfilesAllowCourtesies")]
	public class ProfilesAllowCourtesies : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _GYMID;
		
		private int _PlanID;
		
		private int _RolId;
		
		private System.Nullable<System.DateTime> _CreationDate;

		public ProfilesAllowCourtesies()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GYMID", DbType="Int NOT NULL")]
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
					this.SendPropertyChanging();
					this._GYMID = value;
					this.SendPropertyChanged("GYMID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlanID", DbType="Int NOT NULL")]
		public int PlanID
		{
			get
			{
				return this._PlanID;
			}
			set
			{
				if ((this._PlanID != value))
				{
					this.SendPropertyChanging();
					this._PlanID = value;
					this.SendPropertyChanged("PlanID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RolId", DbType="Int NOT NULL")]
		public int RolId
		{
			get
			{
				return this._RolId;
			}
			set
			{
				if ((this._RolId != value))
				{
					this.SendPropertyChanging();
					this._RolId = value;
					this.SendPropertyChanged("RolId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreationDate", DbType="Date")]
		public System.Nullable<System.DateTime> CreationDate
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
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Professional_replacement_in_classes")]
	public class Professional_replacement_in_classes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _cdhorario_clase;
		
		private int _cdclase;
		
		private int _cdgimnasio;
		
		private System.Nullable<int> _sucursal;
		
		private System.DateTime _hora;
		
		private System.DateTime _hora_fin;
		
		private string _dia;
		
		private System.Nullable<System.DateTime> _fecha_inicio;
		
		private System.Nullable<System.DateTime> _fecha_fin;
		
		private string _profesor;
		
		private System.Nullable<bool> _estado;
		
		private string _bits_replica;

		public Professional_replacement_in_classes()
		{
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
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int NOT NULL")]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this.SendPropertyChanging();
					this._cdhorario_clase = value;
					this.SendPropertyChanged("cdhorario_clase");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdclase", DbType="Int NOT NULL")]
		public int cdclase
		{
			get
			{
				return this._cdclase;
			}
			set
			{
				if ((this._cdclase != value))
				{
					this.SendPropertyChanging();
					this._cdclase = value;
					this.SendPropertyChanged("cdclase");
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
					this.SendPropertyChanging();
					this._sucursal = value;
					this.SendPropertyChanged("sucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora", DbType="DateTime NOT NULL")]
		public System.DateTime hora
		{
			get
			{
				return this._hora;
			}
			set
			{
				if ((this._hora != value))
				{
					this.SendPropertyChanging();
					this._hora = value;
					this.SendPropertyChanged("hora");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hora_fin", DbType="DateTime NOT NULL")]
		public System.DateTime hora_fin
		{
			get
			{
				return this._hora_fin;
			}
			set
			{
				if ((this._hora_fin != value))
				{
					this.SendPropertyChanging();
					this._hora_fin = value;
					this.SendPropertyChanged("hora_fin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dia", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string dia
		{
			get
			{
				return this._dia;
			}
			set
			{
				if ((this._dia != value))
				{
					this.SendPropertyChanging();
					this._dia = value;
					this.SendPropertyChanged("dia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_inicio", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_inicio
		{
			get
			{
				return this._fecha_inicio;
			}
			set
			{
				if ((this._fecha_inicio != value))
				{
					this.SendPropertyChanging();
					this._fecha_inicio = value;
					this.SendPropertyChanged("fecha_inicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_fin", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha_fin
		{
			get
			{
				return this._fecha_fin;
			}
			set
			{
				if ((this._fecha_fin != value))
				{
					this.SendPropertyChanging();
					this._fecha_fin = value;
					this.SendPropertyChanged("fecha_fin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_profesor", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string profesor
		{
			get
			{
				return this._profesor;
			}
			set
			{
				if ((this._profesor != value))
				{
					this.SendPropertyChanging();
					this._profesor = value;
					this.SendPropertyChanged("profesor");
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
}
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationReferred")]
	public class ConsultationReferred : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationReferredID;
		
		private int _ReferredToID;
		
		private int _MedicalConsultationID;

		public ConsultationReferred()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationReferredID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationReferredID
		{
			get
			{
				return this._ConsultationReferredID;
			}
			set
			{
				if ((this._ConsultationReferredID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationReferredID = value;
					this.SendPropertyChanged("ConsultationReferredID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReferredToID", DbType="Int NOT NULL")]
		public int ReferredToID
		{
			get
			{
				return this._ReferredToID;
			}
			set
			{
				if ((this._ReferredToID != value))
				{
					this.SendPropertyChanging();
					this._ReferredToID = value;
					this.SendPropertyChanged("ReferredToID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MedicalConsultationID", DbType="Int NOT NULL")]
		public int MedicalConsultationID
		{
			get
			{
				return this._MedicalConsultationID;
			}
			set
			{
				if ((this._MedicalConsultationID != value))
				{
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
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
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BeneficioPlan")]
	public class BeneficioPlan : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdBenePlan;
		
		private System.Nullable<int> _cdgimnasio;
		
		private System.Nullable<int> _IdPlan;
		
		private System.Nullable<int> _IdBeneficio;
		
		private System.Nullable<int> _OrdenBeneficio;

		public BeneficioPlan()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBenePlan", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdBenePlan
		{
			get
			{
				return this._IdBenePlan;
			}
			set
			{
				if ((this._IdBenePlan != value))
				{
					this.SendPropertyChanging();
					this._IdBenePlan = value;
					this.SendPropertyChanged("IdBenePlan");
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPlan", DbType="Int")]
		public System.Nullable<int> IdPlan
		{
			get
			{
				return this._IdPlan;
			}
			set
			{
				if ((this._IdPlan != value))
				{
					this.SendPropertyChanging();
					this._IdPlan = value;
					this.SendPropertyChanged("IdPlan");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBeneficio", DbType="Int")]
		public System.Nullable<int> IdBeneficio
		{
			get
			{
				return this._IdBeneficio;
			}
			set
			{
				if ((this._IdBeneficio != value))
				{
					this.SendPropertyChanging();
					this._IdBeneficio = value;
					this.SendPropertyChanged("IdBeneficio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrdenBeneficio", DbType="Int")]
		public System.Nullable<int> OrdenBeneficio
		{
			get
			{
				return this._OrdenBeneficio;
			}
			set
			{
				if ((this._OrdenBeneficio != value))
				{
					this.SendPropertyChanging();
					this._OrdenBeneficio = value;
					this.SendPropertyChanged("OrdenBeneficio");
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
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ClassificationAditionalPayment")]
	public class ClassificationAditionalPayment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdClassification;
		
		private string _NomClassification;
		
		private int _cdgimnasio;

		public ClassificationAditionalPayment()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdClassification", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdClassification
		{
			get
			{
				return this._IdClassification;
			}
			set
			{
				if ((this._IdClassification != value))
				{
					this.SendPropertyChanging();
					this._IdClassification = value;
					this.SendPropertyChanged("IdClassification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NomClassification", DbType="VarChar(100)")]
		public string NomClassification
		{
			get
			{
				return this._NomClassification;
			}
			set
			{
				if ((this._NomClassification != value))
				{
					this.SendPropertyChanging();
					this._NomClassification = value;
					this.SendPropertyChanged("NomClassification");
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
