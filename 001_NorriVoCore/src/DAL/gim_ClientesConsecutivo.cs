/*
 * Maps each row of dbo.gim_ClientesConsecutivo to an object through LINQ to SQL attributes.
 * clicons_id and cdgimnasio together form the key, and idConsecutivo is filled in by the database.
 * Every setter follows the same order: it does nothing if the value is unchanged; otherwise it
 * raises PropertyChanging, stores the field, then raises PropertyChanged with the property name,
 * so a listener sees each real edit once.
 */
namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_ClientesConsecutivo")]
	public class gim_ClientesConsecutivo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every property, so PropertyChanging listeners learn only
		/// that some column on this object is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _clicons_id;
		
		private int _cdgimnasio;
		
		private int _idConsecutivo;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private System.Nullable<bool> _cons_modificado;
		
		private string _bits_replica;

		public gim_ClientesConsecutivo()
		{
		}
		
		/// <summary>
		/// Both this column and cdgimnasio carry IsPrimaryKey, so the key is the pair: two rows may
		/// share a clicons_id if their cdgimnasio differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_clicons_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int clicons_id
		{
			get
			{
				return this._clicons_id;
			}
			set
			{
				// Equal values raise no events, so reassigning the current value never reports a
				// change.
				if ((this._clicons_id != value))
				{
                    this.SendPropertyChanging();
					this._clicons_id = value;
                    this.SendPropertyChanged("clicons_id");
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
		/// IsDbGenerated with AutoSync.Always means the value comes from the IDENTITY column and is
		/// read back after inserts and updates, so a value set here before saving gives way to the
		/// one the database assigns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idConsecutivo", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int idConsecutivo
		{
			get
			{
				return this._idConsecutivo;
			}
			set
			{
				if ((this._idConsecutivo != value))
				{
                    this.SendPropertyChanging();
					this._idConsecutivo = value;
                    this.SendPropertyChanged("idConsecutivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit")]
		public System.Nullable<bool> bool_modificado_replica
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cons_modificado", DbType="Bit")]
		public System.Nullable<bool> cons_modificado
		{
			get
			{
				return this._cons_modificado;
			}
			set
			{
				if ((this._cons_modificado != value))
				{
                    this.SendPropertyChanging();
					this._cons_modificado = value;
                    this.SendPropertyChanged("cons_modificado");
				}
			}
		}
		
		/// <summary>
		/// Declared NOT NULL with CanBeNull=false, but the setter itself accepts null, and the
		/// 50-character limit exists only in the mapping.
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

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// With no subscribers this does nothing; it runs before the field is overwritten, so a
		/// listener can still read the old value.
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
