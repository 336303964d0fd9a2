/*
 * Maps one row of the dbo.gim_Formato_Correo table for LINQ to SQL, with each property bound to a
 * column through its backing field. Every setter follows the same path: it returns early when the
 * value is unchanged, otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged with the property name. A DataContext tracking the object relies on that order
 * to know the entity is about to become dirty, so notifications must come from the setters rather
 * than from direct field writes.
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
	/// The table name is given explicitly, so renaming the class does not change which table LINQ
	/// to SQL reads or updates.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Formato_Correo")]
	public class gim_Formato_Correo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _forcor_Id_Formato;
		
		private string _forcor_Tipo;
		
		private string _forcor_Texto_Correo;
		
		private bool _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private System.Nullable<bool> _forcor_modificado;
		
		private string _bits_replica;
		
		private System.Nullable<bool> _bitEstadoPlant;

        /// <summary>
        /// Every field starts at its CLR default, so a fresh instance has both key parts at 0, both
        /// strings that map to NOT NULL columns set to null, and the two nullable flags null.
        /// </summary>
        public gim_Formato_Correo()
        {
            this._forcor_Id_Formato = default(int);
            this._forcor_Tipo = default(string);
            this._forcor_Texto_Correo = default(string);
            this._bool_modificado_replica = default(bool);
            this._cdgimnasio = default(int);
            this._forcor_modificado = default(Nullable<bool>);
            this._bits_replica = default(string);
            this._bitEstadoPlant = default(Nullable<bool>);
        }

		/// <summary>
		/// Both this column and cdgimnasio carry IsPrimaryKey, so LINQ to SQL treats the pair as
		/// the row identity; two rows may share this id as long as their cdgimnasio values differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forcor_Id_Formato", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int forcor_Id_Formato
		{
			get
			{
				return this._forcor_Id_Formato;
			}
			set
			{
				// For strings the != operator compares content, so assigning an equal but distinct
				// string raises no events and does not mark the entity as changed.
				if ((this._forcor_Id_Formato != value))
				{
					// The changing event is raised before the field is written, so a listener
					// still sees the old value at that point.
					this.SendPropertyChanging();
					this._forcor_Id_Formato = value;
					this.SendPropertyChanged("forcor_Id_Formato");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forcor_Tipo", DbType="NVarChar(MAX)")]
		public string forcor_Tipo
		{
			get
			{
				return this._forcor_Tipo;
			}
			set
			{
				if ((this._forcor_Tipo != value))
				{
					this.SendPropertyChanging();
					this._forcor_Tipo = value;
					this.SendPropertyChanged("forcor_Tipo");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false together with the NOT NULL column type means the null left by the
		/// constructor has to be replaced before the row is inserted or updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forcor_Texto_Correo", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string forcor_Texto_Correo
		{
			get
			{
				return this._forcor_Texto_Correo;
			}
			set
			{
				if ((this._forcor_Texto_Correo != value))
				{
					this.SendPropertyChanging();
					this._forcor_Texto_Correo = value;
					this.SendPropertyChanged("forcor_Texto_Correo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit NOT NULL")]
		public bool bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				if ((this._bool_modificado_replica != value))
				{
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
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
		
		/// <summary>
		/// The lifted != on Nullable&lt;bool&gt; treats null and false as different, so moving
		/// between them still counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forcor_modificado", DbType="Bit")]
		public System.Nullable<bool> forcor_modificado
		{
			get
			{
				return this._forcor_modificado;
			}
			set
			{
				if ((this._forcor_modificado != value))
				{
					this.SendPropertyChanging();
					this._forcor_modificado = value;
					this.SendPropertyChanged("forcor_modificado");
				}
			}
		}		
		
		/// <summary>
		/// The column holds at most 50 non-Unicode characters and rejects NULL, so a value must be
		/// set before saving.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				if ((this._bits_replica != value))
				{
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitEstadoPlant", DbType="Bit")]
		public System.Nullable<bool> bitEstadoPlant
		{
			get
			{
				return this._bitEstadoPlant;
			}
			set
			{
				if ((this._bitEstadoPlant != value))
				{
					this.SendPropertyChanging();
					this._bitEstadoPlant = value;
					this.SendPropertyChanged("bitEstadoPlant");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with no subscribers attached, this does nothing. The shared args carry an empty
		/// property name, so listeners learn only that some property is about to change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is created on each call because, unlike the changing event, this one
		/// names the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// One static instance is reused for every PropertyChanging event, since its empty name
		/// never varies.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
