/*
 * Maps each row of dbo.tblArchivos_HistoriaClinica to one LINQ to SQL object holding a document as
 * bytes together with its name, its format text, a client identification string and a non-null
 * int. Setters follow one pattern: when the value differs, raise PropertyChanging, write the
 * backing field, raise PropertyChanged with the property name. The three strings and the byte
 * column are declared NOT NULL, so each must be set before the row is inserted. Loads and key
 * sync-back write the fields directly through Storage and raise no events.
 */
namespace NorriVo.Core.DAL {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblArchivos_HistoriaClinica")]
	public class tblArchivos_HistoriaClinica : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkIdHistoria;
		
		private string _strIdentificacionCliente;
		
		private string _strNombreDocumento;
		
		private string _strFormatoDocumento;
		
		/// <summary>
		/// Holds the whole document; VarBinary(MAX) puts no fixed length limit on it.
		/// </summary>
		private System.Data.Linq.Binary _binDatosDocumento;
		
		private int _cdgimnasio;
		
		public tblArchivos_HistoriaClinica()
		{
		}
		
		/// <summary>
		/// The database generates this identity key and AutoSync.OnInsert writes it back after
		/// insert; until SubmitChanges it stays at its default of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkIdHistoria", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkIdHistoria
		{
			get
			{
				return this._intPkIdHistoria;
			}
			set
			{
				if ((this._intPkIdHistoria != value))
				{
					this.SendPropertyChanging();
					this._intPkIdHistoria = value;
					this.SendPropertyChanged("intPkIdHistoria");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false together with the NOT NULL column means a null left here is rejected by
		/// the database when the row is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionCliente", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strIdentificacionCliente
		{
			get
			{
				return this._strIdentificacionCliente;
			}
			set
			{
				if ((this._strIdentificacionCliente != value))
				{
					this.SendPropertyChanging();
					this._strIdentificacionCliente = value;
					this.SendPropertyChanged("strIdentificacionCliente");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strNombreDocumento", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strNombreDocumento
		{
			get
			{
				return this._strNombreDocumento;
			}
			set
			{
				if ((this._strNombreDocumento != value))
				{
					this.SendPropertyChanging();
					this._strNombreDocumento = value;
					this.SendPropertyChanged("strNombreDocumento");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strFormatoDocumento", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string strFormatoDocumento
		{
			get
			{
				return this._strFormatoDocumento;
			}
			set
			{
				if ((this._strFormatoDocumento != value))
				{
					this.SendPropertyChanging();
					this._strFormatoDocumento = value;
					this.SendPropertyChanged("strFormatoDocumento");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check, so updates
		/// and deletes do not compare the stored bytes against the originally loaded value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_binDatosDocumento", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary binDatosDocumento
		{
			get
			{
				return this._binDatosDocumento;
			}
			set
			{
				if ((this._binDatosDocumento != value))
				{
					this.SendPropertyChanging();
					this._binDatosDocumento = value;
					this.SendPropertyChanged("binDatosDocumento");
				}
			}
		}
		
		/// <summary>
		/// Unlike the log tables this is a plain int, so an unset value is 0 rather than null and
		/// is inserted as 0.
		/// </summary>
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
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The same shared empty-name arguments are passed on every call, so subscribers learn only
		/// that some property is about to change, not which one.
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
