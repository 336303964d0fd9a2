/*
 * Maps rows of dbo.FileUploadCollect to LINQ to SQL objects that carry a name, a binary file body
 * and two integer columns, cdgimnasio and bankID. The class has no associations, so its only
 * behaviour is the setter pattern: skip an equal value, raise PropertyChanging, store, then raise
 * PropertyChanged with the property name. A DataContext that listens to these events learns which
 * rows to update.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FileUploadCollect")]
	public class FileUploadCollect : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across instances; the empty name marks the changing event as not naming a
		/// property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _FileUploadCollectID;
		
		private string _Name;
		
		private Binary _FileCollect;
		
		private int _cdgimnasio;
		
		private int _bankID;
		
		public FileUploadCollect()
		{
		}
		
		/// <summary>
		/// IsDbGenerated means the key is left out of inserts and filled in from the database
		/// afterwards.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileUploadCollectID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int FileUploadCollectID
		{
			get
			{
				return this._FileUploadCollectID;
			}
			set
			{
				if ((this._FileUploadCollectID != value))
				{
					this.SendPropertyChanging();
					this._FileUploadCollectID = value;
					this.SendPropertyChanged("FileUploadCollectID");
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
		
		/// <summary>
		/// UpdateCheck.Never leaves the file body out of the optimistic concurrency check, so
		/// updates are not rejected by comparing this large column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileCollect", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public Binary FileCollect
		{
			get
			{
				return this._FileCollect;
			}
			set
			{
				// Comparison goes through Binary's equality operator, and an equal value raises no
				// events.
				if ((this._FileCollect != value))
				{
					this.SendPropertyChanging();
					this._FileCollect = value;
					this.SendPropertyChanged("FileCollect");
				}
			}
		}
		
		/// <summary>
		/// Plain NOT NULL int, so an object that never sets it is saved with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		/// Also NOT NULL with no default in the mapping, so an unset value is saved as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bankID", DbType="Int NOT NULL")]
		public int bankID
		{
			get
			{
				return this._bankID;
			}
			set
			{
				if ((this._bankID != value))
				{
					this.SendPropertyChanging();
					this._bankID = value;
					this.SendPropertyChanged("bankID");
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
#pragma warning restore 1591
