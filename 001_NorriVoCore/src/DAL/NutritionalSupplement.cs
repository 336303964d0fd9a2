/*
 * Maps a row of dbo.NutritionalSupplement for LINQ to SQL. The row has a database-assigned key, a
 * required name and a one-to-many link to ConsultationNutritionalSupplement rows keyed by
 * NutritionalSupplementID. A property setter raises PropertyChanging before it writes and
 * PropertyChanged after, and only when the value differs, so a change tracker listening to
 * PropertyChanging sees each real edit. Adding an item to the linked set, or removing one, runs
 * the attach or detach callback, which sets or clears that item's NutritionalSupplement
 * back-reference so both ends stay in step.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.NutritionalSupplement")]
	public class NutritionalSupplement : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging, so
		/// no allocation is made per change, but listeners learn nothing about which property is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _NutritionalSupplementID;
		
		private string _Name;
		
		private EntitySet<ConsultationNutritionalSupplement> _ConsultationNutritionalSupplement;
		
		public NutritionalSupplement()
		{
			// The callbacks are wired here so that every later Add or Remove on the set updates
			// the item's back-reference.
			this._ConsultationNutritionalSupplement = new EntitySet<ConsultationNutritionalSupplement>(new Action<ConsultationNutritionalSupplement>(this.attach_ConsultationNutritionalSupplement), new Action<ConsultationNutritionalSupplement>(this.detach_ConsultationNutritionalSupplement));
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert reads it back into the
		/// field after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NutritionalSupplementID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int NutritionalSupplementID
		{
			get
			{
				return this._NutritionalSupplementID;
			}
			set
			{
				if ((this._NutritionalSupplementID != value))
				{
					this.SendPropertyChanging();
					this._NutritionalSupplementID = value;
					this.SendPropertyChanged("NutritionalSupplementID");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="NutritionalSupplement_ConsultationNutritionalSupplement", Storage="_ConsultationNutritionalSupplement", ThisKey="NutritionalSupplementID", OtherKey="NutritionalSupplementID")]
		public EntitySet<ConsultationNutritionalSupplement> ConsultationNutritionalSupplement
		{
			get
			{
				return this._ConsultationNutritionalSupplement;
			}
			set
			{
				// Assign keeps the same set instance, so the callbacks wired in the constructor
				// stay in effect for the new contents.
				this._ConsultationNutritionalSupplement.Assign(value);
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
		
		private void attach_ConsultationNutritionalSupplement(ConsultationNutritionalSupplement entity)
		{
			// Raised before the back-reference changes, so a tracker records this entity as about
			// to change.
			this.SendPropertyChanging();
			entity.NutritionalSupplement = this;
		}
		
		private void detach_ConsultationNutritionalSupplement(ConsultationNutritionalSupplement entity)
		{
			this.SendPropertyChanging();
			entity.NutritionalSupplement = null;
		}
	}
}
