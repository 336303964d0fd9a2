/*
 * Maps one row of dbo.TypeFieldMedicalModule to an object that LINQ to SQL can track. Each column
 * setter raises PropertyChanging before writing its field and PropertyChanged after, and does so
 * only when the value differs. SectionMedicalModule holds the child rows whose TypeFieldID matches
 * this key in an EntitySet. That set calls attach_SectionMedicalModule and
 * detach_SectionMedicalModule as items come and go, so each child's back-reference follows this
 * parent.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TypeFieldMedicalModule")]
	public class TypeFieldMedicalModule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TypeFieldID;
		
		private string _Name;
		
		private EntitySet<SectionMedicalModule> _SectionMedicalModule;
		
		public TypeFieldMedicalModule()
		{
			this._SectionMedicalModule = new EntitySet<SectionMedicalModule>(new Action<SectionMedicalModule>(this.attach_SectionMedicalModule), new Action<SectionMedicalModule>(this.detach_SectionMedicalModule));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeFieldID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TypeFieldID
		{
			get
			{
				return this._TypeFieldID;
			}
			set
			{
				if ((this._TypeFieldID != value))
				{
					this.SendPropertyChanging();
					this._TypeFieldID = value;
					this.SendPropertyChanged("TypeFieldID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TypeFieldMedicalModule_SectionMedicalModule", Storage="_SectionMedicalModule", ThisKey="TypeFieldID", OtherKey="TypeFieldID")]
		public EntitySet<SectionMedicalModule> SectionMedicalModule
		{
			get
			{
				return this._SectionMedicalModule;
			}
			set
			{
				// Assign replaces the set's contents with those of value rather than swapping the
				// EntitySet instance, so the callbacks bound in the constructor keep running for
				// the new items.
				this._SectionMedicalModule.Assign(value);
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
		
		private void attach_SectionMedicalModule(SectionMedicalModule entity)
		{
			this.SendPropertyChanging();
			// Pointing the child's reference at this parent keeps both sides of the association in
			// step; detach does the reverse by setting it to null.
			entity.TypeFieldMedicalModule = this;
		}
		
		private void detach_SectionMedicalModule(SectionMedicalModule entity)
		{
			this.SendPropertyChanging();
			entity.TypeFieldMedicalModule = null;
		}
	}
}
