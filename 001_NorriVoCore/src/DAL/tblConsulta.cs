/*
 * Maps dbo.tblConsulta, a row keyed by a database-generated intPkConsulta, and exposes seventeen
 * one-to-many collections of child rows whose foreign key member matches that key. The constructor
 * gives each EntitySet a pair of callbacks. When a child is added to or removed from a set, the
 * matching callback raises this object's PropertyChanging and then points the child's tblConsulta
 * at this parent or clears it, so both ends of the relation agree. Scalar properties use the same
 * guarded setter as other entities: skip unchanged values, hook, PropertyChanging, store,
 * PropertyChanged, hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConsulta")]
	public partial class tblConsulta : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every tblConsulta and passed to each PropertyChanging raise, whether it comes
		/// from a setter or from a child callback.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Holds 0 on a new object until the insert runs and the identity value is synced back.
		/// </summary>
		private int _intPkConsulta;
		
		/// <summary>
		/// An unset value stays DateTime.MinValue, which is below the SQL Server DateTime range
		/// that starts in 1753.
		/// </summary>
		private System.DateTime _datFechaCita;
		
		private int _intEmpresa;
		
		private int _intFkTipoConsulta;
		
		/// <summary>
		/// Both identification fields are strings mapped to nullable NVarChar(MAX) columns, so null
		/// is a valid stored value for either.
		/// </summary>
		private string _strIdentificacionEmpleado;
		
		private string _strIdentificacionPaciente;
		
		/// <summary>
		/// Each EntitySet field is assigned only in the constructor. The public setters replace a
		/// set's contents through Assign instead of swapping the object, so the callbacks bound at
		/// construction stay in force for the entity's whole life.
		/// </summary>
		private EntitySet<tblMovimientoAntecedentesPersonales> _tblMovimientoAntecedentesPersonales;
		
		private EntitySet<tblExamenFisico> _tblExamenFisico;
		
		private EntitySet<tblMovimientoHoraAlimentacion> _tblMovimientoHoraAlimentacion;
		
		private EntitySet<tblMovimientoDiagnosticos> _tblMovimientoDiagnosticos;
		
		private EntitySet<tblMovimientoPerimetros> _tblMovimientoPerimetros;
		
		private EntitySet<tblMovimientoEvaluacionPorSistemas> _tblMovimientoEvaluacionPorSistemas;
		
		private EntitySet<tblConsultaXGrupoMuscularXRetracciones> _tblConsultaXGrupoMuscularXRetracciones;
		
		private EntitySet<tblMovimientoRiesgoCaderaSuperior> _tblMovimientoRiesgoCaderaSuperior;
		
		private EntitySet<tblMovimientoPliegues> _tblMovimientoPliegues;
		
		private EntitySet<tblMovimientoRiesgoEspalda> _tblMovimientoRiesgoEspalda;
		
		private EntitySet<tblMovimientoMedicamento> _tblMovimientoMedicamento;
		
		private EntitySet<tblConsultaXSegmentosXVistas> _tblConsultaXSegmentosXVistas;
		
		private EntitySet<tblMovimientoAntecedentesDeportivos> _tblMovimientoAntecedentesDeportivos;
		
		private EntitySet<tblMovimientoComplementoNutricional> _tblMovimientoComplementoNutricional;
		
		private EntitySet<tblMovimientoAntecedentesFamiliares> _tblMovimientoAntecedentesFamiliares;
		
		private EntitySet<tblMovimientoAntecedentesOcupacionales> _tblMovimientoAntecedentesOcupacionales;
		
		private EntitySet<tblMovimientoRiesgoCaderaInferior> _tblMovimientoRiesgoCaderaInferior;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks exist only for the six scalar columns. Changes to child collections reach no
    /// hook and are seen only through PropertyChanging.
    /// </summary>
    partial void OnCreated();
    partial void OnintPkConsultaChanging(int value);
    partial void OnintPkConsultaChanged();
    partial void OndatFechaCitaChanging(System.DateTime value);
    partial void OndatFechaCitaChanged();
    partial void OnintEmpresaChanging(int value);
    partial void OnintEmpresaChanged();
    partial void OnintFkTipoConsultaChanging(int value);
    partial void OnintFkTipoConsultaChanged();
    partial void OnstrIdentificacionEmpleadoChanging(string value);
    partial void OnstrIdentificacionEmpleadoChanged();
    partial void OnstrIdentificacionPacienteChanging(string value);
    partial void OnstrIdentificacionPacienteChanged();
    #endregion
		
		/// <summary>
		/// Every set is built with its attach and detach callbacks before OnCreated runs, so a hook
		/// implementation can read or fill the collections without meeting null.
		/// </summary>
		public tblConsulta()
		{
			// The first Action runs for each entity added to the set and the second for each
			// entity removed. Passing methods of this instance ties every collection to this
			// particular parent.
			this._tblMovimientoAntecedentesPersonales = new EntitySet<tblMovimientoAntecedentesPersonales>(new Action<tblMovimientoAntecedentesPersonales>(this.attach_tblMovimientoAntecedentesPersonales), new Action<tblMovimientoAntecedentesPersonales>(this.detach_tblMovimientoAntecedentesPersonales));
			this._tblExamenFisico = new EntitySet<tblExamenFisico>(new Action<tblExamenFisico>(this.attach_tblExamenFisico), new Action<tblExamenFisico>(this.detach_tblExamenFisico));
			this._tblMovimientoHoraAlimentacion = new EntitySet<tblMovimientoHoraAlimentacion>(new Action<tblMovimientoHoraAlimentacion>(this.attach_tblMovimientoHoraAlimentacion), new Action<tblMovimientoHoraAlimentacion>(this.detach_tblMovimientoHoraAlimentacion));
			this._tblMovimientoDiagnosticos = new EntitySet<tblMovimientoDiagnosticos>(new Action<tblMovimientoDiagnosticos>(this.attach_tblMovimientoDiagnosticos), new Action<tblMovimientoDiagnosticos>(this.detach_tblMovimientoDiagnosticos));
			this._tblMovimientoPerimetros = new EntitySet<tblMovimientoPerimetros>(new Action<tblMovimientoPerimetros>(this.attach_tblMovimientoPerimetros), new Action<tblMovimientoPerimetros>(this.detach_tblMovimientoPerimetros));
			this._tblMovimientoEvaluacionPorSistemas = new EntitySet<tblMovimientoEvaluacionPorSistemas>(new Action<tblMovimientoEvaluacionPorSistemas>(this.attach_tblMovimientoEvaluacionPorSistemas), new Action<tblMovimientoEvaluacionPorSistemas>(this.detach_tblMovimientoEvaluacionPorSistemas));
			this._tblConsultaXGrupoMuscularXRetracciones = new EntitySet<tblConsultaXGrupoMuscularXRetracciones>(new Action<tblConsultaXGrupoMuscularXRetracciones>(this.attach_tblConsultaXGrupoMuscularXRetracciones), new Action<tblConsultaXGrupoMuscularXRetracciones>(this.detach_tblConsultaXGrupoMuscularXRetracciones));
			this._tblMovimientoRiesgoCaderaSuperior = new EntitySet<tblMovimientoRiesgoCaderaSuperior>(new Action<tblMovimientoRiesgoCaderaSuperior>(this.attach_tblMovimientoRiesgoCaderaSuperior), new Action<tblMovimientoRiesgoCaderaSuperior>(this.detach_tblMovimientoRiesgoCaderaSuperior));
			this._tblMovimientoPliegues = new EntitySet<tblMovimientoPliegues>(new Action<tblMovimientoPliegues>(this.attach_tblMovimientoPliegues), new Action<tblMovimientoPliegues>(this.detach_tblMovimientoPliegues));
			this._tblMovimientoRiesgoEspalda = new EntitySet<tblMovimientoRiesgoEspalda>(new Action<tblMovimientoRiesgoEspalda>(this.attach_tblMovimientoRiesgoEspalda), new Action<tblMovimientoRiesgoEspalda>(this.detach_tblMovimientoRiesgoEspalda));
			this._tblMovimientoMedicamento = new EntitySet<tblMovimientoMedicamento>(new Action<tblMovimientoMedicamento>(this.attach_tblMovimientoMedicamento), new Action<tblMovimientoMedicamento>(this.detach_tblMovimientoMedicamento));
			this._tblConsultaXSegmentosXVistas = new EntitySet<tblConsultaXSegmentosXVistas>(new Action<tblConsultaXSegmentosXVistas>(this.attach_tblConsultaXSegmentosXVistas), new Action<tblConsultaXSegmentosXVistas>(this.detach_tblConsultaXSegmentosXVistas));
			this._tblMovimientoAntecedentesDeportivos = new EntitySet<tblMovimientoAntecedentesDeportivos>(new Action<tblMovimientoAntecedentesDeportivos>(this.attach_tblMovimientoAntecedentesDeportivos), new Action<tblMovimientoAntecedentesDeportivos>(this.detach_tblMovimientoAntecedentesDeportivos));
			this._tblMovimientoComplementoNutricional = new EntitySet<tblMovimientoComplementoNutricional>(new Action<tblMovimientoComplementoNutricional>(this.attach_tblMovimientoComplementoNutricional), new Action<tblMovimientoComplementoNutricional>(this.detach_tblMovimientoComplementoNutricional));
			this._tblMovimientoAntecedentesFamiliares = new EntitySet<tblMovimientoAntecedentesFamiliares>(new Action<tblMovimientoAntecedentesFamiliares>(this.attach_tblMovimientoAntecedentesFamiliares), new Action<tblMovimientoAntecedentesFamiliares>(this.detach_tblMovimientoAntecedentesFamiliares));
			this._tblMovimientoAntecedentesOcupacionales = new EntitySet<tblMovimientoAntecedentesOcupacionales>(new Action<tblMovimientoAntecedentesOcupacionales>(this.attach_tblMovimientoAntecedentesOcupacionales), new Action<tblMovimientoAntecedentesOcupacionales>(this.detach_tblMovimientoAntecedentesOcupacionales));
			this._tblMovimientoRiesgoCaderaInferior = new EntitySet<tblMovimientoRiesgoCaderaInferior>(new Action<tblMovimientoRiesgoCaderaInferior>(this.attach_tblMovimientoRiesgoCaderaInferior), new Action<tblMovimientoRiesgoCaderaInferior>(this.detach_tblMovimientoRiesgoCaderaInferior));
			// OnCreated also runs when LINQ to SQL materializes a loaded row, because it
			// constructs the object through this constructor.
			OnCreated();
		}
		
		/// <summary>
		/// Database identity key. It is left out of the insert because IsDbGenerated is set, and it
		/// is written back after insert because of AutoSync.OnInsert. Every association below uses
		/// it as ThisKey.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkConsulta", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkConsulta
		{
			get
			{
				return this._intPkConsulta;
			}
			set
			{
				// A repeated assignment of the same number returns here without hooks or events.
				if ((this._intPkConsulta != value))
				{
					this.OnintPkConsultaChanging(value);
					this.SendPropertyChanging();
					this._intPkConsulta = value;
					this.SendPropertyChanged("intPkConsulta");
					this.OnintPkConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCita", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCita
		{
			get
			{
				return this._datFechaCita;
			}
			set
			{
				// DateTime equality compares the full value, including time of day, so the same
				// date at a different time counts as a change.
				if ((this._datFechaCita != value))
				{
					this.OndatFechaCitaChanging(value);
					this.SendPropertyChanging();
					this._datFechaCita = value;
					this.SendPropertyChanged("datFechaCita");
					this.OndatFechaCitaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intEmpresa", DbType="Int NOT NULL")]
		public int intEmpresa
		{
			get
			{
				return this._intEmpresa;
			}
			set
			{
				if ((this._intEmpresa != value))
				{
					this.OnintEmpresaChanging(value);
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
					this.OnintEmpresaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkTipoConsulta", DbType="Int NOT NULL")]
		public int intFkTipoConsulta
		{
			get
			{
				return this._intFkTipoConsulta;
			}
			set
			{
				if ((this._intFkTipoConsulta != value))
				{
					this.OnintFkTipoConsultaChanging(value);
					this.SendPropertyChanging();
					this._intFkTipoConsulta = value;
					this.SendPropertyChanged("intFkTipoConsulta");
					this.OnintFkTipoConsultaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionEmpleado", DbType="NVarChar(MAX)")]
		public string strIdentificacionEmpleado
		{
			get
			{
				return this._strIdentificacionEmpleado;
			}
			set
			{
				// String comparison is by contents. Null and an empty string differ, so switching
				// between them raises both events.
				if ((this._strIdentificacionEmpleado != value))
				{
					this.OnstrIdentificacionEmpleadoChanging(value);
					this.SendPropertyChanging();
					this._strIdentificacionEmpleado = value;
					this.SendPropertyChanged("strIdentificacionEmpleado");
					this.OnstrIdentificacionEmpleadoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strIdentificacionPaciente", DbType="NVarChar(MAX)")]
		public string strIdentificacionPaciente
		{
			get
			{
				return this._strIdentificacionPaciente;
			}
			set
			{
				if ((this._strIdentificacionPaciente != value))
				{
					this.OnstrIdentificacionPacienteChanging(value);
					this.SendPropertyChanging();
					this._strIdentificacionPaciente = value;
					this.SendPropertyChanged("strIdentificacionPaciente");
					this.OnstrIdentificacionPacienteChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey say a child row belongs here when its intFkConsulta equals
		/// intPkConsulta. Once this entity is attached to a DataContext with deferred loading
		/// enabled, the set is filled from the database on first enumeration.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesPersonales", Storage="_tblMovimientoAntecedentesPersonales", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoAntecedentesPersonales> tblMovimientoAntecedentesPersonales
		{
			get
			{
				return this._tblMovimientoAntecedentesPersonales;
			}
			set
			{
				// Assign keeps the same EntitySet and replaces its contents with those of value.
				// Entities that leave the set run the detach callback, and entities that enter it
				// run the attach callback.
				this._tblMovimientoAntecedentesPersonales.Assign(value);
			}
		}
		
		/// <summary>
		/// Same key pairing as the other associations: intPkConsulta here against intFkConsulta on
		/// each tblExamenFisico row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblExamenFisico", Storage="_tblExamenFisico", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblExamenFisico> tblExamenFisico
		{
			get
			{
				return this._tblExamenFisico;
			}
			set
			{
				this._tblExamenFisico.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoHoraAlimentacion", Storage="_tblMovimientoHoraAlimentacion", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoHoraAlimentacion> tblMovimientoHoraAlimentacion
		{
			get
			{
				return this._tblMovimientoHoraAlimentacion;
			}
			set
			{
				this._tblMovimientoHoraAlimentacion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoDiagnosticos", Storage="_tblMovimientoDiagnosticos", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoDiagnosticos> tblMovimientoDiagnosticos
		{
			get
			{
				return this._tblMovimientoDiagnosticos;
			}
			set
			{
				this._tblMovimientoDiagnosticos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoPerimetros", Storage="_tblMovimientoPerimetros", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoPerimetros> tblMovimientoPerimetros
		{
			get
			{
				return this._tblMovimientoPerimetros;
			}
			set
			{
				this._tblMovimientoPerimetros.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoEvaluacionPorSistemas", Storage="_tblMovimientoEvaluacionPorSistemas", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoEvaluacionPorSistemas> tblMovimientoEvaluacionPorSistemas
		{
			get
			{
				return this._tblMovimientoEvaluacionPorSistemas;
			}
			set
			{
				this._tblMovimientoEvaluacionPorSistemas.Assign(value);
			}
		}
		
		/// <summary>
		/// This association and tblConsultaXSegmentosXVistas name the child key intFKConsulta with
		/// a capital K, unlike the rest. OtherKey must match the child member's name exactly as
		/// written, so renaming either side breaks the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblConsultaXGrupoMuscularXRetracciones", Storage="_tblConsultaXGrupoMuscularXRetracciones", ThisKey="intPkConsulta", OtherKey="intFKConsulta")]
		public EntitySet<tblConsultaXGrupoMuscularXRetracciones> tblConsultaXGrupoMuscularXRetracciones
		{
			get
			{
				return this._tblConsultaXGrupoMuscularXRetracciones;
			}
			set
			{
				this._tblConsultaXGrupoMuscularXRetracciones.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoRiesgoCaderaSuperior", Storage="_tblMovimientoRiesgoCaderaSuperior", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoRiesgoCaderaSuperior> tblMovimientoRiesgoCaderaSuperior
		{
			get
			{
				return this._tblMovimientoRiesgoCaderaSuperior;
			}
			set
			{
				this._tblMovimientoRiesgoCaderaSuperior.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoPliegues", Storage="_tblMovimientoPliegues", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoPliegues> tblMovimientoPliegues
		{
			get
			{
				return this._tblMovimientoPliegues;
			}
			set
			{
				this._tblMovimientoPliegues.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoRiesgoEspalda", Storage="_tblMovimientoRiesgoEspalda", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoRiesgoEspalda> tblMovimientoRiesgoEspalda
		{
			get
			{
				return this._tblMovimientoRiesgoEspalda;
			}
			set
			{
				this._tblMovimientoRiesgoEspalda.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoMedicamento", Storage="_tblMovimientoMedicamento", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoMedicamento> tblMovimientoMedicamento
		{
			get
			{
				return this._tblMovimientoMedicamento;
			}
			set
			{
				this._tblMovimientoMedicamento.Assign(value);
			}
		}
		
		/// <summary>
		/// Also keyed on intFKConsulta rather than intFkConsulta, matching the member name on
		/// tblConsultaXSegmentosXVistas.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblConsultaXSegmentosXVistas", Storage="_tblConsultaXSegmentosXVistas", ThisKey="intPkConsulta", OtherKey="intFKConsulta")]
		public EntitySet<tblConsultaXSegmentosXVistas> tblConsultaXSegmentosXVistas
		{
			get
			{
				return this._tblConsultaXSegmentosXVistas;
			}
			set
			{
				this._tblConsultaXSegmentosXVistas.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesDeportivos", Storage="_tblMovimientoAntecedentesDeportivos", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoAntecedentesDeportivos> tblMovimientoAntecedentesDeportivos
		{
			get
			{
				return this._tblMovimientoAntecedentesDeportivos;
			}
			set
			{
				this._tblMovimientoAntecedentesDeportivos.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoComplementoNutricional", Storage="_tblMovimientoComplementoNutricional", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoComplementoNutricional> tblMovimientoComplementoNutricional
		{
			get
			{
				return this._tblMovimientoComplementoNutricional;
			}
			set
			{
				this._tblMovimientoComplementoNutricional.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesFamiliares", Storage="_tblMovimientoAntecedentesFamiliares", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoAntecedentesFamiliares> tblMovimientoAntecedentesFamiliares
		{
			get
			{
				return this._tblMovimientoAntecedentesFamiliares;
			}
			set
			{
				this._tblMovimientoAntecedentesFamiliares.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoAntecedentesOcupacionales", Storage="_tblMovimientoAntecedentesOcupacionales", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoAntecedentesOcupacionales> tblMovimientoAntecedentesOcupacionales
		{
			get
			{
				return this._tblMovimientoAntecedentesOcupacionales;
			}
			set
			{
				this._tblMovimientoAntecedentesOcupacionales.Assign(value);
			}
		}
		
		/// <summary>
		/// The last of the seventeen collections. Like the others, its setter goes through Assign,
		/// so attach and detach still fire.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConsulta_tblMovimientoRiesgoCaderaInferior", Storage="_tblMovimientoRiesgoCaderaInferior", ThisKey="intPkConsulta", OtherKey="intFkConsulta")]
		public EntitySet<tblMovimientoRiesgoCaderaInferior> tblMovimientoRiesgoCaderaInferior
		{
			get
			{
				return this._tblMovimientoRiesgoCaderaInferior;
			}
			set
			{
				this._tblMovimientoRiesgoCaderaInferior.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called by every scalar setter and by every attach and detach callback. A listening
		/// DataContext is therefore told before either a column or a child collection changes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Only the scalar setters call this. Adding or removing children raises PropertyChanging
		/// on this object but never PropertyChanged.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs for each entity added to tblMovimientoAntecedentesPersonales, including additions
		/// made through Assign. It signals this parent as changing first, then sets the child's
		/// tblConsulta to this, so the child's side of the relation names the same parent.
		/// </summary>
		private void attach_tblMovimientoAntecedentesPersonales(tblMovimientoAntecedentesPersonales entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		/// <summary>
		/// Mirror of the attach callback: after removal from the set, the child's tblConsulta is
		/// set to null so it no longer points at this parent.
		/// </summary>
		private void detach_tblMovimientoAntecedentesPersonales(tblMovimientoAntecedentesPersonales entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Same attach order for tblExamenFisico children: notify first, then link the child to
		/// this parent.
		/// </summary>
		private void attach_tblExamenFisico(tblExamenFisico entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		/// <summary>
		/// Removing an examination row from the set clears its tblConsulta reference.
		/// </summary>
		private void detach_tblExamenFisico(tblExamenFisico entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		private void attach_tblMovimientoHoraAlimentacion(tblMovimientoHoraAlimentacion entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoHoraAlimentacion(tblMovimientoHoraAlimentacion entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Diagnosis children follow the same rule: PropertyChanging on the parent comes before the
		/// back-reference is written.
		/// </summary>
		private void attach_tblMovimientoDiagnosticos(tblMovimientoDiagnosticos entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoDiagnosticos(tblMovimientoDiagnosticos entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Links each tblMovimientoPerimetros child added to the set back to this parent after
		/// notifying listeners.
		/// </summary>
		private void attach_tblMovimientoPerimetros(tblMovimientoPerimetros entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoPerimetros(tblMovimientoPerimetros entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		private void attach_tblMovimientoEvaluacionPorSistemas(tblMovimientoEvaluacionPorSistemas entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoEvaluacionPorSistemas(tblMovimientoEvaluacionPorSistemas entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// This child type is keyed on intFKConsulta, but the callback only sets tblConsulta,
		/// exactly as for the other types.
		/// </summary>
		private void attach_tblConsultaXGrupoMuscularXRetracciones(tblConsultaXGrupoMuscularXRetracciones entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblConsultaXGrupoMuscularXRetracciones(tblConsultaXGrupoMuscularXRetracciones entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Attach for upper-hip risk rows: notify, then point the child at this consultation.
		/// </summary>
		private void attach_tblMovimientoRiesgoCaderaSuperior(tblMovimientoRiesgoCaderaSuperior entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoRiesgoCaderaSuperior(tblMovimientoRiesgoCaderaSuperior entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		private void attach_tblMovimientoPliegues(tblMovimientoPliegues entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoPliegues(tblMovimientoPliegues entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Attach for back-risk rows follows the same two-step order.
		/// </summary>
		private void attach_tblMovimientoRiesgoEspalda(tblMovimientoRiesgoEspalda entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoRiesgoEspalda(tblMovimientoRiesgoEspalda entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Medication children added to the set are linked back to this parent after the changing
		/// notification.
		/// </summary>
		private void attach_tblMovimientoMedicamento(tblMovimientoMedicamento entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoMedicamento(tblMovimientoMedicamento entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Also keyed on intFKConsulta. The attach order is unchanged: notify, then set tblConsulta
		/// to this.
		/// </summary>
		private void attach_tblConsultaXSegmentosXVistas(tblConsultaXSegmentosXVistas entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblConsultaXSegmentosXVistas(tblConsultaXSegmentosXVistas entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Attach for sports-history rows: notify, then link.
		/// </summary>
		private void attach_tblMovimientoAntecedentesDeportivos(tblMovimientoAntecedentesDeportivos entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoAntecedentesDeportivos(tblMovimientoAntecedentesDeportivos entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Adding a nutritional-supplement row signals the parent and then sets the child's
		/// tblConsulta.
		/// </summary>
		private void attach_tblMovimientoComplementoNutricional(tblMovimientoComplementoNutricional entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoComplementoNutricional(tblMovimientoComplementoNutricional entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Same pattern for family-history rows, so every one of the seventeen sets keeps both
		/// sides of its relation in step.
		/// </summary>
		private void attach_tblMovimientoAntecedentesFamiliares(tblMovimientoAntecedentesFamiliares entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoAntecedentesFamiliares(tblMovimientoAntecedentesFamiliares entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Attach for occupational-history rows: notify, then link.
		/// </summary>
		private void attach_tblMovimientoAntecedentesOcupacionales(tblMovimientoAntecedentesOcupacionales entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		private void detach_tblMovimientoAntecedentesOcupacionales(tblMovimientoAntecedentesOcupacionales entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
		
		/// <summary>
		/// Attach for lower-hip risk rows, the last of the seventeen callback pairs wired up in the
		/// constructor.
		/// </summary>
		private void attach_tblMovimientoRiesgoCaderaInferior(tblMovimientoRiesgoCaderaInferior entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = this;
		}
		
		/// <summary>
		/// Clearing tblConsulta to null is the final step of removal. Whether the database row is
		/// deleted or kept depends on how the child is handled when changes are submitted.
		/// </summary>
		private void detach_tblMovimientoRiesgoCaderaInferior(tblMovimientoRiesgoCaderaInferior entity)
		{
			this.SendPropertyChanging();
			entity.tblConsulta = null;
		}
	}
}
