/*
 * Maps each row of dbo.Anthropometry to an object for LINQ to SQL. A row holds a
 * database-generated AnthropometryID, an age range given by InitialAge and FinalAge, and two
 * decimal values, ConstantC and ConstantM. Each setter returns early when the value is unchanged.
 * Otherwise it runs the Changing hook, raises PropertyChanging so a tracking DataContext records
 * the object as modified, stores the field, raises PropertyChanged with the name and runs the
 * Changed hook. No computation uses these values here; they are only carried between the table and
 * callers.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Anthropometry")]
	public partial class Anthropometry : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _AnthropometryID;
		
		private decimal _ConstantC;
		
		private decimal _ConstantM;
		
		private int _FinalAge;
		
		private int _InitialAge;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnAnthropometryIDChanging(int value);
    partial void OnAnthropometryIDChanged();
    partial void OnConstantCChanging(decimal value);
    partial void OnConstantCChanged();
    partial void OnConstantMChanging(decimal value);
    partial void OnConstantMChanged();
    partial void OnFinalAgeChanging(int value);
    partial void OnFinalAgeChanged();
    partial void OnInitialAgeChanging(int value);
    partial void OnInitialAgeChanged();
    #endregion
		
		public Anthropometry()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The key comes from the IDENTITY column. It is left out of the INSERT and read back
		/// because of AutoSync.OnInsert, so a new object shows 0 until SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnthropometryID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int AnthropometryID
		{
			get
			{
				return this._AnthropometryID;
			}
			set
			{
				if ((this._AnthropometryID != value))
				{
					this.OnAnthropometryIDChanging(value);
					this.SendPropertyChanging();
					this._AnthropometryID = value;
					this.SendPropertyChanged("AnthropometryID");
					this.OnAnthropometryIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) keeps two decimal places. A value such as 1.234 set here is stored by SQL
		/// Server as 1.23 and reads back as 1.23 on the next load, while the object in memory keeps
		/// 1.234 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConstantC", DbType="Decimal(18,2) NOT NULL")]
		public decimal ConstantC
		{
			get
			{
				return this._ConstantC;
			}
			set
			{
				// Decimal equality ignores trailing zeros. With 1.5 stored, setting 1.50 counts as
				// unchanged and raises no events.
				if ((this._ConstantC != value))
				{
					this.OnConstantCChanging(value);
					this.SendPropertyChanging();
					this._ConstantC = value;
					this.SendPropertyChanged("ConstantC");
					this.OnConstantCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConstantM", DbType="Decimal(18,2) NOT NULL")]
		public decimal ConstantM
		{
			get
			{
				return this._ConstantM;
			}
			set
			{
				if ((this._ConstantM != value))
				{
					this.OnConstantMChanging(value);
					this.SendPropertyChanging();
					this._ConstantM = value;
					this.SendPropertyChanged("ConstantM");
					this.OnConstantMChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class checks that FinalAge is at least InitialAge; each age is stored
		/// exactly as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalAge", DbType="Int NOT NULL")]
		public int FinalAge
		{
			get
			{
				return this._FinalAge;
			}
			set
			{
				if ((this._FinalAge != value))
				{
					this.OnFinalAgeChanging(value);
					this.SendPropertyChanging();
					this._FinalAge = value;
					this.SendPropertyChanged("FinalAge");
					this.OnFinalAgeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InitialAge", DbType="Int NOT NULL")]
		public int InitialAge
		{
			get
			{
				return this._InitialAge;
			}
			set
			{
				if ((this._InitialAge != value))
				{
					this.OnInitialAgeChanging(value);
					this.SendPropertyChanging();
					this._InitialAge = value;
					this.SendPropertyChanged("InitialAge");
					this.OnInitialAgeChanged();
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
