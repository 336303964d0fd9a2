/*
 * Maps dbo.DiagnosticType rows, an identity key plus a required Description, as a second parent of
 * ConsultationDiagnostic. Adding a child to the ConsultationDiagnostic set points the child's
 * DiagnosticType at this object through attach_ConsultationDiagnostic, and removing it clears that
 * reference through detach_ConsultationDiagnostic. Scalar setters skip equal values and raise
 * PropertyChanging before and PropertyChanged after each write.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DiagnosticType")]
	public partial class DiagnosticType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DiagnosticTypeID;
		
		private string _Description;
		
		private EntitySet<ConsultationDiagnostic> _ConsultationDiagnostic;
		
		#region Definiciones de Extensibilidad
    
    
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnDiagnosticTypeIDChanging(int value);
		
		partial void OnDiagnosticTypeIDChanged();
		
		partial void OnDescriptionChanging(string value);
		
		partial void OnDescriptionChanged();
		
		#endregion
		
		public DiagnosticType()
		{
			// Binds the set's add and remove callbacks to this instance before OnCreated runs, so
			// any hook code already sees a working collection.
			this._ConsultationDiagnostic = new EntitySet<ConsultationDiagnostic>(new Action<ConsultationDiagnostic>(this.attach_ConsultationDiagnostic), new Action<ConsultationDiagnostic>(this.detach_ConsultationDiagnostic));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiagnosticTypeID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnDiagnosticTypeIDChanging(value);
					this.SendPropertyChanging();
					this._DiagnosticTypeID = value;
					this.SendPropertyChanged("DiagnosticTypeID");
					this.OnDiagnosticTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL in the table, so it must be given a value before the row is submitted.
		/// </summary>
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
		/// Children are matched by their DiagnosticTypeID against this row's DiagnosticTypeID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="DiagnosticType_ConsultationDiagnostic", Storage="_ConsultationDiagnostic", ThisKey="DiagnosticTypeID", OtherKey="DiagnosticTypeID")]
		public EntitySet<ConsultationDiagnostic> ConsultationDiagnostic
		{
			get
			{
				return this._ConsultationDiagnostic;
			}
			set
			{
				// Copies the given items into the existing set, firing detach for children that
				// leave and attach for those that join.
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
			this.SendPropertyChanging();
			// Assigning through the child's DiagnosticType property lets that setter update the
			// child's side of the link.
			entity.DiagnosticType = this;
		}
		
		private void detach_ConsultationDiagnostic(ConsultationDiagnostic entity)
		{
			this.SendPropertyChanging();
			// Removing a child from this set leaves that child with no DiagnosticType.
			entity.DiagnosticType = null;
		}
	}
}
