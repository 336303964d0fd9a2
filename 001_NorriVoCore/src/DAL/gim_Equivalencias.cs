/*
 * Maps each row of dbo.gim_Equivalencias to one object through LINQ to SQL attributes, so a
 * DataContext can query, track and submit it. Every setter follows one pattern: it compares the
 * new value with the stored field, and only on a real change raises PropertyChanging, writes the
 * field, then raises PropertyChanged with the property's name. Because of that order, a listener
 * such as the DataContext's change tracker can record the object before it is altered. An
 * assignment of an equal value leaves the object unmodified. The key is composite
 * (equi_intPKCodEquivalencia plus cdgimnasio), while intId is filled in by the database.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_Equivalencias")]
	public class gim_Equivalencias : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners learn that the object is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _equi_intPKCodEquivalencia;

        private string _equi_strNombreTabla;

        private int _equi_intIdTabla;

        private int _equi_intTipoEquivalencia;

        private string _equi_strEquivalencia;

        private int _equi_intCodDptoPais;

        private int _intId;

        private System.Nullable<bool> _equi_modificado;

        private int _cdgimnasio;

        private string _bits_replica;

        public gim_Equivalencias()
		{
		}
		
		/// <summary>
		/// One half of the composite key; together with cdgimnasio it identifies a row, so both
		/// need values before the object is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_intPKCodEquivalencia", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int equi_intPKCodEquivalencia
		{
			get
			{
				return this._equi_intPKCodEquivalencia;
			}
			set
			{
				// Equal values return early, so no events fire and the object is not reported as
				// changed.
				if ((this._equi_intPKCodEquivalencia != value))
				{
					// Raised before the write so a listener can still capture the old state.
					this.SendPropertyChanging();
					this._equi_intPKCodEquivalencia = value;
					this.SendPropertyChanged("equi_intPKCodEquivalencia");
				}
			}
		}
		
		/// <summary>
		/// The field starts null on a new object while the column is NOT NULL, so a value is needed
		/// before insert; the column holds up to 150 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_strNombreTabla", DbType="VarChar(150) NOT NULL", CanBeNull=false)]
		public string equi_strNombreTabla
		{
			get
			{
				return this._equi_strNombreTabla;
			}
			set
			{
				// String inequality compares contents, not references, so assigning an equal copy
				// raises nothing.
				if ((this._equi_strNombreTabla != value))
				{
					this.SendPropertyChanging();
					this._equi_strNombreTabla = value;
					this.SendPropertyChanged("equi_strNombreTabla");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_intIdTabla", DbType="Int NOT NULL")]
		public int equi_intIdTabla
		{
			get
			{
				return this._equi_intIdTabla;
			}
			set
			{
				if ((this._equi_intIdTabla != value))
				{
					this.SendPropertyChanging();
					this._equi_intIdTabla = value;
					this.SendPropertyChanged("equi_intIdTabla");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_intTipoEquivalencia", DbType="Int NOT NULL")]
		public int equi_intTipoEquivalencia
		{
			get
			{
				return this._equi_intTipoEquivalencia;
			}
			set
			{
				if ((this._equi_intTipoEquivalencia != value))
				{
					this.SendPropertyChanging();
					this._equi_intTipoEquivalencia = value;
					this.SendPropertyChanged("equi_intTipoEquivalencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_strEquivalencia", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string equi_strEquivalencia
		{
			get
			{
				return this._equi_strEquivalencia;
			}
			set
			{
				if ((this._equi_strEquivalencia != value))
				{
					this.SendPropertyChanging();
					this._equi_strEquivalencia = value;
					this.SendPropertyChanged("equi_strEquivalencia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_intCodDptoPais", DbType="Int NOT NULL")]
		public int equi_intCodDptoPais
		{
			get
			{
				return this._equi_intCodDptoPais;
			}
			set
			{
				if ((this._equi_intCodDptoPais != value))
				{
					this.SendPropertyChanging();
					this._equi_intCodDptoPais = value;
					this.SendPropertyChanged("equi_intCodDptoPais");
				}
			}
		}
		
		/// <summary>
		/// The database assigns this identity value. AutoSync.Always makes LINQ to SQL read it back
		/// after both inserts and updates, which overwrites whatever the setter stored. It is not
		/// part of the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_equi_modificado", DbType="Bit")]
		public System.Nullable<bool> equi_modificado
		{
			get
			{
				return this._equi_modificado;
			}
			set
			{
				// Nullable comparison treats null and false as different, so moving between them
				// raises both events, while null to null raises none.
				if ((this._equi_modificado != value))
				{
					this.SendPropertyChanging();
					this._equi_modificado = value;
					this.SendPropertyChanged("equi_modificado");
				}
			}
		}
		
		/// <summary>
		/// The other half of the composite key, paired with equi_intPKCodEquivalencia.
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
		
		/// <summary>
		/// Required, up to 50 characters; like the other string columns, it starts null on a new
		/// object and must be set before insert.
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
		/// Called by every setter before its field changes; with no subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, this creates new args on each call that carry the
		/// changed property's name.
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
