/*
 * Maps rows of dbo.AccountTypes to objects that LINQ to SQL can track. The key is made of id and
 * cdgimnasio, and the row links to one gim_gimnasio. Each setter raises PropertyChanging before
 * writing its field and PropertyChanged after it, and only when the value differs. The cdgimnasio
 * column and the gim_gimnasio reference share one key field, so assigning the reference rewrites
 * the key.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AccountTypes")]
	public class AccountTypes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event.
		/// Listeners learn only that the object is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _account_type_description;
		
		private int _cdgimnasio;
		
		private System.DateTime _creation_date;
		
		private string _creation_user;
		
		private System.Nullable<System.DateTime> _modified_date;
		
		private string _modified_user;
		
		/// <summary>
		/// HasLoadedOrAssignedValue stays false until the related gim_gimnasio is fetched or
		/// assigned. The cdgimnasio setter depends on that flag.
		/// </summary>
		private EntityRef<gim_gimnasio> _gim_gimnasio;
		
		public AccountTypes()
		{
			this._gim_gimnasio = default(EntityRef<gim_gimnasio>);
		}
		
		/// <summary>
		/// This is half of the composite key and is not generated by the database, so both id and
		/// cdgimnasio must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Assigning an equal value raises no events, so the row is not seen as changed.
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_account_type_description", DbType="VarChar(100)")]
		public string account_type_description
		{
			get
			{
				return this._account_type_description;
			}
			set
			{
				if ((this._account_type_description != value))
				{
					this.SendPropertyChanging();
					this._account_type_description = value;
					this.SendPropertyChanged("account_type_description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					// Once the reference is loaded or assigned, the key can only change through
					// gim_gimnasio. This keeps the key and the reference from pointing at
					// different rows.
					if (this._gim_gimnasio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_creation_date", DbType="DateTime NOT NULL")]
		public System.DateTime creation_date
		{
			get
			{
				return this._creation_date;
			}
			set
			{
				if ((this._creation_date != value))
				{
					this.SendPropertyChanging();
					this._creation_date = value;
					this.SendPropertyChanged("creation_date");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL but the field starts as null, so a value must be assigned before
		/// insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_creation_user", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string creation_user
		{
			get
			{
				return this._creation_user;
			}
			set
			{
				if ((this._creation_user != value))
				{
					this.SendPropertyChanging();
					this._creation_user = value;
					this.SendPropertyChanged("creation_user");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modified_date", DbType="DateTime")]
		public System.Nullable<System.DateTime> modified_date
		{
			get
			{
				return this._modified_date;
			}
			set
			{
				if ((this._modified_date != value))
				{
					this.SendPropertyChanging();
					this._modified_date = value;
					this.SendPropertyChanged("modified_date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modified_user", DbType="VarChar(100)")]
		public string modified_user
		{
			get
			{
				return this._modified_user;
			}
			set
			{
				if ((this._modified_user != value))
				{
					this.SendPropertyChanging();
					this._modified_user = value;
					this.SendPropertyChanged("modified_user");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_gimnasio_AccountTypes", Storage="_gim_gimnasio", ThisKey="cdgimnasio", OtherKey="cdgimnasio", IsForeignKey=true)]
		public gim_gimnasio gim_gimnasio
		{
			get
			{
				return this._gim_gimnasio.Entity;
			}
			set
			{
				gim_gimnasio previousValue = this._gim_gimnasio.Entity;
				// The setter also proceeds when nothing has been loaded or assigned yet. Assigning
				// null to a fresh object therefore still marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._gim_gimnasio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old link is cleared before this row leaves the old AccountTypes
						// collection, so any reaction to that removal already sees the row
						// detached.
						this._gim_gimnasio.Entity = null;
						previousValue.AccountTypes.Remove(this);
					}
					this._gim_gimnasio.Entity = value;
					if ((value != null))
					{
						value.AccountTypes.Add(this);
						// The field is written directly, which skips the cdgimnasio setter and its
						// exception. For example, assigning a gim_gimnasio whose cdgimnasio is 7
						// sets this key to 7.
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Detaching resets the key to 0, the int default.
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_gimnasio");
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
