/*
 * Maps rows of dbo.gim_referidos to objects that LINQ to SQL can track, keyed by the pair
 * ref_conse_referido and cdgimnasio. The row holds two Float columns as double, one required and
 * two optional dates, two required bits, a nullable Int and a nullable Bit, and a required
 * bits_replica string. Every setter follows one pattern: it compares the new value with its field
 * and, only on a real difference, raises PropertyChanging, writes the field, then raises
 * PropertyChanged with the property's name. Raising the first notice before the write lets a
 * subscribed data context capture original values, so the order inside each setter matters.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_referidos")]
	public class gim_referidos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single static instance with an empty name is shared by every object of this class for
		/// all PropertyChanging raises.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// First part of the key. It is not marked as generated, so the caller assigns it before
		/// insert.
		/// </summary>
		private int _ref_conse_referido;
		
		/// <summary>
		/// Float is held as double. Whole numbers are exact only up to 2^53
		/// (9,007,199,254,740,992); above that, neighbouring integers round to the same value.
		/// </summary>
		private double _ref_strIdReferido;
		
		private double _ref_clireferente;
		
		private System.DateTime _ref_fechareferido;
		
		private bool _ref_beneficioredimido;
		
		private System.Nullable<System.DateTime> _ref_fechabeneficio;
		
		private System.Nullable<int> _ref_modificado;
		
		private System.Nullable<bool> _bool_modificado_replica;
		
		private bool _ref_diasredimido;
		
		private System.Nullable<System.DateTime> _ref_fechadias;
		
		private int _cdgimnasio;
		
		private string _bits_replica;

		public gim_referidos()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_conse_referido", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ref_conse_referido
		{
			get
			{
				return this._ref_conse_referido;
			}
			set
			{
				if ((this._ref_conse_referido != value))
				{
					this.SendPropertyChanging();
					this._ref_conse_referido = value;
					this.SendPropertyChanged("ref_conse_referido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_strIdReferido", DbType="Float NOT NULL")]
		public double ref_strIdReferido
		{
			get
			{
				return this._ref_strIdReferido;
			}
			set
			{
				// For doubles, != is true whenever either side is NaN, so assigning NaN over NaN
				// raises both events every time.
				if ((this._ref_strIdReferido != value))
				{
					this.SendPropertyChanging();
					this._ref_strIdReferido = value;
					this.SendPropertyChanged("ref_strIdReferido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_clireferente", DbType="Float NOT NULL")]
		public double ref_clireferente
		{
			get
			{
				return this._ref_clireferente;
			}
			set
			{
				if ((this._ref_clireferente != value))
				{
					this.SendPropertyChanging();
					this._ref_clireferente = value;
					this.SendPropertyChanged("ref_clireferente");
				}
			}
		}
		
		/// <summary>
		/// Required date. If it is never set, it stays DateTime.MinValue, which lies before the SQL
		/// datetime range that starts in 1753.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_fechareferido", DbType="DateTime NOT NULL")]
		public System.DateTime ref_fechareferido
		{
			get
			{
				return this._ref_fechareferido;
			}
			set
			{
				if ((this._ref_fechareferido != value))
				{
					this.SendPropertyChanging();
					this._ref_fechareferido = value;
					this.SendPropertyChanged("ref_fechareferido");
				}
			}
		}
		
		/// <summary>
		/// Kept apart from ref_fechabeneficio: neither setter touches the other, so the bit and the
		/// optional date can change independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_beneficioredimido", DbType="Bit NOT NULL")]
		public bool ref_beneficioredimido
		{
			get
			{
				return this._ref_beneficioredimido;
			}
			set
			{
				if ((this._ref_beneficioredimido != value))
				{
					this.SendPropertyChanging();
					this._ref_beneficioredimido = value;
					this.SendPropertyChanged("ref_beneficioredimido");
				}
			}
		}
		
		/// <summary>
		/// Nullable date. Null over null raises nothing, and null to any date counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_fechabeneficio", DbType="DateTime")]
		public System.Nullable<System.DateTime> ref_fechabeneficio
		{
			get
			{
				return this._ref_fechabeneficio;
			}
			set
			{
				if ((this._ref_fechabeneficio != value))
				{
					this.SendPropertyChanging();
					this._ref_fechabeneficio = value;
					this.SendPropertyChanged("ref_fechabeneficio");
				}
			}
		}
		
		/// <summary>
		/// Null, 0 and any other number are three distinct values to the lifted comparison below,
		/// so changing from null to 0 raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_modificado", DbType="Int")]
		public System.Nullable<int> ref_modificado
		{
			get
			{
				return this._ref_modificado;
			}
			set
			{
				if ((this._ref_modificado != value))
				{
					this.SendPropertyChanging();
					this._ref_modificado = value;
					this.SendPropertyChanged("ref_modificado");
				}
			}
		}
		
		/// <summary>
		/// Nullable bit, so null and false are different values and moving between them fires both
		/// events.
		/// </summary>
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
		
		/// <summary>
		/// Like the pair above, this bit and ref_fechadias are stored independently, and setting
		/// one does not set the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_diasredimido", DbType="Bit NOT NULL")]
		public bool ref_diasredimido
		{
			get
			{
				return this._ref_diasredimido;
			}
			set
			{
				if ((this._ref_diasredimido != value))
				{
					this.SendPropertyChanging();
					this._ref_diasredimido = value;
					this.SendPropertyChanged("ref_diasredimido");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ref_fechadias", DbType="DateTime")]
		public System.Nullable<System.DateTime> ref_fechadias
		{
			get
			{
				return this._ref_fechadias;
			}
			set
			{
				if ((this._ref_fechadias != value))
				{
					this.SendPropertyChanging();
					this._ref_fechadias = value;
					this.SendPropertyChanged("ref_fechadias");
				}
			}
		}
		
		/// <summary>
		/// Second part of the key. Two rows may share ref_conse_referido when their cdgimnasio
		/// values differ.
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
		/// Required here, unlike the nullable bits_replica of gim_rango_edad_comf. A new object
		/// starts with a null string, which does not fit this column until a value is set.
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
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Receives the exact property name from each setter, so handlers can see which column
		/// changed.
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
