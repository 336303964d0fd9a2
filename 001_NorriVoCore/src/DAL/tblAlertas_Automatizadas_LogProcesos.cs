/*
 * Maps each row of dbo.tblAlertas_Automatizadas_LogProcesos to one LINQ to SQL object with the
 * same five columns and types as the error log entity. Setters raise PropertyChanging before
 * writing and PropertyChanged after, and skip both when the value is unchanged. The changing event
 * must come before the write so a DataContext that defers its snapshot of original values still
 * sees the old value.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblAlertas_Automatizadas_LogProcesos")]
	public class tblAlertas_Automatizadas_LogProcesos : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _log_intId;
		
		private System.Nullable<System.DateTime> _log_dtmDateLog;
		
		private string _log_strProcess;
		
		private System.Nullable<int> _cdgimnasio;
		
		private string _servicio;
		
		public tblAlertas_Automatizadas_LogProcesos()
		{
		}
		
		/// <summary>
		/// IsDbGenerated means the key is assigned by the database on insert; a value set here on a
		/// new object is not what ends up in the row.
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
				// String inequality compares content, so assigning an equal string held in another
				// instance raises no events; null against "" counts as a change.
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
		
		/// <summary>
		/// Overridable by a subclass; with no subscriber the call does nothing.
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
