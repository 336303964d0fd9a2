/*
 * Maps rows of dbo.tblEjerciciosContraindicados to change-tracked objects for LINQ to SQL. Each
 * column property raises PropertyChanging before and PropertyChanged after its field changes, with
 * partial hooks around the write. The intFkEjercicio column and the tblEjercicios reference share
 * one key: once the reference is loaded or assigned, the key can change only through the
 * reference. Besides that key, the row holds a second key, intFkConsulta, with no reference
 * object, plus intEmpresa, a creation date, the creating user and a note.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEjerciciosContraindicados")]
	public partial class tblEjerciciosContraindicados : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging event raised by any instance; it carries no property
		/// name, so handlers must treat the whole object as changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intFkEjercicio;
		
		private System.DateTime _datFechaCreacion;
		
		private int _intEmpresa;
		
		private int _intFkConsulta;
		
		private int _intPkEjerciciosContraindicados;
		
		private string _strNota;
		
		private string _strUsuarioCreacion;
		
		/// <summary>
		/// Holds the referenced tblEjercicios row; its HasLoadedOrAssignedValue flag decides
		/// whether the intFkEjercicio setter may run.
		/// </summary>
		private EntityRef<tblEjercicios> _tblEjercicios;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnintFkEjercicioChanging(int value);
    partial void OnintFkEjercicioChanged();
    partial void OndatFechaCreacionChanging(System.DateTime value);
    partial void OndatFechaCreacionChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnintFkConsultaChanging(int value);
    partial void OnintFkConsultaChanged();
    partial void OnintPkEjerciciosContraindicadosChanging(int value);
    partial void OnintPkEjerciciosContraindicadosChanged();
    partial void OnstrNotaChanging(string value);
    partial void OnstrNotaChanged();
    partial void OnstrUsuarioCreacionChanging(string value);
    partial void OnstrUsuarioCreacionChanged();
    #endregion
		
		public tblEjerciciosContraindicados()
		{
			// The reference begins unloaded, so the raw key may be set freely until the reference
			// is read or assigned.
			this._tblEjercicios = default(EntityRef<tblEjercicios>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkEjercicio", DbType="Int NOT NULL")]
		public int intFkEjercicio
		{
			get
			{
				return this._intFkEjercicio;
			}
			set
			{
				if ((this._intFkEjercicio != value))
				{
					// Once the reference has a value, a different key here would contradict it, so
					// the setter throws ForeignKeyReferenceAlreadyHasValueException and leaves the
					// field unchanged.
					if (this._tblEjercicios.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnintFkEjercicioChanging(value);
					this.SendPropertyChanging();
					this._intFkEjercicio = value;
					this.SendPropertyChanged("intFkEjercicio");
					this.OnintFkEjercicioChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL and the field starts at DateTime.MinValue, which lies outside the
		/// range the SQL DateTime type accepts, so it must be set before the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.OndatFechaCreacionChanging(value);
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
					this.OndatFechaCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike intFkEjercicio, this key has no reference object, so nothing stops it from being
		/// changed at any time.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkConsulta", DbType="Int NOT NULL")]
		public int intFkConsulta
		{
			get
			{
				return this._intFkConsulta;
			}
			set
			{
				if ((this._intFkConsulta != value))
				{
					this.OnintFkConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFkConsulta = value;
					this.SendPropertyChanged("intFkConsulta");
					this.OnintFkConsultaChanged();
				}
			}
		}
		
		/// <summary>
		/// Identity column: the database generates the value on insert and it is read back into the
		/// field; before the insert it stays 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEjerciciosContraindicados", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkEjerciciosContraindicados
		{
			get
			{
				return this._intPkEjerciciosContraindicados;
			}
			set
			{
				if ((this._intPkEjerciciosContraindicados != value))
				{
					this.OnintPkEjerciciosContraindicadosChanging(value);
					this.SendPropertyChanging();
					this._intPkEjerciciosContraindicados = value;
					this.SendPropertyChanged("intPkEjerciciosContraindicados");
					this.OnintPkEjerciciosContraindicadosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNota", DbType="NVarChar(MAX)")]
		public string strNota
		{
			get
			{
				return this._strNota;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string fires no
				// events; null and any non-null string count as different.
				if ((this._strNota != value))
				{
					this.OnstrNotaChanging(value);
					this.SendPropertyChanging();
					this._strNota = value;
					this.SendPropertyChanged("strNota");
					this.OnstrNotaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(MAX)")]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.OnstrUsuarioCreacionChanging(value);
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
					this.OnstrUsuarioCreacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblEjerciciosContraindicados", Storage="_tblEjercicios", ThisKey="intFkEjercicio", OtherKey="intPkEjercicio", IsForeignKey=true)]
		public tblEjercicios tblEjercicios
		{
			get
			{
				return this._tblEjercicios.Entity;
			}
			set
			{
				tblEjercicios previousValue = this._tblEjercicios.Entity;
				// This runs on a real change, or on the first assignment when nothing was loaded,
				// so even a first assignment of null marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._tblEjercicios.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity first means a callback into this setter during Remove
						// sees null on both sides with a value already assigned, and does nothing.
						this._tblEjercicios.Entity = null;
						previousValue.tblEjerciciosContraindicados.Remove(this);
					}
					this._tblEjercicios.Entity = value;
					if ((value != null))
					{
						value.tblEjerciciosContraindicados.Add(this);
						// The key is copied into the field directly, bypassing the throwing
						// setter. Example: a tblEjercicios row with intPkEjercicio 12 sets
						// _intFkEjercicio to 12, and a null value resets it to 0.
						this._intFkEjercicio = value.intPkEjercicio;
					}
					else
					{
						this._intFkEjercicio = default(int);
					}
					this.SendPropertyChanged("tblEjercicios");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires before a field changes so a listener can record the old state; with no subscribers
		/// it does nothing.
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
