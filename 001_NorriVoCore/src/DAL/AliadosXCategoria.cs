/*
 * Maps each row of dbo.AliadosXCategoria, a pair of integer ids, to an object for LINQ to SQL.
 * Both setters use the same sequence: unchanged-value check, Changing hook, PropertyChanging with
 * the shared empty args, store, PropertyChanged with the name, Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AliadosXCategoria")]
	public partial class AliadosXCategoria : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdAliado;
		
		private int _IdCategoria;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdAliadoChanging(int value);
    partial void OnIdAliadoChanged();
    partial void OnIdCategoriaChanging(int value);
    partial void OnIdCategoriaChanged();
    #endregion
		
		public AliadosXCategoria()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IdAliado and IdCategoria are both marked as primary key, so a row is identified by the
		/// pair. (3, 7) and (3, 8) are separate rows, and a second object with (3, 7) tracked in
		/// one context is a duplicate key. Neither id is generated, so both must be set before
		/// insert or they go in as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAliado", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdAliado
		{
			get
			{
				return this._IdAliado;
			}
			set
			{
				// Ints compare by value, so setting the current value again raises nothing and
				// leaves the object unmarked.
				if ((this._IdAliado != value))
				{
					this.OnIdAliadoChanging(value);
					this.SendPropertyChanging();
					this._IdAliado = value;
					this.SendPropertyChanged("IdAliado");
					this.OnIdAliadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategoria", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCategoria
		{
			get
			{
				return this._IdCategoria;
			}
			set
			{
				if ((this._IdCategoria != value))
				{
					this.OnIdCategoriaChanging(value);
					this.SendPropertyChanging();
					this._IdCategoria = value;
					this.SendPropertyChanged("IdCategoria");
					this.OnIdCategoriaChanged();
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
