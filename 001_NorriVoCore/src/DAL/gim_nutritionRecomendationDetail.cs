/*
 * Maps one row of dbo.gim_nutritionRecomendationDetail to a trackable object that links a
 * gim_nutritionRecomendations parent and a gim_feedingPlan parent and holds a free-text
 * description and a database-generated identity key. Both references are composite foreign keys
 * that share cdgimnasio. Assigning either reference writes its key field and cdgimnasio directly.
 * Once a reference holds a value, the matching scalar key setters throw, so keys are changed
 * either through the raw columns or through the references, depending on whether the reference is
 * set.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_nutritionRecomendationDetail")]
	public partial class gim_nutritionRecomendationDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance serves every PropertyChanging raise, so a change allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Key toward gim_nutritionRecomendations; it can be set directly only while that reference
		/// is neither loaded nor assigned.
		/// </summary>
		private int _FK_nutritionRecomendationId;
		
		/// <summary>
		/// Shared by both composite foreign keys.
		/// </summary>
		private int _cdgimnasio;
		
		private int _FK_feedingPlanId;
		
		private string _description;
		
		private int _PK_nutritionRecomendationDetailId;
		
		/// <summary>
		/// Default EntityRef holders report no value until loaded or assigned, which lets the key
		/// setters run on a new object.
		/// </summary>
		private EntityRef<gim_nutritionRecomendations> _gim_nutritionRecomendations;
		
		private EntityRef<gim_feedingPlan> _gim_feedingPlan;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Changing hooks see the incoming value before the field changes, and Changed hooks run after
    /// both events.
    /// </summary>
    partial void OnCreated();
    partial void OnFK_nutritionRecomendationIdChanging(int value);
    partial void OnFK_nutritionRecomendationIdChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnFK_feedingPlanIdChanging(int value);
    partial void OnFK_feedingPlanIdChanged();
    partial void OndescriptionChanging(string value);
    partial void OndescriptionChanged();
    partial void OnPK_nutritionRecomendationDetailIdChanging(int value);
    partial void OnPK_nutritionRecomendationDetailIdChanged();
    #endregion
		
		public gim_nutritionRecomendationDetail()
		{
			this._gim_nutritionRecomendations = default(EntityRef<gim_nutritionRecomendations>);
			this._gim_feedingPlan = default(EntityRef<gim_feedingPlan>);
			// Called after both reference holders are reset, so a hook body sees them ready.
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_nutritionRecomendationId", DbType="Int NOT NULL")]
		public int FK_nutritionRecomendationId
		{
			get
			{
				return this._FK_nutritionRecomendationId;
			}
			set
			{
				if ((this._FK_nutritionRecomendationId != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once the parent reference
					// is loaded or assigned; the parent must then be changed through
					// gim_nutritionRecomendations.
					if (this._gim_nutritionRecomendations.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_nutritionRecomendationIdChanging(value);
					this.SendPropertyChanging();
					this._FK_nutritionRecomendationId = value;
					this.SendPropertyChanged("FK_nutritionRecomendationId");
					this.OnFK_nutritionRecomendationIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
					// Guarded by gim_feedingPlan alone: with that reference set, this throws,
					// while a set gim_nutritionRecomendations does not block it.
					if (this._gim_feedingPlan.HasLoadedOrAssignedValue)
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_feedingPlanId", DbType="Int NOT NULL")]
		public int FK_feedingPlanId
		{
			get
			{
				return this._FK_feedingPlanId;
			}
			set
			{
				if ((this._FK_feedingPlanId != value))
				{
					// The same guard protects both columns of the gim_feedingPlan key.
					if (this._gim_feedingPlan.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnFK_feedingPlanIdChanging(value);
					this.SendPropertyChanging();
					this._FK_feedingPlanId = value;
					this.SendPropertyChanged("FK_feedingPlanId");
					this.OnFK_feedingPlanIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NVarChar(MAX)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				// Compares string contents, so an equal text raises nothing; null is allowed by
				// the nullable column.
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
		
		/// <summary>
		/// The database assigns this identity value and AutoSync.OnInsert copies it back after
		/// insert; this column alone is the primary key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_nutritionRecomendationDetailId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_nutritionRecomendationDetailId
		{
			get
			{
				return this._PK_nutritionRecomendationDetailId;
			}
			set
			{
				if ((this._PK_nutritionRecomendationDetailId != value))
				{
					this.OnPK_nutritionRecomendationDetailIdChanging(value);
					this.SendPropertyChanging();
					this._PK_nutritionRecomendationDetailId = value;
					this.SendPropertyChanged("PK_nutritionRecomendationDetailId");
					this.OnPK_nutritionRecomendationDetailIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionRecomendations_gim_nutritionRecomendationDetail", Storage="_gim_nutritionRecomendations", ThisKey="FK_nutritionRecomendationId,cdgimnasio", OtherKey="PK_Numero,cdgimnasio", IsForeignKey=true)]
		public gim_nutritionRecomendations gim_nutritionRecomendations
		{
			get
			{
				return this._gim_nutritionRecomendations.Entity;
			}
			set
			{
				gim_nutritionRecomendations previousValue = this._gim_nutritionRecomendations.Entity;
				// The block also runs when the reference was never loaded or assigned, so a first
				// assignment always takes effect, even one of null.
				if (((previousValue != value) 
							|| (this._gim_nutritionRecomendations.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a callback from the old
						// parent's removal finds nothing to change and does not re-enter this
						// setter with work to do.
						this._gim_nutritionRecomendations.Entity = null;
						previousValue.gim_nutritionRecomendationDetail.Remove(this);
					}
					this._gim_nutritionRecomendations.Entity = value;
					if ((value != null))
					{
						// Adds this row to the new parent's collection so both sides agree.
						value.gim_nutritionRecomendationDetail.Add(this);
						// The fields are written directly, bypassing the guarded setters and
						// raising no PropertyChanged for them. Example: a parent with PK_Numero 4
						// and cdgimnasio 1 yields FK_nutritionRecomendationId 4 and cdgimnasio 1.
						this._FK_nutritionRecomendationId = value.PK_Numero;
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						// Null resets both fields to 0, including the cdgimnasio that the
						// gim_feedingPlan key also reads.
						this._FK_nutritionRecomendationId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_nutritionRecomendations");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_feedingPlan_gim_nutritionRecomendationDetail", Storage="_gim_feedingPlan", ThisKey="FK_feedingPlanId,cdgimnasio", OtherKey="PK_feedingPlanId,cdgimnasio", IsForeignKey=true)]
		public gim_feedingPlan gim_feedingPlan
		{
			get
			{
				return this._gim_feedingPlan.Entity;
			}
			set
			{
				gim_feedingPlan previousValue = this._gim_feedingPlan.Entity;
				if (((previousValue != value) 
							|| (this._gim_feedingPlan.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._gim_feedingPlan.Entity = null;
						previousValue.gim_nutritionRecomendationDetail.Remove(this);
					}
					this._gim_feedingPlan.Entity = value;
					if ((value != null))
					{
						value.gim_nutritionRecomendationDetail.Add(this);
						// The key comes from the parent's PK_feedingPlanId.
						this._FK_feedingPlanId = value.PK_feedingPlanId;
						// This overwrites the shared cdgimnasio, so whichever reference is
						// assigned last decides its value.
						this._cdgimnasio = value.cdgimnasio;
					}
					else
					{
						this._FK_feedingPlanId = default(int);
						this._cdgimnasio = default(int);
					}
					this.SendPropertyChanged("gim_feedingPlan");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no handler attached, nothing is raised.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// A fresh args object is created per change and carries the property name.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
