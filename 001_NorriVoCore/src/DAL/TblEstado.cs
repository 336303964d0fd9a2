/*
 * Maps rows of the dbo.TblEstado table to objects for LINQ to SQL, with a database-generated key,
 * a description and three one-to-many collections of child entities that refer back to this row.
 * Each scalar setter raises PropertyChanging before it writes the field and PropertyChanged after,
 * and only when the value actually differs. Those notifications let a tracking DataContext record
 * which entities need saving. When a child is added to or removed from one of the collections, a
 * callback sets or clears that child's TblEstado reference, so both sides of the link stay
 * consistent.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TblEstado")]
	public class TblEstado : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging
		/// notification, so listeners learn that something will change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdEstado;
		
		private string _Descripcion;
		
		private EntitySet<PEL_AccountInfo> _PEL_AccountInfo;
		
		private EntitySet<PEL_CobroRecuDebito> _PEL_CobroRecuDebito;
		
		private EntitySet<PEL_Lote> _PEL_Lote;
		
		public TblEstado()
		{
			// The two delegates given to each EntitySet run when an entity is added to or removed
			// from that set; they must be wired here so the child's back-reference follows
			// collection edits.
			this._PEL_AccountInfo = new EntitySet<PEL_AccountInfo>(new Action<PEL_AccountInfo>(this.attach_PEL_AccountInfo), new Action<PEL_AccountInfo>(this.detach_PEL_AccountInfo));
			this._PEL_CobroRecuDebito = new EntitySet<PEL_CobroRecuDebito>(new Action<PEL_CobroRecuDebito>(this.attach_PEL_CobroRecuDebito), new Action<PEL_CobroRecuDebito>(this.detach_PEL_CobroRecuDebito));
			this._PEL_Lote = new EntitySet<PEL_Lote>(new Action<PEL_Lote>(this.attach_PEL_Lote), new Action<PEL_Lote>(this.detach_PEL_Lote));
		}
		
		/// <summary>
		/// The database assigns this value on insert, and AutoSync.OnInsert copies it back into
		/// _IdEstado after the insert, so a new object holds 0 until it is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEstado", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int IdEstado
		{
			get
			{
				return this._IdEstado;
			}
			set
			{
				// Assigning the current value does nothing, so it raises no events and does not
				// mark the entity as modified.
				if ((this._IdEstado != value))
				{
					// PropertyChanging has to fire while the old value is still in the field,
					// which lets a tracker capture the original before it is overwritten.
					this.SendPropertyChanging();
					this._IdEstado = value;
					this.SendPropertyChanged("IdEstado");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descripcion", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Descripcion
		{
			get
			{
				return this._Descripcion;
			}
			set
			{
				if ((this._Descripcion != value))
				{
					this.SendPropertyChanging();
					this._Descripcion = value;
					this.SendPropertyChanged("Descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TblEstado_PEL_AccountInfo", Storage="_PEL_AccountInfo", ThisKey="IdEstado", OtherKey="aci_intEstado")]
		public EntitySet<PEL_AccountInfo> PEL_AccountInfo
		{
			get
			{
				return this._PEL_AccountInfo;
			}
			set
			{
				// Assign refills the existing set rather than swapping the instance, so the attach
				// and detach callbacks stay connected.
				this._PEL_AccountInfo.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TblEstado_PEL_CobroRecuDebito", Storage="_PEL_CobroRecuDebito", ThisKey="IdEstado", OtherKey="crd_intEstado")]
		public EntitySet<PEL_CobroRecuDebito> PEL_CobroRecuDebito
		{
			get
			{
				return this._PEL_CobroRecuDebito;
			}
			set
			{
				this._PEL_CobroRecuDebito.Assign(value);
			}
		}
		
		/// <summary>
		/// Unlike the other two links, this one joins on a child column that has the same name as
		/// this key, IdEstado.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TblEstado_PEL_Lote", Storage="_PEL_Lote", ThisKey="IdEstado", OtherKey="IdEstado")]
		public EntitySet<PEL_Lote> PEL_Lote
		{
			get
			{
				return this._PEL_Lote;
			}
			set
			{
				this._PEL_Lote.Assign(value);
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
		
		/// <summary>
		/// The child's TblEstado is set to this row on attach and cleared to null on detach, and
		/// each callback raises this entity's PropertyChanging first.
		/// </summary>
		private void attach_PEL_AccountInfo(PEL_AccountInfo entity)
		{
			this.SendPropertyChanging();
			entity.TblEstado = this;
		}
		
		private void detach_PEL_AccountInfo(PEL_AccountInfo entity)
		{
			this.SendPropertyChanging();
			entity.TblEstado = null;
		}
		
		private void attach_PEL_CobroRecuDebito(PEL_CobroRecuDebito entity)
		{
			this.SendPropertyChanging();
			entity.TblEstado = this;
		}
		
		private void detach_PEL_CobroRecuDebito(PEL_CobroRecuDebito entity)
		{
			this.SendPropertyChanging();
			entity.TblEstado = null;
		}
		
		private void attach_PEL_Lote(PEL_Lote entity)
		{
			this.SendPropertyChanging();
			entity.TblEstado = this;
		}
		
		private void detach_PEL_Lote(PEL_Lote entity)
		{
			this.SendPropertyChanging();
			entity.TblEstado = null;
		}
	}
}
