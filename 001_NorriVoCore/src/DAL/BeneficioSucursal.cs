/*
 * Maps dbo.BeneficioSucursal rows to objects that raise change notifications for LINQ to SQL.
 * These rows have no columns besides a three-part key. A row is identified only by the combination
 * of cdgimansio, IdBeneficio and IdSucursal, and none of them is database-generated, so the caller
 * supplies all three before insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.BeneficioSucursal")]
	public partial class BeneficioSucursal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdgimansio;
		
		private int _IdBeneficio;
		
		private int _IdSucursal;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OncdgimansioChanging(int value);
    partial void OncdgimansioChanged();
    partial void OnIdBeneficioChanging(int value);
    partial void OnIdBeneficioChanged();
    partial void OnIdSucursalChanging(int value);
    partial void OnIdSucursalChanged();
    #endregion
		
		public BeneficioSucursal()
		{
			OnCreated();
		}
		
		/// <summary>
		/// This is one of three IsPrimaryKey columns, which together form the identity. Two objects
		/// with the same three values stand for the same row, while for example (1, 2, 3) and (1,
		/// 2, 4) are different rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimansio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int cdgimansio
		{
			get
			{
				return this._cdgimansio;
			}
			set
			{
				// Ints compare by value here; assigning the current value again raises no event.
				if ((this._cdgimansio != value))
				{
					this.OncdgimansioChanging(value);
					this.SendPropertyChanging();
					this._cdgimansio = value;
					this.SendPropertyChanged("cdgimansio");
					this.OncdgimansioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBeneficio", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdBeneficio
		{
			get
			{
				return this._IdBeneficio;
			}
			set
			{
				if ((this._IdBeneficio != value))
				{
					this.OnIdBeneficioChanging(value);
					this.SendPropertyChanging();
					this._IdBeneficio = value;
					this.SendPropertyChanged("IdBeneficio");
					this.OnIdBeneficioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSucursal", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSucursal
		{
			get
			{
				return this._IdSucursal;
			}
			set
			{
				if ((this._IdSucursal != value))
				{
					this.OnIdSucursalChanging(value);
					this.SendPropertyChanging();
					this._IdSucursal = value;
					this.SendPropertyChanged("IdSucursal");
					this.OnIdSucursalChanged();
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
		/// Raised after the field is written and names the property, so a listener that reads the
		/// property back sees the new value.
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
