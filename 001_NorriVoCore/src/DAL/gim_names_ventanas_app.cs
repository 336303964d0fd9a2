/*
 * Maps the dbo.gim_names_ventanas_app table for LINQ to SQL, exposing an identity key, a name and
 * a nullable date. Each setter raises PropertyChanging, writes the field and then raises
 * PropertyChanged, and only when the value actually differs.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_names_ventanas_app")]
	public class gim_names_ventanas_app : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _id;
		
		private string _nombre_ventana;
		
		private System.Nullable<System.DateTime> _fecha;

        public gim_names_ventanas_app()
        {
            this._id = default(int);
            this._nombre_ventana = default(string);
            this._fecha = default(Nullable<System.DateTime>);
        }

		/// <summary>
		/// The database generates this value; LINQ to SQL leaves it out of the INSERT and, through
		/// AutoSync.OnInsert, copies the generated number back into _id afterwards. Until then it
		/// reads 0.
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
		/// VarChar limits this to 200 non-Unicode characters; a null is allowed.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nombre_ventana", DbType="VarChar(200)")]
		public string nombre_ventana
		{
			get
			{
				return this._nombre_ventana;
			}
			set
			{
				if ((this._nombre_ventana != value))
				{
					this.SendPropertyChanging();
					this._nombre_ventana = value;
					this.SendPropertyChanged("nombre_ventana");
				}
			}
		}
		
		/// <summary>
		/// The column uses SQL Server's datetime type, which cannot store dates before 1753, so
		/// DateTime.MinValue cannot be saved here; null is allowed.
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
		
		/// <summary>
		/// Shared by every PropertyChanging event of this class, since the property name it carries
		/// is always empty.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
