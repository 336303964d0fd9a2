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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationBodySegment")]
	public class ConsultationBodySegment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ConsultationBodySegmentID;

		private int _MedicalConsultationID;

		private int _BodySegmentID;

		private string _PreviousView;

		private string _RearView;

		private string _SideView;

		private EntityRef<BodySegment> _BodySegment;

		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationBodySegment()
		{
			this._BodySegment = default(EntityRef<BodySegment>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationBodySegmentID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationBodySegmentID
		{
			get
			{
				return this._ConsultationBodySegmentID;
			}
			set
			{
				if ((this._ConsultationBodySegmentID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationBodySegmentID = value;
					this.SendPropertyChanged("ConsultationBodySegmentID");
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
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BodySegmentID", DbType="Int NOT NULL")]
		public int BodySegmentID
		{
			get
			{
				return this._BodySegmentID;
			}
			set
			{
				if ((this._BodySegmentID != value))
				{
					if (this._BodySegment.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BodySegmentID = value;
					this.SendPropertyChanged("BodySegmentID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousView", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string PreviousView
		{
			get
			{
				return this._PreviousView;
			}
			set
			{
				if ((this._PreviousView != value))
				{
					this.SendPropertyChanging();
					this._PreviousView = value;
					this.SendPropertyChanged("PreviousView");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RearView", DbType="VarChar(MAX)")]
		public string RearView
		{
			get
			{
				return this._RearView;
			}
			set
			{
				if ((this._RearView != value))
				{
					this.SendPropertyChanging();
					this._RearView = value;
					this.SendPropertyChanged("RearView");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SideView", DbType="VarChar(MAX)")]
		public string SideView
		{
			get
			{
				return this._SideView;
			}
			set
			{
				if ((this._SideView != value))
				{
					this.SendPropertyChanging();
					this._SideView = value;
					this.SendPropertyChanged("SideView");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BodySegment_ConsultationBodySegment", Storage="_BodySegment", ThisKey="BodySegmentID", OtherKey="BodySegmentID", IsForeignKey=true)]
		public BodySegment BodySegment
		{
			get
			{
				return this._BodySegment.Entity;
			}
			set
			{
				BodySegment previousValue = this._BodySegment.Entity;
				if (((previousValue != value) 
							|| (this._BodySegment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._BodySegment.Entity = null;
						previousValue.ConsultationBodySegment.Remove(this);
					}
					this._BodySegment.Entity = value;
					if ((value != null))
					{
						value.ConsultationBodySegment.Add(this);
						this._BodySegmentID = value.BodySegmentID;
					}
					else
					{
						this._BodySegmentID = default(int);
					}
					this.SendPropertyChanged("BodySegment");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationBodySegment", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationBodySegment.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationBodySegment.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationDiagnostic")]
	public class ConsultationDiagnostic : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ConsultationDiagnosticID;

		private int _DiagnosticID;

		private int _DiagnosticTypeID;

		private bool _Primal;

		private int _MedicalConsultationID;

		private EntityRef<Diagnostic> _Diagnostic;

		private EntityRef<DiagnosticType> _DiagnosticType;

		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationDiagnostic()
		{
			this._Diagnostic = default(EntityRef<Diagnostic>);
			this._DiagnosticType = default(EntityRef<DiagnosticType>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationDiagnosticID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationDiagnosticID
		{
			get
			{
				return this._ConsultationDiagnosticID;
			}
			set
			{
				if ((this._ConsultationDiagnosticID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationDiagnosticID = value;
					this.SendPropertyChanged("ConsultationDiagnosticID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosticID", DbType="Int NOT NULL")]
		public int DiagnosticID
		{
			get
			{
				return this._DiagnosticID;
			}
			set
			{
				if ((this._DiagnosticID != value))
				{
					if (this._Diagnostic.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DiagnosticID = value;
					this.SendPropertyChanged("DiagnosticID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosticTypeID", DbType="Int NOT NULL")]
		public int DiagnosticTypeID
		{
			get
			{
				return this._DiagnosticTypeID;
			}
			set
			{
				if ((this._DiagnosticTypeID != value))
				{
					if (this._DiagnosticType.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DiagnosticTypeID = value;
					this.SendPropertyChanged("DiagnosticTypeID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Primal", DbType="Bit NOT NULL")]
		public bool Primal
		{
			get
			{
				return this._Primal;
			}
			set
			{
				if ((this._Primal != value))
				{
					this.SendPropertyChanging();
					this._Primal = value;
					this.SendPropertyChanged("Primal");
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
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Diagnostic_ConsultationDiagnostic", Storage="_Diagnostic", ThisKey="DiagnosticID", OtherKey="DiagnosticID", IsForeignKey=true)]
		public Diagnostic Diagnostic
		{
			get
			{
				return this._Diagnostic.Entity;
			}
			set
			{
				Diagnostic previousValue = this._Diagnostic.Entity;
				if (((previousValue != value) 
							|| (this._Diagnostic.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Diagnostic.Entity = null;
						previousValue.ConsultationDiagnostic.Remove(this);
					}
					this._Diagnostic.Entity = value;
					if ((value != null))
					{
						value.ConsultationDiagnostic.Add(this);
						this._DiagnosticID = value.DiagnosticID;
					}
					else
					{
						this._DiagnosticID = default(int);
					}
					this.SendPropertyChanged("Diagnostic");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DiagnosticType_ConsultationDiagnostic", Storage="_DiagnosticType", ThisKey="DiagnosticTypeID", OtherKey="DiagnosticTypeID", IsForeignKey=true)]
		public DiagnosticType DiagnosticType
		{
			get
			{
				return this._DiagnosticType.Entity;
			}
			set
			{
				DiagnosticType previousValue = this._DiagnosticType.Entity;
				if (((previousValue != value) 
							|| (this._DiagnosticType.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._DiagnosticType.Entity = null;
						previousValue.ConsultationDiagnostic.Remove(this);
					}
					this._DiagnosticType.Entity = value;
					if ((value != null))
					{
						value.ConsultationDiagnostic.Add(this);
						this._DiagnosticTypeID = value.DiagnosticTypeID;
					}
					else
					{
						this._DiagnosticTypeID = default(int);
					}
					this.SendPropertyChanged("DiagnosticType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationDiagnostic", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationDiagnostic.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationDiagnostic.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationEvaluationBySystem")]
	public class ConsultationEvaluationBySystem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationEvaluationBySystemID;
		
		private int _EvaluationBySystemID;
		
		private bool _State;
		
		private int _MedicalConsultationID;
		
		private string _Commentary;
		
		private EntityRef<EvaluationBySystem> _EvaluationBySystem;
		
		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationEvaluationBySystem()
		{
			this._EvaluationBySystem = default(EntityRef<EvaluationBySystem>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationEvaluationBySystemID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationEvaluationBySystemID
		{
			get
			{
				return this._ConsultationEvaluationBySystemID;
			}
			set
			{
				if ((this._ConsultationEvaluationBySystemID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationEvaluationBySystemID = value;
					this.SendPropertyChanged("ConsultationEvaluationBySystemID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationBySystemID", DbType="Int NOT NULL")]
		public int EvaluationBySystemID
		{
			get
			{
				return this._EvaluationBySystemID;
			}
			set
			{
				if ((this._EvaluationBySystemID != value))
				{
					if (this._EvaluationBySystem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EvaluationBySystemID = value;
					this.SendPropertyChanged("EvaluationBySystemID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="Bit NOT NULL")]
		public bool State
		{
			get
			{
				return this._State;
			}
			set
			{
				if ((this._State != value))
				{
					this.SendPropertyChanging();
					this._State = value;
					this.SendPropertyChanged("State");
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
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentary", DbType="VarChar(MAX)")]
		public string Commentary
		{
			get
			{
				return this._Commentary;
			}
			set
			{
				if ((this._Commentary != value))
				{
					this.SendPropertyChanging();
					this._Commentary = value;
					this.SendPropertyChanged("Commentary");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EvaluationBySystem_ConsultationEvaluationBySystem", Storage="_EvaluationBySystem", ThisKey="EvaluationBySystemID", OtherKey="EvaluationBySystemID", IsForeignKey=true)]
		public EvaluationBySystem EvaluationBySystem
		{
			get
			{
				return this._EvaluationBySystem.Entity;
			}
			set
			{
				EvaluationBySystem previousValue = this._EvaluationBySystem.Entity;
				if (((previousValue != value) 
							|| (this._EvaluationBySystem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._EvaluationBySystem.Entity = null;
						previousValue.ConsultationEvaluationBySystem.Remove(this);
					}
					this._EvaluationBySystem.Entity = value;
					if ((value != null))
					{
						value.ConsultationEvaluationBySystem.Add(this);
						this._EvaluationBySystemID = value.EvaluationBySystemID;
					}
					else
					{
						this._EvaluationBySystemID = default(int);
					}
					this.SendPropertyChanged("EvaluationBySystem");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationEvaluationBySystem", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationEvaluationBySystem.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationEvaluationBySystem.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationFamilyBackground")]
	public class ConsultationFamilyBackground : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ConsultationFamilyBackgroundID;

		private int _MedicalConsultationID;

		private int _FamilyBackgroundID;

		private string _Observation;

		private EntityRef<tblAntecedentesFamiliares> _tblAntecedentesFamiliares;

		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationFamilyBackground()
		{
			this._tblAntecedentesFamiliares = default(EntityRef<tblAntecedentesFamiliares>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationFamilyBackgroundID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationFamilyBackgroundID
		{
			get
			{
				return this._ConsultationFamilyBackgroundID;
			}
			set
			{
				if ((this._ConsultationFamilyBackgroundID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationFamilyBackgroundID = value;
					this.SendPropertyChanged("ConsultationFamilyBackgroundID");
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
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FamilyBackgroundID", DbType="Int NOT NULL")]
		public int FamilyBackgroundID
		{
			get
			{
				return this._FamilyBackgroundID;
			}
			set
			{
				if ((this._FamilyBackgroundID != value))
				{
					if (this._tblAntecedentesFamiliares.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FamilyBackgroundID = value;
					this.SendPropertyChanged("FamilyBackgroundID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Observation", DbType="VarChar(MAX)")]
		public string Observation
		{
			get
			{
				return this._Observation;
			}
			set
			{
				if ((this._Observation != value))
				{
					this.SendPropertyChanging();
					this._Observation = value;
					this.SendPropertyChanged("Observation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblAntecedentesFamiliares_ConsultationFamilyBackground", Storage="_tblAntecedentesFamiliares", ThisKey="FamilyBackgroundID", OtherKey="intPkAntecedenteFamiliar", IsForeignKey=true)]
		public tblAntecedentesFamiliares tblAntecedentesFamiliares
		{
			get
			{
				return this._tblAntecedentesFamiliares.Entity;
			}
			set
			{
				tblAntecedentesFamiliares previousValue = this._tblAntecedentesFamiliares.Entity;
				if (((previousValue != value) 
							|| (this._tblAntecedentesFamiliares.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblAntecedentesFamiliares.Entity = null;
						previousValue.ConsultationFamilyBackground.Remove(this);
					}
					this._tblAntecedentesFamiliares.Entity = value;
					if ((value != null))
					{
						value.ConsultationFamilyBackground.Add(this);
						this._FamilyBackgroundID = value.intPkAntecedenteFamiliar;
					}
					else
					{
						this._FamilyBackgroundID = default(int);
					}
					this.SendPropertyChanged("tblAntecedentesFamiliares");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFamilyBackground", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationFamilyBackground.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationFamilyBackground.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationFeedingSchedule")]
	public class ConsultationFeedingSchedule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationFeedingScheduleID;

		private int _MedicalConsultationID;

		private int _FeedingScheduleID;

		private string _Foods;

		private EntityRef<FeedingSchedule> _FeedingSchedule;

		private EntityRef<MedicalConsultation> _MedicalConsultation;

		public ConsultationFeedingSchedule()
		{
			this._FeedingSchedule = default(EntityRef<FeedingSchedule>);
			this._MedicalConsultation = default(EntityRef<MedicalConsultation>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationFeedingScheduleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationFeedingScheduleID
		{
			get
			{
				return this._ConsultationFeedingScheduleID;
			}
			set
			{
				if ((this._ConsultationFeedingScheduleID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationFeedingScheduleID = value;
					this.SendPropertyChanged("ConsultationFeedingScheduleID");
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
					if (this._MedicalConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MedicalConsultationID = value;
					this.SendPropertyChanged("MedicalConsultationID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeedingScheduleID", DbType="Int NOT NULL")]
		public int FeedingScheduleID
		{
			get
			{
				return this._FeedingScheduleID;
			}
			set
			{
				if ((this._FeedingScheduleID != value))
				{
					if (this._FeedingSchedule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FeedingScheduleID = value;
					this.SendPropertyChanged("FeedingScheduleID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Foods", DbType="VarChar(MAX)")]
		public string Foods
		{
			get
			{
				return this._Foods;
			}
			set
			{
				if ((this._Foods != value))
				{
					this.SendPropertyChanging();
					this._Foods = value;
					this.SendPropertyChanged("Foods");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FeedingSchedule_ConsultationFeedingSchedule", Storage="_FeedingSchedule", ThisKey="FeedingScheduleID", OtherKey="FeedingScheduleID", IsForeignKey=true)]
		public FeedingSchedule FeedingSchedule
		{
			get
			{
				return this._FeedingSchedule.Entity;
			}
			set
			{
				FeedingSchedule previousValue = this._FeedingSchedule.Entity;
				if (((previousValue != value) 
							|| (this._FeedingSchedule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FeedingSchedule.Entity = null;
						previousValue.ConsultationFeedingSchedule.Remove(this);
					}
					this._FeedingSchedule.Entity = value;
					if ((value != null))
					{
						value.ConsultationFeedingSchedule.Add(this);
						this._FeedingScheduleID = value.FeedingScheduleID;
					}
					else
					{
						this._FeedingScheduleID = default(int);
					}
					this.SendPropertyChanged("FeedingSchedule");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MedicalConsultation_ConsultationFeedingSchedule", Storage="_MedicalConsultation", ThisKey="MedicalConsultationID", OtherKey="MedicalConsultationID", IsForeignKey=true)]
		public MedicalConsultation MedicalConsultation
		{
			get
			{
				return this._MedicalConsultation.Entity;
			}
			set
			{
				MedicalConsultation previousValue = this._MedicalConsultation.Entity;
				if (((previousValue != value) 
							|| (this._MedicalConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MedicalConsultation.Entity = null;
						previousValue.ConsultationFeedingSchedule.Remove(this);
					}
					this._MedicalConsultation.Entity = value;
					if ((value != null))
					{
						value.ConsultationFeedingSchedule.Add(this);
						this._MedicalConsultationID = value.MedicalConsultationID;
					}
					else
					{
						this._MedicalConsultationID = default(int);
					}
					this.SendPropertyChanged("MedicalConsultation");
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
