/*
 * Maps one row of dbo.gim_foodTypeDetail for LINQ to SQL. The row joins a food type to a nutrition
 * guide and carries an order and a description. Scalar properties hold the columns. The two parent
 * references, gim_foodTypes and gim_nutritionGuide, and the child set gim_foodDetail keep both
 * ends of each relationship in step, and assigning a parent copies its key into the foreign-key
 * fields. Each setter raises PropertyChanging before writing and PropertyChanged after, so a
 * change tracker can record the old value first. Both parent keys include cdgimnasio, so whichever
 * parent is assigned last decides its stored value.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_foodTypeDetail")]
	public partial class gim_foodTypeDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single instance with an empty property name is passed to every PropertyChanging call,
		/// so handlers learn only that this entity is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_foodTypeDetailId;
		
		private int _FK_foodTypeId;
		
		private int _FK_nutritionGuideId;
		
		private int _cdgimnasio;
		
		private int _foodTypeOrder;
		
		private string _description;

		/// <summary>
		/// Holds the child rows whose FK_foodTypeDetailId and cdgimnasio match this row's key; it
		/// is created once in the constructor and only its contents change afterwards.
		/// </summary>
		private EntitySet<gim_foodDetail> _gim_foodDetail;

		/// <summary>
		/// While this reference has a loaded or assigned value, setting FK_foodTypeId or cdgimnasio
		/// directly throws, so the key fields and the reference cannot disagree.
		/// </summary>
		private EntityRef<gim_foodTypes> _gim_foodTypes;

		private EntityRef<gim_nutritionGuide> _gim_nutritionGuide;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnPK_foodTypeDetailIdChanging(int value);
		partial void OnPK_foodTypeDetailIdChanged();
		partial void OnFK_foodTypeIdChanging(int value);
		partial void OnFK_foodTypeIdChanged();
		partial void OnFK_nutritionGuideIdChanging(int value);
		partial void OnFK_nutritionGuideIdChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnfoodTypeOrderChanging(int value);
		partial void OnfoodTypeOrderChanged();
		partial void OndescriptionChanging(string value);
		partial void OndescriptionChanged();
		#endregion

		public gim_foodTypeDetail()
		{
			// The attach and detach callbacks run when a gim_foodDetail is added to or removed
			// from this set, and they point that child's gim_foodTypeDetail reference at this row
			// or at null.
			this._gim_foodDetail = new EntitySet<gim_foodDetail>(new Action<gim_foodDetail>(this.attach_gim_foodDetail), new Action<gim_foodDetail>(this.detach_gim_foodDetail));
			this._gim_foodTypes = default(EntityRef<gim_foodTypes>);
			this._gim_nutritionGuide = default(EntityRef<gim_nutritionGuide>);
			// OnCreated is a partial method; if no other part of the class implements it, the
			// language drops the call.
			OnCreated();
		}
		
		/// <summary>
		/// This is half of a two-column primary key with cdgimnasio; the database fills it on
		/// insert, and AutoSync.OnInsert reads the new value back into this field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_foodTypeDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_foodTypeDetailId
		{
			get
			{
				return this._PK_foodTypeDetailId;
			}
			set
			{
				// Assigning the value already held raises no events and calls neither hook.
				if ((this._PK_foodTypeDetailId != value))
				{
					// The Changing hook sees the new value while the field still holds the old
					// one; SendPropertyChanging also has to come before the write so a tracker can
					// capture the original.
					this.OnPK_foodTypeDetailIdChanging(value);
					this.SendPropertyChanging();
					this._PK_foodTypeDetailId = value;
					this.SendPropertyChanged("PK_foodTypeDetailId");
					this.OnPK_foodTypeDetailIdChanged();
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
					// Once a parent food type is loaded or assigned, this key can only change
					// through the gim_foodTypes property; the check runs before any hook or event
					// fires.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_nutritionGuideId", DbType="Int NOT NULL")]
		public int FK_nutritionGuideId
		{
			get
			{
				return this._FK_nutritionGuideId;
			}
			set
			{
				if ((this._FK_nutritionGuideId != value))
				{
					if (this._gim_nutritionGuide.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_nutritionGuideIdChanging(value);
					this.SendPropertyChanging();
					this._FK_nutritionGuideId = value;
					this.SendPropertyChanged("FK_nutritionGuideId");
					this.OnFK_nutritionGuideIdChanged();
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
					// cdgimnasio is part of both foreign keys, so it is locked if either parent
					// reference has a value.
					if (this._gim_foodTypes.HasLoadedOrAssignedValue || this._gim_nutritionGuide.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_foodTypeOrder", DbType="Int NOT NULL")]
		public int foodTypeOrder
		{
			get
			{
				return this._foodTypeOrder;
			}
			set
			{
				if ((this._foodTypeOrder != value))
				{
					this.OnfoodTypeOrderChanging(value);
					this.SendPropertyChanging();
					this._foodTypeOrder = value;
					this.SendPropertyChanged("foodTypeOrder");
					this.OnfoodTypeOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the 200-character column width.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(200)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.OndescriptionChanging(value);
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
					this.OndescriptionChanged();
				}
			}
		}

		#region Children
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodTypeDetail_gim_foodDetail", Storage="_gim_foodDetail", ThisKey="PK_foodTypeDetailId,cdgimnasio", OtherKey="FK_foodTypeDetailId,cdgimnasio")]
		public EntitySet<gim_foodDetail> gim_foodDetail
		{
			get
			{
				return this._gim_foodDetail;
			}
			set
			{
				// Assign replaces the set's contents with the given items.
				this._gim_foodDetail.Assign(value);
			}
		}
		#endregion
		
		#region Parents
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_foodTypes_gim_foodTypeDetail", Storage="_gim_foodTypes", ThisKey="FK_foodTypeId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_foodTypes gim_foodTypes
		{
			get
			{
				return this._gim_foodTypes.Entity;
			}
			set
			{
				gim_foodTypes previousValue = this._gim_foodTypes.Entity;
				// The body also runs when the reference has never been loaded or assigned, so
				// assigning null to a fresh entity still marks the reference as assigned and
				// zeroes the key fields.
				if (((previousValue != value) 
							|| (this._gim_foodTypes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Entity is cleared before Remove because Remove runs the parent's detach
						// callback, which sets this property to null again; with Entity already
						// null and marked assigned, that nested call fails the test above and
						// returns at once.
						this._gim_foodTypes.Entity = null;
						previousValue.gim_foodTypeDetail.Remove(this);
					}
					// Entity is set before Add for the same reason: Add runs the parent's attach
					// callback, which assigns this same parent again, and the nested call then
					// does nothing.
					this._gim_foodTypes.Entity = value;
					if ((value != null))
					{
						value.gim_foodTypeDetail.Add(this);
						// For example, a parent with PK_Numero 7 and cdgimnasio 3 leaves
						// FK_foodTypeId 7 and cdgimnasio 3 here. The fields are written directly,
						// which skips the key setters' guards, events and hooks.
						this._FK_foodTypeId = value.PK_Numero;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Clearing the parent sets both fields to 0, and because cdgimnasio is
						// shared, this also zeroes the cdgimnasio half of the nutrition guide key.
						this._FK_foodTypeId = default(int);
						this._cdgimnasio = default(int);
					}
					// Only the reference's name is reported as changed, not FK_foodTypeId or
					// cdgimnasio.
					this.SendPropertyChanged("gim_foodTypes");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionGuide_gim_foodTypeDetail", Storage="_gim_nutritionGuide", ThisKey="FK_nutritionGuideId,cdgimnasio", OtherKey="PK_nutritionGuideId,cdgimnasio", IsForeignKey=true)]
		public gim_nutritionGuide gim_nutritionGuide
		{
			get
			{
				return this._gim_nutritionGuide.Entity;
			}
			set
			{
				// This follows the same steps as the gim_foodTypes setter. Assigning a guide
				// overwrites the cdgimnasio copied from the food type, so both parents must share
				// a cdgimnasio for both keys to hold.
				gim_nutritionGuide previousValue = this._gim_nutritionGuide.Entity;
				if (((previousValue != value) 
							|| (this._gim_nutritionGuide.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_nutritionGuide.Entity = null;
						previousValue.gim_foodTypeDetail.Remove(this);
					}
					this._gim_nutritionGuide.Entity = value;
					if ((value != null))
					{
						value.gim_foodTypeDetail.Add(this);
						this._FK_nutritionGuideId = value.PK_nutritionGuideId;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_nutritionGuideId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_nutritionGuide");
				}
			}
		}
		#endregion
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// This is virtual, so a subclass can change how notifications are raised; it does nothing
		/// when no handler is attached.
		/// </summary>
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
				// A new args object is made on each call, carrying the name the setter passed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a child is added to gim_foodDetail. It records this row as changing first,
		/// then points the child's gim_foodTypeDetail reference here.
		/// </summary>
		private void attach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodTypeDetail = this;
		}
		
		/// <summary>
		/// Runs when a child is removed from gim_foodDetail and clears that child's reference to
		/// this row.
		/// </summary>
		private void detach_gim_foodDetail(gim_foodDetail entity)
		{
			this.SendPropertyChanging();
			entity.gim_foodTypeDetail = null;
		}
	}
}
#pragma warning restore 1591
