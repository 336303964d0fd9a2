/*
 * Maps one row of dbo.gim_motivos, keyed by the pair cdgimnasio and mot_Numero, to an object that
 * a System.Data.Linq DataContext can track. It has no associations, so no setter has a reference
 * guard. Every setter takes the same path: an equal value returns early; otherwise it runs the
 * partial Changing hook, raises PropertyChanging, writes the field, raises PropertyChanged and
 * runs the Changed hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_motivos")]
	public partial class gim_motivos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance serves all objects and every PropertyChanging raise, so a change allocates
		/// nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Nullable NVarChar(MAX) column, so null is a valid value.
		/// </summary>
		private string _bits_replica;
		
		/// <summary>
		/// Maps a non-null Bit column and starts as false on a new object.
		/// </summary>
		private bool _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _codigo_string;
		
		private string _mot_Descripcion;
		
		private int _mot_modificado;
		
		private int _mot_Numero;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each Changing hook sees the incoming value before the field changes; hooks with no body
    /// elsewhere are dropped and cost nothing.
    /// </summary>
    partial void OnCreated();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onbool_modificado_replicaChanging(bool value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncodigo_stringChanging(string value);
    partial void Oncodigo_stringChanged();
    partial void Onmot_DescripcionChanging(string value);
    partial void Onmot_DescripcionChanged();
    partial void Onmot_modificadoChanging(int value);
    partial void Onmot_modificadoChanged();
    partial void Onmot_NumeroChanging(int value);
    partial void Onmot_NumeroChanged();
    #endregion
		
		/// <summary>
		/// With no associations to set up, construction only runs the OnCreated hook.
		/// </summary>
		public gim_motivos()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="NVarChar(MAX)")]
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
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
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
					this.Onbool_modificado_replicaChanging(value);
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
					this.Onbool_modificado_replicaChanged();
				}
			}
		}
		
		/// <summary>
		/// One half of the two-column primary key. It is not generated by the database, so a new
		/// row needs it set before insert.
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
				// An equal value returns early, so re-assigning a key raises no events.
				if ((this._cdgimnasio != value))
				{
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codigo_string", DbType="NVarChar(MAX)")]
		public string codigo_string
		{
			get
			{
				return this._codigo_string;
			}
			set
			{
				if ((this._codigo_string != value))
				{
					this.Oncodigo_stringChanging(value);
					this.SendPropertyChanging();
					this._codigo_string = value;
					this.SendPropertyChanged("codigo_string");
					this.Oncodigo_stringChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mot_Descripcion", DbType="NVarChar(MAX)")]
		public string mot_Descripcion
		{
			get
			{
				return this._mot_Descripcion;
			}
			set
			{
				if ((this._mot_Descripcion != value))
				{
					this.Onmot_DescripcionChanging(value);
					this.SendPropertyChanging();
					this._mot_Descripcion = value;
					this.SendPropertyChanged("mot_Descripcion");
					this.Onmot_DescripcionChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain int column with no range check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mot_modificado", DbType="Int NOT NULL")]
		public int mot_modificado
		{
			get
			{
				return this._mot_modificado;
			}
			set
			{
				if ((this._mot_modificado != value))
				{
					this.Onmot_modificadoChanging(value);
					this.SendPropertyChanging();
					this._mot_modificado = value;
					this.SendPropertyChanged("mot_modificado");
					this.Onmot_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// The other half of the primary key: the pair with cdgimnasio must be unique, though
		/// either value alone may repeat across rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mot_Numero", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int mot_Numero
		{
			get
			{
				return this._mot_Numero;
			}
			set
			{
				if ((this._mot_Numero != value))
				{
					this.Onmot_NumeroChanging(value);
					this.SendPropertyChanging();
					this._mot_Numero = value;
					this.SendPropertyChanged("mot_Numero");
					this.Onmot_NumeroChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no handler attached, the call does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A fresh args object is created for each call and carries the property name.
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
