/*
 * Maps dbo.BodySegment rows to objects and exposes, as a tracked collection, the
 * ConsultationBodySegment rows whose BodySegmentID equals this row's key. The database creates
 * BodySegmentID on insert. Two callbacks registered when the object is built keep the collection
 * and each child's BodySegment reference in step: adding a child points it at this segment, and
 * removing one clears that pointer.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BodySegment")]
	public partial class BodySegment : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BodySegmentID;
		
		private string _Name;
		
		private EntitySet<ConsultationBodySegment> _ConsultationBodySegment;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnBodySegmentIDChanging(int value);
    partial void OnBodySegmentIDChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    #endregion
		
		public BodySegment()
		{
			// The EntitySet must exist before any load or assignment. The two callbacks passed
			// here are the only path by which adding or removing an item touches the child.
			this._ConsultationBodySegment = new EntitySet<ConsultationBodySegment>(new Action<ConsultationBodySegment>(this.attach_ConsultationBodySegment), new Action<ConsultationBodySegment>(this.detach_ConsultationBodySegment));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BodySegmentID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.OnBodySegmentIDChanging(value);
					this.SendPropertyChanging();
					this._BodySegmentID = value;
					this.SendPropertyChanged("BodySegmentID");
					this.OnBodySegmentIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX)")]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BodySegment_ConsultationBodySegment", Storage="_ConsultationBodySegment", ThisKey="BodySegmentID", OtherKey="BodySegmentID")]
		public EntitySet<ConsultationBodySegment> ConsultationBodySegment
		{
			get
			{
				return this._ConsultationBodySegment;
			}
			set
			{
				// Assign copies the given items into the existing set instead of replacing the set
				// object. The callbacks registered in the constructor therefore still run for each
				// item moved in or out.
				this._ConsultationBodySegment.Assign(value);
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
		
		private void attach_ConsultationBodySegment(ConsultationBodySegment entity)
		{
			// Announces a change on this object before the child is re-pointed, so the DataContext
			// holds the parent's original state before the association moves.
			this.SendPropertyChanging();
			entity.BodySegment = this;
		}
		
		private void detach_ConsultationBodySegment(ConsultationBodySegment entity)
		{
			this.SendPropertyChanging();
			entity.BodySegment = null;
		}
	}
}
