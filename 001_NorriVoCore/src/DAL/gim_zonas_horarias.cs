/*
 * Maps the dbo.gim_zonas_horarias table for LINQ to SQL, keyed by a caller-assigned integer codigo
 * along with two text columns, a nullable flag and a nullable date. Each setter leaves unchanged
 * values alone; otherwise it signals PropertyChanging, updates the backing field and signals
 * PropertyChanged, so a DataContext can track edits.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_zonas_horarias")]
	public class gim_zonas_horarias : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _codigo;
		
		private string _Zona;
		
		private string _Lugar;
		
		private System.Nullable<bool> _bitEstado;
		
		private System.Nullable<System.DateTime> _Fecha;

        /// <summary>
        /// The key starts at 0 and the remaining fields at null.
        /// </summary>
        public gim_zonas_horarias()
        {
            this._codigo = default(int);
            this._Zona = default(string);
            this._Lugar = default(string);
            this._bitEstado = default(Nullable<bool>);
            this._Fecha = default(Nullable<System.DateTime>);
        }

		/// <summary>
		/// The key is not database-generated, so the caller must assign a unique codigo before
		/// inserting; a second new instance left at 0 would collide with the first.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int codigo
		{
			get
			{
				return this._codigo;
			}
			set
			{
				if ((this._codigo != value))
				{
					this.SendPropertyChanging();
					this._codigo = value;
					this.SendPropertyChanged("codigo");
				}
			}
		}
		
		/// <summary>
		/// VarChar(MAX) removes the length limit but stays non-Unicode; null is allowed, as it is
		/// for Lugar.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zona", DbType="VarChar(MAX)")]
		public string Zona
		{
			get
			{
				return this._Zona;
			}
			set
			{
				if ((this._Zona != value))
				{
					this.SendPropertyChanging();
					this._Zona = value;
					this.SendPropertyChanged("Zona");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lugar", DbType="VarChar(MAX)")]
		public string Lugar
		{
			get
			{
				return this._Lugar;
			}
			set
			{
				if ((this._Lugar != value))
				{
					this.SendPropertyChanging();
					this._Lugar = value;
					this.SendPropertyChanged("Lugar");
				}
			}
		}
		
		/// <summary>
		/// Nullable bit, so true, false and null are three distinct states and any move between
		/// them counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstado", DbType="Bit")]
		public System.Nullable<bool> bitEstado
		{
			get
			{
				return this._bitEstado;
			}
			set
			{
				if ((this._bitEstado != value))
				{
					this.SendPropertyChanging();
					this._bitEstado = value;
					this.SendPropertyChanged("bitEstado");
				}
			}
		}
		
		/// <summary>
		/// Mapped to SQL datetime, so non-null values must fall within that type's range, which
		/// starts in 1753; null is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha
		{
			get
			{
				return this._Fecha;
			}
			set
			{
				if ((this._Fecha != value))
				{
					this.SendPropertyChanging();
					this._Fecha = value;
					this.SendPropertyChanged("Fecha");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// A DataContext subscribes here to learn that the entity is about to change; every call
		/// passes the shared args with an empty property name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
