/*
 * Reads and writes a gym's points programmes through LINQ to SQL: programme settings, each
 * client's header with point totals, the dated movements under a header, the additional charges a
 * programme lets clients redeem, and the branches a programme is linked to. Each method opens its
 * own AbstractEntityDataContext in a using block and disposes it before returning, so no context
 * or tracked entity is carried from one call to the next. The only state in the class is the gym
 * code given to the constructor, which picks the context constructor for most methods. The insert
 * methods build their context from their own cdgimnasio argument instead. Updating a programme's
 * charges or branches runs as a delete followed by an insert, and each of the two commits on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// An instance is tied to one gym code, or to the parameterless context when built with no
    /// code. Methods still filter by their own cdgimnasio arguments, which are separate from that
    /// code.
    /// </summary>
    public class ProgramaPuntosBLL
    {
        /// <summary>
        /// Zero means the parameterless context is used. Any other value is passed to the context
        /// constructor by instanciaOBJCn.
        /// </summary>
        private int _cdgimnasio = 0;

        public ProgramaPuntosBLL()
        {
            _cdgimnasio = 0;
        }

        public ProgramaPuntosBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns a new context on each call. The caller owns it and must dispose it, which every
        /// caller in this class does with using.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Only programmes with Estado true for the given gym are returned.
        /// </summary>
        public List<tblConfiguracion_Programa_Puntos> getProgramasPuntosActivos(int cdgimnasio)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                List<tblConfiguracion_Programa_Puntos> programas = new List<tblConfiguracion_Programa_Puntos>();
                // When the gym code is zero or negative, no query runs and an empty list is
                // returned, never null.
                if (cdgimnasio > 0)
                {
                    programas = dbConnection.tblConfiguracion_Programa_Puntos.Where(tblConfiguracion_Programa_Puntos => tblConfiguracion_Programa_Puntos.Estado == true && tblConfiguracion_Programa_Puntos.cdgimnasio == cdgimnasio).ToList();
                }
                return programas;
            }
        }

        /// <summary>
        /// Joins each client header to its programme on idFkProgramaPuntos = id and keeps rows of
        /// active programmes only. The int identification is compared as text, so 1234 matches only
        /// a stored IdentificacionCliente of "1234", not "01234".
        /// </summary>
        public List<eCargaPuntosCliente> getProgramasPuntosByCliente(int cdgimnasio, int identificacion, int sucursal)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                List<eCargaPuntosCliente> programas = new List<eCargaPuntosCliente>();
                if (cdgimnasio > 0)
                {
                    // Ids are turned into strings for the result, and tieneCobros is always set to
                    // an empty string here.
                    programas = dbConnection.tblPrograma_Puntos_Encabezado
                       .Join(dbConnection.tblConfiguracion_Programa_Puntos,
                       pp => pp.idFkProgramaPuntos,
                       programa => programa.id,
                       (pp, programa) => new { pp, programa })
                       .Where(h => h.pp.IdentificacionCliente == identificacion.ToString().Trim() && h.pp.cdgimnasio == cdgimnasio && h.programa.Estado == true)
                       .Select(h => new eCargaPuntosCliente() { identificacion = h.pp.IdentificacionCliente.ToString(), nombrePrograma = h.programa.nombrePrograma, fechaInicial = h.programa.fechaInicio, fechaFinal = h.programa.fechaFinal, puntos = h.pp.Puntos_Total, estado = h.programa.Estado, idPrograma = h.pp.idFkProgramaPuntos.ToString(), idEncabezado = h.pp.id.ToString(), fechaLimite = h.programa.fechaLimite, tieneCobros = "" }).ToList();
                }
                return programas;
            }
        }

        /// <summary>
        /// Point movements of the client's header idEncabezado of programme idPrograma, oldest
        /// first: type (movimiento), description, date, points and running total; cdplusu is the
        /// code the movement was recorded with (the invoice id for purchases).
        /// </summary>
        public List<eCargaPuntosClienteHistorial> getProgramasPuntosByClienteHistorial(int cdgimnasio, int identificacion, int idPrograma, int idEncabezado)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                // The client is matched as text against the stored identification, in the same way
                // as in getProgramasPuntosByCliente.
                string cliente = identificacion.ToString().Trim();
                // The join to the header is needed only to check the programme id, which is stored
                // on the header and not on the detail. Sorting by id after the date keeps
                // movements with the same date in a fixed order.
                var detalles = (from d in dbConnection.tblPrograma_Puntos_Detalle
                                join e in dbConnection.tblPrograma_Puntos_Encabezado on d.idFkProgramaPuntosEncabezado equals e.id
                                where d.cdgimnasio == cdgimnasio && d.idFkProgramaPuntosEncabezado == idEncabezado
                                && e.idFkProgramaPuntos == idPrograma && d.IdentificacionCliente == cliente
                                orderby d.Fecha_Creacion, d.id
                                select d).ToList();
                // The projection runs in memory after ToList, so the date format is applied in
                // .NET and not in SQL. Subtractions are negated, so 50 points with bitResta
                // becomes -50. saldo is the stored running total and is not recomputed here. A
                // null date gives an empty strfecha.
                return detalles.Select(d => new eCargaPuntosClienteHistorial
                {
                    movimiento = d.Tipo,
                    concepto = d.Descripcion,
                    fecha = d.Fecha_Creacion,
                    strfecha = d.Fecha_Creacion == null ? "" : d.Fecha_Creacion.Value.ToString("dd/MM/yyyy HH:mm"),
                    puntos = d.bitResta ? -d.Puntos_Obtenidos : d.Puntos_Obtenidos,
                    saldo = d.Puntos_Obtenidos_Total,
                    cdplusu = d.Codigo_Descripcion
                }).ToList();
            }
        }

        /// <summary>
        /// The additional charges the client can redeem with points in programme idPrograma: the
        /// active charges configured for it, with their points value, stock and the client's total
        /// points in the programme. The sucursal argument does not filter.
        /// </summary>
        public List<eCargaPuntosClienteRedimir> getProgramasPuntosRedimirByCliente(int cdgimnasio, int identificacion, int idPrograma, int sucursal)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                // Sums Puntos_Total over every header the client has in the programme. Casting to
                // double? makes an empty set yield null, which becomes 0, instead of the exception
                // a non-nullable Sum over no rows raises in LINQ to SQL.
                string cliente = identificacion.ToString().Trim();
                double puntosTotales = dbConnection.tblPrograma_Puntos_Encabezado
                    .Where(e => e.cdgimnasio == cdgimnasio && e.idFkProgramaPuntos == idPrograma && e.IdentificacionCliente == cliente)
                    .Sum(e => (double?)e.Puntos_Total) ?? 0;
                // Charges are joined on both the charge number and the gym, so a charge with the
                // same number in another gym does not match. Only detail rows with estado true are
                // kept. Every row carries the same puntosTotales computed above.
                return (from det in dbConnection.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det
                        join prog in dbConnection.tblConfiguracion_Programa_Puntos on det.idProgramaPuntos equals prog.id
                        join cob in dbConnection.gim_cobros_adicionales on new { nro = det.idCobroAdicional, gym = det.cdgimnasio } equals new { nro = cob.nro_cobro, gym = cob.cdgimnasio }
                        where det.cdgimnasio == cdgimnasio && det.idProgramaPuntos == idPrograma && det.estado
                        select new eCargaPuntosClienteRedimir
                        {
                            // stock and bitSinCantidad come from the charge itself, not from the
                            // programme detail.
                            nombreCobroAdicional = cob.detalle_cobro,
                            idPrograma = det.idProgramaPuntos,
                            idCobroAdicional = det.idCobroAdicional,
                            valorPuntosCobroAdicional = det.Puntos,
                            identificacion = cliente,
                            nombrePrograma = prog.nombrePrograma,
                            stock = cob.cant_final,
                            bitSinCantidad = cob.sin_cantidad,
                            puntosTotales = puntosTotales
                        }).ToList();
            }
        }

        /// <summary>
        /// Returns the highest programme id of the gym, or 1 when the gym has none. For example,
        /// ids 3 and 7 give 7. A gym code of zero or less also gives 1, because the list comes back
        /// empty.
        /// </summary>
        public int getConsecutivoProgramaPuntos(int cdgimnasio)
        {
            List<tblConfiguracion_Programa_Puntos> programasPuntos = new List<tblConfiguracion_Programa_Puntos>();
            programasPuntos = getProgramasPuntos(cdgimnasio);
            int consecutivo = 1;
            // An empty list keeps the starting value of 1.
            if (programasPuntos != null && programasPuntos.Count > 0)
            {
                consecutivo = programasPuntos.Max(p => p.id);
            }
            return consecutivo;
        }

        /// <summary>
        /// Unlike getProgramasPuntosActivos, inactive programmes are included as well.
        /// </summary>
        public List<tblConfiguracion_Programa_Puntos> getProgramasPuntos(int cdgimnasio)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                List<tblConfiguracion_Programa_Puntos> programas = new List<tblConfiguracion_Programa_Puntos>();
                if (cdgimnasio > 0)
                {
                    programas = dbConnection.tblConfiguracion_Programa_Puntos.Where(tblConfiguracion_Programa_Puntos => tblConfiguracion_Programa_Puntos.cdgimnasio == cdgimnasio).ToList();
                }
                return programas;
            }
        }

        /// <summary>
        /// The identification is compared exactly as given. Every matching header is returned, so
        /// the list can hold more than one.
        /// </summary>
        public List<tblPrograma_Puntos_Encabezado> getEncabezadoByIdByPrograma(int cdgimnasio, string identificacion, int idPrograma)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                List<tblPrograma_Puntos_Encabezado> programas = new List<tblPrograma_Puntos_Encabezado>();
                if (cdgimnasio > 0)
                {
                    programas = dbConnection.tblPrograma_Puntos_Encabezado.Where(encabezado => encabezado.cdgimnasio == cdgimnasio && encabezado.idFkProgramaPuntos == idPrograma && encabezado.IdentificacionCliente == identificacion).ToList();
                }
                return programas;
            }
        }

        /// <summary>
        /// Returns a list rather than one entity, so callers must check Count before taking an
        /// element. A gym code of zero or less gives an empty list.
        /// </summary>
        public List<tblConfiguracion_Programa_Puntos> getProgramaPuntosByID(int idPrograma, int cdgimnasio)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                List<tblConfiguracion_Programa_Puntos> programas = new List<tblConfiguracion_Programa_Puntos>();
                if (cdgimnasio > 0)
                {
                    programas = dbConnection.tblConfiguracion_Programa_Puntos.Where(tblConfiguracion_Programa_Puntos => tblConfiguracion_Programa_Puntos.id == idPrograma && tblConfiguracion_Programa_Puntos.cdgimnasio == cdgimnasio).ToList();
                }
                return programas;
            }
        }

        /// <summary>
        /// The join matches on the charge number alone, and only the detail row is filtered by gym.
        /// If gim_cobros_adicionales holds the same nro_cobro for several gyms, each of them yields
        /// its own row. Detail rows are returned whatever their estado.
        /// </summary>
        public List<eCobrosAdicionalesPuntos> GetListaCobrosAdicionalesPuntosId(int cdgimnasio, int idPrograma)
        {
            using (AbstractEntityDataContext dbcontext = instanciaOBJCn())
            {
                var query = dbcontext.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det
                    .Join(dbcontext.gim_cobros_adicionales,
                    ca => ca.idCobroAdicional,
                    co => co.nro_cobro,
                    (ca, co) => new { ca, co }).Where(h => h.ca.idProgramaPuntos == idPrograma && h.ca.cdgimnasio == cdgimnasio)
                    .Select(h => new eCobrosAdicionalesPuntos { idPrograma = h.ca.idProgramaPuntos, idCobroAdicional = h.co.nro_cobro, nombre = h.co.detalle_cobro, puntos = h.ca.Puntos }).ToList();

                return query;
            }
        }

        /// <summary>
        /// Returns every branch row of the programme in the gym. listaSucursalesByGymPuntos runs
        /// the same filter.
        /// </summary>
        public List<tblConfiguracion_Programa_Puntos_Sedes_Det> GetSedesByIdPrograma(int cdgimnasio, int idPrograma)
        {
            using (AbstractEntityDataContext dbcontext = instanciaOBJCn())
            {
                List<tblConfiguracion_Programa_Puntos_Sedes_Det> query = dbcontext.tblConfiguracion_Programa_Puntos_Sedes_Det.Where(p => p.cdgimnasio == cdgimnasio && p.idProgramaPuntos == idPrograma).ToList();

                return query;
            }
        }

        /// <summary>
        /// Builds the context from the cdgimnasio argument, even when the instance was made with
        /// the default constructor. Any exception, including one for an entity already attached to
        /// another context, is swallowed and reported only as false.
        /// </summary>
        public bool InsertProgramaPuntos(int cdgimnasio,tblConfiguracion_Programa_Puntos ProgramaPuntos)
        {
            try
            {
                using (AbstractEntityDataContext dbcontext = new AbstractEntityDataContext(cdgimnasio))
                {
                    dbcontext.tblConfiguracion_Programa_Puntos.InsertOnSubmit(ProgramaPuntos);
                    // InsertOnSubmit only queues the row. This call sends the insert, so a
                    // database error surfaces here and is caught.
                    dbcontext.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a single charge row for a programme in the same way, and returns false on any
        /// exception.
        /// </summary>
        public bool InsertCobrosAdicionalesPuntos(int cdgimnasio,tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det ProgramaPuntos)
        {
            try
            {
                using (AbstractEntityDataContext dbcontext = new AbstractEntityDataContext(cdgimnasio))
                {
                    dbcontext.tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det.InsertOnSubmit(ProgramaPuntos);
                    dbcontext.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a single branch row for a programme in the same way, and returns false on any
        /// exception.
        /// </summary>
        public bool InsertSedesPuntos(int cdgimnasio, tblConfiguracion_Programa_Puntos_Sedes_Det ProgramaPuntos)
        {
            try
            {
                using (AbstractEntityDataContext dbcontext = new AbstractEntityDataContext(cdgimnasio))
                {
                    dbcontext.tblConfiguracion_Programa_Puntos_Sedes_Det.InsertOnSubmit(ProgramaPuntos);
                    dbcontext.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts one movement row for a header. The header's totals are not updated here.
        /// </summary>
        public bool InsertDetalleProgramaPuntos(tblPrograma_Puntos_Detalle datos,int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext dbcontext = new AbstractEntityDataContext(cdgimnasio))
                {
                    dbcontext.tblPrograma_Puntos_Detalle.InsertOnSubmit(datos);
                    dbcontext.SubmitChanges();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public List<tblConfiguracion_Programa_Puntos_Sedes_Det> listaSucursalesByGymPuntos(int cdgimnasio, int idPrograma)
        {
            using (AbstractEntityDataContext dbcontext = instanciaOBJCn())
            {
                List<tblConfiguracion_Programa_Puntos_Sedes_Det> query = dbcontext.tblConfiguracion_Programa_Puntos_Sedes_Det.Where(ca => ca.idProgramaPuntos == idPrograma && ca.cdgimnasio == cdgimnasio).ToList();
                
                return query;
            }
        }

        /// <summary>
        /// Loads the programme by id and gym, copies the editable fields onto it, and commits. It
        /// returns false only when no row is found. A CommandTimeout of 0 lets the commands wait
        /// with no time limit. Exceptions from SubmitChanges are not caught and reach the caller.
        /// </summary>
        public bool ActualizarProgramaPuntos(int cdgimnasio,tblConfiguracion_Programa_Puntos programa,int idPrograma)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                dbConnection.CommandTimeout = 0;
                tblConfiguracion_Programa_Puntos OBJ = new tblConfiguracion_Programa_Puntos();
                OBJ = dbConnection.tblConfiguracion_Programa_Puntos.FirstOrDefault(p => p.id == idPrograma && p.cdgimnasio == cdgimnasio);
                if (OBJ == null)
                {
                    return false;
                }
                OBJ.nombrePrograma = programa.nombrePrograma;
                OBJ.fechaInicio = programa.fechaInicio;
                OBJ.fechaFinal = programa.fechaFinal;
                OBJ.fechaLimite = programa.fechaLimite;
                OBJ.bitAcumularPuntosXfactura = programa.bitAcumularPuntosXfactura;
                OBJ.CantidadDineroXFactura = programa.CantidadDineroXFactura;
                OBJ.CantidadPuntosXFactura = programa.CantidadPuntosXFactura;
                OBJ.bitAcumularPuntosXIngresos = programa.bitAcumularPuntosXIngresos;
                OBJ.numeroIngresos = programa.numeroIngresos;
                OBJ.tipoCadaXIngreso = programa.tipoCadaXIngreso;
                OBJ.CantidadPuntosXIngreso = programa.CantidadPuntosXIngreso;
                OBJ.Estado = programa.Estado;
                // The gym code is taken from the incoming entity, so a different value there moves
                // the stored programme to that gym. The id is never copied.
                OBJ.cdgimnasio = programa.cdgimnasio;
                dbConnection.SubmitChanges();
                
            }
            return true;
        }

        /// <summary>
        /// With borrar set, every charge row of the programme in the gym is deleted at once through
        /// a parameterised command. The new row is then inserted on a separate context. If that
        /// insert fails, the deleted rows stay deleted and false is returned.
        /// </summary>
        public bool ActualizarCobrosAdicionalesPuntos(int cdgimnasio,tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det programa, bool borrar, int idPrograma)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                dbConnection.CommandTimeout = 0;
                tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det OBJ = new tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det();
                if (borrar)
                {
                    dbConnection.ExecuteCommand("delete from tblConfiguracion_Programa_Puntos_CobrosAdicionales_Det where idProgramaPuntos = {0} and cdgimnasio = {1}", idPrograma, cdgimnasio);
                    // This changes only the local copy of the parameter, so the caller's value is
                    // unaffected.
                    borrar = false;
                }
                // The method returns false when the insert fails.
                var resp = InsertCobrosAdicionalesPuntos(cdgimnasio,programa);
                if (!resp)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Works like ActualizarCobrosAdicionalesPuntos, but on branch rows. A failed insert after
        /// the delete leaves the programme with no branches.
        /// </summary>
        public bool ActualizarSedesPuntos(int cdgimnasio,tblConfiguracion_Programa_Puntos_Sedes_Det programa, bool borrar, int idPrograma)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                dbConnection.CommandTimeout = 0;
                tblConfiguracion_Programa_Puntos_Sedes_Det OBJ = new tblConfiguracion_Programa_Puntos_Sedes_Det();
                if (borrar)
                {
                    dbConnection.ExecuteCommand("delete from tblConfiguracion_Programa_Puntos_Sedes_Det where idProgramaPuntos = {0} and cdgimnasio = {1}", idPrograma, cdgimnasio);
                    borrar = false;
                }
                var resp = InsertSedesPuntos(cdgimnasio, programa);
                if (!resp)
                {
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Finds the client's header for the programme, overwrites its totals and dates from the
        /// given entity, and commits. It returns false when there is no header. Exceptions from
        /// SubmitChanges are not caught.
        /// </summary>
        public bool ActualizarEncabezadoPuntos(tblPrograma_Puntos_Encabezado programa, int cdgimnasio,string identificacion, int idPrograma)
        {
            using (AbstractEntityDataContext dbConnection = instanciaOBJCn())
            {
                dbConnection.CommandTimeout = 0;
                tblPrograma_Puntos_Encabezado OBJ = new tblPrograma_Puntos_Encabezado();
                // When several headers match, only the first one returned is updated. No order is
                // given, so the database decides which one that is.
                OBJ = dbConnection.tblPrograma_Puntos_Encabezado.FirstOrDefault(p => p.idFkProgramaPuntos == idPrograma && p.cdgimnasio == cdgimnasio && p.IdentificacionCliente == identificacion);
                if (OBJ == null)
                {
                    return false;
                }
                // The programme, gym and identification are copied as well, so the update can move
                // the header to another client or programme.
                OBJ.idFkProgramaPuntos = programa.idFkProgramaPuntos;
                OBJ.cdgimnasio = programa.cdgimnasio;
                OBJ.IdentificacionCliente = programa.IdentificacionCliente;
                OBJ.Puntos_Obtenidos = programa.Puntos_Obtenidos;
                OBJ.Puntos_Restados = programa.Puntos_Restados;
                OBJ.Puntos_Total = programa.Puntos_Total;
                OBJ.Puntos_Redimidos = programa.Puntos_Redimidos;
                OBJ.Fecha_UltimoRegistro_Puntos = programa.Fecha_UltimoRegistro_Puntos;
                OBJ.Fecha_Redimir_Puntos = programa.Fecha_Redimir_Puntos;
                OBJ.bitEstado = programa.bitEstado;
                // The creation date is overwritten too, so the caller must pass the original date
                // to keep it.
                OBJ.Fecha_Creacion = programa.Fecha_Creacion;
                dbConnection.SubmitChanges();

            }
            return true;
        }

        /// <summary>
        /// Lists the gym's active programmes by name. Each entry's Value is the programme id as
        /// text, and its Description is the programme name.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo_consultaProgramaDePuntos(int cdgimnasio)
        {
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                return dbContext.tblConfiguracion_Programa_Puntos.Where(puntos => puntos.cdgimnasio == cdgimnasio && puntos.Estado == true).OrderBy(puntos => puntos.nombrePrograma).Select(puntos => new DropDownInfoEntityString
                {
                    Description = puntos.nombrePrograma,
                    Value = puntos.id.ToString()
                }).Distinct().ToList();
            }
        }
    }
}
