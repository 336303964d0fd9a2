/*
 * Maps each row of dbo.TerminalTypes to an object holding a database-generated key and a free-text
 * description. Each setter reports a real change through PropertyChanging before the field is
 * written and through PropertyChanged after it. A DataContext listens to PropertyChanging to
 * snapshot original values, so an edit has to go through the setters for SubmitChanges to see it.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TerminalTypes")]
	public partial class TerminalTypes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is raised for every property, so a
		/// listener learns only that something on this object is about to change, not what.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _description;
		
		private int _PK_TerminalTypeId;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OndescriptionChanging(string value);
    partial void OndescriptionChanged();
    partial void OnPK_TerminalTypeIdChanging(int value);
    partial void OnPK_TerminalTypeIdChanged();
    #endregion
		
		public TerminalTypes()
		{
			OnCreated();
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
		/// The database assigns this identity on insert and AutoSync.OnInsert copies it back; until
		/// then it reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_TerminalTypeId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PK_TerminalTypeId
		{
			get
			{
				return this._PK_TerminalTypeId;
			}
			set
			{
				if ((this._PK_TerminalTypeId != value))
				{
					this.OnPK_TerminalTypeIdChanging(value);
					this.SendPropertyChanging();
					this._PK_TerminalTypeId = value;
					this.SendPropertyChanged("PK_TerminalTypeId");
					this.OnPK_TerminalTypeIdChanged();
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
