/*
 * Maps rows of dbo.User_Branches_Entry, each holding id_user, id_branch, id_gym, a state bit and a
 * database-generated id. Every setter follows one order: hook, PropertyChanging, field write,
 * PropertyChanged, hook. It skips all of these steps when the value is unchanged, and this
 * notification is what lets a DataContext notice edits. No associations are declared here, so
 * id_branch, id_gym and id_user are plain values that this class does not tie to any other table.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.User_Branches_Entry")]
	public partial class User_Branches_Entry : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _id_branch;
		
		private int _id_gym;
		
		private string _id_user;
		
		private bool _state;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnidChanging(int value);
    partial void OnidChanged();
    partial void Onid_branchChanging(int value);
    partial void Onid_branchChanged();
    partial void Onid_gymChanging(int value);
    partial void Onid_gymChanged();
    partial void Onid_userChanging(string value);
    partial void Onid_userChanged();
    partial void OnstateChanging(bool value);
    partial void OnstateChanged();
    #endregion
		
		public User_Branches_Entry()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated keeps this column out of the INSERT, and AutoSync.OnInsert reads the new
		/// identity back into _id after SubmitChanges, so code must not rely on this value before
		/// then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is a NOT NULL int with no default set here, so an entry created without
		/// assigning it is saved with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_branch", DbType="Int NOT NULL")]
		public int id_branch
		{
			get
			{
				return this._id_branch;
			}
			set
			{
				if ((this._id_branch != value))
				{
					this.Onid_branchChanging(value);
					this.SendPropertyChanging();
					this._id_branch = value;
					this.SendPropertyChanged("id_branch");
					this.Onid_branchChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_gym", DbType="Int NOT NULL")]
		public int id_gym
		{
			get
			{
				return this._id_gym;
			}
			set
			{
				if ((this._id_gym != value))
				{
					this.Onid_gymChanging(value);
					this.SendPropertyChanging();
					this._id_gym = value;
					this.SendPropertyChanged("id_gym");
					this.Onid_gymChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is a nullable nvarchar, so a null string is stored as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id_user", DbType="NVarChar(MAX)")]
		public string id_user
		{
			get
			{
				return this._id_user;
			}
			set
			{
				if ((this._id_user != value))
				{
					this.Onid_userChanging(value);
					this.SendPropertyChanging();
					this._id_user = value;
					this.SendPropertyChanged("id_user");
					this.Onid_userChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to bool, so a new entry holds false until it is set.
		/// </summary>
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
					this.OnstateChanging(value);
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
					this.OnstateChanged();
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
		
		/// <summary>
		/// A new args object is built on every call because, unlike the PropertyChanging args, it
		/// carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
