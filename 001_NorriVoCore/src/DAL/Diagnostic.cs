/*
 * Maps dbo.Diagnostic rows: a required Description and a one-character Sex, plus an optional Code
 * and two integer limits. It is the parent side of ConsultationDiagnostic: the EntitySet built in
 * the constructor calls attach_ConsultationDiagnostic or detach_ConsultationDiagnostic whenever a
 * child is added to it or removed from it. Those callbacks point the child's Diagnostic reference
 * at this object or clear it. Scalar setters ignore equal values and otherwise run the hooks and
 * property-change events around the write.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Diagnostic")]
	public partial class Diagnostic : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DiagnosticID;
		
		private string _Code;
		
		private string _Description;
		
		private string _Sex;
		
		private int _UpperLimit;
		
		private int _LowerLimit;
		
		/// <summary>
		/// Holds the child rows whose DiagnosticID matches this DiagnosticID; it is created in the
		/// constructor and replaced only through Assign.
		/// </summary>
		private EntitySet<ConsultationDiagnostic> _ConsultationDiagnostic;
		
		#region Definiciones de Extensibilidad
    
    
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnDiagnosticIDChanging(int value);
		
		partial void OnDiagnosticIDChanged();
		
		partial void OnCodeChanging(string value);
		
		partial void OnCodeChanged();
		
		partial void OnDescriptionChanging(string value);
		
		partial void OnDescriptionChanged();
		
		partial void OnSexChanging(string value);
		
		partial void OnSexChanged();
		
		partial void OnUpperLimitChanging(int value);
		
		partial void OnUpperLimitChanged();
		
		partial void OnLowerLimitChanging(int value);
		
		partial void OnLowerLimitChanged();
		
		#endregion
		
		public Diagnostic()
		{
			// The callbacks are bound to this instance, so each add or remove on the set updates
			// the child's back-reference to this diagnostic.
			this._ConsultationDiagnostic = new EntitySet<ConsultationDiagnostic>(new Action<ConsultationDiagnostic>(this.attach_ConsultationDiagnostic), new Action<ConsultationDiagnostic>(this.detach_ConsultationDiagnostic));
			OnCreated();
		}
		
		/// <summary>
		/// Identity key assigned by the database and read back on insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosticID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnDiagnosticIDChanging(value);
					this.SendPropertyChanging();
					this._DiagnosticID = value;
					this.SendPropertyChanged("DiagnosticID");
					this.OnDiagnosticIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable, unlike Description and Sex, which the table declares NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// The column holds at most one character; a longer string fits the property but not the
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sex", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Sex
		{
			get
			{
				return this._Sex;
			}
			set
			{
				if ((this._Sex != value))
				{
					this.OnSexChanging(value);
					this.SendPropertyChanging();
					this._Sex = value;
					this.SendPropertyChanged("Sex");
					this.OnSexChanged();
				}
			}
		}
		
		/// <summary>
		/// UpperLimit and LowerLimit are set independently; nothing in this class compares the two.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpperLimit", DbType="Int NOT NULL")]
		public int UpperLimit
		{
			get
			{
				return this._UpperLimit;
			}
			set
			{
				if ((this._UpperLimit != value))
				{
					this.OnUpperLimitChanging(value);
					this.SendPropertyChanging();
					this._UpperLimit = value;
					this.SendPropertyChanged("UpperLimit");
					this.OnUpperLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerLimit", DbType="Int NOT NULL")]
		public int LowerLimit
		{
			get
			{
				return this._LowerLimit;
			}
			set
			{
				if ((this._LowerLimit != value))
				{
					this.OnLowerLimitChanging(value);
					this.SendPropertyChanging();
					this._LowerLimit = value;
					this.SendPropertyChanged("LowerLimit");
					this.OnLowerLimitChanged();
				}
			}
		}
		
		/// <summary>
		/// No IsForeignKey here: this is the one-to-many side, and the key lives on
		/// ConsultationDiagnostic.DiagnosticID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Diagnostic_ConsultationDiagnostic", Storage="_ConsultationDiagnostic", ThisKey="DiagnosticID", OtherKey="DiagnosticID")]
		public EntitySet<ConsultationDiagnostic> ConsultationDiagnostic
		{
			get
			{
				return this._ConsultationDiagnostic;
			}
			set
			{
				// Assign replaces the set's contents with the given items instead of swapping the
				// set object, so the attach and detach callbacks keep running for removed and
				// added children.
				this._ConsultationDiagnostic.Assign(value);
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
		
		private void attach_ConsultationDiagnostic(ConsultationDiagnostic entity)
		{
			// Raised on this parent before the child's reference changes, so listeners hear of the
			// change before it happens.
			this.SendPropertyChanging();
			// Goes through the child's Diagnostic setter, which is where that child's side of the
			// link is updated.
			entity.Diagnostic = this;
		}
		
		private void detach_ConsultationDiagnostic(ConsultationDiagnostic entity)
		{
			this.SendPropertyChanging();
			// Clears the child's back-reference when it leaves this set.
			entity.Diagnostic = null;
		}
	}
}
