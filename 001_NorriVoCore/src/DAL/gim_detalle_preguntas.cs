/*
 * Maps rows of dbo.gim_detalle_preguntas for LINQ to SQL, with each row identified by
 * detpreg_Fkpregunta, detpreg_Fkdetallecontrato and cdgimnasio together. LINQ to SQL fills the
 * Storage fields directly when loading. A setter given a different value raises PropertyChanging,
 * stores it, then raises PropertyChanged, so a DataContext can keep the original for change
 * tracking.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_detalle_preguntas")]
	public class gim_detalle_preguntas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This shared argument object has an empty property name, so PropertyChanging handlers
		/// cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _detpreg_Fkpregunta;
		
		private int _detpreg_Fkdetallecontrato;
		
		private bool _detpreg_sino;
		
		private bool _bool_modificado_replica;

		private int _cdgimnasio;
		
		private System.Nullable<int> _detpreg_modificado;

		private int _dtpreg_sucursalId;
		
		private string _bits_replica;

		public gim_detalle_preguntas()
		{
		}
		
		/// <summary>
		/// One of three key columns. LINQ to SQL identifies a row only by all three together and
		/// rejects changes to any of them on a tracked object, so set them before inserting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpreg_Fkpregunta", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int detpreg_Fkpregunta
		{
			get
			{
				return this._detpreg_Fkpregunta;
			}
			set
			{
				if ((this._detpreg_Fkpregunta != value))
				{
					// Must come before the store so a tracking DataContext copies the old value
					// first.
					this.SendPropertyChanging();
					this._detpreg_Fkpregunta = value;
					this.SendPropertyChanged("detpreg_Fkpregunta");
				}
			}
		}
		
		/// <summary>
		/// The second key column; two rows may share it if another key value differs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpreg_Fkdetallecontrato", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int detpreg_Fkdetallecontrato
		{
			get
			{
				return this._detpreg_Fkdetallecontrato;
			}
			set
			{
				if ((this._detpreg_Fkdetallecontrato != value))
				{
					this.SendPropertyChanging();
					this._detpreg_Fkdetallecontrato = value;
					this.SendPropertyChanged("detpreg_Fkdetallecontrato");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpreg_sino", DbType="Bit NOT NULL")]
		public bool detpreg_sino
		{
			get
			{
				return this._detpreg_sino;
			}
			set
			{
				if ((this._detpreg_sino != value))
				{
					this.SendPropertyChanging();
					this._detpreg_sino = value;
					this.SendPropertyChanged("detpreg_sino");
				}
			}
		}
		
		/// <summary>
		/// This is a plain bool mapped to Bit NOT NULL, unlike the nullable bool_modificado_replica
		/// in the other tables here. A new object starts false, and NULL cannot be stored.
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
				if ((this._bool_modificado_replica != value))
				{
					this.SendPropertyChanging();
					this._bool_modificado_replica = value;
					this.SendPropertyChanged("bool_modificado_replica");
				}
			}
		}
		
		/// <summary>
		/// The third key column.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detpreg_modificado", DbType="Int")]
		public System.Nullable<int> detpreg_modificado
		{
			get
			{
				return this._detpreg_modificado;
			}
			set
			{
				if ((this._detpreg_modificado != value))
				{
					this.SendPropertyChanging();
					this._detpreg_modificado = value;
					this.SendPropertyChanged("detpreg_modificado");
				}
			}
		}

		/// <summary>
		/// Not part of the key, so changing it on a tracked object is an ordinary update. Two rows
		/// cannot differ in this column alone.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_dtpreg_sucursalId", DbType = "Int NOT NULL")]
		public int dtpreg_sucursalId
		{
			get
			{
				return this._dtpreg_sucursalId;
			}
			set
			{
				if ((this._dtpreg_sucursalId != value))
				{
					this.SendPropertyChanging();
					this._dtpreg_sucursalId = value;
					this.SendPropertyChanged("dtpreg_sucursalId");
				}
			}
		}
		
		/// <summary>
		/// VarChar(50) NOT NULL with CanBeNull=false, so an insert with this field null is not
		/// accepted.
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
		/// Virtual so a subclass can intercept. The null check skips the event when no one is
		/// subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built on each call because each one names the changed property.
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
#pragma warning restore 1591
