/*
 * Describes rows of the dbo.LogApiPAYU table for LINQ to SQL. Each row holds an identity key, an
 * optional cdgimnasio and four optional VarChar(MAX) text fields: ResponseApi, ResponseConvertion,
 * Method and Reference. Every setter raises PropertyChanging, writes the field and raises
 * PropertyChanged only when the value actually changes, which is how a DataContext learns of
 * edits.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogApiPAYU")]
	public class LogApiPAYU : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across all instances and calls; the empty property name means handlers are not
		/// told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _LogApiPAYUID;
		
		private string _ResponseApi;
		
		private string _ResponseConvertion;
		
		private string _Method;
		
		private string _Reference;
		
		private System.Nullable<int> _cdgimnasio;

		public LogApiPAYU()
		{
		}
		
		/// <summary>
		/// Assigned by the database on insert and copied back by AutoSync.OnInsert, so new rows
		/// need not set it; it holds the generated number after submission.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogApiPAYUID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int LogApiPAYUID
		{
			get
			{
				return this._LogApiPAYUID;
			}
			set
			{
				if ((this._LogApiPAYUID != value))
				{
					this.SendPropertyChanging();
					this._LogApiPAYUID = value;
					this.SendPropertyChanged("LogApiPAYUID");
				}
			}
		}
		
		/// <summary>
		/// Every text column in this class is nullable with no length cap in the mapping, so any of
		/// them may be left null or hold text of any length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseApi", DbType="VarChar(MAX)")]
		public string ResponseApi
		{
			get
			{
				return this._ResponseApi;
			}
			set
			{
				if ((this._ResponseApi != value))
				{
					this.SendPropertyChanging();
					this._ResponseApi = value;
					this.SendPropertyChanged("ResponseApi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseConvertion", DbType="VarChar(MAX)")]
		public string ResponseConvertion
		{
			get
			{
				return this._ResponseConvertion;
			}
			set
			{
				if ((this._ResponseConvertion != value))
				{
					this.SendPropertyChanging();
					this._ResponseConvertion = value;
					this.SendPropertyChanged("ResponseConvertion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Method", DbType="VarChar(MAX)")]
		public string Method
		{
			get
			{
				return this._Method;
			}
			set
			{
				if ((this._Method != value))
				{
					this.SendPropertyChanging();
					this._Method = value;
					this.SendPropertyChanged("Method");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Reference", DbType="VarChar(MAX)")]
		public string Reference
		{
			get
			{
				return this._Reference;
			}
			set
			{
				if ((this._Reference != value))
				{
					this.SendPropertyChanging();
					this._Reference = value;
					this.SendPropertyChanged("Reference");
				}
			}
		}
		
		/// <summary>
		/// Unlike the required cdgimnasio columns of the other mapped classes here, this one is
		/// nullable, so a row can be written without it, and assigning null over null raises
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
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
