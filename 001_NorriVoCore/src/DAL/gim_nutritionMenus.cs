/*
 * Maps one row of the dbo.gim_nutritionMenus table to a LINQ to SQL entity whose key is an
 * identity menu id paired with cdgimnasio. A column setter writes its field only when the new
 * value differs. It raises PropertyChanging just before the write and PropertyChanged just after,
 * which lets a DataContext tracking the object record the change. Child gim_menuDetailDiet rows
 * are held in an EntitySet whose attach and detach callbacks set or clear each child's reference
 * back to this menu.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_nutritionMenus")]
	public class gim_nutritionMenus : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so a handler cannot tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PK_menuId;
		
		private int _cdgimnasio;
		
		private string _name;
		
		private string _description;
		
		private bool _state;

		private EntitySet<gim_menuDetailDiet> _gim_menuDetailDiet;

		public gim_nutritionMenus()
		{
			// Because the set is built with both callbacks, adding a child later runs
			// attach_gim_menuDetailDiet and removing one runs detach_gim_menuDetailDiet.
			this._gim_menuDetailDiet = new EntitySet<gim_menuDetailDiet>(new Action<gim_menuDetailDiet>(this.attach_gim_menuDetailDiet), new Action<gim_menuDetailDiet>(this.detach_gim_menuDetailDiet));
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert reads it back after the
		/// insert, so a new, unsaved menu holds 0 here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_menuId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_menuId
		{
			get
			{
				return this._PK_menuId;
			}
			set
			{
				if ((this._PK_menuId != value))
				{
					this.SendPropertyChanging();
					this._PK_menuId = value;
					this.SendPropertyChanged("PK_menuId");
				}
			}
		}
		
		/// <summary>
		/// Together with PK_menuId this forms the mapped primary key, so identity tracking treats
		/// two objects as the same row only when both values match.
		/// </summary>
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and mapped with CanBeNull=false, so a value of at most 100
		/// characters must be set before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
				}
			}
		}
		
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit NOT NULL")]
		public bool state
		{
			get
			{
				return this._state;
			}
			set
			{
				if ((this._state != value))
				{
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_nutritionMenus_gim_menuDetailDiet", Storage="_gim_menuDetailDiet", ThisKey="PK_menuId,cdgimnasio", OtherKey="FK_menuId,cdgimnasio")]
		public EntitySet<gim_menuDetailDiet> gim_menuDetailDiet
		{
			get
			{
				return this._gim_menuDetailDiet;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping in the
				// caller's instance, so the callbacks wired in the constructor keep running for
				// the new children.
				this._gim_menuDetailDiet.Assign(value);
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

		/// <summary>
		/// Raises only PropertyChanging on this menu, with the empty name, before pointing the
		/// child at it; no PropertyChanged follows.
		/// </summary>
		private void attach_gim_menuDetailDiet(gim_menuDetailDiet entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionMenus = this;
		}
		
		private void detach_gim_menuDetailDiet(gim_menuDetailDiet entity)
		{
			this.SendPropertyChanging();
			entity.gim_nutritionMenus = null;
		}
	}
}
