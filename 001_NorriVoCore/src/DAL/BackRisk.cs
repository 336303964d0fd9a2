/*
 * Maps dbo.BackRisk rows to objects and links each one to the ConsultationBackRisk rows that share
 * its BackRiskID. The child collection is an EntitySet whose attach and detach callbacks rewrite
 * the child's BackRisk reference. Adding or removing a child on this side therefore also updates
 * the other side of the link. Each such change first raises PropertyChanging, so the tracker
 * records this parent before it is modified.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BackRisk")]
	public partial class BackRisk : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BackRiskID;
		
		private string _Name;
		
		private EntitySet<ConsultationBackRisk> _ConsultationBackRisk;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnBackRiskIDChanging(int value);
    partial void OnBackRiskIDChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    #endregion
		
		public BackRisk()
		{
			// The set is created before OnCreated, so a hook implemented in another part of the
			// class already finds an empty collection wired to the attach and detach callbacks.
			this._ConsultationBackRisk = new EntitySet<ConsultationBackRisk>(new Action<ConsultationBackRisk>(this.attach_ConsultationBackRisk), new Action<ConsultationBackRisk>(this.detach_ConsultationBackRisk));
			OnCreated();
		}
		
		/// <summary>
		/// Because the column is IsDbGenerated with AutoSync.OnInsert, a value set here before
		/// insert is not sent. After SubmitChanges, the identity value assigned by the database is
		/// read back into this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BackRiskID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int BackRiskID
		{
			get
			{
				return this._BackRiskID;
			}
			set
			{
				if ((this._BackRiskID != value))
				{
					this.OnBackRiskIDChanging(value);
					this.SendPropertyChanging();
					this._BackRiskID = value;
					this.SendPropertyChanged("BackRiskID");
					this.OnBackRiskIDChanged();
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="BackRisk_ConsultationBackRisk", Storage="_ConsultationBackRisk", ThisKey="BackRiskID", OtherKey="BackRiskID")]
		public EntitySet<ConsultationBackRisk> ConsultationBackRisk
		{
			get
			{
				return this._ConsultationBackRisk;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the reference. The
				// callbacks wired in the constructor therefore stay attached and fire for the
				// items moved in and out.
				this._ConsultationBackRisk.Assign(value);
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
		
		private void attach_ConsultationBackRisk(ConsultationBackRisk entity)
		{
			this.SendPropertyChanging();
			entity.BackRisk = this;
		}
		
		private void detach_ConsultationBackRisk(ConsultationBackRisk entity)
		{
			this.SendPropertyChanging();
			entity.BackRisk = null;
		}
	}
}
