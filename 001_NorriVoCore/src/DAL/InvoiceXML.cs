/*
 * Maps dbo.InvoiceXML and ties each row one-to-one to a gim_planes_usuario through four int
 * columns: gymId, InvoiceID, BranchID and DianID match cdgimnasio, plusu_numero_fact,
 * plusu_sucursal and plusu_fkdia_codigo. The four key setters may change values only while no plan
 * is loaded or assigned; after that, the four values change together through the
 * gim_planes_usuario setter, which copies them from the plan and sets the plan's InvoiceXML
 * back-reference. Only gymId is marked as primary key.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.InvoiceXML")]
	public partial class InvoiceXML : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _gymId;
		
		private int _InvoiceID;
		
		private int _BranchID;
		
		private int _DianID;
		
		/// <summary>
		/// Starts neither loaded nor assigned, so the four key columns can be filled one by one on
		/// a new object.
		/// </summary>
		private EntityRef<gim_planes_usuario> _gim_planes_usuario;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OngymIdChanging(int value);
    partial void OngymIdChanged();
    partial void OnInvoiceIDChanging(int value);
    partial void OnInvoiceIDChanged();
    partial void OnBranchIDChanging(int value);
    partial void OnBranchIDChanged();
    partial void OnDianIDChanging(int value);
    partial void OnDianIDChanged();
    #endregion
		
		public InvoiceXML()
		{
			this._gim_planes_usuario = default(EntityRef<gim_planes_usuario>);
			OnCreated();
		}
		
		/// <summary>
		/// The only column flagged as primary key, although all four ints make up the foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gymId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int gymId
		{
			get
			{
				return this._gymId;
			}
			set
			{
				if ((this._gymId != value))
				{
					// Each of the four key setters has this guard, so no single part of the
					// composite foreign key can drift from the referenced plan; violating it
					// throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._gim_planes_usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OngymIdChanging(value);
					this.SendPropertyChanging();
					this._gymId = value;
					this.SendPropertyChanged("gymId");
					this.OngymIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL, so a new object holds 0 here until it is set or copied from a plan.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvoiceID", DbType="Int NOT NULL")]
		public int InvoiceID
		{
			get
			{
				return this._InvoiceID;
			}
			set
			{
				if ((this._InvoiceID != value))
				{
					if (this._gim_planes_usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnInvoiceIDChanging(value);
					this.SendPropertyChanging();
					this._InvoiceID = value;
					this.SendPropertyChanged("InvoiceID");
					this.OnInvoiceIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchID", DbType="Int NOT NULL")]
		public int BranchID
		{
			get
			{
				return this._BranchID;
			}
			set
			{
				if ((this._BranchID != value))
				{
					if (this._gim_planes_usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBranchIDChanging(value);
					this.SendPropertyChanging();
					this._BranchID = value;
					this.SendPropertyChanged("BranchID");
					this.OnBranchIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DianID", DbType="Int NOT NULL")]
		public int DianID
		{
			get
			{
				return this._DianID;
			}
			set
			{
				if ((this._DianID != value))
				{
					if (this._gim_planes_usuario.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnDianIDChanging(value);
					this.SendPropertyChanging();
					this._DianID = value;
					this.SendPropertyChanged("DianID");
					this.OnDianIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="gim_planes_usuario_InvoiceXML", Storage="_gim_planes_usuario", ThisKey="gymId,InvoiceID,BranchID,DianID", OtherKey="cdgimnasio,plusu_numero_fact,plusu_sucursal,plusu_fkdia_codigo", IsForeignKey=true)]
		public gim_planes_usuario gim_planes_usuario
		{
			get
			{
				return this._gim_planes_usuario.Entity;
			}
			set
			{
				gim_planes_usuario previousValue = this._gim_planes_usuario.Entity;
				// Runs for a different plan, or for the same one when the reference was never
				// loaded or assigned, so a first assignment of null still counts.
				if (((previousValue != value) 
							|| (this._gim_planes_usuario.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// One-to-one link: the old plan's InvoiceXML back-reference is cleared
						// after this side is emptied, so neither side still points at the other.
						this._gim_planes_usuario.Entity = null;
						previousValue.InvoiceXML = null;
					}
					this._gim_planes_usuario.Entity = value;
					if ((value != null))
					{
						// Back-reference first, then all four key fields copied directly,
						// bypassing the guarded setters. Example: a plan with cdgimnasio 5,
						// plusu_numero_fact 120, plusu_sucursal 2 and plusu_fkdia_codigo 7 leaves
						// gymId 5, InvoiceID 120, BranchID 2, DianID 7, with no key events raised.
						value.InvoiceXML = this;
						this._gymId = value.cdgimnasio;
						this._InvoiceID = value.plusu_numero_fact;
						this._BranchID = value.plusu_sucursal;
						this._DianID = value.plusu_fkdia_codigo;
					}
					else
					{
						// Clearing the plan resets all four parts to 0 together.
						this._gymId = default(int);
						this._InvoiceID = default(int);
						this._BranchID = default(int);
						this._DianID = default(int);
					}
					// Only the plan change is reported; listeners get no separate events for the
					// four key fields.
					this.SendPropertyChanged("gim_planes_usuario");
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
