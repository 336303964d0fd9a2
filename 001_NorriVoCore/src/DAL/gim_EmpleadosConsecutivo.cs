/*
 * Maps one row of dbo.gim_EmpleadosConsecutivo for LINQ to SQL: a database-assigned cons_id key, a
 * cdgimnasio number and nullable bits_replica text. The DataContext fills fields through their
 * Storage names on load. Setters raise PropertyChanging before and PropertyChanged after each real
 * change, so the context can track edits.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_EmpleadosConsecutivo")]
	public partial class gim_EmpleadosConsecutivo : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared empty-name args for every PropertyChanging event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		private int _cdgimnasio;
		
		private int _cons_id;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void Oncons_idChanging(int value);
    partial void Oncons_idChanged();
    #endregion
		
		/// <summary>
		/// Runs OnCreated only. cons_id and cdgimnasio start at 0, and bits_replica starts null.
		/// </summary>
		public gim_EmpleadosConsecutivo()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX). An ordinal string comparison decides whether an assignment
		/// counts as a change.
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
		/// Not a key member here, so many rows may share one cdgimnasio.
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
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		/// <summary>
		/// IDENTITY key left out of the INSERT. After insert, AutoSync.OnInsert copies the assigned
		/// value back, so a new instance reads 0 until SubmitChanges. Editing it on a tracked
		/// entity changes the row identity and is refused at submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cons_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int cons_id
		{
			get
			{
				return this._cons_id;
			}
			set
			{
				if ((this._cons_id != value))
				{
					this.Oncons_idChanging(value);
					this.SendPropertyChanging();
					this._cons_id = value;
					this.SendPropertyChanged("cons_id");
					this.Oncons_idChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises nothing when no listener is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates args naming the changed member on each real change.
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
