/*
 * Maps one row of the dbo.tblHistorico_Pesajes table to an object for LINQ to SQL, with one
 * private field and one public property per column, and the column types set by each
 * ColumnAttribute. Every property setter runs the same sequence. It compares the new value with
 * the stored one, calls the partial Changing hook, raises PropertyChanging, writes the field,
 * raises PropertyChanged with the property name and then calls the partial Changed hook. The
 * Storage names point LINQ to SQL at the private fields, so values loaded from the database go
 * straight into the fields and do not pass through these setters.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblHistorico_Pesajes")]
	public partial class tblHistorico_Pesajes : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every PropertyChanging raise. Its property name is
		/// empty, so a listener learns only that this object is about to change, not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdHistorico;
		
		private string _IdentificacionCliente;
		
		private int _intIdConsulta;
		
		private int _cdgimnasio;
		
		private double _fltEdadMetabolica;
		
		private double _fltMasaMuscular;
		
		private double _fltPeso;
		
		private double _fltPorcentajeGrasa;
		
		private double _fltPorcentajeHidratacion;
		
		private double _fltMasaOsea;
		
		private System.DateTime _dtmFechaConsulta;
		
		private double _fltPorcentajeGrasaViceral;
		
		private string _strClasificacionFisica;
		
		public tblHistorico_Pesajes()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The database generates this IDENTITY key. After SubmitChanges inserts the row,
		/// AutoSync.OnInsert has LINQ to SQL read the new value back into _intPkIdHistorico. A new
		/// object reads 0 here until that insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdHistorico", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdHistorico
		{
			get
			{
				return this._intPkIdHistorico;
			}
			set
			{
				// Assigning the value already stored does nothing: no hooks run and no events
				// fire. For example, setting 5 over 5 is silent, while changing 5 to 6 runs all
				// five steps below.
				if ((this._intPkIdHistorico != value))
				{
					// PropertyChanging is raised while the field still holds the old value, so a
					// listener can still see the original state of the row. Moving the assignment
					// above SendPropertyChanging would give listeners the new value instead.
					this.OnintPkIdHistoricoChanging(value);
					this.SendPropertyChanging();
					this._intPkIdHistorico = value;
					this.SendPropertyChanged("intPkIdHistorico");
					this.OnintPkIdHistoricoChanged();
				}
			}
		}
		

		/// <summary>
		/// This column is NOT NULL and is mapped with CanBeNull=false, so it needs a non-null value
		/// before the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdentificacionCliente", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string IdentificacionCliente
		{
			get
			{
				return this._IdentificacionCliente;
			}
			set
			{
				// For strings, != compares the text, so assigning equal text held in a different
				// string instance counts as no change.
				if ((this._IdentificacionCliente != value))
				{
					this.OnIdentificacionClienteChanging(value);
					this.SendPropertyChanging();
					this._IdentificacionCliente = value;
					this.SendPropertyChanged("IdentificacionCliente");
					this.OnIdentificacionClienteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intIdConsulta", DbType="Int NOT NULL")]
		public int intIdConsulta
		{
			get
			{
				return this._intIdConsulta;
			}
			set
			{
				if ((this._intIdConsulta != value))
				{
					this.OnintIdConsultaChanging(value);
					this.SendPropertyChanging();
					this._intIdConsulta = value;
					this.SendPropertyChanged("intIdConsulta");
					this.OnintIdConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltEdadMetabolica", DbType="Float NOT NULL")]
		public double fltEdadMetabolica
		{
			get
			{
				return this._fltEdadMetabolica;
			}
			set
			{
				// With double, != is true whenever either side is NaN, so assigning NaN over a
				// stored NaN still raises both events.
				if ((this._fltEdadMetabolica != value))
				{
					this.OnfltEdadMetabolicaChanging(value);
					this.SendPropertyChanging();
					this._fltEdadMetabolica = value;
					this.SendPropertyChanged("fltEdadMetabolica");
					this.OnfltEdadMetabolicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltMasaMuscular", DbType="Float NOT NULL")]
		public double fltMasaMuscular
		{
			get
			{
				return this._fltMasaMuscular;
			}
			set
			{
				if ((this._fltMasaMuscular != value))
				{
					this.OnfltMasaMuscularChanging(value);
					this.SendPropertyChanging();
					this._fltMasaMuscular = value;
					this.SendPropertyChanged("fltMasaMuscular");
					this.OnfltMasaMuscularChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPeso", DbType="Float NOT NULL")]
		public double fltPeso
		{
			get
			{
				return this._fltPeso;
			}
			set
			{
				if ((this._fltPeso != value))
				{
					this.OnfltPesoChanging(value);
					this.SendPropertyChanging();
					this._fltPeso = value;
					this.SendPropertyChanged("fltPeso");
					this.OnfltPesoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPorcentajeGrasa", DbType="Float NOT NULL")]
		public double fltPorcentajeGrasa
		{
			get
			{
				return this._fltPorcentajeGrasa;
			}
			set
			{
				if ((this._fltPorcentajeGrasa != value))
				{
					this.OnfltPorcentajeGrasaChanging(value);
					this.SendPropertyChanging();
					this._fltPorcentajeGrasa = value;
					this.SendPropertyChanged("fltPorcentajeGrasa");
					this.OnfltPorcentajeGrasaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPorcentajeHidratacion", DbType="Float NOT NULL")]
		public double fltPorcentajeHidratacion
		{
			get
			{
				return this._fltPorcentajeHidratacion;
			}
			set
			{
				if ((this._fltPorcentajeHidratacion != value))
				{
					this.OnfltPorcentajeHidratacionChanging(value);
					this.SendPropertyChanging();
					this._fltPorcentajeHidratacion = value;
					this.SendPropertyChanged("fltPorcentajeHidratacion");
					this.OnfltPorcentajeHidratacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltMasaOsea", DbType="Float NOT NULL")]
		public double fltMasaOsea
		{
			get
			{
				return this._fltMasaOsea;
			}
			set
			{
				if ((this._fltMasaOsea != value))
				{
					this.OnfltMasaOseaChanging(value);
					this.SendPropertyChanging();
					this._fltMasaOsea = value;
					this.SendPropertyChanged("fltMasaOsea");
					this.OnfltMasaOseaChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is DateTime NOT NULL, but the field starts at default(DateTime), which lies
		/// below the range of the SQL Server datetime type. Assign a real value before the row is
		/// inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dtmFechaConsulta", DbType="DateTime NOT NULL")]
		public System.DateTime dtmFechaConsulta
		{
			get
			{
				return this._dtmFechaConsulta;
			}
			set
			{
				if ((this._dtmFechaConsulta != value))
				{
					this.OndtmFechaConsultaChanging(value);
					this.SendPropertyChanging();
					this._dtmFechaConsulta = value;
					this.SendPropertyChanged("dtmFechaConsulta");
					this.OndtmFechaConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltPorcentajeGrasaViceral", DbType="Float NOT NULL")]
		public double fltPorcentajeGrasaViceral
		{
			get
			{
				return this._fltPorcentajeGrasaViceral;
			}
			set
			{
				if ((this._fltPorcentajeGrasaViceral != value))
				{
					this.OnfltPorcentajeGrasaViceralChanging(value);
					this.SendPropertyChanging();
					this._fltPorcentajeGrasaViceral = value;
					this.SendPropertyChanged("fltPorcentajeGrasaViceral");
					this.OnfltPorcentajeGrasaViceralChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike IdentificacionCliente, this column allows NULL: it has no NOT NULL and no
		/// CanBeNull=false, so a null value is stored as NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strClasificacionFisica", DbType="VarChar(MAX)")]
		public string strClasificacionFisica
		{
			get
			{
				return this._strClasificacionFisica;
			}
			set
			{
				if ((this._strClasificacionFisica != value))
				{
					this.OnstrClasificacionFisicaChanging(value);
					this.SendPropertyChanging();
					this._strClasificacionFisica = value;
					this.SendPropertyChanged("strClasificacionFisica");
					this.OnstrClasificacionFisicaChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised before any column value changes, using the shared empty-name arguments. LINQ to
		/// SQL change tracking listens to this event.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field holds the new value, and it carries the property name, for
		/// example "fltPeso".
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The constructor calls this hook. If no other part of the partial class implements it,
		/// the call does nothing.
		/// </summary>
		partial void OnCreated();
		
		/// <summary>
		/// Each Changing hook receives the incoming value while the field still holds the old one.
		/// Each Changed hook runs after PropertyChanged. Any hook left unimplemented is simply
		/// skipped.
		/// </summary>
		partial void OnintPkIdHistoricoChanging(int value);
		partial void OnintPkIdHistoricoChanged();
		partial void OnIdentificacionClienteChanging(string value);
		partial void OnIdentificacionClienteChanged();
		partial void OnintIdConsultaChanging(int value);
		partial void OnintIdConsultaChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
		partial void OnfltEdadMetabolicaChanging(double value);
		partial void OnfltEdadMetabolicaChanged();
		partial void OnfltMasaMuscularChanging(double value);
		partial void OnfltMasaMuscularChanged();
		partial void OnfltPesoChanging(double value);
		partial void OnfltPesoChanged();
		partial void OnfltPorcentajeGrasaChanging(double value);
		partial void OnfltPorcentajeGrasaChanged();
		partial void OnfltPorcentajeHidratacionChanging(double value);
		partial void OnfltPorcentajeHidratacionChanged();
		partial void OnfltMasaOseaChanging(double value);
		partial void OnfltMasaOseaChanged();
		partial void OndtmFechaConsultaChanging(System.DateTime value);
		partial void OndtmFechaConsultaChanged();
		partial void OnfltPorcentajeGrasaViceralChanging(double value);
		partial void OnfltPorcentajeGrasaViceralChanged();
		partial void OnstrClasificacionFisicaChanging(string value);
		partial void OnstrClasificacionFisicaChanged();
		
		/// <summary>
		/// Every setter calls this just before its write. When no handler is attached, the null
		/// check skips the raise.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call creates new arguments because each one carries the name of the property that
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
