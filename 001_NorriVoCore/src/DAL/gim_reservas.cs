/*
 * Maps rows of the dbo.gim_reservas table to objects for LINQ to SQL, one property per column,
 * each backed by the private field named in its Column Storage setting. Every setter follows the
 * same pattern: compare the incoming value with the stored one, return if they are equal,
 * otherwise raise PropertyChanging, write the field, then raise PropertyChanged with the property
 * name. A change tracker can subscribe to these events to learn which entities were edited before
 * changes are submitted. The primary key is the pair cdreserva and cdgimnasio, where cdreserva is
 * generated by the database. No value is validated here; column lengths and NOT NULL rules are
 * only checked by the database when a write reaches it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
  /// <summary>
  /// The Table attribute binds this class to dbo.gim_reservas, so LINQ to SQL can query and persist
  /// instances through a data context's table for this type.
  /// </summary>
  [Table(Name = "dbo.gim_reservas")]
  public class gim_reservas : INotifyPropertyChanging, INotifyPropertyChanged
  {
    /// <summary>
    /// A single shared instance with an empty property name is sent on every PropertyChanging call,
    /// so a listener cannot tell from these arguments which property is about to change. Only
    /// PropertyChanged carries the name.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    /// <summary>
    /// Because each Column names its field as Storage, LINQ to SQL writes these fields directly
    /// when it loads rows, bypassing the setters. Loading a row therefore raises no change events.
    /// </summary>
    private int _cdreserva;
    private string _IdentificacionCliente;
    private int? _cdplusu;
    private int _cdclase;
    private int _cdgimnasio;
    private int _cdhorario_clase;
    private DateTime _fecha_clase;
    private string _intensidad;
    private string _estado;
    private int _tiq_utilizados;
    private int _tiq_vigentes_al_reservar;
    private int _megas_utilizadas;
    private int _megas_vigentes_al_reservar;
    private DateTime _fecha_ultima_reserva;
    private string _observaciones_cancela;
    private int _cdultima_reserva;
    private DateTime _fecha_maxima_cancelacion;
    private string _descripcion_plan;
    private string _tipo_plan;
    private DateTime _fecha_vigencia_plan;
    private string _dias_disponibles_plan;
    private int _res_modificado;
    private string _ubi_reserva;
    private int? _fksalon;
    private string _observaciones_asistencia;
    private int? _dias_gracia;
    private DateTime? _fecha_vencimiento;
    private int? _estadoImpreso;
    private int? _cdsucursal;
    private string _bits_replica;
    private string _tipo_Corte_Fact;
    private double? _CodigodeCarga;
    private DateTime? _FechaCreacion;
    private string _strTipoAnuladorReserva;
    private string _strIdentificacionAnuladorReserva;
    private DateTime? _dtFechaAnulacionReserva;

    /// <summary>
    /// LINQ to SQL needs a parameterless constructor to build entities from query results. A new
    /// instance starts with null strings, zero integers, DateTime.MinValue dates and null nullable
    /// fields, so callers must set every NOT NULL column before inserting.
    /// </summary>
    public gim_reservas()
    {
    }

    /// <summary>
    /// IsDbGenerated keeps this value out of INSERT statements, and AutoSync.OnInsert reads the
    /// identity the database assigned back into the field after the insert. Together with
    /// cdgimnasio it forms the key used to identify the row in updates and deletes.
    /// </summary>
    [Column(Storage = "_cdreserva", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
    public int cdreserva
    {
      get
      {
        return this._cdreserva;
      }
      set
      {
        // The equality check means assigning the current value again raises no events, so the
        // entity is not reported as changed.
        if (this._cdreserva == value)
          return;
        // PropertyChanging must fire before the field is overwritten so a listener can still read
        // the old state. PropertyChanged fires only after the new value is stored.
        this.SendPropertyChanging();
        this._cdreserva = value;
        this.SendPropertyChanged("cdreserva");
      }
    }

    /// <summary>
    /// CanBeNull = false together with VarChar(15) NOT NULL declares that a client identification
    /// is required and holds at most 15 characters. Nothing here trims or checks the length.
    /// </summary>
    [Column(Storage = "_IdentificacionCliente", DbType = "VarChar(15) NOT NULL", CanBeNull = false)]
    public string IdentificacionCliente
    {
      get
      {
        return this._IdentificacionCliente;
      }
      set
      {
        // The string != operator compares by value. Null to null counts as no change, but null to
        // an empty string counts as a change and raises both events.
        if (!(this._IdentificacionCliente != value))
          return;
        this.SendPropertyChanging();
        this._IdentificacionCliente = value;
        this.SendPropertyChanged("IdentificacionCliente");
      }
    }

    [Column(Storage = "_cdplusu", DbType = "Int")]
    public int? cdplusu
    {
      get
      {
        return this._cdplusu;
      }
      set
      {
        int? cdplusu1 = this._cdplusu;
        int? nullable = value;
        // The setter returns early only when both underlying values and both HasValue flags match.
        // For example, going from old null to new 0 gives GetValueOrDefault 0 and 0, but the
        // HasValue flags differ, so the expression yields 1 and the change proceeds. Going from 5
        // to 5 yields 0 and returns. This same test is repeated in the other int? setters.
        if ((cdplusu1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (cdplusu1.HasValue != nullable.HasValue ? 1 : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._cdplusu = value;
        this.SendPropertyChanged("cdplusu");
      }
    }

    [Column(Storage = "_cdclase", DbType = "Int NOT NULL")]
    public int cdclase
    {
      get
      {
        return this._cdclase;
      }
      set
      {
        if (this._cdclase == value)
          return;
        this.SendPropertyChanging();
        this._cdclase = value;
        this.SendPropertyChanged("cdclase");
      }
    }

    /// <summary>
    /// cdgimnasio is part of the primary key but is not generated by the database, so it must be
    /// set before the row is inserted. Unlike cdreserva, it is written by the caller.
    /// </summary>
    [Column(Storage = "_cdgimnasio", DbType = "Int NOT NULL", IsPrimaryKey = true)]
    public int cdgimnasio
    {
      get
      {
        return this._cdgimnasio;
      }
      set
      {
        if (this._cdgimnasio == value)
          return;
        this.SendPropertyChanging();
        this._cdgimnasio = value;
        this.SendPropertyChanged("cdgimnasio");
      }
    }

    [Column(Storage = "_cdhorario_clase", DbType = "Int NOT NULL")]
    public int cdhorario_clase
    {
      get
      {
        return this._cdhorario_clase;
      }
      set
      {
        if (this._cdhorario_clase == value)
          return;
        this.SendPropertyChanging();
        this._cdhorario_clase = value;
        this.SendPropertyChanged("cdhorario_clase");
      }
    }

    [Column(Storage = "_fecha_clase", DbType = "DateTime NOT NULL")]
    public DateTime fecha_clase
    {
      get
      {
        return this._fecha_clase;
      }
      set
      {
        // DateTime inequality compares only Ticks and ignores Kind. A local and a UTC value with
        // the same ticks count as equal and raise no events.
        if (!(this._fecha_clase != value))
          return;
        this.SendPropertyChanging();
        this._fecha_clase = value;
        this.SendPropertyChanged("fecha_clase");
      }
    }

    [Column(Storage = "_intensidad", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
    public string intensidad
    {
      get
      {
        return this._intensidad;
      }
      set
      {
        if (!(this._intensidad != value))
          return;
        this.SendPropertyChanging();
        this._intensidad = value;
        this.SendPropertyChanged("intensidad");
      }
    }

    [Column(Storage = "_estado", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
    public string estado
    {
      get
      {
        return this._estado;
      }
      set
      {
        if (!(this._estado != value))
          return;
        this.SendPropertyChanging();
        this._estado = value;
        this.SendPropertyChanged("estado");
      }
    }

    /// <summary>
    /// This count and tiq_vigentes_al_reservar are independent integer columns. Nothing in this
    /// class keeps them consistent with each other; the same holds for the megas pair below.
    /// </summary>
    [Column(Storage = "_tiq_utilizados", DbType = "Int NOT NULL")]
    public int tiq_utilizados
    {
      get
      {
        return this._tiq_utilizados;
      }
      set
      {
        if (this._tiq_utilizados == value)
          return;
        this.SendPropertyChanging();
        this._tiq_utilizados = value;
        this.SendPropertyChanged("tiq_utilizados");
      }
    }

    [Column(Storage = "_tiq_vigentes_al_reservar", DbType = "Int NOT NULL")]
    public int tiq_vigentes_al_reservar
    {
      get
      {
        return this._tiq_vigentes_al_reservar;
      }
      set
      {
        if (this._tiq_vigentes_al_reservar == value)
          return;
        this.SendPropertyChanging();
        this._tiq_vigentes_al_reservar = value;
        this.SendPropertyChanged("tiq_vigentes_al_reservar");
      }
    }

    [Column(Storage = "_megas_utilizadas", DbType = "Int NOT NULL")]
    public int megas_utilizadas
    {
      get
      {
        return this._megas_utilizadas;
      }
      set
      {
        if (this._megas_utilizadas == value)
          return;
        this.SendPropertyChanging();
        this._megas_utilizadas = value;
        this.SendPropertyChanged("megas_utilizadas");
      }
    }

    /// <summary>
    /// This value is stored exactly as assigned, with no bounds check. Negative numbers reach the
    /// database unchanged.
    /// </summary>
    [Column(Storage = "_megas_vigentes_al_reservar", DbType = "Int NOT NULL")]
    public int megas_vigentes_al_reservar
    {
      get
      {
        return this._megas_vigentes_al_reservar;
      }
      set
      {
        if (this._megas_vigentes_al_reservar == value)
          return;
        this.SendPropertyChanging();
        this._megas_vigentes_al_reservar = value;
        this.SendPropertyChanged("megas_vigentes_al_reservar");
      }
    }

    [Column(Storage = "_fecha_ultima_reserva", DbType = "DateTime NOT NULL")]
    public DateTime fecha_ultima_reserva
    {
      get
      {
        return this._fecha_ultima_reserva;
      }
      set
      {
        if (!(this._fecha_ultima_reserva != value))
          return;
        this.SendPropertyChanging();
        this._fecha_ultima_reserva = value;
        this.SendPropertyChanged("fecha_ultima_reserva");
      }
    }

    /// <summary>
    /// Declared NOT NULL, so an empty string rather than null is needed when there is nothing to
    /// record.
    /// </summary>
    [Column(Storage = "_observaciones_cancela", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
    public string observaciones_cancela
    {
      get
      {
        return this._observaciones_cancela;
      }
      set
      {
        if (!(this._observaciones_cancela != value))
          return;
        this.SendPropertyChanging();
        this._observaciones_cancela = value;
        this.SendPropertyChanged("observaciones_cancela");
      }
    }

    [Column(Storage = "_cdultima_reserva", DbType = "Int NOT NULL")]
    public int cdultima_reserva
    {
      get
      {
        return this._cdultima_reserva;
      }
      set
      {
        if (this._cdultima_reserva == value)
          return;
        this.SendPropertyChanging();
        this._cdultima_reserva = value;
        this.SendPropertyChanged("cdultima_reserva");
      }
    }

    [Column(Storage = "_fecha_maxima_cancelacion", DbType = "DateTime NOT NULL")]
    public DateTime fecha_maxima_cancelacion
    {
      get
      {
        return this._fecha_maxima_cancelacion;
      }
      set
      {
        if (!(this._fecha_maxima_cancelacion != value))
          return;
        this.SendPropertyChanging();
        this._fecha_maxima_cancelacion = value;
        this.SendPropertyChanged("fecha_maxima_cancelacion");
      }
    }

    [Column(Storage = "_descripcion_plan", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
    public string descripcion_plan
    {
      get
      {
        return this._descripcion_plan;
      }
      set
      {
        if (!(this._descripcion_plan != value))
          return;
        this.SendPropertyChanging();
        this._descripcion_plan = value;
        this.SendPropertyChanged("descripcion_plan");
      }
    }

    [Column(Storage = "_tipo_plan", DbType = "VarChar(200) NOT NULL", CanBeNull = false)]
    public string tipo_plan
    {
      get
      {
        return this._tipo_plan;
      }
      set
      {
        if (!(this._tipo_plan != value))
          return;
        this.SendPropertyChanging();
        this._tipo_plan = value;
        this.SendPropertyChanged("tipo_plan");
      }
    }

    [Column(Storage = "_fecha_vigencia_plan", DbType = "DateTime NOT NULL")]
    public DateTime fecha_vigencia_plan
    {
      get
      {
        return this._fecha_vigencia_plan;
      }
      set
      {
        if (!(this._fecha_vigencia_plan != value))
          return;
        this.SendPropertyChanging();
        this._fecha_vigencia_plan = value;
        this.SendPropertyChanged("fecha_vigencia_plan");
      }
    }

    /// <summary>
    /// This column is limited to 20 characters by the database only, so a longer string fails when
    /// changes are submitted, not when it is assigned here.
    /// </summary>
    [Column(Storage = "_dias_disponibles_plan", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
    public string dias_disponibles_plan
    {
      get
      {
        return this._dias_disponibles_plan;
      }
      set
      {
        if (!(this._dias_disponibles_plan != value))
          return;
        this.SendPropertyChanging();
        this._dias_disponibles_plan = value;
        this.SendPropertyChanged("dias_disponibles_plan");
      }
    }

    [Column(Storage = "_res_modificado", DbType = "Int NOT NULL")]
    public int res_modificado
    {
      get
      {
        return this._res_modificado;
      }
      set
      {
        if (this._res_modificado == value)
          return;
        this.SendPropertyChanging();
        this._res_modificado = value;
        this.SendPropertyChanged("res_modificado");
      }
    }

    /// <summary>
    /// Unlike most text columns here, this one is NVarChar (Unicode) and nullable, so null is a
    /// valid stored value.
    /// </summary>
    [Column(Storage = "_ubi_reserva", DbType = "NVarChar(20)")]
    public string ubi_reserva
    {
      get
      {
        return this._ubi_reserva;
      }
      set
      {
        if (!(this._ubi_reserva != value))
          return;
        this.SendPropertyChanging();
        this._ubi_reserva = value;
        this.SendPropertyChanged("ubi_reserva");
      }
    }

    /// <summary>
    /// This column is a nullable Int, so a reservation can exist without a value here. The setter
    /// treats null and 0 as different values.
    /// </summary>
    [Column(Storage = "_fksalon", DbType = "Int")]
    public int? fksalon
    {
      get
      {
        return this._fksalon;
      }
      set
      {
        int? fksalon1 = this._fksalon;
        int? nullable = value;
        if ((fksalon1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (fksalon1.HasValue != nullable.HasValue ? 1 : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._fksalon = value;
        this.SendPropertyChanged("fksalon");
      }
    }

    [Column(Storage = "_observaciones_asistencia", DbType = "VarChar(200)")]
    public string observaciones_asistencia
    {
      get
      {
        return this._observaciones_asistencia;
      }
      set
      {
        if (!(this._observaciones_asistencia != value))
          return;
        this.SendPropertyChanging();
        this._observaciones_asistencia = value;
        this.SendPropertyChanged("observaciones_asistencia");
      }
    }

    [Column(Storage = "_dias_gracia", DbType = "Int")]
    public int? dias_gracia
    {
      get
      {
        return this._dias_gracia;
      }
      set
      {
        int? diasGracia1 = this._dias_gracia;
        int? nullable = value;
        if ((diasGracia1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (diasGracia1.HasValue != nullable.HasValue ? 1 : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._dias_gracia = value;
        this.SendPropertyChanged("dias_gracia");
      }
    }

    /// <summary>
    /// SQL Server smalldatetime keeps only minute precision. A value with seconds is rounded when
    /// stored, so after a reload it may not equal the value that was assigned.
    /// </summary>
    [Column(Storage = "_fecha_vencimiento", DbType = "SmallDateTime")]
    public DateTime? fecha_vencimiento
    {
      get
      {
        return this._fecha_vencimiento;
      }
      set
      {
        DateTime? fechaVencimiento1 = this._fecha_vencimiento;
        DateTime? nullable = value;
        // This nullable DateTime comparison proceeds when exactly one side has a value, or when
        // both have values that differ. If both are null the result is 0 and the setter returns.
        // For example, going from null to a date gives differing HasValue flags, so the result is
        // 1 and the events are raised.
        if ((fechaVencimiento1.HasValue == nullable.HasValue ? (fechaVencimiento1.HasValue ? (fechaVencimiento1.GetValueOrDefault() != nullable.GetValueOrDefault() ? 1 : 0) : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._fecha_vencimiento = value;
        this.SendPropertyChanged("fecha_vencimiento");
      }
    }

    [Column(Storage = "_estadoImpreso", DbType = "Int")]
    public int? estadoImpreso
    {
      get
      {
        return this._estadoImpreso;
      }
      set
      {
        int? estadoImpreso1 = this._estadoImpreso;
        int? nullable = value;
        if ((estadoImpreso1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (estadoImpreso1.HasValue != nullable.HasValue ? 1 : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._estadoImpreso = value;
        this.SendPropertyChanged("estadoImpreso");
      }
    }

    [Column(Storage = "_cdsucursal", DbType = "Int")]
    public int? cdsucursal
    {
      get
      {
        return this._cdsucursal;
      }
      set
      {
        int? cdsucursal1 = this._cdsucursal;
        int? nullable = value;
        if ((cdsucursal1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (cdsucursal1.HasValue != nullable.HasValue ? 1 : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._cdsucursal = value;
        this.SendPropertyChanged("cdsucursal");
      }
    }

    /// <summary>
    /// Required text of at most 50 characters. It is stored verbatim, and nothing here interprets
    /// its contents.
    /// </summary>
    [Column(Storage = "_bits_replica", DbType = "VarChar(50) NOT NULL", CanBeNull = false)]
    public string bits_replica
    {
      get
      {
        return this._bits_replica;
      }
      set
      {
        if (!(this._bits_replica != value))
          return;
        this.SendPropertyChanging();
        this._bits_replica = value;
        this.SendPropertyChanged("bits_replica");
      }
    }

    /// <summary>
    /// Required text limited to 10 characters by the database.
    /// </summary>
    [Column(Storage = "_tipo_Corte_Fact", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
    public string tipo_Corte_Fact
    {
      get
      {
        return this._tipo_Corte_Fact;
      }
      set
      {
        if (!(this._tipo_Corte_Fact != value))
          return;
        this.SendPropertyChanging();
        this._tipo_Corte_Fact = value;
        this.SendPropertyChanged("tipo_Corte_Fact");
      }
    }

    [Column(Storage = "_CodigodeCarga", DbType = "Float")]
    public double? CodigodeCarga
    {
      get
      {
        return this._CodigodeCarga;
      }
      set
      {
        double? codigodeCarga1 = this._CodigodeCarga;
        double? nullable = value;
        // For double? the equality test uses ==, which is false for NaN. Assigning NaN over a
        // stored NaN therefore always counts as a change and raises both events.
        if ((codigodeCarga1.GetValueOrDefault() == nullable.GetValueOrDefault() ? (codigodeCarga1.HasValue != nullable.HasValue ? 1 : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._CodigodeCarga = value;
        this.SendPropertyChanged("CodigodeCarga");
      }
    }

    [Column(Storage = "_FechaCreacion", DbType = "DateTime")]
    public DateTime? FechaCreacion
    {
      get
      {
        return this._FechaCreacion;
      }
      set
      {
        DateTime? fechaCreacion1 = this._FechaCreacion;
        DateTime? nullable = value;
        // Same null-aware comparison as the other DateTime? setters. This column is a full
        // DateTime, so unlike fecha_vencimiento it is not rounded to the minute.
        if ((fechaCreacion1.HasValue == nullable.HasValue ? (fechaCreacion1.HasValue ? (fechaCreacion1.GetValueOrDefault() != nullable.GetValueOrDefault() ? 1 : 0) : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._FechaCreacion = value;
        this.SendPropertyChanged("FechaCreacion");
      }
    }

    /// <summary>
    /// VarChar(MAX) puts no practical length limit on this column. It is nullable, unlike the
    /// fixed-length required columns above.
    /// </summary>
    [Column(Storage = "_strTipoAnuladorReserva", DbType = "VarChar(MAX)")]
    public string strTipoAnuladorReserva
    {
      get
      {
        return this._strTipoAnuladorReserva;
      }
      set
      {
        if (!(this._strTipoAnuladorReserva != value))
          return;
        this.SendPropertyChanging();
        this._strTipoAnuladorReserva = value;
        this.SendPropertyChanged("strTipoAnuladorReserva");
      }
    }

    [Column(Storage = "_strIdentificacionAnuladorReserva", DbType = "VarChar(MAX)")]
    public string strIdentificacionAnuladorReserva
    {
      get
      {
        return this._strIdentificacionAnuladorReserva;
      }
      set
      {
        if (!(this._strIdentificacionAnuladorReserva != value))
          return;
        this.SendPropertyChanging();
        this._strIdentificacionAnuladorReserva = value;
        this.SendPropertyChanged("strIdentificacionAnuladorReserva");
      }
    }

    /// <summary>
    /// Nullable date column. Null and a set date are distinguished by the same HasValue-first
    /// comparison used in the other DateTime? setters.
    /// </summary>
    [Column(Storage = "_dtFechaAnulacionReserva", DbType = "DateTime")]
    public DateTime? dtFechaAnulacionReserva
    {
      get
      {
        return this._dtFechaAnulacionReserva;
      }
      set
      {
        DateTime? nullable1 = this._dtFechaAnulacionReserva;
        DateTime? nullable2 = value;
        if ((nullable1.HasValue == nullable2.HasValue ? (nullable1.HasValue ? (nullable1.GetValueOrDefault() != nullable2.GetValueOrDefault() ? 1 : 0) : 0) : 1) == 0)
          return;
        this.SendPropertyChanging();
        this._dtFechaAnulacionReserva = value;
        this.SendPropertyChanged("dtFechaAnulacionReserva");
      }
    }

    /// <summary>
    /// Raised from SendPropertyChanging before any mapped field is modified through its setter. The
    /// arguments carry no property name.
    /// </summary>
    public event PropertyChangingEventHandler PropertyChanging;

    /// <summary>
    /// Raised from SendPropertyChanged after a setter stores a new value, carrying the property's
    /// name.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The handler is copied to a local first, so an unsubscribe on another thread between the null
    /// check and the call cannot turn the call into a null dereference. Because the method is
    /// virtual, a subclass can intercept every pre-change notification.
    /// </summary>
    protected virtual void SendPropertyChanging()
    {
      PropertyChangingEventHandler changingEventHandler = this.PropertyChanging;
      if (changingEventHandler == null)
        return;
      changingEventHandler(this, gim_reservas.emptyChangingEventArgs);
    }

    /// <summary>
    /// Allocates new arguments on each call so every notification carries the specific property
    /// name. With no subscribers, the method returns without doing anything.
    /// </summary>
    protected virtual void SendPropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler changedEventHandler = this.PropertyChanged;
      if (changedEventHandler == null)
        return;
      changedEventHandler(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
