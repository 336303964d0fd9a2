/*
 * Maps the dbo.gim_ventanas_app_reemplazo table for LINQ to SQL. A row holds a database-generated
 * id, two required integer columns, two optional 200-character name strings, a nullable flag and a
 * nullable date. Every setter skips unchanged values; otherwise it raises PropertyChanging before
 * writing the field and PropertyChanged after it, which lets a DataContext track the row as
 * modified.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// The explicit table name binds this class to dbo.gim_ventanas_app_reemplazo whatever the
	/// class is called.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ventanas_app_reemplazo")]
	public class gim_ventanas_app_reemplazo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _id;
		
		private int _fkNombreVentana;
		
		private int _cdgimnasio;
		
		private string _nombreEsp;
		
		private string _nombreIng;
		
		private System.Nullable<bool> _estado;
		
		private System.Nullable<System.DateTime> _fecha;

        /// <summary>
        /// A new instance starts with id, fkNombreVentana and cdgimnasio at 0 and every other field
        /// null.
        /// </summary>
        public gim_ventanas_app_reemplazo()
        {
            this._id = default(int);
            this._fkNombreVentana = default(int);
            this._cdgimnasio = default(int);
            this._nombreEsp = default(string);
            this._nombreIng = default(string);
            this._estado = default(Nullable<bool>);
            this._fecha = default(Nullable<System.DateTime>);
        }

		/// <summary>
		/// The database assigns the identity on insert and LINQ to SQL reads it back into _id, so
		/// the value stays 0 until the row has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and the property is a plain int, so an unset value is saved as 0
		/// rather than rejected.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fkNombreVentana", DbType="Int NOT NULL")]
		public int fkNombreVentana
		{
			get
			{
				return this._fkNombreVentana;
			}
			set
			{
				if ((this._fkNombreVentana != value))
				{
					this.SendPropertyChanging();
					this._fkNombreVentana = value;
					this.SendPropertyChanged("fkNombreVentana");
				}
			}
		}
		
		/// <summary>
		/// Required int column; like fkNombreVentana, it is saved as 0 when never assigned.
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		/// <summary>
		/// Stored as VarChar(200): non-Unicode, at most 200 characters, nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreEsp", DbType="VarChar(200)")]
		public string nombreEsp
		{
			get
			{
				return this._nombreEsp;
			}
			set
			{
				if ((this._nombreEsp != value))
				{
					this.SendPropertyChanging();
					this._nombreEsp = value;
					this.SendPropertyChanged("nombreEsp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombreIng", DbType="VarChar(200)")]
		public string nombreIng
		{
			get
			{
				return this._nombreIng;
			}
			set
			{
				if ((this._nombreIng != value))
				{
					this.SendPropertyChanging();
					this._nombreIng = value;
					this.SendPropertyChanged("nombreIng");
				}
			}
		}
		
		/// <summary>
		/// Nullable bit column, so the property can be true, false or null, and a change between
		/// null and false raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_estado", DbType="Bit")]
		public System.Nullable<bool> estado
		{
			get
			{
				return this._estado;
			}
			set
			{
				if ((this._estado != value))
				{
					this.SendPropertyChanging();
					this._estado = value;
					this.SendPropertyChanged("estado");
				}
			}
		}
		
		/// <summary>
		/// Nullable SQL datetime column; non-null values must fall within that type's range, which
		/// starts in 1753.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha", DbType="DateTime")]
		public System.Nullable<System.DateTime> fecha
		{
			get
			{
				return this._fecha;
			}
			set
			{
				if ((this._fecha != value))
				{
					this.SendPropertyChanging();
					this._fecha = value;
					this.SendPropertyChanged("fecha");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Declared virtual so a subclass can change how notifications are raised. With no handlers
		/// attached, the call does nothing.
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
