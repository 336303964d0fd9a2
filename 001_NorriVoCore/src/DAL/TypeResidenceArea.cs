/*
 * Maps one row of dbo.TypeResidenceArea, keyed by TypeResidenceAreaID, with required Name and Code
 * text columns. Every setter compares the new value with the stored one and, only when they
 * differ, raises PropertyChanging, writes the field, then raises PropertyChanged with the
 * property's name; assigning an equal value raises nothing.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TypeResidenceArea")]
	public class TypeResidenceArea : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _TypeResidenceAreaID;
		
		private string _Name;
		
		private string _Code;
		
		public TypeResidenceArea()
		{
		}
		
		/// <summary>
		/// The key is not marked as database-generated, so a caller has to set TypeResidenceAreaID
		/// before inserting a new row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeResidenceAreaID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TypeResidenceAreaID
		{
			get
			{
				return this._TypeResidenceAreaID;
			}
			set
			{
				if ((this._TypeResidenceAreaID != value))
				{
					this.SendPropertyChanging();
					this._TypeResidenceAreaID = value;
					this.SendPropertyChanged("TypeResidenceAreaID");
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
		/// Like Name, Code starts as null in a new instance although the column is NOT NULL, so it
		/// needs a value before the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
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
