/*
 * Maps rows of dbo.Franquise to LINQ to SQL objects holding an identity key, an optional
 * PaymentGatewayId and three optional text columns: Description, Code and PaymentForm. Every
 * setter follows one pattern: if the value differs, raise PropertyChanging, store it and raise
 * PropertyChanged with the property name. There are no associations and no constructor logic, so
 * objects start with 0 and nulls until set or loaded.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Franquise")]
	public class Franquise : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _FranchiseId;
		
		private System.Nullable<int> _PaymentGatewayId;
		
		private string _Description;
		
		private string _Code;
		
		private string _PaymentForm;
		
		public Franquise()
		{
		}
		
		/// <summary>
		/// The column is FranchiseId while the class is Franquise, and the mapping attributes tie
		/// them together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FranchiseId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int FranchiseId
		{
			get
			{
				return this._FranchiseId;
			}
			set
			{
				if ((this._FranchiseId != value))
				{
					this.SendPropertyChanging();
					this._FranchiseId = value;
					this.SendPropertyChanged("FranchiseId");
				}
			}
		}
		
		/// <summary>
		/// Nullable because the Int column allows NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentGatewayId", DbType="Int")]
		public System.Nullable<int> PaymentGatewayId
		{
			get
			{
				return this._PaymentGatewayId;
			}
			set
			{
				// Lifted comparison: null and null count as equal, null and 5 do not, so moving to
				// or from null raises both events.
				if ((this._PaymentGatewayId != value))
				{
					this.SendPropertyChanging();
					this._PaymentGatewayId = value;
					this.SendPropertyChanged("PaymentGatewayId");
				}
			}
		}
		
		/// <summary>
		/// No CanBeNull=false here, so a null Description is written as SQL NULL.
		/// </summary>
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
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(MAX)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentForm", DbType="VarChar(MAX)")]
		public string PaymentForm
		{
			get
			{
				return this._PaymentForm;
			}
			set
			{
				if ((this._PaymentForm != value))
				{
					this.SendPropertyChanging();
					this._PaymentForm = value;
					this.SendPropertyChanged("PaymentForm");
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
		/// Creates new args on every call because each change event carries its own property name.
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
#pragma warning restore 1591
