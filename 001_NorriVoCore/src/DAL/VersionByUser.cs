/*
 * Maps one row of dbo.VersionByUser, recording a user id, user type and date against one
 * tblVersion row. The id key is filled in by the database, and versionId is the foreign key behind
 * the tblVersion reference. Setting tblVersion copies the parent's id into versionId and adds this
 * row to the parent's VersionByUser collection, while versionId cannot be changed directly once
 * the reference is loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.VersionByUser")]
	public class VersionByUser : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _versionId;
		
		private string _userId;
		
		private string _userType;
		
		private System.DateTime _dateOfView;
		
		private EntityRef<tblVersion> _tblVersion;
		
		public VersionByUser()
		{
			// The reference starts empty and unloaded, which lets the first tblVersion assignment
			// pass the guard in its setter even when the value assigned is null.
			this._tblVersion = default(EntityRef<tblVersion>);
		}
		
		/// <summary>
		/// AutoSync.OnInsert with IsDbGenerated means the IDENTITY value is read back into id after
		/// the row is inserted, so a caller need not set it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_versionId", DbType="Int NOT NULL")]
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
					// Once the reference holds an entity, changing the key alone would leave it
					// pointing at a different row than versionId, so the change is refused; go
					// through tblVersion instead.
					if (this._tblVersion.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._versionId = value;
					this.SendPropertyChanged("versionId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				if ((this._userId != value))
				{
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userType", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string userType
		{
			get
			{
				return this._userType;
			}
			set
			{
				if ((this._userType != value))
				{
					this.SendPropertyChanging();
					this._userType = value;
					this.SendPropertyChanged("userType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dateOfView", DbType="DateTime NOT NULL")]
		public System.DateTime dateOfView
		{
			get
			{
				return this._dateOfView;
			}
			set
			{
				if ((this._dateOfView != value))
				{
					this.SendPropertyChanging();
					this._dateOfView = value;
					this.SendPropertyChanged("dateOfView");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVersion_VersionByUser", Storage="_tblVersion", ThisKey="versionId", OtherKey="id", IsForeignKey=true)]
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
						// The reference is cleared before the row is removed from the old parent's
						// collection, so if that removal calls back into this setter with null, it
						// finds no previous value and stops at the guard.
						this._tblVersion.Entity = null;
						previousValue.VersionByUser.Remove(this);
					}
					this._tblVersion.Entity = value;
					if ((value != null))
					{
						value.VersionByUser.Add(this);
						// Writing the field directly skips the versionId setter, whose check would
						// throw now that the reference is assigned; a parent with id 7 sets
						// versionId to 7, and assigning null resets it to 0.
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
