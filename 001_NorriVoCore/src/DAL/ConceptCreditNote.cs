/*
 * Maps the two-column dbo.ConceptCreditNote table, an identity key and a description, for LINQ to
 * SQL. Each setter returns early on an equal value. Otherwise it runs the Changing hook, raises
 * PropertyChanging so the DataContext can capture the prior state, stores the value, raises
 * PropertyChanged with the property name and runs the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConceptCreditNote")]
	public partial class ConceptCreditNote : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConceptCreditNoteID;
		
		private string _Description;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnConceptCreditNoteIDChanging(int value);
    partial void OnConceptCreditNoteIDChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    #endregion
		
		public ConceptCreditNote()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this key on insert, and AutoSync.OnInsert reads it back, so new
		/// objects show 0 until SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConceptCreditNoteID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConceptCreditNoteID
		{
			get
			{
				return this._ConceptCreditNoteID;
			}
			set
			{
				if ((this._ConceptCreditNoteID != value))
				{
					this.OnConceptCreditNoteIDChanging(value);
					this.SendPropertyChanging();
					this._ConceptCreditNoteID = value;
					this.SendPropertyChanged("ConceptCreditNoteID");
					this.OnConceptCreditNoteIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(MAX)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				// The comparison runs before any hook, so OnDescriptionChanging never sees a value
				// equal to the current one.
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
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object on each call carries the changed property's name to listeners.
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
