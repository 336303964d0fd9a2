/*
 * Maps dbo.tblPaises for LINQ to SQL with one property per column. Rows are keyed jointly by
 * cdgimnasio and pai_codigo, so the same pai_codigo can occur once for each cdgimnasio, and intID
 * is an ordinary NOT NULL column outside that key. Every setter skips equal values, runs its
 * partial Changing hook, raises PropertyChanging, stores the value, raises PropertyChanged with
 * the property name and runs its Changed hook. This order lets a tracker see the old value before
 * the write.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblPaises")]
	public partial class tblPaises : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single empty-name argument is shared by all instances, so a PropertyChanging event
		/// never says which column is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		private bool _bool_modificado_replica;
		
		private int _cdgimnasio;
		
		private string _codigo_string;
		
		private System.Nullable<int> _intCodigoDeZonaHoraria;
		
		private int _intID;
		
		private int _pai_codigo;
		
		private string _pai_equivalencia;
		
		private bool _pai_modificado;
		
		private string _pai_nombre;
		
		private string _Prefijo;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void Onbool_modificado_replicaChanging(bool value);
    partial void Onbool_modificado_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncodigo_stringChanging(string value);
    partial void Oncodigo_stringChanged();
    partial void OnintCodigoDeZonaHorariaChanging(System.Nullable<int> value);
    partial void OnintCodigoDeZonaHorariaChanged();
    partial void OnintIDChanging(int value);
    partial void OnintIDChanged();
    partial void Onpai_codigoChanging(int value);
    partial void Onpai_codigoChanged();
    partial void Onpai_equivalenciaChanging(string value);
    partial void Onpai_equivalenciaChanged();
    partial void Onpai_modificadoChanging(bool value);
    partial void Onpai_modificadoChanged();
    partial void Onpai_nombreChanging(string value);
    partial void Onpai_nombreChanged();
    partial void OnPrefijoChanging(string value);
    partial void OnPrefijoChanged();
    #endregion
		
		public tblPaises()
		{
			OnCreated();
		}
		
		/// <summary>
		/// NVarChar(MAX) that allows null. The setter compares by content, so reassigning equal
		/// text raises nothing.
		/// </summary>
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
		
		/// <summary>
		/// Bit NOT NULL, so a new object saves false unless this is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bool_modificado_replica", DbType="Bit NOT NULL")]
		public bool bool_modificado_replica
		{
			get
			{
				return this._bool_modificado_replica;
			}
			set
			{
				// Bool comparison means setting true twice raises events only the first time.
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
		/// Together with pai_codigo, this identifies the row. Neither half is marked as
		/// database-generated, so both come from the object and must be set before insert.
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// Another nullable text column. Null and an empty string count as different values here.
		/// </summary>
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
		
		/// <summary>
		/// The lifted != on int? means null to null raises nothing, while null to 0 raises both
		/// events because null and 0 differ.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCodigoDeZonaHoraria", DbType="Int")]
		public System.Nullable<int> intCodigoDeZonaHoraria
		{
			get
			{
				return this._intCodigoDeZonaHoraria;
			}
			set
			{
				if ((this._intCodigoDeZonaHoraria != value))
				{
					this.OnintCodigoDeZonaHorariaChanging(value);
					this.SendPropertyChanging();
					this._intCodigoDeZonaHoraria = value;
					this.SendPropertyChanged("intCodigoDeZonaHoraria");
					this.OnintCodigoDeZonaHorariaChanged();
				}
			}
		}
		
		/// <summary>
		/// Not in the key and not database-generated, so a new object inserts 0 unless this is
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intID", DbType="Int NOT NULL")]
		public int intID
		{
			get
			{
				return this._intID;
			}
			set
			{
				if ((this._intID != value))
				{
					this.OnintIDChanging(value);
					this.SendPropertyChanging();
					this._intID = value;
					this.SendPropertyChanged("intID");
					this.OnintIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The second key column. Its setter carries no extra checks beyond the equality test.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pai_codigo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int pai_codigo
		{
			get
			{
				return this._pai_codigo;
			}
			set
			{
				if ((this._pai_codigo != value))
				{
					this.Onpai_codigoChanging(value);
					this.SendPropertyChanging();
					this._pai_codigo = value;
					this.SendPropertyChanged("pai_codigo");
					this.Onpai_codigoChanged();
				}
			}
		}
		
		/// <summary>
		/// Free text of any length. It is stored as given, with no trimming or validation in the
		/// setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pai_equivalencia", DbType="NVarChar(MAX)")]
		public string pai_equivalencia
		{
			get
			{
				return this._pai_equivalencia;
			}
			set
			{
				if ((this._pai_equivalencia != value))
				{
					this.Onpai_equivalenciaChanging(value);
					this.SendPropertyChanging();
					this._pai_equivalencia = value;
					this.SendPropertyChanged("pai_equivalencia");
					this.Onpai_equivalenciaChanged();
				}
			}
		}
		
		/// <summary>
		/// A separate Bit NOT NULL flag. Its setter touches only its own field and leaves
		/// bool_modificado_replica unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pai_modificado", DbType="Bit NOT NULL")]
		public bool pai_modificado
		{
			get
			{
				return this._pai_modificado;
			}
			set
			{
				if ((this._pai_modificado != value))
				{
					this.Onpai_modificadoChanging(value);
					this.SendPropertyChanging();
					this._pai_modificado = value;
					this.SendPropertyChanged("pai_modificado");
					this.Onpai_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored exactly as assigned. Case-only differences count as changes, since string != is
		/// ordinal.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pai_nombre", DbType="NVarChar(MAX)")]
		public string pai_nombre
		{
			get
			{
				return this._pai_nombre;
			}
			set
			{
				if ((this._pai_nombre != value))
				{
					this.Onpai_nombreChanging(value);
					this.SendPropertyChanging();
					this._pai_nombre = value;
					this.SendPropertyChanged("pai_nombre");
					this.Onpai_nombreChanged();
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the other text columns: the hooks run only when the new text differs
		/// from the stored text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prefijo", DbType="NVarChar(MAX)")]
		public string Prefijo
		{
			get
			{
				return this._Prefijo;
			}
			set
			{
				if ((this._Prefijo != value))
				{
					this.OnPrefijoChanging(value);
					this.SendPropertyChanging();
					this._Prefijo = value;
					this.SendPropertyChanged("Prefijo");
					this.OnPrefijoChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Invoked only with at least one subscriber, and always with the shared empty-name
				// argument.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A fresh argument per call carries the property name, so PropertyChanged
				// listeners, unlike PropertyChanging ones, know which column changed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
