/*
 * Maps rows of dbo.FeedingSchedule to change-notifying objects for LINQ to SQL, with an ID, a
 * schedule text and the set of ConsultationFeedingSchedule rows that refer to it. Setters skip
 * equal values and otherwise wrap the write in PropertyChanging and PropertyChanged. The
 * constructor hands the EntitySet attach and detach callbacks that set or clear each child's
 * FeedingSchedule reference as items enter or leave the set.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FeedingSchedule")]
	public class FeedingSchedule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _FeedingScheduleID;
		
		private string _Schedule;
		
		private EntitySet<ConsultationFeedingSchedule> _ConsultationFeedingSchedule;
		
		public FeedingSchedule()
		{
			// Without these callbacks, adding a child to the set would leave its FeedingSchedule
			// reference unset.
			this._ConsultationFeedingSchedule = new EntitySet<ConsultationFeedingSchedule>(new Action<ConsultationFeedingSchedule>(this.attach_ConsultationFeedingSchedule), new Action<ConsultationFeedingSchedule>(this.detach_ConsultationFeedingSchedule));
		}
		
		/// <summary>
		/// The key comes from the database on insert and is read back through AutoSync.OnInsert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeedingScheduleID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._FeedingScheduleID = value;
					this.SendPropertyChanged("FeedingScheduleID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, and a null Schedule fails when changes are
		/// submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Schedule", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Schedule
		{
			get
			{
				return this._Schedule;
			}
			set
			{
				if ((this._Schedule != value))
				{
					this.SendPropertyChanging();
					this._Schedule = value;
					this.SendPropertyChanged("Schedule");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FeedingSchedule_ConsultationFeedingSchedule", Storage="_ConsultationFeedingSchedule", ThisKey="FeedingScheduleID", OtherKey="FeedingScheduleID")]
		public EntitySet<ConsultationFeedingSchedule> ConsultationFeedingSchedule
		{
			get
			{
				return this._ConsultationFeedingSchedule;
			}
			set
			{
				// Assign keeps the same EntitySet and its callbacks, and changes only its
				// contents.
				this._ConsultationFeedingSchedule.Assign(value);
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
		
		private void attach_ConsultationFeedingSchedule(ConsultationFeedingSchedule entity)
		{
			this.SendPropertyChanging();
			entity.FeedingSchedule = this;
		}
		
		/// <summary>
		/// Clears the removed child's back-reference after reporting this parent as changing.
		/// </summary>
		private void detach_ConsultationFeedingSchedule(ConsultationFeedingSchedule entity)
		{
			this.SendPropertyChanging();
			entity.FeedingSchedule = null;
		}
	}
}
#pragma warning restore 1591
