/*
 * Maps dbo.tblMaestroCodigosPromocionales for LINQ to SQL as a parent row identified by a
 * database-generated CodigoID. Its tblClientesXCodigopromocional set holds the child rows whose
 * FKCodigopromocionalID equals CodigoID. The set's attach and detach callbacks rewrite each
 * child's tblMaestroCodigosPromocionales reference as children are added or removed.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMaestroCodigosPromocionales")]
	public partial class tblMaestroCodigosPromocionales : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _CodigoID;
		
		private EntitySet<tblClientesXCodigopromocional> _tblClientesXCodigopromocional;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnCodigoIDChanging(int value);
    partial void OnCodigoIDChanged();
    #endregion
		
		public tblMaestroCodigosPromocionales()
		{
			// The callbacks are bound once here, so every Add or Remove on the set, including
			// those made through Assign, updates the child's back reference.
			this._tblClientesXCodigopromocional = new EntitySet<tblClientesXCodigopromocional>(new Action<tblClientesXCodigopromocional>(this.attach_tblClientesXCodigopromocional), new Action<tblClientesXCodigopromocional>(this.detach_tblClientesXCodigopromocional));
			OnCreated();
		}
		
		/// <summary>
		/// A new object holds 0 until the insert runs, after which AutoSync.OnInsert copies the
		/// database value in.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodigoID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int CodigoID
		{
			get
			{
				return this._CodigoID;
			}
			set
			{
				if ((this._CodigoID != value))
				{
					this.OnCodigoIDChanging(value);
					this.SendPropertyChanging();
					this._CodigoID = value;
					this.SendPropertyChanged("CodigoID");
					this.OnCodigoIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblMaestroCodigosPromocionales_tblClientesXCodigopromocional", Storage="_tblClientesXCodigopromocional", ThisKey="CodigoID", OtherKey="FKCodigopromocionalID")]
		public EntitySet<tblClientesXCodigopromocional> tblClientesXCodigopromocional
		{
			get
			{
				return this._tblClientesXCodigopromocional;
			}
			set
			{
				// Assign swaps the contents in place, so the field keeps the same set and its
				// callbacks.
				this._tblClientesXCodigopromocional.Assign(value);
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
		
		private void attach_tblClientesXCodigopromocional(tblClientesXCodigopromocional entity)
		{
			// PropertyChanging is raised on this parent before the child's reference is changed.
			this.SendPropertyChanging();
			entity.tblMaestroCodigosPromocionales = this;
		}
		
		private void detach_tblClientesXCodigopromocional(tblClientesXCodigopromocional entity)
		{
			this.SendPropertyChanging();
			// A removed child is left with no parent reference.
			entity.tblMaestroCodigosPromocionales = null;
		}
	}
}
