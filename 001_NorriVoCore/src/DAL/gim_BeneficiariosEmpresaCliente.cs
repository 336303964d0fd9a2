/*
 * Maps one row of dbo.gim_BeneficiariosEmpresaCliente for LINQ to SQL. The row is identified by
 * three members together: ben_strIdentificacionBeneficiario, ben_strNitEmpresa and cdgimnasio.
 * When a DataContext loads rows, it writes the private fields directly through each column's
 * Storage name, so loading raises no events. Only assignments through the public setters run the
 * hook-and-notify sequence. That sequence lets the context's change tracker copy original values
 * before an edit and include the row in SubmitChanges.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_BeneficiariosEmpresaCliente")]
	public partial class gim_BeneficiariosEmpresaCliente : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event. Listeners therefore cannot tell from it which property is about to change, but no
		/// allocation is made per setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// This column is NOT NULL and not database-generated, so a new row must get a real date
		/// before insert. DateTime's default value lies below the range the SQL datetime type
		/// accepts, and inserting it fails.
		/// </summary>
		private System.DateTime _ben_dtmFechaRegistro;
		
		private int _ben_intPlan;
		
		private int _ben_intSucursal;
		
		private int _ben_modificado;
		
		private bool _ben_Seleccionado;
		
		private string _ben_strIdentificacionBeneficiario;
		
		private string _ben_strIdentificacionEmpleado;
		
		private string _ben_strNitEmpresa;
		
		private int _cdgimnasio;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial method with no implementing declaration is removed along with every call to it.
    /// These hooks therefore cost nothing unless another part of this partial class supplies a
    /// body. Each Changing hook receives the incoming value while the field still holds the old
    /// one.
    /// </summary>
    partial void OnCreated();
    partial void Onben_dtmFechaRegistroChanging(System.DateTime value);
    partial void Onben_dtmFechaRegistroChanged();
    partial void Onben_intPlanChanging(int value);
    partial void Onben_intPlanChanged();
    partial void Onben_intSucursalChanging(int value);
    partial void Onben_intSucursalChanged();
    partial void Onben_modificadoChanging(int value);
    partial void Onben_modificadoChanged();
    partial void Onben_SeleccionadoChanging(bool value);
    partial void Onben_SeleccionadoChanged();
    partial void Onben_strIdentificacionBeneficiarioChanging(string value);
    partial void Onben_strIdentificacionBeneficiarioChanged();
    partial void Onben_strIdentificacionEmpleadoChanging(string value);
    partial void Onben_strIdentificacionEmpleadoChanged();
    partial void Onben_strNitEmpresaChanging(string value);
    partial void Onben_strNitEmpresaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    #endregion
		
		/// <summary>
		/// Only runs the OnCreated hook. Every field starts at its default: ben_intPlan is 0, the
		/// strings are null and ben_Seleccionado is false.
		/// </summary>
		public gim_BeneficiariosEmpresaCliente()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_dtmFechaRegistro", DbType="DateTime NOT NULL")]
		public System.DateTime ben_dtmFechaRegistro
		{
			get
			{
				return this._ben_dtmFechaRegistro;
			}
			// Every setter follows one sequence. Equal values are skipped, so reassigning the
			// current value raises nothing. Otherwise it runs the Changing hook, raises
			// PropertyChanging while the field is still old so a tracker can copy it, assigns the
			// field, raises PropertyChanged with the name, then runs the Changed hook. DateTime
			// inequality compares ticks only, so the same instant with a different Kind counts as
			// unchanged.
			set
			{
				if ((this._ben_dtmFechaRegistro != value))
				{
					this.Onben_dtmFechaRegistroChanging(value);
					this.SendPropertyChanging();
					this._ben_dtmFechaRegistro = value;
					this.SendPropertyChanged("ben_dtmFechaRegistro");
					this.Onben_dtmFechaRegistroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_intPlan", DbType="Int NOT NULL")]
		public int ben_intPlan
		{
			get
			{
				return this._ben_intPlan;
			}
			set
			{
				if ((this._ben_intPlan != value))
				{
					this.Onben_intPlanChanging(value);
					this.SendPropertyChanging();
					this._ben_intPlan = value;
					this.SendPropertyChanged("ben_intPlan");
					this.Onben_intPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_intSucursal", DbType="Int NOT NULL")]
		public int ben_intSucursal
		{
			get
			{
				return this._ben_intSucursal;
			}
			set
			{
				if ((this._ben_intSucursal != value))
				{
					this.Onben_intSucursalChanging(value);
					this.SendPropertyChanging();
					this._ben_intSucursal = value;
					this.SendPropertyChanged("ben_intSucursal");
					this.Onben_intSucursalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_modificado", DbType="Int NOT NULL")]
		public int ben_modificado
		{
			get
			{
				return this._ben_modificado;
			}
			set
			{
				if ((this._ben_modificado != value))
				{
					this.Onben_modificadoChanging(value);
					this.SendPropertyChanging();
					this._ben_modificado = value;
					this.SendPropertyChanged("ben_modificado");
					this.Onben_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit column mapped to bool; a new instance holds false until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_Seleccionado", DbType="Bit NOT NULL")]
		public bool ben_Seleccionado
		{
			get
			{
				return this._ben_Seleccionado;
			}
			set
			{
				if ((this._ben_Seleccionado != value))
				{
					this.Onben_SeleccionadoChanging(value);
					this.SendPropertyChanging();
					this._ben_Seleccionado = value;
					this.SendPropertyChanged("ben_Seleccionado");
					this.Onben_SeleccionadoChanged();
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL identifies a tracked row by this member, ben_strNitEmpresa and cdgimnasio
		/// together, so changing any of them on an attached entity is refused at submit. The
		/// database rejects values over 100 characters, and CanBeNull=false declares null invalid
		/// for this member.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_strIdentificacionBeneficiario", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string ben_strIdentificacionBeneficiario
		{
			get
			{
				return this._ben_strIdentificacionBeneficiario;
			}
			set
			{
				// String != compares the text ordinally. A different instance with the same
				// characters is no change, but ab to AB is a change, and so is null to an empty
				// string.
				if ((this._ben_strIdentificacionBeneficiario != value))
				{
					this.Onben_strIdentificacionBeneficiarioChanging(value);
					this.SendPropertyChanging();
					this._ben_strIdentificacionBeneficiario = value;
					this.SendPropertyChanged("ben_strIdentificacionBeneficiario");
					this.Onben_strIdentificacionBeneficiarioChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable NVarChar(MAX) column, so null is stored as a database NULL and no length limit
		/// is declared.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_strIdentificacionEmpleado", DbType="NVarChar(MAX)")]
		public string ben_strIdentificacionEmpleado
		{
			get
			{
				return this._ben_strIdentificacionEmpleado;
			}
			set
			{
				if ((this._ben_strIdentificacionEmpleado != value))
				{
					this.Onben_strIdentificacionEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._ben_strIdentificacionEmpleado = value;
					this.SendPropertyChanged("ben_strIdentificacionEmpleado");
					this.Onben_strIdentificacionEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ben_strNitEmpresa", DbType="NVarChar(100) NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public string ben_strNitEmpresa
		{
			get
			{
				return this._ben_strNitEmpresa;
			}
			set
			{
				if ((this._ben_strNitEmpresa != value))
				{
					this.Onben_strNitEmpresaChanging(value);
					this.SendPropertyChanging();
					this._ben_strNitEmpresa = value;
					this.SendPropertyChanged("ben_strNitEmpresa");
					this.Onben_strNitEmpresaChanged();
				}
			}
		}
		
		/// <summary>
		/// Third key member. Two rows with the same beneficiary identification and
		/// ben_strNitEmpresa can coexist only under different cdgimnasio values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		/// Protected virtual so a subclass can change how the notice goes out. The null check skips
		/// the call when nothing is subscribed, for example on an instance no DataContext is
		/// tracking.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing side, this builds fresh args carrying the property name on each
		/// call, so PropertyChanged listeners do learn which member changed.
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
