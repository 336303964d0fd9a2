/*
 * Maps a row of dbo.LowerHipKineticRisk, an ID and a name, and exposes every
 * ConsultationLowerKineticHipRisk row that points to it as a tracked collection. The collection is
 * wired to two private callbacks: adding a child to it points that child back at this parent, and
 * removing a child clears the child's reference. Scalar setters follow the usual order of hook,
 * PropertyChanging, store, PropertyChanged and hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LowerHipKineticRisk")]
	public partial class LowerHipKineticRisk : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LowerHipKineticRiskID;
		
		private string _Name;
		
		/// <summary>
		/// One-to-many side of the link. Children are matched by their LowerKineticHipRiskID
		/// against this row's LowerHipKineticRiskID.
		/// </summary>
		private EntitySet<ConsultationLowerKineticHipRisk> _ConsultationLowerKineticHipRisk;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnLowerHipKineticRiskIDChanging(int value);
    partial void OnLowerHipKineticRiskIDChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    #endregion
		
		public LowerHipKineticRisk()
		{
			// The set is created with attach and detach callbacks, so that editing the collection
			// also rewrites each child's own reference.
			this._ConsultationLowerKineticHipRisk = new EntitySet<ConsultationLowerKineticHipRisk>(new Action<ConsultationLowerKineticHipRisk>(this.attach_ConsultationLowerKineticHipRisk), new Action<ConsultationLowerKineticHipRisk>(this.detach_ConsultationLowerKineticHipRisk));
			OnCreated();
		}
		
		/// <summary>
		/// Identity assigned by the database; after insert the new value is written straight to the
		/// storage field without the setter's hooks or events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LowerHipKineticRiskID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LowerHipKineticRiskID
		{
			get
			{
				return this._LowerHipKineticRiskID;
			}
			set
			{
				if ((this._LowerHipKineticRiskID != value))
				{
					this.OnLowerHipKineticRiskIDChanging(value);
					this.SendPropertyChanging();
					this._LowerHipKineticRiskID = value;
					this.SendPropertyChanged("LowerHipKineticRiskID");
					this.OnLowerHipKineticRiskIDChanged();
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
		
		/// <summary>
		/// ThisKey and OtherKey use different word orders: this row's LowerHipKineticRiskID is
		/// compared to the child's LowerKineticHipRiskID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="LowerHipKineticRisk_ConsultationLowerKineticHipRisk", Storage="_ConsultationLowerKineticHipRisk", ThisKey="LowerHipKineticRiskID", OtherKey="LowerKineticHipRiskID")]
		public EntitySet<ConsultationLowerKineticHipRisk> ConsultationLowerKineticHipRisk
		{
			get
			{
				return this._ConsultationLowerKineticHipRisk;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of swapping the
				// instance, so the callbacks stay wired and run for each child added or removed.
				this._ConsultationLowerKineticHipRisk.Assign(value);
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
		
		private void attach_ConsultationLowerKineticHipRisk(ConsultationLowerKineticHipRisk entity)
		{
			// Raises PropertyChanging on this parent first so the tracker records it, then points
			// the child at this parent.
			this.SendPropertyChanging();
			entity.LowerHipKineticRisk = this;
		}
		
		private void detach_ConsultationLowerKineticHipRisk(ConsultationLowerKineticHipRisk entity)
		{
			this.SendPropertyChanging();
			// Runs when a child leaves the set; clearing its reference stops the child from still
			// naming this parent.
			entity.LowerHipKineticRisk = null;
		}
	}
}
