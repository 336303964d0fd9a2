/*
 * Maps one row of dbo.gim_foods, keyed on an identity number plus cdgimnasio. Each row has a
 * parent gim_foodTypes row and a set of gim_foodDetail children. Toward gim_foodTypes it holds a
 * composite foreign key that the association setter keeps in step. Toward gim_foodDetail it owns
 * an EntitySet whose callbacks set each child's back reference. Scalar setters ignore equal values
 * and otherwise raise PropertyChanging before the write and PropertyChanged after it.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_foods")]
	public partial class gim_foods : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_foodId;
		
		private int _FK_foodTypeId;
		
		private int _cdgimnasio;

        private string _Description;

        /// <summary>
        /// Mapped as a non-nullable bit, and since the constructor leaves it alone a new object
        /// starts with false.
        /// </summary>
        private bool _bit_state;

        /// <summary>
        /// Image column held as Binary; null is allowed.
        /// </summary>
        private System.Data.Linq.Binary _photo;

        private EntitySet<gim_foodDetail> _gim_foodDetail;
		
		private EntityRef<gim_foodTypes> _gim_foodTypes;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnPK_foodIdChanging(int value);
    partial void OnPK_foodIdChanged();
    partial void OnFK_foodTypeIdChanging(int value);
    partial void OnFK_foodTypeIdChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void Onbit_stateChanging(bool value);
    partial void Onbit_stateChanged();
    partial void OnphotoChanging(System.Data.Linq.Binary value);
    partial void OnphotoChanged();
    #endregion
		
		public gim_foods()
		{
			// The child set is bound to its attach and detach callbacks. The parent reference
			// starts unassigned, so the key setters accept values until a parent is set.
			this._gim_foodDetail = new EntitySet<gim_foodDetail>(new Action<gim_foodDetail>(attach_gim_foodDetail), new Action<gim_foodDetail>(detach_gim_foodDetail));
			this._gim_foodTypes = default(EntityRef<gim_foodTypes>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_foodId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_foodId
		{
			get
			{
				return this._PK_foodId;
			}
			set
			{
				if ((this._PK_foodId != value))
				{
					this.OnPK_foodIdChanging(value);
					this.SendPropertyChanging();
					this._PK_foodId = value;
					this.SendPropertyChanged("PK_foodId");
					this.OnPK_foodIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_foodTypeId", DbType="Int NOT NULL")]
		public int FK_foodTypeId
		{
			get
			{
				return this._FK_foodTypeId;
			}
			set
			{
				if ((this._FK_foodTypeId != value))
				{
					// FK_foodTypeId is filled from the parent once one is loaded or assigned.
					// After that, a direct change throws instead of letting the key and the
					// reference disagree.
					if (this._gim_foodTypes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_foodTypeIdChanging(value);
					this.SendPropertyChanging();
					this._FK_foodTypeId = value;
					this.SendPropertyChanged("FK_foodTypeId");
					this.OnFK_foodTypeIdChanged();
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
					// cdgimnasio belongs to the key toward gim_foodTypes, so it is locked the same
					// way. It is also half of the key that gim_foodDetail children match on.
					if (this._gim_foodTypes.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(300)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bit_state", DbType="Bit NOT NULL")]
		public bool bit_state
		{
			get
			{
				return this._bit_state;
			}
			set
			{
				if ((this._bit_state != value))
				{
					this.Onbit_stateChanging(value);
					this.SendPropertyChanging();
					this._bit_state = value;
					this.SendPropertyChanged("bit_state");
					this.Onbit_stateChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves the photo out of the optimistic concurrency comparison on
		/// update, so a changed image in the database does not by itself cause a conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_photo", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary photo
		{
			get
			{
				return this._photo;
			}
			set
			{
				if ((this._photo != value))
				{
					this.OnphotoChanging(value);
					this.SendPropertyChanging();
					this._photo = value;
					this.SendPropertyChanged("photo");
					this.OnphotoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foods_gim_foodDetail", Storage="_gim_foodDetail", ThisKey="PK_foodId,cdgimnasio", OtherKey="FK_foodId,cdgimnasio")]
		public EntitySet<gim_foodDetail> gim_foodDetail
		{
			get
			{
				return this._gim_foodDetail;
			}
			set
			{
				// Replaces the contents of the existing set, keeping the callbacks from the
				// constructor.
				this._gim_foodDetail.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodTypes_gim_foods", Storage="_gim_foodTypes", ThisKey="FK_foodTypeId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_foodTypes gim_foodTypes
		{
			get
			{
				return this._gim_foodTypes.Entity;
			}
			set
			{
				gim_foodTypes previousValue = this._gim_foodTypes.Entity;
				// Passes when the parent changes or has never been assigned, so a first assignment
				// of null still records the reference as assigned.
				if (((previousValue != value) 
							|| (this._gim_foodTypes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that any call back into this
						// setter with null finds no change and returns.
						this._gim_foodTypes.Entity = null;
						previousValue.gim_foods.Remove(this);
					}
					this._gim_foodTypes.Entity = value;
					if ((value != null))
					{
						value.gim_foods.Add(this);
						// Keys are copied from the parent straight into the backing fields,
						// skipping the locked setters. A type with PK_Numero 4 and cdgimnasio 2
						// sets FK_foodTypeId 4 and cdgimnasio 2, and null resets both to 0.
						this._FK_foodTypeId = value.PK_Numero;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_foodTypeId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_foodTypes");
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
		
		private void attach_gim_foodDetail(gim_foodDetail entity)
		{
			// Notifies change tracking on this row, then sets the child's gim_foods reference to
			// this row.
			this.SendPropertyChanging();
			entity.gim_foods = this;
		}
		
		private void detach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foods = null;
		}
	}
}
#pragma warning restore 1591
