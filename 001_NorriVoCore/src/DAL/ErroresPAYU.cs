/*
 * Maps rows of dbo.ErroresPAYU, a lookup of error codes with descriptions that has no links to
 * other entities. ErrorID is a database identity that is read back on insert, while Code and
 * Description are both nullable text. Each setter ignores an equal value and otherwise runs the
 * partial hooks and both property-change events around the write.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ErroresPAYU")]
	public partial class ErroresPAYU : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Static empty-name arguments, reused for every PropertyChanging notification.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ErrorID;
		
		private string _Code;
		
		private string _Description;
		
		#region Definiciones de Extensibilidad
    
    
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnErrorIDChanging(int value);
		
		partial void OnErrorIDChanged();
		
		partial void OnCodeChanging(string value);
		
		partial void OnCodeChanged();
		
		partial void OnDescriptionChanging(string value);
		
		partial void OnDescriptionChanged();
		
		#endregion
		
		public ErroresPAYU()
		{
			// No association to prepare, so construction only calls the OnCreated hook.
			OnCreated();
		}
		
		/// <summary>
		/// Reads 0 on a new object until the insert is submitted and the generated value is synced
		/// back.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ErrorID
		{
			get
			{
				return this._ErrorID;
			}
			set
			{
				if ((this._ErrorID != value))
				{
					this.OnErrorIDChanging(value);
					this.SendPropertyChanging();
					this._ErrorID = value;
					this.SendPropertyChanged("ErrorID");
					this.OnErrorIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Both text columns allow null, so a row may exist with no code or no description.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX)")]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// Null to null counts as equal here, so clearing an already empty value raises
				// nothing.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Listeners get the empty name rather than "Code" or "Description".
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
