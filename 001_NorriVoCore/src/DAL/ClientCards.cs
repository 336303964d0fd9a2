/*
 * Maps rows of dbo.ClientCards for LINQ to SQL. Every setter follows one order: skip if unchanged,
 * Changing hook, PropertyChanging, field write, PropertyChanged with the name, Changed hook. The
 * DataContext relies on PropertyChanging being raised before the write to record the original
 * values that it later compares against on update.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ClientCards")]
	public partial class ClientCards : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _cardCode;
		
		private int _cdgimnasio;
		
		private string _cli_identifi;
		
		private int _PK_ClientCardId;
		
		private bool _state;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncardCodeChanging(string value);
    partial void OncardCodeChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncli_identifiChanging(string value);
    partial void Oncli_identifiChanged();
    partial void OnPK_ClientCardIdChanging(int value);
    partial void OnPK_ClientCardIdChanged();
    partial void OnstateChanging(bool value);
    partial void OnstateChanged();
    #endregion
		
		public ClientCards()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cardCode", DbType="NVarChar(MAX)")]
		public string cardCode
		{
			get
			{
				return this._cardCode;
			}
			set
			{
				if ((this._cardCode != value))
				{
					this.OncardCodeChanging(value);
					this.SendPropertyChanging();
					this._cardCode = value;
					this.SendPropertyChanged("cardCode");
					this.OncardCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// The int and bit columns here are NOT NULL, so a new object sends 0 for cdgimnasio and
		/// false for state unless they are set before insert.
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cli_identifi", DbType="NVarChar(MAX)")]
		public string cli_identifi
		{
			get
			{
				return this._cli_identifi;
			}
			set
			{
				if ((this._cli_identifi != value))
				{
					this.Oncli_identifiChanging(value);
					this.SendPropertyChanging();
					this._cli_identifi = value;
					this.SendPropertyChanged("cli_identifi");
					this.Oncli_identifiChanged();
				}
			}
		}
		
		/// <summary>
		/// This primary key has no IsDbGenerated, so the database does not fill it. The caller must
		/// give each new card a unique value before SubmitChanges, because two new cards left at 0
		/// share the same key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PK_ClientCardId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int PK_ClientCardId
		{
			get
			{
				return this._PK_ClientCardId;
			}
			set
			{
				// LINQ to SQL rejects a change to the key of an object it already tracks, so in
				// practice only a new card can take a different value here.
				if ((this._PK_ClientCardId != value))
				{
					this.OnPK_ClientCardIdChanging(value);
					this.SendPropertyChanging();
					this._PK_ClientCardId = value;
					this.SendPropertyChanged("PK_ClientCardId");
					this.OnPK_ClientCardIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit NOT NULL")]
		public bool state
		{
			get
			{
				return this._state;
			}
			set
			{
				// For the bool, writing the current value, such as false over false, raises
				// nothing; only a flip between true and false marks the card as changed.
				if ((this._state != value))
				{
					this.OnstateChanging(value);
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
					this.OnstateChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised from every setter before the field changes; the empty name tells listeners only
		/// that something on this object is about to change.
		/// </summary>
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
