/*
 * Maps each row of the dbo.gim_Referido table to an object that LINQ to SQL can load, track and
 * write back, with one property per column and a two-column key of ref_Codigo_Referido plus
 * cdgimnasio. Each setter compares the new value with its field and acts only when they differ: it
 * raises PropertyChanging, writes the field, then raises PropertyChanged with the property's name.
 * A data context listening on these events hears of an edit before it happens, so it can keep the
 * row's original values for the later update.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Referido")]
	public class gim_Referido : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// a change allocates nothing here, but handlers cannot tell from it which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _ref_Codigo_Referido;
		
		private string _ref_Correo_Refente;
		
		private string _ref_Correo_Referido;
		
		private string _ref_Nombre_Referido;
		
		private System.DateTime _ref_Fecha_Referido;
		
		private bool _ref_Estado;
		
		private int _cdgimnasio;

		public gim_Referido()
		{
		}
		
		/// <summary>
		/// First half of the primary key. The setter checks no length, so the NVarChar(10) limit is
		/// enforced only by the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_Codigo_Referido", DbType="NVarChar(10) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string ref_Codigo_Referido
		{
			get
			{
				return this._ref_Codigo_Referido;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
				if ((this._ref_Codigo_Referido != value))
				{
					// Raised before the field is written so that listeners still see the old value
					// when the notice arrives.
					this.SendPropertyChanging();
					this._ref_Codigo_Referido = value;
					this.SendPropertyChanged("ref_Codigo_Referido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_Correo_Refente", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ref_Correo_Refente
		{
			get
			{
				return this._ref_Correo_Refente;
			}
			set
			{
				if ((this._ref_Correo_Refente != value))
				{
					this.SendPropertyChanging();
					this._ref_Correo_Refente = value;
					this.SendPropertyChanged("ref_Correo_Refente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_Correo_Referido", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ref_Correo_Referido
		{
			get
			{
				return this._ref_Correo_Referido;
			}
			set
			{
				if ((this._ref_Correo_Referido != value))
				{
					this.SendPropertyChanging();
					this._ref_Correo_Referido = value;
					this.SendPropertyChanged("ref_Correo_Referido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_Nombre_Referido", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ref_Nombre_Referido
		{
			get
			{
				return this._ref_Nombre_Referido;
			}
			set
			{
				if ((this._ref_Nombre_Referido != value))
				{
					this.SendPropertyChanging();
					this._ref_Nombre_Referido = value;
					this.SendPropertyChanged("ref_Nombre_Referido");
				}
			}
		}
		
		/// <summary>
		/// A DateTime cannot be null, so an object never given a date holds DateTime.MinValue,
		/// which is earlier than the first date the SQL datetime type stores (1753); set it before
		/// insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_Fecha_Referido", DbType="DateTime NOT NULL")]
		public System.DateTime ref_Fecha_Referido
		{
			get
			{
				return this._ref_Fecha_Referido;
			}
			set
			{
				if ((this._ref_Fecha_Referido != value))
				{
					this.SendPropertyChanging();
					this._ref_Fecha_Referido = value;
					this.SendPropertyChanged("ref_Fecha_Referido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_Estado", DbType="Bit NOT NULL")]
		public bool ref_Estado
		{
			get
			{
				return this._ref_Estado;
			}
			set
			{
				if ((this._ref_Estado != value))
				{
					this.SendPropertyChanging();
					this._ref_Estado = value;
					this.SendPropertyChanged("ref_Estado");
				}
			}
		}
		
		/// <summary>
		/// Second half of the key, so the same ref_Codigo_Referido may occur once for each
		/// cdgimnasio value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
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
		/// Built anew on each call because, unlike the changing notice, it carries the property's
		/// name.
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
