/*
 * Maps each row of the dbo.tblHistorico_EvaluacionAF table to an object for LINQ to SQL, with one
 * property per column over a private field. Every setter follows the same sequence: it skips
 * unchanged values, then calls a partial Changing hook, raises PropertyChanging, stores the value,
 * raises PropertyChanged and calls a partial Changed hook. A DataContext that tracks the entity
 * listens to these events to find which rows to update on SubmitChanges.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblHistorico_EvaluacionAF")]
	public partial class tblHistorico_EvaluacionAF : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every setter so no allocation happens per change; the property name stays
		/// empty because a listener only needs to know a change is about to happen, not which
		/// column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdEvaluacion;
		
		private string _strIdPersona;
		
		private int _intIdConsulta;
		
		private int _intFkIdActividad;
		
		private int _intEdad;
		
		private int _intRepeticiones;
		
		private int _intFkIdResultadoEvaluacion;
		
		private int _cdgimnasio;

		/// <summary>
		/// OnCreated runs for every new instance, including those LINQ to SQL materializes from
		/// query results; if no partial class implements it, the compiler drops the call.
		/// </summary>
		public tblHistorico_EvaluacionAF()
		{
			OnCreated();
		}

		/// <summary>
		/// Identity key: the database assigns the value, and AutoSync.OnInsert has LINQ to SQL read
		/// it back into this field after the insert, so a value set before insert is not what gets
		/// stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdEvaluacion", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdEvaluacion
		{
			get
			{
				return this._intPkIdEvaluacion;
			}
			set
			{
				// Assigning the current value returns here, so no hook runs, no event fires and
				// the entity is not marked as modified.
				if ((this._intPkIdEvaluacion != value))
				{
					this.OnintPkIdEvaluacionChanging(value);
					// Raised before the field changes so a change tracker can still capture the
					// old value; reversing these two lines would record the new value as the
					// original.
					this.SendPropertyChanging();
					this._intPkIdEvaluacion = value;
					this.SendPropertyChanged("intPkIdEvaluacion");
					this.OnintPkIdEvaluacionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdPersona", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strIdPersona
		{
			get
			{
				return this._strIdPersona;
			}
			set
			{
				// String != compares contents, so assigning an equal string from a different
				// instance counts as no change.
				if ((this._strIdPersona != value))
				{
					// The Changing hook receives the incoming value while the field still holds
					// the old one, so an implementation can compare or validate both.
					this.OnstrIdPersonaChanging(value);
					this.SendPropertyChanging();
					this._strIdPersona = value;
					this.SendPropertyChanged("strIdPersona");
					this.OnstrIdPersonaChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdActividad", DbType="Int NOT NULL")]
		public int intFkIdActividad
		{
			get
			{
				return this._intFkIdActividad;
			}
			set
			{
				if ((this._intFkIdActividad != value))
				{
					this.OnintFkIdActividadChanging(value);
					this.SendPropertyChanging();
					this._intFkIdActividad = value;
					this.SendPropertyChanged("intFkIdActividad");
					this.OnintFkIdActividadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEdad", DbType="Int NOT NULL")]
		public int intEdad
		{
			get
			{
				return this._intEdad;
			}
			set
			{
				if ((this._intEdad != value))
				{
					this.OnintEdadChanging(value);
					this.SendPropertyChanging();
					this._intEdad = value;
					this.SendPropertyChanged("intEdad");
					this.OnintEdadChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRepeticiones", DbType="Int NOT NULL")]
		public int intRepeticiones
		{
			get
			{
				return this._intRepeticiones;
			}
			set
			{
				if ((this._intRepeticiones != value))
				{
					this.OnintRepeticionesChanging(value);
					this.SendPropertyChanging();
					this._intRepeticiones = value;
					this.SendPropertyChanged("intRepeticiones");
					this.OnintRepeticionesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkIdResultadoEvaluacion", DbType="Int NOT NULL")]
		public int intFkIdResultadoEvaluacion
		{
			get
			{
				return this._intFkIdResultadoEvaluacion;
			}
			set
			{
				if ((this._intFkIdResultadoEvaluacion != value))
				{
					this.OnintFkIdResultadoEvaluacionChanging(value);
					this.SendPropertyChanging();
					this._intFkIdResultadoEvaluacion = value;
					this.SendPropertyChanged("intFkIdResultadoEvaluacion");
					this.OnintFkIdResultadoEvaluacionChanged();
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Protected virtual so a derived class can change how the notice is raised; with no
		/// subscribers nothing happens.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notice, this one allocates new arguments per call because it carries
		/// the specific property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Partial hooks with no body here; any left unimplemented are removed together with their
		/// calls in the setters, so they cost nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnintPkIdEvaluacionChanging(int value);
		partial void OnintPkIdEvaluacionChanged();
		partial void OnstrIdPersonaChanging(string value);
		partial void OnstrIdPersonaChanged();
		partial void OnintIdConsultaChanging(int value);
		partial void OnintIdConsultaChanged();
		partial void OnintFkIdActividadChanging(int value);
		partial void OnintFkIdActividadChanged();
		partial void OnintEdadChanging(int value);
		partial void OnintEdadChanged();
		partial void OnintRepeticionesChanging(int value);
		partial void OnintRepeticionesChanged();
		partial void OnintFkIdResultadoEvaluacionChanging(int value);
		partial void OnintFkIdResultadoEvaluacionChanged();
		partial void OncdgimnasioChanging(int value);
		partial void OncdgimnasioChanged();
	}
}
#pragma warning restore 1591
