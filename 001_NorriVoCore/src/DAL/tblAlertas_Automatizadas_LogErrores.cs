/*
 * Maps each row of dbo.tblAlertas_Automatizadas_LogErrores to one LINQ to SQL object: an identity
 * key, a nullable timestamp, two VarChar(MAX) texts and a nullable int. Every setter compares the
 * incoming value with its backing field and, only when they differ, raises PropertyChanging,
 * stores the value, then raises PropertyChanged with the property name. Because each column names
 * its field through Storage, values the DataContext loads or syncs back go straight into the
 * fields without raising these events.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAlertas_Automatizadas_LogErrores")]
	public class tblAlertas_Automatizadas_LogErrores : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance with an empty name is reused by every PropertyChanging call on
		/// every object of this class, so no change allocates new arguments.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _log_intId;
		
		private System.Nullable<System.DateTime> _log_dtmDateLog;
		
		private string _log_strProcess;
		
		private System.Nullable<int> _cdgimnasio;
		
		private string _servicio;
		
		public tblAlertas_Automatizadas_LogErrores()
		{
		}
		
		/// <summary>
		/// The database fills this identity column; AutoSync.OnInsert copies the new key into
		/// _log_intId after SubmitChanges inserts the row, so a fresh object reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int log_intId
		{
			get
			{
				return this._log_intId;
			}
			set
			{
				if ((this._log_intId != value))
				{
					this.SendPropertyChanging();
					this._log_intId = value;
					this.SendPropertyChanged("log_intId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_dtmDateLog", DbType="DateTime")]
		public System.Nullable<System.DateTime> log_dtmDateLog
		{
			get
			{
				return this._log_dtmDateLog;
			}
			set
			{
				// The comparison is lifted over Nullable: null against null counts as equal and
				// raises nothing, while null against any date counts as a change.
				if ((this._log_dtmDateLog != value))
				{
					this.SendPropertyChanging();
					this._log_dtmDateLog = value;
					this.SendPropertyChanged("log_dtmDateLog");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_log_strProcess", DbType="VarChar(MAX)")]
		public string log_strProcess
		{
			get
			{
				return this._log_strProcess;
			}
			set
			{
				if ((this._log_strProcess != value))
				{
					this.SendPropertyChanging();
					this._log_strProcess = value;
					this.SendPropertyChanged("log_strProcess");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int")]
		public System.Nullable<int> cdgimnasio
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_servicio", DbType="VarChar(MAX)")]
		public string servicio
		{
			get
			{
				return this._servicio;
			}
			set
			{
				if ((this._servicio != value))
				{
					this.SendPropertyChanging();
					this._servicio = value;
					this.SendPropertyChanged("servicio");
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
