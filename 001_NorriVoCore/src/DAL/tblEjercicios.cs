/*
 * Maps the dbo.tblEjercicios table as a LINQ to SQL entity whose column properties raise
 * PropertyChanging before and PropertyChanged after each real change, so a DataContext can track
 * edits. Four EntitySet child collections are built with attach/detach callbacks that point each
 * added child back at this entity or clear that link on removal. Three EntityRef parents (image,
 * machine, video) have setters that keep the matching nullable foreign-key field and the parent's
 * tblEjercicios collection in step. Once a parent reference has been loaded or assigned, the
 * scalar foreign-key setter for that parent throws, so the two views of the link cannot disagree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
namespace NorriVo.Core.DAL
{
    /// <summary>
    /// Ties the class to dbo.tblEjercicios; each mapped property below names its backing field
    /// through Storage, so LINQ to SQL reads and writes those fields directly when materializing
    /// rows.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblEjercicios")]
	public class tblEjercicios : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed for every change, so
		/// PropertyChanging handlers learn only that this entity is about to change, not which
		/// member, and no allocation happens per set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intPkEjercicio;
		
		/// <summary>
		/// Plain nullable column with no association in this class, so unlike the three foreign
		/// keys below its setter has no loaded-reference guard.
		/// </summary>
		private System.Nullable<int> _intFkGrupoMuscular;
		
		private string _strDescripcion;
		
		private int _intEmpresa;

		private bool _bitActivo;

		private string _strUsuarioCreacion;
		
		/// <summary>
		/// Non-nullable DateTime; if never set it stays DateTime.MinValue, which lies outside the
		/// SQL Server datetime range, so it must be given a value before insert.
		/// </summary>
		private System.DateTime _datFechaCreacion;
		
		private string _strUsuarioModificacion;
		
		private System.Nullable<System.DateTime> _datFechaModificacion;
		
		/// <summary>
		/// Each of these three nullable fields is written both by its own property and directly by
		/// the matching EntityRef setter, which bypasses the property guard.
		/// </summary>
		private System.Nullable<int> _intFKMaquina;
		
		private System.Nullable<int> _intFKVideoEjercicio;
		
		private System.Nullable<int> _intFKImagenEjercicio;
		
		private string _strTipoEjercicio;
		
		private string _strObservacion;
		
		private string _strUbicacionGim;
		
		private string _strTips;

		private System.Nullable<int> _intTipoMedicion;
		
		/// <summary>
		/// Child collections whose rows carry this exercise's key; filled lazily or by Add, with
		/// the constructor's callbacks keeping each child's reference in sync.
		/// </summary>
		private EntitySet<tblEjerciciosContraindicados> _tblEjerciciosContraindicados;
		
		private EntitySet<tblEjerciciosRecomendados> _tblEjerciciosRecomendados;
		
		private EntitySet<tblRutinaEjercicio> _tblRutinaEjercicio;
		
		private EntitySet<tblRutinaEjercicioCliente> _tblRutinaEjercicioCliente;
		
		/// <summary>
		/// Parent references; a default EntityRef has neither loaded nor assigned a value, which is
		/// what lets the scalar foreign-key setters run.
		/// </summary>
		private EntityRef<tblImagenEjercicio> _tblImagenEjercicio;
		
		private EntityRef<tblMaquinas> _tblMaquinas;
		
		private EntityRef<tblVideosEjercicios> _tblVideosEjercicios;

		/// <summary>
		/// Wires each EntitySet to its attach/detach pair so Add and Remove fix up the child side;
		/// the EntityRefs start unset, so intFKMaquina and the other keys can be assigned freely
		/// until a reference is read or set.
		/// </summary>
		public tblEjercicios()
		{
			this._tblEjerciciosContraindicados = new EntitySet<tblEjerciciosContraindicados>(new Action<tblEjerciciosContraindicados>(this.attach_tblEjerciciosContraindicados), new Action<tblEjerciciosContraindicados>(this.detach_tblEjerciciosContraindicados));
			this._tblEjerciciosRecomendados = new EntitySet<tblEjerciciosRecomendados>(new Action<tblEjerciciosRecomendados>(this.attach_tblEjerciciosRecomendados), new Action<tblEjerciciosRecomendados>(this.detach_tblEjerciciosRecomendados));
			this._tblRutinaEjercicio = new EntitySet<tblRutinaEjercicio>(new Action<tblRutinaEjercicio>(this.attach_tblRutinaEjercicio), new Action<tblRutinaEjercicio>(this.detach_tblRutinaEjercicio));
			this._tblRutinaEjercicioCliente = new EntitySet<tblRutinaEjercicioCliente>(new Action<tblRutinaEjercicioCliente>(this.attach_tblRutinaEjercicioCliente), new Action<tblRutinaEjercicioCliente>(this.detach_tblRutinaEjercicioCliente));
			this._tblImagenEjercicio = default(EntityRef<tblImagenEjercicio>);
			this._tblMaquinas = default(EntityRef<tblMaquinas>);
			this._tblVideosEjercicios = default(EntityRef<tblVideosEjercicios>);
		}
		
		/// <summary>
		/// Identity key: the database generates it and AutoSync.OnInsert copies it back after
		/// insert, so a new entity reads 0 here until SubmitChanges runs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intPkEjercicio", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int intPkEjercicio
		{
			get
			{
				return this._intPkEjercicio;
			}
			set
			{
				// Equal values skip both notifications, so reassigning the same key marks nothing
				// as changed; Changing fires before the write so the tracker can capture the
				// original value.
				if ((this._intPkEjercicio != value))
				{
					this.SendPropertyChanging();
					this._intPkEjercicio = value;
					this.SendPropertyChanged("intPkEjercicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFkGrupoMuscular", DbType="Int")]
		public System.Nullable<int> intFkGrupoMuscular
		{
			get
			{
				return this._intFkGrupoMuscular;
			}
			set
			{
				if ((this._intFkGrupoMuscular != value))
				{
					this.SendPropertyChanging();
					this._intFkGrupoMuscular = value;
					this.SendPropertyChanged("intFkGrupoMuscular");
				}
			}
		}
		
		/// <summary>
		/// The setter accepts null; CanBeNull=false and NOT NULL only describe the column, which
		/// holds up to 200 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strDescripcion", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string strDescripcion
		{
			get
			{
				return this._strDescripcion;
			}
			set
			{
				// String != compares contents, so an equal but distinct string instance raises no
				// events.
				if ((this._strDescripcion != value))
				{
					this.SendPropertyChanging();
					this._strDescripcion = value;
					this.SendPropertyChanged("strDescripcion");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable int, so an entity never given a value is saved with 0.
		/// </summary>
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
					this.SendPropertyChanging();
					this._intEmpresa = value;
					this.SendPropertyChanged("intEmpresa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bitActivo", DbType="Bit NOT NULL")]
		public bool bitActivo
		{
			get
			{
				return this._bitActivo;
			}
			set
			{
				if ((this._bitActivo != value))
				{
					this.SendPropertyChanging();
					this._bitActivo = value;
					this.SendPropertyChanged("bitActivo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioCreacion", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string strUsuarioCreacion
		{
			get
			{
				return this._strUsuarioCreacion;
			}
			set
			{
				if ((this._strUsuarioCreacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioCreacion = value;
					this.SendPropertyChanged("strUsuarioCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaCreacion", DbType="DateTime NOT NULL")]
		public System.DateTime datFechaCreacion
		{
			get
			{
				return this._datFechaCreacion;
			}
			set
			{
				if ((this._datFechaCreacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaCreacion = value;
					this.SendPropertyChanged("datFechaCreacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUsuarioModificacion", DbType="NVarChar(50)")]
		public string strUsuarioModificacion
		{
			get
			{
				return this._strUsuarioModificacion;
			}
			set
			{
				if ((this._strUsuarioModificacion != value))
				{
					this.SendPropertyChanging();
					this._strUsuarioModificacion = value;
					this.SendPropertyChanged("strUsuarioModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datFechaModificacion", DbType="DateTime")]
		public System.Nullable<System.DateTime> datFechaModificacion
		{
			get
			{
				return this._datFechaModificacion;
			}
			set
			{
				if ((this._datFechaModificacion != value))
				{
					this.SendPropertyChanging();
					this._datFechaModificacion = value;
					this.SendPropertyChanged("datFechaModificacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKMaquina", DbType="Int")]
		public System.Nullable<int> intFKMaquina
		{
			get
			{
				return this._intFKMaquina;
			}
			set
			{
				if ((this._intFKMaquina != value))
				{
					// Blocks changing the key once tblMaquinas has been loaded or assigned; for
					// example, reading ex.tblMaquinas and then setting ex.intFKMaquina = 5 throws
					// ForeignKeyReferenceAlreadyHasValueException, so the link must be changed
					// through the tblMaquinas property instead.
					if (this._tblMaquinas.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFKMaquina = value;
					this.SendPropertyChanged("intFKMaquina");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKVideoEjercicio", DbType="Int")]
		public System.Nullable<int> intFKVideoEjercicio
		{
			get
			{
				return this._intFKVideoEjercicio;
			}
			set
			{
				if ((this._intFKVideoEjercicio != value))
				{
					// Same guard as for the machine key: after tblVideosEjercicios is read or
					// assigned, the link changes only through that reference.
					if (this._tblVideosEjercicios.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFKVideoEjercicio = value;
					this.SendPropertyChanged("intFKVideoEjercicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intFKImagenEjercicio", DbType="Int")]
		public System.Nullable<int> intFKImagenEjercicio
		{
			get
			{
				return this._intFKImagenEjercicio;
			}
			set
			{
				if ((this._intFKImagenEjercicio != value))
				{
					// Same guard for the image key, tied to whether tblImagenEjercicio has been
					// loaded or assigned.
					if (this._tblImagenEjercicio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._intFKImagenEjercicio = value;
					this.SendPropertyChanged("intFKImagenEjercicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTipoEjercicio", DbType="NVarChar(50)")]
		public string strTipoEjercicio
		{
			get
			{
				return this._strTipoEjercicio;
			}
			set
			{
				if ((this._strTipoEjercicio != value))
				{
					this.SendPropertyChanging();
					this._strTipoEjercicio = value;
					this.SendPropertyChanged("strTipoEjercicio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strObservacion", DbType="NVarChar(MAX)")]
		public string strObservacion
		{
			get
			{
				return this._strObservacion;
			}
			set
			{
				if ((this._strObservacion != value))
				{
					this.SendPropertyChanging();
					this._strObservacion = value;
					this.SendPropertyChanged("strObservacion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strUbicacionGim", DbType="NVarChar(100)")]
		public string strUbicacionGim
		{
			get
			{
				return this._strUbicacionGim;
			}
			set
			{
				if ((this._strUbicacionGim != value))
				{
					this.SendPropertyChanging();
					this._strUbicacionGim = value;
					this.SendPropertyChanged("strUbicacionGim");
				}
			}
		}
		
		/// <summary>
		/// VarChar rather than NVarChar, so the column is non-Unicode and characters outside the
		/// database code page may not round-trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_strTips", DbType="VarChar(MAX)")]
		public string strTips
		{
			get
			{
				return this._strTips;
			}
			set
			{
				if ((this._strTips != value))
				{
					this.SendPropertyChanging();
					this._strTips = value;
					this.SendPropertyChanged("strTips");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTipoMedicion", DbType="Int")]
		public System.Nullable<int> intTipoMedicion
		{
			get
			{
				return this._intTipoMedicion;
			}
			set
			{
				if ((this._intTipoMedicion != value))
				{
					this.SendPropertyChanging();
					this._intTipoMedicion = value;
					this.SendPropertyChanged("intTipoMedicion");
				}
			}
		}
		
		/// <summary>
		/// Children whose intFkEjercicio equals this intPkEjercicio; the setter calls Assign, which
		/// replaces the set's contents and runs the detach and attach callbacks for removed and
		/// added items.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblEjerciciosContraindicados", Storage="_tblEjerciciosContraindicados", ThisKey="intPkEjercicio", OtherKey="intFkEjercicio")]
		public EntitySet<tblEjerciciosContraindicados> tblEjerciciosContraindicados
		{
			get
			{
				return this._tblEjerciciosContraindicados;
			}
			set
			{
				this._tblEjerciciosContraindicados.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblEjerciciosRecomendados", Storage="_tblEjerciciosRecomendados", ThisKey="intPkEjercicio", OtherKey="intFkEjercicio")]
		public EntitySet<tblEjerciciosRecomendados> tblEjerciciosRecomendados
		{
			get
			{
				return this._tblEjerciciosRecomendados;
			}
			set
			{
				this._tblEjerciciosRecomendados.Assign(value);
			}
		}
		
		/// <summary>
		/// OtherKey here is intFKEjercicio, with different casing from the two associations above;
		/// it must match the child's member name exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblRutinaEjercicio", Storage="_tblRutinaEjercicio", ThisKey="intPkEjercicio", OtherKey="intFKEjercicio")]
		public EntitySet<tblRutinaEjercicio> tblRutinaEjercicio
		{
			get
			{
				return this._tblRutinaEjercicio;
			}
			set
			{
				this._tblRutinaEjercicio.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblEjercicios_tblRutinaEjercicioCliente", Storage="_tblRutinaEjercicioCliente", ThisKey="intPkEjercicio", OtherKey="intFKEjercicio")]
		public EntitySet<tblRutinaEjercicioCliente> tblRutinaEjercicioCliente
		{
			get
			{
				return this._tblRutinaEjercicioCliente;
			}
			set
			{
				this._tblRutinaEjercicioCliente.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey marks this side as holding the key: intFKImagenEjercicio points at the
		/// image's intPKImagenEjercicio.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblImagenEjercicio_tblEjercicios", Storage="_tblImagenEjercicio", ThisKey="intFKImagenEjercicio", OtherKey="intPKImagenEjercicio", IsForeignKey=true)]
		public tblImagenEjercicio tblImagenEjercicio
		{
			get
			{
				return this._tblImagenEjercicio.Entity;
			}
			set
			{
				tblImagenEjercicio previousValue = this._tblImagenEjercicio.Entity;
				// The second test lets the body run even when the value is unchanged if nothing
				// was loaded or assigned yet, so assigning null to an unloaded reference still
				// marks it assigned and locks the scalar key.
				if (((previousValue != value) 
							|| (this._tblImagenEjercicio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Entity is cleared before removing this from the old parent's collection, so
					// if that removal calls back into this setter the guard sees no change and
					// stops instead of recursing.
					if ((previousValue != null))
					{
						this._tblImagenEjercicio.Entity = null;
						previousValue.tblEjercicios.Remove(this);
					}
					this._tblImagenEjercicio.Entity = value;
					if ((value != null))
					{
						// Joining the new parent's collection and copying its key keep both sides
						// consistent; for example, a machine whose intPKMaquina is 7 leaves
						// _intFKMaquina at 7.
						value.tblEjercicios.Add(this);
						// The field is written directly because the intFKImagenEjercicio property
						// would now throw, the reference having just been assigned.
						this._intFKImagenEjercicio = value.intPKImagenEjercicio;
					}
					else
					{
						// A null parent also clears the stored key, so the row is saved with no
						// image.
						this._intFKImagenEjercicio = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblImagenEjercicio");
				}
			}
		}
		
		/// <summary>
		/// Machine parent; the setter follows the same detach, attach and key-copy sequence as the
		/// image reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblMaquinas_tblEjercicios", Storage="_tblMaquinas", ThisKey="intFKMaquina", OtherKey="intPKMaquina", IsForeignKey=true)]
		public tblMaquinas tblMaquinas
		{
			get
			{
				return this._tblMaquinas.Entity;
			}
			set
			{
				tblMaquinas previousValue = this._tblMaquinas.Entity;
				if (((previousValue != value) 
							|| (this._tblMaquinas.HasLoadedOrAssignedValue == false)))
				{
					// Raised before any state moves so the tracker records the entity as changing
					// ahead of both the reference and key updates.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblMaquinas.Entity = null;
						previousValue.tblEjercicios.Remove(this);
					}
					this._tblMaquinas.Entity = value;
					if ((value != null))
					{
						value.tblEjercicios.Add(this);
						this._intFKMaquina = value.intPKMaquina;
					}
					else
					{
						this._intFKMaquina = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblMaquinas");
				}
			}
		}
		
		/// <summary>
		/// Video parent: assigning it sets or clears intFKVideoEjercicio and moves this entity
		/// between the videos' tblEjercicios collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblVideosEjercicios_tblEjercicios", Storage="_tblVideosEjercicios", ThisKey="intFKVideoEjercicio", OtherKey="intPKVideoEjercicio", IsForeignKey=true)]
		public tblVideosEjercicios tblVideosEjercicios
		{
			get
			{
				return this._tblVideosEjercicios.Entity;
			}
			set
			{
				tblVideosEjercicios previousValue = this._tblVideosEjercicios.Entity;
				if (((previousValue != value) 
							|| (this._tblVideosEjercicios.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._tblVideosEjercicios.Entity = null;
						previousValue.tblEjercicios.Remove(this);
					}
					this._tblVideosEjercicios.Entity = value;
					if ((value != null))
					{
						value.tblEjercicios.Add(this);
						this._intFKVideoEjercicio = value.intPKVideoEjercicio;
					}
					else
					{
						this._intFKVideoEjercicio = default(Nullable<int>);
					}
					this.SendPropertyChanged("tblVideosEjercicios");
				}
			}
		}
		
		/// <summary>
		/// Subscribed to by the DataContext change tracker as well as by any UI binding.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can intercept notifications; every property setter and every
		/// attach/detach callback goes through here.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each call allocates new args carrying the member name, so
		/// handlers see which property or reference changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs when a row is added to tblEjerciciosContraindicados; raising Changing on this
		/// entity first, then pointing the child's tblEjercicios at this, keeps both ends of the
		/// association aligned.
		/// </summary>
		private void attach_tblEjerciciosContraindicados(tblEjerciciosContraindicados entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = this;
		}
		
		/// <summary>
		/// Runs when a row is removed; clearing the child's reference detaches it from this
		/// exercise.
		/// </summary>
		private void detach_tblEjerciciosContraindicados(tblEjerciciosContraindicados entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = null;
		}
		
		/// <summary>
		/// Same attach pattern for recommended exercises.
		/// </summary>
		private void attach_tblEjerciciosRecomendados(tblEjerciciosRecomendados entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = this;
		}
		
		/// <summary>
		/// Clears the recommended child's back-reference on removal.
		/// </summary>
		private void detach_tblEjerciciosRecomendados(tblEjerciciosRecomendados entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = null;
		}
		
		/// <summary>
		/// Routine entries added here get their tblEjercicios reference set to this exercise.
		/// </summary>
		private void attach_tblRutinaEjercicio(tblRutinaEjercicio entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = this;
		}
		
		/// <summary>
		/// Removal clears the routine entry's reference to this exercise.
		/// </summary>
		private void detach_tblRutinaEjercicio(tblRutinaEjercicio entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = null;
		}
		
		/// <summary>
		/// Attach callback for the client routine collection, pointing each added child at this
		/// entity.
		/// </summary>
		private void attach_tblRutinaEjercicioCliente(tblRutinaEjercicioCliente entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = this;
		}

		/// <summary>
		/// Detach callback for client routine entries, clearing each removed child's reference.
		/// </summary>
		private void detach_tblRutinaEjercicioCliente(tblRutinaEjercicioCliente entity)
		{
			this.SendPropertyChanging();
			entity.tblEjercicios = null;
		}
	}

    
}
#pragma warning restore 1591
