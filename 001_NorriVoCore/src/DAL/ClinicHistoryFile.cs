/*
 * Maps rows of dbo.ClinicHistoryFile for LINQ to SQL; each row holds a stored file body with its
 * name and type. All setters skip equal values and otherwise raise PropertyChanging before the
 * write and PropertyChanged after it, so the DataContext can track edits. The owning history is
 * kept only as the plain ClinicHistoryID column. No object reference is mapped here, so linking a
 * file means setting that number.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ClinicHistoryFile")]
	public partial class ClinicHistoryFile : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ClinicHistoryFileID;
		
		private int _ClinicHistoryID;
		
		private System.Data.Linq.Binary _File;
		
		private string _Name;
		
		private string _Type;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnClinicHistoryFileIDChanging(int value);
    partial void OnClinicHistoryFileIDChanged();
    partial void OnClinicHistoryIDChanging(int value);
    partial void OnClinicHistoryIDChanged();
    partial void OnFileChanging(System.Data.Linq.Binary value);
    partial void OnFileChanged();
    partial void OnNameChanging(string value);
    partial void OnNameChanged();
    partial void OnTypeChanging(string value);
    partial void OnTypeChanged();
    #endregion
		
		public ClinicHistoryFile()
		{
			OnCreated();
		}
		
		/// <summary>
		/// This identity key is assigned by the database on insert and copied back by
		/// AutoSync.OnInsert; it stays 0 until the file is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicHistoryFileID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ClinicHistoryFileID
		{
			get
			{
				return this._ClinicHistoryFileID;
			}
			set
			{
				if ((this._ClinicHistoryFileID != value))
				{
					this.OnClinicHistoryFileIDChanging(value);
					this.SendPropertyChanging();
					this._ClinicHistoryFileID = value;
					this.SendPropertyChanged("ClinicHistoryFileID");
					this.OnClinicHistoryFileIDChanged();
				}
			}
		}
		
		/// <summary>
		/// This column is not tied to a ClinicHistory object here, so nothing keeps it in step with
		/// one. For example, if it is copied from a new history whose ID is still 0, it stays 0
		/// unless it is set again after that history is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClinicHistoryID", DbType="Int NOT NULL")]
		public int ClinicHistoryID
		{
			get
			{
				return this._ClinicHistoryID;
			}
			set
			{
				if ((this._ClinicHistoryID != value))
				{
					this.OnClinicHistoryIDChanging(value);
					this.SendPropertyChanging();
					this._ClinicHistoryID = value;
					this.SendPropertyChanged("ClinicHistoryID");
					this.OnClinicHistoryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic-concurrency WHERE clause on
		/// update, so a large body is not sent back just to compare it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_File", DbType="VarBinary(MAX)", UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary File
		{
			get
			{
				return this._File;
			}
			set
			{
				// Binary compares by content, so assigning a new Binary that holds the same bytes
				// raises no events.
				if ((this._File != value))
				{
					this.OnFileChanging(value);
					this.SendPropertyChanging();
					this._File = value;
					this.SendPropertyChanged("File");
					this.OnFileChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(MAX)")]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Held as free text in NVarChar(MAX); nothing in this class checks it against the stored
		/// bytes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="NVarChar(MAX)")]
		public string Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.OnTypeChanging(value);
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
					this.OnTypeChanged();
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
