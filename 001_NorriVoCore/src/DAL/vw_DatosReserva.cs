/*
 * Maps each row of the database view dbo.vw_DatosReserva, read through LINQ to SQL, onto an object
 * that holds a single integer column. The column attribute names the private field as storage, so
 * rows loaded from the view fill the field directly and raise no events. Only assignments made
 * through the property setter notify listeners, first through PropertyChanging and then through
 * PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_DatosReserva")]
	public partial class vw_DatosReserva : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every changing notification, so
		/// listeners cannot tell from it which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _cdhorario_clase;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Oncdhorario_claseChanging(int value);
    partial void Oncdhorario_claseChanged();
    #endregion
		
		public vw_DatosReserva()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int NOT NULL")]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this.Oncdhorario_claseChanging(value);
					this.SendPropertyChanging();
					this._cdhorario_clase = value;
					this.SendPropertyChanged("cdhorario_clase");
					this.Oncdhorario_claseChanged();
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
