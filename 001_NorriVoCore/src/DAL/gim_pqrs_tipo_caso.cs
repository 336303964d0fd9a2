/*
 * Maps rows of dbo.gim_pqrs_tipo_caso for LINQ to SQL, each row being an identity key and a name.
 * Every effective property change is reported through the changing and changed events so that a
 * DataContext can track edits. Rows loaded from the database are written into the fields directly,
 * so loading raises no events.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_pqrs_tipo_caso")]
	public partial class gim_pqrs_tipo_caso : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single argument object with an empty name is reused for every changing notice, so
		/// listeners cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intIDTipoCaso;
		
		private string _strNombreCaso;
		
		public gim_pqrs_tipo_caso()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity column filled by the database: it is not sent on insert and is copied back
		/// afterwards, so a new object reads 0 until SubmitChanges completes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIDTipoCaso", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intIDTipoCaso
		{
			get
			{
				return this._intIDTipoCaso;
			}
			set
			{
				if ((this._intIDTipoCaso != value))
				{
					this.OnintIDTipoCasoChanging(value);
					this.SendPropertyChanging();
					this._intIDTipoCaso = value;
					this.SendPropertyChanged("intIDTipoCaso");
					this.OnintIDTipoCasoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreCaso", DbType="VarChar(MAX)")]
		public string strNombreCaso
		{
			get
			{
				return this._strNombreCaso;
			}
			set
			{
				// Strings are compared by content. Assigning an equal string ends the setter
				// without hooks or events, and the column stays unmodified.
				if ((this._strNombreCaso != value))
				{
					this.OnstrNombreCasoChanging(value);
					// Raised before the store so a tracker can still read the old value.
					this.SendPropertyChanging();
					this._strNombreCaso = value;
					this.SendPropertyChanged("strNombreCaso");
					this.OnstrNombreCasoChanged();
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

        /// <summary>
        /// Unimplemented hooks, along with their calls, disappear from the build.
        /// </summary>
        partial void OnCreated();
        partial void OnintIDTipoCasoChanging(int value);
        partial void OnintIDTipoCasoChanged();
        partial void OnstrNombreCasoChanging(string value);
        partial void OnstrNombreCasoChanged();
    }
}
#pragma warning restore 1591
