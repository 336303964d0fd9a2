/*
 * Maps each row of dbo.CUP to an object that pairs a required Code string with one
 * ModuleMedicalModule and one TypeConsultation through two integer foreign keys. Each scalar
 * setter does nothing on an equal value. Otherwise it calls the partial Changing hook, raises
 * PropertyChanging, writes the field, raises PropertyChanged with the property's name and calls
 * the Changed hook. The two navigation setters keep both sides of a link in step: they move this
 * object between the parents' CUP collections and copy the parent's key into the matching ID
 * field.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CUP")]
	public partial class CUP : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance, so no arguments object is allocated per change; listeners
		/// receive an empty property name and learn only that something on the entity is about to
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CUPID;
		
		private string _Code;
		
		private int _ModuleID;
		
		private int _TypeConsultationID;
		
		private EntityRef<ModuleMedicalModule> _ModuleMedicalModule;
		
		private EntityRef<TypeConsultation> _TypeConsultation;
		
		#region Definiciones de Extensibilidad
    
    
		/// <summary>
		/// Calls to a partial method that has no body in any part of the class are dropped by the
		/// language, so these hooks cost nothing unless another part implements them.
		/// </summary>
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnCUPIDChanging(int value);
		
		partial void OnCUPIDChanged();
		
		partial void OnCodeChanging(string value);
		
		partial void OnCodeChanged();
		
		partial void OnModuleIDChanging(int value);
		
		partial void OnModuleIDChanged();
		
		partial void OnTypeConsultationIDChanging(int value);
		
		partial void OnTypeConsultationIDChanged();
		
		#endregion
		
		/// <summary>
		/// A default EntityRef holds no entity and counts as neither loaded nor assigned, which is
		/// what lets ModuleID and TypeConsultationID accept a raw key before any parent object is
		/// attached.
		/// </summary>
		public CUP()
		{
			this._ModuleMedicalModule = default(EntityRef<ModuleMedicalModule>);
			this._TypeConsultation = default(EntityRef<TypeConsultation>);
			OnCreated();
		}
		
		/// <summary>
		/// The database fills this identity key; AutoSync.OnInsert reads it back after the insert,
		/// so a new object reads 0 here until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CUPID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CUPID
		{
			get
			{
				return this._CUPID;
			}
			set
			{
				if ((this._CUPID != value))
				{
					this.OnCUPIDChanging(value);
					// Raised before the field is written so that a listener can still read the old
					// value.
					this.SendPropertyChanging();
					this._CUPID = value;
					this.SendPropertyChanged("CUPID");
					this.OnCUPIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModuleID", DbType="Int NOT NULL")]
		public int ModuleID
		{
			get
			{
				return this._ModuleID;
			}
			set
			{
				if ((this._ModuleID != value))
				{
					// Once a ModuleMedicalModule has been loaded or assigned, the raw key may no
					// longer change here, since it would then disagree with that object; relink
					// through the ModuleMedicalModule property instead.
					if (this._ModuleMedicalModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnModuleIDChanging(value);
					this.SendPropertyChanging();
					this._ModuleID = value;
					this.SendPropertyChanged("ModuleID");
					this.OnModuleIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeConsultationID", DbType="Int NOT NULL")]
		public int TypeConsultationID
		{
			get
			{
				return this._TypeConsultationID;
			}
			set
			{
				if ((this._TypeConsultationID != value))
				{
					if (this._TypeConsultation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTypeConsultationIDChanging(value);
					this.SendPropertyChanging();
					this._TypeConsultationID = value;
					this.SendPropertyChanged("TypeConsultationID");
					this.OnTypeConsultationIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ModuleMedicalModule_CUP", Storage="_ModuleMedicalModule", ThisKey="ModuleID", OtherKey="ModuleID", IsForeignKey=true)]
		public ModuleMedicalModule ModuleMedicalModule
		{
			get
			{
				return this._ModuleMedicalModule.Entity;
			}
			set
			{
				ModuleMedicalModule previousValue = this._ModuleMedicalModule.Entity;
				// The second test lets the body run on a reference that was never loaded or
				// assigned, even when old and new are both null, which marks it assigned and sets
				// _ModuleID to 0.
				if (((previousValue != value) 
							|| (this._ModuleMedicalModule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove so that, if the parent's remove handler sets this
						// property back to null, the nested setter finds nothing to change and
						// returns.
						this._ModuleMedicalModule.Entity = null;
						previousValue.CUP.Remove(this);
					}
					this._ModuleMedicalModule.Entity = value;
					if ((value != null))
					{
						value.CUP.Add(this);
						// Written to the field rather than through ModuleID, whose setter would
						// now throw; a parent with ModuleID 7 gives _ModuleID 7, and a null parent
						// gives 0.
						this._ModuleID = value.ModuleID;
					}
					else
					{
						this._ModuleID = default(int);
					}
					this.SendPropertyChanged("ModuleMedicalModule");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TypeConsultation_CUP", Storage="_TypeConsultation", ThisKey="TypeConsultationID", OtherKey="TypeConsultationID", IsForeignKey=true)]
		public TypeConsultation TypeConsultation
		{
			get
			{
				return this._TypeConsultation.Entity;
			}
			set
			{
				// Same steps as ModuleMedicalModule: leave the old parent's CUP set, join the new
				// one, then copy its TypeConsultationID, or 0 for null.
				TypeConsultation previousValue = this._TypeConsultation.Entity;
				if (((previousValue != value) 
							|| (this._TypeConsultation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TypeConsultation.Entity = null;
						previousValue.CUP.Remove(this);
					}
					this._TypeConsultation.Entity = value;
					if ((value != null))
					{
						value.CUP.Add(this);
						this._TypeConsultationID = value.TypeConsultationID;
					}
					else
					{
						this._TypeConsultationID = default(int);
					}
					this.SendPropertyChanged("TypeConsultation");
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
