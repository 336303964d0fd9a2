/*
 * Maps dbo.Gym_User_Social_Network and links each row to a gim_usuarios owner, with userId
 * matching that owner's usu_documento. The key and the reference are kept in step: assigning
 * gim_usuarios copies the owner's usu_documento into userId and moves this row between owners'
 * Gym_User_Social_Network collections. Setting userId directly is refused once the reference has
 * been loaded or assigned, so the key and the referenced owner cannot disagree.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Gym_User_Social_Network")]
	public partial class Gym_User_Social_Network : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _userId;
		
		/// <summary>
		/// The default value is neither loaded nor assigned, which is what lets userId be set
		/// freely on a new object.
		/// </summary>
		private EntityRef<gim_usuarios> _gim_usuarios;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnuserIdChanging(string value);
    partial void OnuserIdChanged();
    #endregion
		
		public Gym_User_Social_Network()
		{
			this._gim_usuarios = default(EntityRef<gim_usuarios>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_userId", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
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
					// Once an owner is loaded or assigned, the key may change only through
					// gim_usuarios; otherwise ForeignKeyReferenceAlreadyHasValueException is
					// thrown.
					if (this._gim_usuarios.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnuserIdChanging(value);
					this.SendPropertyChanging();
					this._userId = value;
					this.SendPropertyChanged("userId");
					this.OnuserIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_usuarios_Gym_User_Social_Network", Storage="_gim_usuarios", ThisKey="userId", OtherKey="usu_documento", IsForeignKey=true)]
		public gim_usuarios gim_usuarios
		{
			get
			{
				return this._gim_usuarios.Entity;
			}
			set
			{
				gim_usuarios previousValue = this._gim_usuarios.Entity;
				// Also proceeds when the value is unchanged but the reference was never loaded or
				// assigned, so assigning null to a fresh object still marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._gim_usuarios.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old owner's
						// collection, so during that removal it no longer points at the old owner.
						this._gim_usuarios.Entity = null;
						previousValue.Gym_User_Social_Network.Remove(this);
					}
					this._gim_usuarios.Entity = value;
					if ((value != null))
					{
						value.Gym_User_Social_Network.Add(this);
						// Writes the field directly, since the userId setter would now throw; no
						// userId hooks or events are raised, only the gim_usuarios notifications
						// around this block.
						this._userId = value.usu_documento;
					}
					else
					{
						// Removing the owner also empties the key, leaving userId null.
						this._userId = default(string);
					}
					this.SendPropertyChanged("gim_usuarios");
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
