/*
 * Maps rows of dbo.ElectronicState to change-tracked objects keyed by the identity column
 * ElectronicStateID. Each setter compares, calls its Changing hook, raises PropertyChanging,
 * stores, raises PropertyChanged and calls its Changed hook, in that order, and only when the
 * value really differs. Description and FullDescription are two independent nullable text columns;
 * nothing here derives one from the other.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ElectronicState")]
	public partial class ElectronicState : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Static and nameless, so one args object serves every PropertyChanging call in this
		/// class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Description;
		
		private int _ElectronicStateID;
		
		private string _FullDescription;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnElectronicStateIDChanging(int value);
    partial void OnElectronicStateIDChanged();
    partial void OnFullDescriptionChanging(string value);
    partial void OnFullDescriptionChanged();
    #endregion
		
		public ElectronicState()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX) column; setting it never touches FullDescription.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				// Value comparison: repeating the current text raises no events.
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
		/// Database-generated identity: a new object keeps 0 until an insert is submitted, then
		/// AutoSync.OnInsert copies the assigned number back in.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ElectronicStateID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ElectronicStateID
		{
			get
			{
				return this._ElectronicStateID;
			}
			set
			{
				if ((this._ElectronicStateID != value))
				{
					this.OnElectronicStateIDChanging(value);
					this.SendPropertyChanging();
					this._ElectronicStateID = value;
					this.SendPropertyChanged("ElectronicStateID");
					this.OnElectronicStateIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored separately from Description, with no length limit and null allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullDescription", DbType="NVarChar(MAX)")]
		public string FullDescription
		{
			get
			{
				return this._FullDescription;
			}
			set
			{
				if ((this._FullDescription != value))
				{
					this.OnFullDescriptionChanging(value);
					this.SendPropertyChanging();
					this._FullDescription = value;
					this.SendPropertyChanged("FullDescription");
					this.OnFullDescriptionChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the store so a listening context can still copy the old values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Carries the exact property name that changed, matching the strings passed by the
		/// setters.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
