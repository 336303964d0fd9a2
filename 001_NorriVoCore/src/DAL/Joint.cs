/*
 * Maps rows of the dbo.Joint table for LINQ to SQL and links each Joint to its ConsultationAMA
 * rows through a JointID association. Every setter raises PropertyChanging before storing and
 * PropertyChanged after, and only when the value differs, which lets a DataContext detect edits.
 * Adding or removing children through the EntitySet runs the attach and detach callbacks, which
 * set each child's Joint reference to this object or clear it.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Joint")]
	public class Joint : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _JointID;
		
		private string _Name;
		
		private EntitySet<ConsultationAMA> _ConsultationAMA;

		public Joint()
		{
			// The set is built once with both callbacks, so every add or remove on it goes through
			// attach_ConsultationAMA or detach_ConsultationAMA.
			this._ConsultationAMA = new EntitySet<ConsultationAMA>(new Action<ConsultationAMA>(this.attach_ConsultationAMA), new Action<ConsultationAMA>(this.detach_ConsultationAMA));
		}
		
		/// <summary>
		/// The database assigns this identity on insert and AutoSync.OnInsert copies it back
		/// afterwards, so new rows need not set it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_JointID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int JointID
		{
			get
			{
				return this._JointID;
			}
			set
			{
				if ((this._JointID != value))
				{
					this.SendPropertyChanging();
					this._JointID = value;
					this.SendPropertyChanged("JointID");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Joint_ConsultationAMA", Storage="_ConsultationAMA", ThisKey="JointID", OtherKey="JointID")]
		public EntitySet<ConsultationAMA> ConsultationAMA
		{
			get
			{
				return this._ConsultationAMA;
			}
			set
			{
				// Assign refills the existing set instead of swapping the instance, so the attach
				// and detach callbacks stay wired.
				this._ConsultationAMA.Assign(value);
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
		
		private void attach_ConsultationAMA(ConsultationAMA entity)
		{
			this.SendPropertyChanging();
			entity.Joint = this;
		}
		
		private void detach_ConsultationAMA(ConsultationAMA entity)
		{
			this.SendPropertyChanging();
			entity.Joint = null;
		}
	}
}
