/*
 * Maps dbo.TypeConsultation rows to objects with an identity key, a description and the set of CUP
 * rows whose TypeConsultationID matches this key. Scalar setters raise PropertyChanging before a
 * real change and PropertyChanged after it. The EntitySet calls attach_CUP or detach_CUP whenever
 * a CUP is added or removed, so each child's TypeConsultation reference follows its membership in
 * the set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TypeConsultation")]
	public partial class TypeConsultation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TypeConsultationID;
		
		private string _Description;
		
		private EntitySet<CUP> _CUP;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnTypeConsultationIDChanging(int value);
    partial void OnTypeConsultationIDChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    #endregion
		
		public TypeConsultation()
		{
			// The set is built before OnCreated runs, so an OnCreated body can already use CUP.
			// The two callbacks fire on every Add and Remove.
			this._CUP = new EntitySet<CUP>(new Action<CUP>(this.attach_CUP), new Action<CUP>(this.detach_CUP));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeConsultationID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int TypeConsultationID
		{
			get
			{
				return this._TypeConsultationID;
			}
			set
			{
				if ((this._TypeConsultationID != value))
				{
					this.OnTypeConsultationIDChanging(value);
					this.SendPropertyChanging();
					this._TypeConsultationID = value;
					this.SendPropertyChanged("TypeConsultationID");
					this.OnTypeConsultationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TypeConsultation_CUP", Storage="_CUP", ThisKey="TypeConsultationID", OtherKey="TypeConsultationID")]
		public EntitySet<CUP> CUP
		{
			get
			{
				return this._CUP;
			}
			set
			{
				// Assign replaces the set's contents in place with the given items instead of
				// swapping the field, so detach_CUP runs for members that are dropped and
				// attach_CUP runs for members that are added.
				this._CUP.Assign(value);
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
		
		private void attach_CUP(CUP entity)
		{
			// This parent raises PropertyChanging before the child is repointed, so the change
			// tracker also records this object as changing.
			this.SendPropertyChanging();
			entity.TypeConsultation = this;
		}
		
		private void detach_CUP(CUP entity)
		{
			this.SendPropertyChanging();
			entity.TypeConsultation = null;
		}
	}
}
