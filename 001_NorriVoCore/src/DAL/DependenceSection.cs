/*
 * Maps dbo.DependenceSection rows, each pairing a dependent section with an independent section
 * through two integer IDs. Only the dependent side is linked to a SectionMedicalModule object; its
 * setter moves this row between that module's DependenceSection collections and copies the
 * module's SectionID into SectionDependentID. The independent ID has no association here and is
 * stored as a bare number. Scalar setters ignore equal values and otherwise wrap the write in the
 * Changing/Changed hooks and the two property-change events.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.DependenceSection")]
	public partial class DependenceSection : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _DependenceID;
		
		private int _SectionDependentID;
		
		private int _SectionIndependentID;
		
		/// <summary>
		/// The only association of this class, bound to SectionDependentID.
		/// </summary>
		private EntityRef<SectionMedicalModule> _SectionMedicalModule;
		
		#region Definiciones de Extensibilidad
    
    
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnDependenceIDChanging(int value);
		
		partial void OnDependenceIDChanged();
		
		partial void OnSectionDependentIDChanging(int value);
		
		partial void OnSectionDependentIDChanged();
		
		partial void OnSectionIndependentIDChanging(int value);
		
		partial void OnSectionIndependentIDChanged();
		
		#endregion
		
		/// <summary>
		/// Starts with an empty, unloaded reference, so SectionDependentID can be set directly
		/// until a module is attached or loaded.
		/// </summary>
		public DependenceSection()
		{
			this._SectionMedicalModule = default(EntityRef<SectionMedicalModule>);
			OnCreated();
		}
		
		/// <summary>
		/// A primary key that the database does not generate, so the caller must supply a value
		/// that is unique in the table; a new object starts at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DependenceID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int DependenceID
		{
			get
			{
				return this._DependenceID;
			}
			set
			{
				if ((this._DependenceID != value))
				{
					this.OnDependenceIDChanging(value);
					this.SendPropertyChanging();
					this._DependenceID = value;
					this.SendPropertyChanged("DependenceID");
					this.OnDependenceIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SectionDependentID", DbType="Int NOT NULL")]
		public int SectionDependentID
		{
			get
			{
				return this._SectionDependentID;
			}
			set
			{
				if ((this._SectionDependentID != value))
				{
					// Throws ForeignKeyReferenceAlreadyHasValueException once the
					// SectionMedicalModule reference is loaded or assigned; change the module
					// through the SectionMedicalModule property instead.
					if (this._SectionMedicalModule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSectionDependentIDChanging(value);
					this.SendPropertyChanging();
					this._SectionDependentID = value;
					this.SendPropertyChanged("SectionDependentID");
					this.OnSectionDependentIDChanged();
				}
			}
		}
		
		/// <summary>
		/// No association, so unlike SectionDependentID this ID can be changed at any time and
		/// nothing checks what it refers to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SectionIndependentID", DbType="Int NOT NULL")]
		public int SectionIndependentID
		{
			get
			{
				return this._SectionIndependentID;
			}
			set
			{
				if ((this._SectionIndependentID != value))
				{
					this.OnSectionIndependentIDChanging(value);
					this.SendPropertyChanging();
					this._SectionIndependentID = value;
					this.SendPropertyChanged("SectionIndependentID");
					this.OnSectionIndependentIDChanged();
				}
			}
		}
		
		/// <summary>
		/// SectionDependentID on this row matches SectionID on the module.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="SectionMedicalModule_DependenceSection", Storage="_SectionMedicalModule", ThisKey="SectionDependentID", OtherKey="SectionID", IsForeignKey=true)]
		public SectionMedicalModule SectionMedicalModule
		{
			get
			{
				return this._SectionMedicalModule.Entity;
			}
			set
			{
				SectionMedicalModule previousValue = this._SectionMedicalModule.Entity;
				// Also runs when nothing was ever loaded or assigned, so assigning null to a new
				// object marks the reference as set and leaves SectionDependentID at 0.
				if (((previousValue != value) 
							|| (this._SectionMedicalModule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the old module's Remove so that a handler writing null
						// back here finds nothing to change.
						this._SectionMedicalModule.Entity = null;
						previousValue.DependenceSection.Remove(this);
					}
					this._SectionMedicalModule.Entity = value;
					if ((value != null))
					{
						value.DependenceSection.Add(this);
						// Written to the field to avoid the guard in the SectionDependentID
						// setter; a module with SectionID 4 gives SectionDependentID 4, and null
						// gives 0.
						this._SectionDependentID = value.SectionID;
					}
					else
					{
						this._SectionDependentID = default(int);
					}
					this.SendPropertyChanged("SectionMedicalModule");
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
