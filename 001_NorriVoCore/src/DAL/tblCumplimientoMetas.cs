/*
 * Maps each row of the dbo.tblCumplimientoMetas table to one object for LINQ to SQL. Each object
 * holds a database-generated key, two double columns, a long run of int columns and one string
 * column of up to 15 characters. Every property setter follows the same sequence: it returns at
 * once if the value is unchanged, then calls a partial "Changing" hook, raises PropertyChanging,
 * stores the private field, raises PropertyChanged with the property name and calls a partial
 * "Changed" hook. The column attributes name the private fields as storage, so LINQ to SQL fills
 * those fields directly when it loads rows, without running the setters or raising events. Because
 * the class implements INotifyPropertyChanging, a DataContext learns of the first change to a
 * tracked object and can copy its values only then, instead of keeping a copy of every loaded
 * object.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCumplimientoMetas")]
	public partial class tblCumplimientoMetas : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared event-args instance with an empty property name is passed for every
		/// PropertyChanging, so no allocation happens per change. Listeners learn only which object
		/// is about to change, not which property, and must read the name from the PropertyChanged
		/// that follows.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 on a new object until an insert writes the database-generated identity value
		/// back into it.
		/// </summary>
		private int _intpkIdRegistro;
		
		/// <summary>
		/// Stored as double to match the SQL Float column, and 0 on a new instance until set or
		/// loaded.
		/// </summary>
		private double _fltVentasPpto;
		
		private double _fltVentasReal;
		
		private int _intPorRetenPpto;
		
		private int _intPorRetenReal;
		
		private int _intClienActPpto;
		
		private int _intClienActReal;
		
		private int _intPorPropClienPpto;
		
		private int _intPorPropClienReal;
		
		private int _intActividadesPpto;
		
		private int _intActividadesReal;
		
		/// <summary>
		/// Like every int field here, this backs a NOT NULL column, so an inserted object that
		/// never had it set stores 0 rather than NULL.
		/// </summary>
		private int _intCdGimnasio;
		
		private int _intSucGym;
		
		/// <summary>
		/// Plain int. Nothing in this class restricts intAno or intMes to any range, such as 1 to
		/// 12 for the month, so any limits must come from callers or the database.
		/// </summary>
		private int _intAno;
		
		private int _intMes;
		
		private int _intCumpleañosMes;
		
		private int _intAniversariosMes;
		
		private int _intDiasDeProfesionesMes;
		
		private int _intFechasEspecialesMes;
		
		private int _intProspectosSinCompra;
		
		private int _intClientesPlanSinAsistir;
		
		private int _intClientesSinPlanVigente;
		
		private int _intClientesNuevos;
		
		private int _intClientesRenovados;
		
		private int _intClientesContinuos;
		
		private int _intPlanVencerseMes;
		
		private int _intMasCliente;
		
		/// <summary>
		/// The only reference-typed column. Unlike the numeric fields it starts as null on a new
		/// instance, which the NOT NULL column will not accept, so it must be assigned before the
		/// object is inserted.
		/// </summary>
		private string _strIdComercial;
		
    #region Definiciones de extensibilidad
    /// <summary>
    /// In C#, a partial method that is never implemented has its declaration and every call to it
    /// removed, so these hooks cost nothing until some declaration of this partial class implements
    /// them.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Each Changing hook receives the incoming value while the field still holds the old one. An
    /// implementation can compare the two, or throw to stop the assignment before any event is
    /// raised.
    /// </summary>
    partial void OnintpkIdRegistroChanging(int value);
    /// <summary>
    /// Each Changed hook runs after the field is stored and PropertyChanged has been raised, so it
    /// sees the new value.
    /// </summary>
    partial void OnintpkIdRegistroChanged();
    partial void OnfltVentasPptoChanging(double value);
    partial void OnfltVentasPptoChanged();
    partial void OnfltVentasRealChanging(double value);
    partial void OnfltVentasRealChanged();
    partial void OnintPorRetenPptoChanging(int value);
    partial void OnintPorRetenPptoChanged();
    partial void OnintPorRetenRealChanging(int value);
    partial void OnintPorRetenRealChanged();
    partial void OnintClienActPptoChanging(int value);
    partial void OnintClienActPptoChanged();
    partial void OnintClienActRealChanging(int value);
    partial void OnintClienActRealChanged();
    partial void OnintPorPropClienPptoChanging(int value);
    partial void OnintPorPropClienPptoChanged();
    partial void OnintPorPropClienRealChanging(int value);
    partial void OnintPorPropClienRealChanged();
    partial void OnintActividadesPptoChanging(int value);
    partial void OnintActividadesPptoChanged();
    partial void OnintActividadesRealChanging(int value);
    partial void OnintActividadesRealChanged();
    partial void OnintCdGimnasioChanging(int value);
    partial void OnintCdGimnasioChanged();
    partial void OnintSucGymChanging(int value);
    partial void OnintSucGymChanged();
    partial void OnintAnoChanging(int value);
    partial void OnintAnoChanged();
    partial void OnintMesChanging(int value);
    partial void OnintMesChanged();
    partial void OnintCumpleañosMesChanging(int value);
    partial void OnintCumpleañosMesChanged();
    partial void OnintAniversariosMesChanging(int value);
    partial void OnintAniversariosMesChanged();
    partial void OnintDiasDeProfesionesMesChanging(int value);
    partial void OnintDiasDeProfesionesMesChanged();
    partial void OnintFechasEspecialesMesChanging(int value);
    partial void OnintFechasEspecialesMesChanged();
    partial void OnintProspectosSinCompraChanging(int value);
    partial void OnintProspectosSinCompraChanged();
    partial void OnintClientesPlanSinAsistirChanging(int value);
    partial void OnintClientesPlanSinAsistirChanged();
    partial void OnintClientesSinPlanVigenteChanging(int value);
    partial void OnintClientesSinPlanVigenteChanged();
    partial void OnintClientesNuevosChanging(int value);
    partial void OnintClientesNuevosChanged();
    partial void OnintClientesRenovadosChanging(int value);
    partial void OnintClientesRenovadosChanged();
    partial void OnintClientesContinuosChanging(int value);
    partial void OnintClientesContinuosChanged();
    partial void OnintPlanVencerseMesChanging(int value);
    partial void OnintPlanVencerseMesChanged();
    partial void OnintMasClienteChanging(int value);
    partial void OnintMasClienteChanged();
    partial void OnstrIdComercialChanging(string value);
    partial void OnstrIdComercialChanged();
    #endregion
		
		public tblCumplimientoMetas()
		{
			// Runs on every construction, including when LINQ to SQL materializes a row. The
			// column fields are assigned only afterwards, so OnCreated always sees default values
			// (0 and null).
			OnCreated();
		}
		
		/// <summary>
		/// IsPrimaryKey makes this the identity LINQ to SQL uses to match objects to rows and to
		/// build update and delete statements. IsDbGenerated keeps it out of INSERT, and
		/// AutoSync.OnInsert reads the generated value back into _intpkIdRegistro after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intpkIdRegistro", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intpkIdRegistro
		{
			get
			{
				return this._intpkIdRegistro;
			}
			set
			{
				// This equality guard appears in every setter. Assigning the current value returns
				// without calling hooks or raising events, so the object is not reported as
				// changing.
				if ((this._intpkIdRegistro != value))
				{
					this.OnintpkIdRegistroChanging(value);
					// Every setter raises this before writing the field, so a DataContext
					// listening here can copy the object while the old values are still in place.
					// If it came after the assignment, the copy would already hold the new value
					// and the change could go unnoticed.
					this.SendPropertyChanging();
					this._intpkIdRegistro = value;
					// The string must match the property name exactly, because listeners such as
					// data binding look the property up by this name. Renaming a property without
					// its string leaves notifications naming a property that no longer exists.
					this.SendPropertyChanged("intpkIdRegistro");
					this.OnintpkIdRegistroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltVentasPpto", DbType="Float NOT NULL")]
		public double fltVentasPpto
		{
			get
			{
				return this._fltVentasPpto;
			}
			set
			{
				// For doubles the != guard has one edge: NaN != NaN is true, so assigning NaN over
				// a stored NaN raises the events again each time. Any other equal value returns
				// early.
				if ((this._fltVentasPpto != value))
				{
					this.OnfltVentasPptoChanging(value);
					this.SendPropertyChanging();
					this._fltVentasPpto = value;
					this.SendPropertyChanged("fltVentasPpto");
					this.OnfltVentasPptoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fltVentasReal", DbType="Float NOT NULL")]
		public double fltVentasReal
		{
			get
			{
				return this._fltVentasReal;
			}
			set
			{
				// Same sequence as fltVentasPpto. The two are independent columns, and nothing in
				// this class keeps their values related.
				if ((this._fltVentasReal != value))
				{
					this.OnfltVentasRealChanging(value);
					this.SendPropertyChanging();
					this._fltVentasReal = value;
					this.SendPropertyChanged("fltVentasReal");
					this.OnfltVentasRealChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorRetenPpto", DbType="Int NOT NULL")]
		public int intPorRetenPpto
		{
			get
			{
				return this._intPorRetenPpto;
			}
			set
			{
				// Every int setter from here on repeats the same five steps in the same order, so
				// any change to the notification pattern has to be made in each one.
				if ((this._intPorRetenPpto != value))
				{
					this.OnintPorRetenPptoChanging(value);
					this.SendPropertyChanging();
					this._intPorRetenPpto = value;
					this.SendPropertyChanged("intPorRetenPpto");
					this.OnintPorRetenPptoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorRetenReal", DbType="Int NOT NULL")]
		public int intPorRetenReal
		{
			get
			{
				return this._intPorRetenReal;
			}
			set
			{
				if ((this._intPorRetenReal != value))
				{
					this.OnintPorRetenRealChanging(value);
					this.SendPropertyChanging();
					this._intPorRetenReal = value;
					this.SendPropertyChanged("intPorRetenReal");
					this.OnintPorRetenRealChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClienActPpto", DbType="Int NOT NULL")]
		public int intClienActPpto
		{
			get
			{
				return this._intClienActPpto;
			}
			set
			{
				if ((this._intClienActPpto != value))
				{
					this.OnintClienActPptoChanging(value);
					this.SendPropertyChanging();
					this._intClienActPpto = value;
					this.SendPropertyChanged("intClienActPpto");
					this.OnintClienActPptoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClienActReal", DbType="Int NOT NULL")]
		public int intClienActReal
		{
			get
			{
				return this._intClienActReal;
			}
			set
			{
				if ((this._intClienActReal != value))
				{
					this.OnintClienActRealChanging(value);
					this.SendPropertyChanging();
					this._intClienActReal = value;
					this.SendPropertyChanged("intClienActReal");
					this.OnintClienActRealChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorPropClienPpto", DbType="Int NOT NULL")]
		public int intPorPropClienPpto
		{
			get
			{
				return this._intPorPropClienPpto;
			}
			set
			{
				if ((this._intPorPropClienPpto != value))
				{
					this.OnintPorPropClienPptoChanging(value);
					this.SendPropertyChanging();
					this._intPorPropClienPpto = value;
					this.SendPropertyChanged("intPorPropClienPpto");
					this.OnintPorPropClienPptoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPorPropClienReal", DbType="Int NOT NULL")]
		public int intPorPropClienReal
		{
			get
			{
				return this._intPorPropClienReal;
			}
			set
			{
				if ((this._intPorPropClienReal != value))
				{
					this.OnintPorPropClienRealChanging(value);
					this.SendPropertyChanging();
					this._intPorPropClienReal = value;
					this.SendPropertyChanged("intPorPropClienReal");
					this.OnintPorPropClienRealChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intActividadesPpto", DbType="Int NOT NULL")]
		public int intActividadesPpto
		{
			get
			{
				return this._intActividadesPpto;
			}
			set
			{
				if ((this._intActividadesPpto != value))
				{
					this.OnintActividadesPptoChanging(value);
					this.SendPropertyChanging();
					this._intActividadesPpto = value;
					this.SendPropertyChanged("intActividadesPpto");
					this.OnintActividadesPptoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intActividadesReal", DbType="Int NOT NULL")]
		public int intActividadesReal
		{
			get
			{
				return this._intActividadesReal;
			}
			set
			{
				if ((this._intActividadesReal != value))
				{
					this.OnintActividadesRealChanging(value);
					this.SendPropertyChanging();
					this._intActividadesReal = value;
					this.SendPropertyChanged("intActividadesReal");
					this.OnintActividadesRealChanged();
				}
			}
		}
		
		/// <summary>
		/// Plain data column with no association mapping, so LINQ to SQL offers no navigation from
		/// this int or from intSucGym to another table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCdGimnasio", DbType="Int NOT NULL")]
		public int intCdGimnasio
		{
			get
			{
				return this._intCdGimnasio;
			}
			set
			{
				if ((this._intCdGimnasio != value))
				{
					this.OnintCdGimnasioChanging(value);
					this.SendPropertyChanging();
					this._intCdGimnasio = value;
					this.SendPropertyChanged("intCdGimnasio");
					this.OnintCdGimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intSucGym", DbType="Int NOT NULL")]
		public int intSucGym
		{
			get
			{
				return this._intSucGym;
			}
			set
			{
				if ((this._intSucGym != value))
				{
					this.OnintSucGymChanging(value);
					this.SendPropertyChanging();
					this._intSucGym = value;
					this.SendPropertyChanged("intSucGym");
					this.OnintSucGymChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAno", DbType="Int NOT NULL")]
		public int intAno
		{
			get
			{
				return this._intAno;
			}
			set
			{
				if ((this._intAno != value))
				{
					this.OnintAnoChanging(value);
					this.SendPropertyChanging();
					this._intAno = value;
					this.SendPropertyChanged("intAno");
					this.OnintAnoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMes", DbType="Int NOT NULL")]
		public int intMes
		{
			get
			{
				return this._intMes;
			}
			set
			{
				if ((this._intMes != value))
				{
					this.OnintMesChanging(value);
					this.SendPropertyChanging();
					this._intMes = value;
					this.SendPropertyChanged("intMes");
					this.OnintMesChanged();
				}
			}
		}
		
		/// <summary>
		/// The ñ is legal in a C# identifier. The same spelling appears in the field, the Storage
		/// string, the event name string and both hook names, and all must be changed together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCumpleañosMes", DbType="Int NOT NULL")]
		public int intCumpleañosMes
		{
			get
			{
				return this._intCumpleañosMes;
			}
			set
			{
				if ((this._intCumpleañosMes != value))
				{
					this.OnintCumpleañosMesChanging(value);
					this.SendPropertyChanging();
					this._intCumpleañosMes = value;
					this.SendPropertyChanged("intCumpleañosMes");
					this.OnintCumpleañosMesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intAniversariosMes", DbType="Int NOT NULL")]
		public int intAniversariosMes
		{
			get
			{
				return this._intAniversariosMes;
			}
			set
			{
				if ((this._intAniversariosMes != value))
				{
					this.OnintAniversariosMesChanging(value);
					this.SendPropertyChanging();
					this._intAniversariosMes = value;
					this.SendPropertyChanged("intAniversariosMes");
					this.OnintAniversariosMesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intDiasDeProfesionesMes", DbType="Int NOT NULL")]
		public int intDiasDeProfesionesMes
		{
			get
			{
				return this._intDiasDeProfesionesMes;
			}
			set
			{
				if ((this._intDiasDeProfesionesMes != value))
				{
					this.OnintDiasDeProfesionesMesChanging(value);
					this.SendPropertyChanging();
					this._intDiasDeProfesionesMes = value;
					this.SendPropertyChanged("intDiasDeProfesionesMes");
					this.OnintDiasDeProfesionesMesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFechasEspecialesMes", DbType="Int NOT NULL")]
		public int intFechasEspecialesMes
		{
			get
			{
				return this._intFechasEspecialesMes;
			}
			set
			{
				if ((this._intFechasEspecialesMes != value))
				{
					this.OnintFechasEspecialesMesChanging(value);
					this.SendPropertyChanging();
					this._intFechasEspecialesMes = value;
					this.SendPropertyChanged("intFechasEspecialesMes");
					this.OnintFechasEspecialesMesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intProspectosSinCompra", DbType="Int NOT NULL")]
		public int intProspectosSinCompra
		{
			get
			{
				return this._intProspectosSinCompra;
			}
			set
			{
				if ((this._intProspectosSinCompra != value))
				{
					this.OnintProspectosSinCompraChanging(value);
					this.SendPropertyChanging();
					this._intProspectosSinCompra = value;
					this.SendPropertyChanged("intProspectosSinCompra");
					this.OnintProspectosSinCompraChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesPlanSinAsistir", DbType="Int NOT NULL")]
		public int intClientesPlanSinAsistir
		{
			get
			{
				return this._intClientesPlanSinAsistir;
			}
			set
			{
				if ((this._intClientesPlanSinAsistir != value))
				{
					this.OnintClientesPlanSinAsistirChanging(value);
					this.SendPropertyChanging();
					this._intClientesPlanSinAsistir = value;
					this.SendPropertyChanged("intClientesPlanSinAsistir");
					this.OnintClientesPlanSinAsistirChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesSinPlanVigente", DbType="Int NOT NULL")]
		public int intClientesSinPlanVigente
		{
			get
			{
				return this._intClientesSinPlanVigente;
			}
			set
			{
				if ((this._intClientesSinPlanVigente != value))
				{
					this.OnintClientesSinPlanVigenteChanging(value);
					this.SendPropertyChanging();
					this._intClientesSinPlanVigente = value;
					this.SendPropertyChanged("intClientesSinPlanVigente");
					this.OnintClientesSinPlanVigenteChanged();
				}
			}
		}
		
		/// <summary>
		/// No setter checks signs, so a negative count is accepted and stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesNuevos", DbType="Int NOT NULL")]
		public int intClientesNuevos
		{
			get
			{
				return this._intClientesNuevos;
			}
			set
			{
				if ((this._intClientesNuevos != value))
				{
					this.OnintClientesNuevosChanging(value);
					this.SendPropertyChanging();
					this._intClientesNuevos = value;
					this.SendPropertyChanged("intClientesNuevos");
					this.OnintClientesNuevosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesRenovados", DbType="Int NOT NULL")]
		public int intClientesRenovados
		{
			get
			{
				return this._intClientesRenovados;
			}
			set
			{
				if ((this._intClientesRenovados != value))
				{
					this.OnintClientesRenovadosChanging(value);
					this.SendPropertyChanging();
					this._intClientesRenovados = value;
					this.SendPropertyChanged("intClientesRenovados");
					this.OnintClientesRenovadosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intClientesContinuos", DbType="Int NOT NULL")]
		public int intClientesContinuos
		{
			get
			{
				return this._intClientesContinuos;
			}
			set
			{
				if ((this._intClientesContinuos != value))
				{
					this.OnintClientesContinuosChanging(value);
					this.SendPropertyChanging();
					this._intClientesContinuos = value;
					this.SendPropertyChanged("intClientesContinuos");
					this.OnintClientesContinuosChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPlanVencerseMes", DbType="Int NOT NULL")]
		public int intPlanVencerseMes
		{
			get
			{
				return this._intPlanVencerseMes;
			}
			set
			{
				if ((this._intPlanVencerseMes != value))
				{
					this.OnintPlanVencerseMesChanging(value);
					this.SendPropertyChanging();
					this._intPlanVencerseMes = value;
					this.SendPropertyChanged("intPlanVencerseMes");
					this.OnintPlanVencerseMesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intMasCliente", DbType="Int NOT NULL")]
		public int intMasCliente
		{
			get
			{
				return this._intMasCliente;
			}
			set
			{
				if ((this._intMasCliente != value))
				{
					this.OnintMasClienteChanging(value);
					this.SendPropertyChanging();
					this._intMasCliente = value;
					this.SendPropertyChanged("intMasCliente");
					this.OnintMasClienteChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(15) NOT NULL with CanBeNull=false, but the setter checks neither length nor
		/// null. A null value or one longer than 15 characters reaches the database unchanged, and
		/// only the database enforces the limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdComercial", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string strIdComercial
		{
			get
			{
				return this._strIdComercial;
			}
			set
			{
				// For strings, != compares content. Assigning an equal string from a different
				// instance raises nothing, while null and the empty string count as different.
				if ((this._strIdComercial != value))
				{
					this.OnstrIdComercialChanging(value);
					this.SendPropertyChanging();
					this._strIdComercial = value;
					this.SendPropertyChanged("strIdComercial");
					this.OnstrIdComercialChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised through SendPropertyChanging just before any column field changes. LINQ to SQL
		/// subscribes to it when it tracks the object.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after each change with the exact property name, which is what UI binding relies
		/// on.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can extend it. It does nothing when no handler is attached,
		/// and always passes the shared empty-name args.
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
				// A new args object on each call carries the specific property name, unlike the
				// shared PropertyChanging args.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
