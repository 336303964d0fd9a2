/*
 * Maps dbo.NoveltyByVersion rows whose primary key, versionId, is also the foreign key to
 * tblVersion.id, so the raw key and the tblVersion reference must stay in step. The key setter
 * works only while no tblVersion is loaded or assigned; after that, assigning tblVersion rewrites
 * the key and moves this object between the NoveltyByVersion collections of the old and new
 * tblVersion.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.NoveltyByVersion")]
	public partial class NoveltyByVersion : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _versionId;
		
		private EntityRef<tblVersion> _tblVersion;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnversionIdChanging(int value);
    partial void OnversionIdChanged();
    #endregion
		
		public NoveltyByVersion()
		{
			this._tblVersion = default(EntityRef<tblVersion>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_versionId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int versionId
		{
			get
			{
				return this._versionId;
			}
			set
			{
				if ((this._versionId != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException on a new value once the
					// reference holds an entity; change the key through tblVersion instead.
					if (this._tblVersion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnversionIdChanging(value);
					this.SendPropertyChanging();
					this._versionId = value;
					this.SendPropertyChanged("versionId");
					this.OnversionIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVersion_NoveltyByVersion", Storage="_tblVersion", ThisKey="versionId", OtherKey="id", IsForeignKey=true)]
		public tblVersion tblVersion
		{
			get
			{
				return this._tblVersion.Entity;
			}
			set
			{
				tblVersion previousValue = this._tblVersion.Entity;
				if (((previousValue != value) 
							|| (this._tblVersion.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means a call back into this setter
						// with null finds previousValue null and an assigned reference, so it does
						// nothing.
						this._tblVersion.Entity = null;
						previousValue.NoveltyByVersion.Remove(this);
					}
					this._tblVersion.Entity = value;
					if ((value != null))
					{
						value.NoveltyByVersion.Add(this);
						// Written to the field because the versionId setter would throw now; a
						// tblVersion with id 7 gives versionId 7, null gives 0, and no
						// PropertyChanged is raised for "versionId".
						this._versionId = value.id;
					}
					else
					{
						this._versionId = default(int);
					}
					this.SendPropertyChanged("tblVersion");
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
