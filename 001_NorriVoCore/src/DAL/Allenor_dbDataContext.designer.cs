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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_biosecurityQuestions")]
	public class gim_biosecurityQuestions : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PK_questionId;

		private string _description;

		private int _cdgimnasio;

		private System.Nullable<int> _order;

		private bool _forEmployee;

		private bool _forClient;

		private System.Nullable<bool> _state;

		private EntitySet<gim_biosecurityQuestionsDetail> _gim_biosecurityQuestionsDetail;

		public gim_biosecurityQuestions()
		{
			this._gim_biosecurityQuestionsDetail = new EntitySet<gim_biosecurityQuestionsDetail>(new Action<gim_biosecurityQuestionsDetail>(this.attach_gim_biosecurityQuestionsDetail), new Action<gim_biosecurityQuestionsDetail>(this.detach_gim_biosecurityQuestionsDetail));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_questionId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_questionId
		{
			get
			{
				return this._PK_questionId;
			}
			set
			{
				if ((this._PK_questionId != value))
				{
					this.SendPropertyChanging();
					this._PK_questionId = value;
					this.SendPropertyChanged("PK_questionId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[order]", Storage="_order", DbType="Int")]
		public System.Nullable<int> order
		{
			get
			{
				return this._order;
			}
			set
			{
				if ((this._order != value))
				{
					this.SendPropertyChanging();
					this._order = value;
					this.SendPropertyChanged("order");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forEmployee", DbType="Bit NOT NULL")]
		public bool forEmployee
		{
			get
			{
				return this._forEmployee;
			}
			set
			{
				if ((this._forEmployee != value))
				{
					this.SendPropertyChanging();
					this._forEmployee = value;
					this.SendPropertyChanged("forEmployee");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forClient", DbType="Bit NOT NULL")]
		public bool forClient
		{
			get
			{
				return this._forClient;
			}
			set
			{
				if ((this._forClient != value))
				{
					this.SendPropertyChanging();
					this._forClient = value;
					this.SendPropertyChanged("forClient");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit")]
		public System.Nullable<bool> state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_biosecurityQuestions_gim_biosecurityQuestionsDetail", Storage="_gim_biosecurityQuestionsDetail", ThisKey="PK_questionId,cdgimnasio", OtherKey="FK_questionId,cdgimnasio")]
		public EntitySet<gim_biosecurityQuestionsDetail> gim_biosecurityQuestionsDetail
		{
			get
			{
				return this._gim_biosecurityQuestionsDetail;
			}
			set
			{
				this._gim_biosecurityQuestionsDetail.Assign(value);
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

		private void attach_gim_biosecurityQuestionsDetail(gim_biosecurityQuestionsDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_biosecurityQuestions = this;
		}

		private void detach_gim_biosecurityQuestionsDetail(gim_biosecurityQuestionsDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_biosecurityQuestions = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_canceledForPositiveAnswer")]
	public class gim_canceledForPositiveAnswer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PK_cancelationId;

		private int _cdgimnasio;

		private int _branchId;

		private System.DateTime _dateToAllowEntry;

		private string _identifi;

		private string _positiveAnswersIds;

		public gim_canceledForPositiveAnswer()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_cancelationId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_cancelationId
		{
			get
			{
				return this._PK_cancelationId;
			}
			set
			{
				if ((this._PK_cancelationId != value))
				{
					this.SendPropertyChanging();
					this._PK_cancelationId = value;
					this.SendPropertyChanged("PK_cancelationId");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateToAllowEntry", DbType="DateTime NOT NULL")]
		public System.DateTime dateToAllowEntry
		{
			get
			{
				return this._dateToAllowEntry;
			}
			set
			{
				if ((this._dateToAllowEntry != value))
				{
					this.SendPropertyChanging();
					this._dateToAllowEntry = value;
					this.SendPropertyChanged("dateToAllowEntry");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identifi", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string identifi
		{
			get
			{
				return this._identifi;
			}
			set
			{
				if ((this._identifi != value))
				{
					this.SendPropertyChanging();
					this._identifi = value;
					this.SendPropertyChanged("identifi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_positiveAnswersIds", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string positiveAnswersIds
		{
			get
			{
				return this._positiveAnswersIds;
			}
			set
			{
				if ((this._positiveAnswersIds != value))
				{
					this.SendPropertyChanging();
					this._positiveAnswersIds = value;
					this.SendPropertyChanged("positiveAnswersIds");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_biosecuritySurvey")]
	public class gim_biosecuritySurvey : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PK_biosecuritySurveyId;

		private int _cdgimnasio;

		private string _identifi;

		private bool _isClient;

		private System.DateTime _dateAnswer;

		public gim_biosecuritySurvey()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_biosecuritySurveyId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_biosecuritySurveyId
		{
			get
			{
				return this._PK_biosecuritySurveyId;
			}
			set
			{
				if ((this._PK_biosecuritySurveyId != value))
				{
					this.SendPropertyChanging();
					this._PK_biosecuritySurveyId = value;
					this.SendPropertyChanged("PK_biosecuritySurveyId");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identifi", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string identifi
		{
			get
			{
				return this._identifi;
			}
			set
			{
				if ((this._identifi != value))
				{
					this.SendPropertyChanging();
					this._identifi = value;
					this.SendPropertyChanged("identifi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isClient", DbType="Bit NOT NULL")]
		public bool isClient
		{
			get
			{
				return this._isClient;
			}
			set
			{
				if ((this._isClient != value))
				{
					this.SendPropertyChanging();
					this._isClient = value;
					this.SendPropertyChanged("isClient");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateAnswer", DbType="DateTime NOT NULL")]
		public System.DateTime dateAnswer
		{
			get
			{
				return this._dateAnswer;
			}
			set
			{
				if ((this._dateAnswer != value))
				{
					this.SendPropertyChanging();
					this._dateAnswer = value;
					this.SendPropertyChanged("dateAnswer");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_biosecurityQuestionsDetail")]
	public class gim_biosecurityQuestionsDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PK_questionDetailId;

		private int _cdgimnasio;

		private int _FK_questionId;

		private bool _isClient;

		private string _identifi;

		private System.Nullable<bool> _answer;

		private System.DateTime _dateAnswer;

		private bool _read;

		private string _planType;

		private int _branchId;

		private string _resolutionNumber;

		private System.Nullable<int> _invoiceNumber;

		private string _userName;

		private string _phone;

		private string _cellphone;

		private string _email;

		private string _receiptType;

		private System.Nullable<int> _surveyId;

		private System.Nullable<int> _dianId;

		private bool _answered;

		private EntityRef<gim_biosecurityQuestions> _gim_biosecurityQuestions;

		public gim_biosecurityQuestionsDetail()
		{
			this._gim_biosecurityQuestions = default(EntityRef<gim_biosecurityQuestions>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_questionDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_questionDetailId
		{
			get
			{
				return this._PK_questionDetailId;
			}
			set
			{
				if ((this._PK_questionDetailId != value))
				{
					this.SendPropertyChanging();
					this._PK_questionDetailId = value;
					this.SendPropertyChanged("PK_questionDetailId");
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
					if (this._gim_biosecurityQuestions.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_questionId", DbType="Int NOT NULL")]
		public int FK_questionId
		{
			get
			{
				return this._FK_questionId;
			}
			set
			{
				if ((this._FK_questionId != value))
				{
					if (this._gim_biosecurityQuestions.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FK_questionId = value;
					this.SendPropertyChanged("FK_questionId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isClient", DbType="Bit NOT NULL")]
		public bool isClient
		{
			get
			{
				return this._isClient;
			}
			set
			{
				if ((this._isClient != value))
				{
					this.SendPropertyChanging();
					this._isClient = value;
					this.SendPropertyChanged("isClient");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identifi", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string identifi
		{
			get
			{
				return this._identifi;
			}
			set
			{
				if ((this._identifi != value))
				{
					this.SendPropertyChanging();
					this._identifi = value;
					this.SendPropertyChanged("identifi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_answer", DbType="Bit")]
		public System.Nullable<bool> answer
		{
			get
			{
				return this._answer;
			}
			set
			{
				if ((this._answer != value))
				{
					this.SendPropertyChanging();
					this._answer = value;
					this.SendPropertyChanged("answer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateAnswer", DbType="DateTime NOT NULL")]
		public System.DateTime dateAnswer
		{
			get
			{
				return this._dateAnswer;
			}
			set
			{
				if ((this._dateAnswer != value))
				{
					this.SendPropertyChanging();
					this._dateAnswer = value;
					this.SendPropertyChanged("dateAnswer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[read]", Storage="_read", DbType="Bit NOT NULL")]
		public bool read
		{
			get
			{
				return this._read;
			}
			set
			{
				if ((this._read != value))
				{
					this.SendPropertyChanging();
					this._read = value;
					this.SendPropertyChanged("read");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_planType", DbType="VarChar(MAX)")]
		public string planType
		{
			get
			{
				return this._planType;
			}
			set
			{
				if ((this._planType != value))
				{
					this.SendPropertyChanging();
					this._planType = value;
					this.SendPropertyChanged("planType");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_resolutionNumber", DbType="VarChar(MAX)")]
		public string resolutionNumber
		{
			get
			{
				return this._resolutionNumber;
			}
			set
			{
				if ((this._resolutionNumber != value))
				{
					this.SendPropertyChanging();
					this._resolutionNumber = value;
					this.SendPropertyChanged("resolutionNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoiceNumber", DbType="Int")]
		public System.Nullable<int> invoiceNumber
		{
			get
			{
				return this._invoiceNumber;
			}
			set
			{
				if ((this._invoiceNumber != value))
				{
					this.SendPropertyChanging();
					this._invoiceNumber = value;
					this.SendPropertyChanged("invoiceNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userName", DbType="VarChar(MAX)")]
		public string userName
		{
			get
			{
				return this._userName;
			}
			set
			{
				if ((this._userName != value))
				{
					this.SendPropertyChanging();
					this._userName = value;
					this.SendPropertyChanged("userName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_phone", DbType="VarChar(MAX)")]
		public string phone
		{
			get
			{
				return this._phone;
			}
			set
			{
				if ((this._phone != value))
				{
					this.SendPropertyChanging();
					this._phone = value;
					this.SendPropertyChanged("phone");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cellphone", DbType="VarChar(MAX)")]
		public string cellphone
		{
			get
			{
				return this._cellphone;
			}
			set
			{
				if ((this._cellphone != value))
				{
					this.SendPropertyChanging();
					this._cellphone = value;
					this.SendPropertyChanged("cellphone");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email", DbType="VarChar(MAX)")]
		public string email
		{
			get
			{
				return this._email;
			}
			set
			{
				if ((this._email != value))
				{
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("email");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_receiptType", DbType="VarChar(1)")]
		public string receiptType
		{
			get
			{
				return this._receiptType;
			}
			set
			{
				if ((this._receiptType != value))
				{
					this.SendPropertyChanging();
					this._receiptType = value;
					this.SendPropertyChanged("receiptType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_surveyId", DbType="Int")]
		public System.Nullable<int> surveyId
		{
			get
			{
				return this._surveyId;
			}
			set
			{
				if ((this._surveyId != value))
				{
					this.SendPropertyChanging();
					this._surveyId = value;
					this.SendPropertyChanged("surveyId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dianId", DbType="Int")]
		public System.Nullable<int> dianId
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_answered", DbType="Bit NOT NULL")]
		public bool answered
		{
			get
			{
				return this._answered;
			}
			set
			{
				if ((this._answered != value))
				{
					this.SendPropertyChanging();
					this._answered = value;
					this.SendPropertyChanged("answered");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_biosecurityQuestions_gim_biosecurityQuestionsDetail", Storage="_gim_biosecurityQuestions", ThisKey="FK_questionId,cdgimnasio", OtherKey="PK_questionId,cdgimnasio", IsForeignKey=true)]
		public gim_biosecurityQuestions gim_biosecurityQuestions
		{
			get
			{
				return this._gim_biosecurityQuestions.Entity;
			}
			set
			{
				gim_biosecurityQuestions previousValue = this._gim_biosecurityQuestions.Entity;
				if (((previousValue != value) 
							|| (this._gim_biosecurityQuestions.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_biosecurityQuestions.Entity = null;
						previousValue.gim_biosecurityQuestionsDetail.Remove(this);
					}
					this._gim_biosecurityQuestions.Entity = value;
					if ((value != null))
					{
						value.gim_biosecurityQuestionsDetail.Add(this);
						this._FK_questionId = value.PK_questionId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_questionId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_biosecurityQuestions");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_codigosQr")]
	public class gim_codigosQr : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PK_codigoId;

		private int _cdgimnasio;

		private int _branch;

		private System.DateTime _creationDate;

		private string _identifi;

		private bool _toEntry;

		private bool _toExit;

		private string _qr;

		private bool _bitActivo;

		private System.Nullable<bool> _isClient;

		public gim_codigosQr()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_codigoId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_codigoId
		{
			get
			{
				return this._PK_codigoId;
			}
			set
			{
				if ((this._PK_codigoId != value))
				{
					this.SendPropertyChanging();
					this._PK_codigoId = value;
					this.SendPropertyChanged("PK_codigoId");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_branch", DbType="Int NOT NULL")]
		public int branch
		{
			get
			{
				return this._branch;
			}
			set
			{
				if ((this._branch != value))
				{
					this.SendPropertyChanging();
					this._branch = value;
					this.SendPropertyChanged("branch");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_identifi", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string identifi
		{
			get
			{
				return this._identifi;
			}
			set
			{
				if ((this._identifi != value))
				{
					this.SendPropertyChanging();
					this._identifi = value;
					this.SendPropertyChanged("identifi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_toEntry", DbType="Bit NOT NULL")]
		public bool toEntry
		{
			get
			{
				return this._toEntry;
			}
			set
			{
				if ((this._toEntry != value))
				{
					this.SendPropertyChanging();
					this._toEntry = value;
					this.SendPropertyChanged("toEntry");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_toExit", DbType="Bit NOT NULL")]
		public bool toExit
		{
			get
			{
				return this._toExit;
			}
			set
			{
				if ((this._toExit != value))
				{
					this.SendPropertyChanging();
					this._toExit = value;
					this.SendPropertyChanged("toExit");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qr", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string qr
		{
			get
			{
				return this._qr;
			}
			set
			{
				if ((this._qr != value))
				{
					this.SendPropertyChanging();
					this._qr = value;
					this.SendPropertyChanged("qr");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isClient", DbType="Bit")]
		public System.Nullable<bool> isClient
		{
			get
			{
				return this._isClient;
			}
			set
			{
				if ((this._isClient != value))
				{
					this.SendPropertyChanging();
					this._isClient = value;
					this.SendPropertyChanged("isClient");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_companyResponsabilities")]
	public class gim_companyResponsabilities
	{
		private int _PK_responsabilityId;

		private string _code;

		private string _country;

		private string _description;

		private int _technologicalSuplierId;

		public gim_companyResponsabilities()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_responsabilityId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int PK_responsabilityId
		{
			get
			{
				return this._PK_responsabilityId;
			}
			set
			{
				if ((this._PK_responsabilityId != value))
				{
					this._PK_responsabilityId = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_code", DbType="VarChar(30)")]
		public string code
		{
			get
			{
				return this._code;
			}
			set
			{
				if ((this._code != value))
				{
					this._code = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_country", DbType="VarChar(MAX)")]
		public string country
		{
			get
			{
				return this._country;
			}
			set
			{
				if ((this._country != value))
				{
					this._country = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this._description = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_technologicalSuplierId", DbType="Int NOT NULL")]
		public int technologicalSuplierId
		{
			get
			{
				return this._technologicalSuplierId;
			}
			set
			{
				if ((this._technologicalSuplierId != value))
				{
					this._technologicalSuplierId = value;
				}
			}
		}
	}

}
#pragma warning restore 1591
