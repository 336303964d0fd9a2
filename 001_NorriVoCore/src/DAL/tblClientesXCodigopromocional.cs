/*
 * Maps one row of dbo.tblClientesXCodigopromocional for LINQ to SQL. Each row ties a client
 * identification string and an invoice, given by intEmpresa, intSucursal and intNumeroFactura, to
 * one promotional code row of tblMaestroCodigosPromocionales. Every column setter ignores a value
 * equal to the current one. Otherwise it raises PropertyChanging before the write and
 * PropertyChanged after it, so a DataContext can track the entity for updates. The foreign key
 * FKCodigopromocionalID and the tblMaestroCodigosPromocionales reference are kept in step: setting
 * the reference writes the key, and changing the key directly is refused once the reference has
 * been loaded or assigned.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblClientesXCodigopromocional")]
	public class tblClientesXCodigopromocional : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so no allocation happens per change, but listeners cannot tell from it which
		/// property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ClientesXCodigopromocionalID;
		
		private string _IdentificacionCliente;
		
		private int _FKCodigopromocionalID;
		
		private string _DescripcionCodigo;
		
		private System.DateTime _FechaCreacion;
		
		private int _intEmpresa;
		
		private int _intSucursal;
		
		private int _intNumeroFactura;

        /// <summary>
        /// Holder for the parent code row. HasLoadedOrAssignedValue turns true once the row is
        /// fetched or set, and from then on the FKCodigopromocionalID setter rejects changes.
        /// </summary>
        private EntityRef<tblMaestroCodigosPromocionales> _tblMaestroCodigosPromocionales;

        public tblClientesXCodigopromocional()
		{
			this._tblMaestroCodigosPromocionales = default(EntityRef<tblMaestroCodigosPromocionales>);
		}
		
		/// <summary>
		/// Identity key generated by the database. AutoSync.OnInsert copies the generated value
		/// back into this property after the row is inserted, so on a new object it holds 0 until
		/// then unless set by hand.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ClientesXCodigopromocionalID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ClientesXCodigopromocionalID
		{
			get
			{
				return this._ClientesXCodigopromocionalID;
			}
			set
			{
				if ((this._ClientesXCodigopromocionalID != value))
				{
					this.SendPropertyChanging();
					this._ClientesXCodigopromocionalID = value;
					this.SendPropertyChanged("ClientesXCodigopromocionalID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionCliente", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string IdentificacionCliente
		{
			get
			{
				return this._IdentificacionCliente;
			}
			set
			{
				if ((this._IdentificacionCliente != value))
				{
					this.SendPropertyChanging();
					this._IdentificacionCliente = value;
					this.SendPropertyChanged("IdentificacionCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKCodigopromocionalID", DbType="Int NOT NULL")]
		public int FKCodigopromocionalID
		{
			get
			{
				return this._FKCodigopromocionalID;
			}
			set
			{
				if ((this._FKCodigopromocionalID != value))
				{
					// Changing the raw key while a referenced entity is held would leave the key
					// and the reference disagreeing, so the change is refused with an exception.
					// Assign the tblMaestroCodigosPromocionales property instead.
					if (this._tblMaestroCodigosPromocionales.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FKCodigopromocionalID = value;
					this.SendPropertyChanged("FKCodigopromocionalID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DescripcionCodigo", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DescripcionCodigo
		{
			get
			{
				return this._DescripcionCodigo;
			}
			set
			{
				if ((this._DescripcionCodigo != value))
				{
					this.SendPropertyChanging();
					this._DescripcionCodigo = value;
					this.SendPropertyChanged("DescripcionCodigo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime FechaCreacion
		{
			get
			{
				return this._FechaCreacion;
			}
			set
			{
				if ((this._FechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._FechaCreacion = value;
					this.SendPropertyChanged("FechaCreacion");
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucursal", DbType="Int NOT NULL")]
		public int intSucursal
		{
			get
			{
				return this._intSucursal;
			}
			set
			{
				if ((this._intSucursal != value))
				{
					this.SendPropertyChanging();
					this._intSucursal = value;
					this.SendPropertyChanged("intSucursal");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intNumeroFactura", DbType="Int NOT NULL")]
		public int intNumeroFactura
		{
			get
			{
				return this._intNumeroFactura;
			}
			set
			{
				if ((this._intNumeroFactura != value))
				{
					this.SendPropertyChanging();
					this._intNumeroFactura = value;
					this.SendPropertyChanged("intNumeroFactura");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblMaestroCodigosPromocionales_tblClientesXCodigopromocional", Storage="_tblMaestroCodigosPromocionales", ThisKey="FKCodigopromocionalID", OtherKey="CodigoID", IsForeignKey=true)]
		public tblMaestroCodigosPromocionales tblMaestroCodigosPromocionales
		{
			get
			{
				return this._tblMaestroCodigosPromocionales.Entity;
			}
			set
			{
				tblMaestroCodigosPromocionales previousValue = this._tblMaestroCodigosPromocionales.Entity;
				// The body runs when the new entity differs from the current one or when the
				// reference was never loaded or assigned. So even assigning null to an untouched
				// reference goes through and marks it as assigned.
				if (((previousValue != value) 
							|| (this._tblMaestroCodigosPromocionales.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's collection. If that removal calls back into this setter with
						// null, the first check then finds nothing to change.
						this._tblMaestroCodigosPromocionales.Entity = null;
						previousValue.tblClientesXCodigopromocional.Remove(this);
					}
					this._tblMaestroCodigosPromocionales.Entity = value;
					if ((value != null))
					{
						value.tblClientesXCodigopromocional.Add(this);
						// The backing field is written instead of the FKCodigopromocionalID
						// property, because the reference now counts as assigned and that setter
						// would throw. For example, a code with CodigoID 7 leaves the key at 7.
						this._FKCodigopromocionalID = value.CodigoID;
					}
					else
					{
						// Assigning null sets the key to 0.
						this._FKCodigopromocionalID = default(int);
					}
					this.SendPropertyChanged("tblMaestroCodigosPromocionales");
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
