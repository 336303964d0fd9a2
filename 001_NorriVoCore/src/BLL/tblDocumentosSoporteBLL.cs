/*
 * Handles support documents: numbering configurations, document headers, their detail lines and
 * their discount or surcharge lines. Each method that touches data opens its own context for
 * idEmpresa, so calls share no state and returned entities are detached. ActualizarConfiguracion
 * sets a configuration's current number and refuses values below the highest number already on a
 * document of that branch. aumentarNumeracion then advances that number by one and refuses to go
 * past the final number. Saving or updating a header marks it "Pendiente", and detail and discount
 * rows are added or removed one at a time by their ids.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;


namespace NorriVo.Core.BLL
{
    public class tblDocumentosSoporteBLL
    {
        /// <summary>
        /// Returns every configuration in the company database, active or not. obtenerTodosSelect
        /// is the variant that keeps only active ones.
        /// </summary>
        public List<tblDocumentosSoporte_Configuracion> obtenerTodosConfiguracion(int idEmpresa)
        {
            List<tblDocumentosSoporte_Configuracion> lstResultado = new List<tblDocumentosSoporte_Configuracion>();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                lstResultado = dbCn.tblDocumentosSoporte_Configuracion.ToList();
            }
            return lstResultado;
        }

        public tblDocumentosSoporte_Configuracion obtenerById(int idEmpresa, int id)
        {
            tblDocumentosSoporte_Configuracion data = new tblDocumentosSoporte_Configuracion();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // FirstOrDefault replaces the placeholder object, so an unknown id returns null
                // rather than an empty configuration.
                data = dbCn.tblDocumentosSoporte_Configuracion.Where(x => x.intPkIdDocumentoSoporte == id).FirstOrDefault();
            }
            return data;
        }

        /// <summary>
        /// Same as obtenerTodosConfiguracion.
        /// </summary>
        public List<tblDocumentosSoporte_Configuracion> obtenerTodos(int idEmpresa)
        {
            return obtenerTodosConfiguracion(idEmpresa);
        }

        /// <summary>
        /// Same as guardarConfiguracion.
        /// </summary>
        public void guardar(int idEmpresa, tblDocumentosSoporte_Configuracion dataNew)
        {
            guardarConfiguracion(idEmpresa, dataNew);
        }

        /// <summary>
        /// ActualizarConfiguracion for the branch the configuration carries.
        /// </summary>
        public void actualizar(int idEmpresa, tblDocumentosSoporte_Configuracion dataNew)
        {
            // A configuration with no branch (intIdSucursal null) is checked against documents
            // whose intFkIdSucursal is 0.
            ActualizarConfiguracion(idEmpresa, dataNew, dataNew.intIdSucursal ?? 0);
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            // This context is built with idEmpresa, like the other methods here, so the list
            // comes from the requested company's database.
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // Only rows with bitEstado true are listed, which is why every item gets bitEstado
                // 1. Each item carries the configuration id and its resolution name.
                List<eGenericaMaestros> lstResultado = dbCn.tblDocumentosSoporte_Configuracion.Where(x => x.bitEstado == true).
                Select(a => new eGenericaMaestros()
                {
                    intId = a.intPkIdDocumentoSoporte,
                    strDescripcion = a.strNombreResolucion,
                    bitEstado = 1
                }).ToList();
                return lstResultado;
            }
        }

        public void guardarConfiguracion(int idEmpresa, tblDocumentosSoporte_Configuracion dataNew)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                dbCn.tblDocumentosSoporte_Configuracion.InsertOnSubmit(dataNew);
                dbCn.SubmitChanges();
            }
        }

        public void ActualizarConfiguracion(int idEmpresa, tblDocumentosSoporte_Configuracion dataNew, int idSucursal)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {

                #region Validar numeracion anterior 
                // Takes the document with the highest intNumeracion for the branch; sorting before
                // filtering picks the same row as filtering first. When the branch has no
                // documents, documento is null and the check is skipped.
                tblDocumentosSoporte documento = dbCn.tblDocumentosSoporte
                                                                .OrderByDescending(x => x.intNumeracion)
                                                                .Where(x => x.intFkIdSucursal == idSucursal)
                                                                .FirstOrDefault();

                if (documento != null)
                {
                    // Equal values are allowed. With a highest issued number of 50, a new current
                    // number of 49 throws and 50 passes.
                    if (dataNew.intNumeracionActual < documento.intNumeracion)
                    {
                        throw new Exception("La numeración proporcionada ya existe. Por favor, ingrese un valor superior a la máxima numeración (" + documento.intNumeracion + ") creada.");
                    }
                }

                #endregion

                // The check above runs before this lookup, so a bad number throws even when the id
                // is unknown. An unknown id with a valid number changes nothing and raises no
                // error.
                tblDocumentosSoporte_Configuracion data = dbCn.tblDocumentosSoporte_Configuracion.Where(x => x.intPkIdDocumentoSoporte == dataNew.intPkIdDocumentoSoporte).FirstOrDefault();

                if (data != null)
                {
                    data.strNombreResolucion = dataNew.strNombreResolucion;
                    data.intNumeracionInicial = dataNew.intNumeracionInicial;
                    data.intNumeracionFinal = dataNew.intNumeracionFinal;
                    data.intNumeracionActual = dataNew.intNumeracionActual;
                    data.bitEstado = dataNew.bitEstado;
                    data.strPrefijo = dataNew.strPrefijo;
                    data.intResolucion = dataNew.intResolucion;
                    data.dtmFechaVencimiento = dataNew.dtmFechaVencimiento;
                    // Company and branch are copied from dataNew as well, so the caller must send
                    // them filled in. An empty intIdSucursal overwrites the stored branch.
                    data.cdgimnasio = dataNew.cdgimnasio;
                    data.intIdSucursal = dataNew.intIdSucursal;
                    dbCn.SubmitChanges();
                }
            }
        }

        public void guardarDocumentoSoporte(int idEmpresa, tblDocumentosSoporte dataNew)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // The status is set to "Pendiente" whatever the caller put there, so every new
                // document starts pending.
                dataNew.strEstado = "Pendiente";
                dbCn.tblDocumentosSoporte.InsertOnSubmit(dataNew);
                dbCn.SubmitChanges();
            }
        }

        public void actualizarDocumentoSoporte(int idEmpresa, tblDocumentosSoporte dataNew)
        {
            tblDocumentosSoporte data = new tblDocumentosSoporte();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // An unknown id leaves data null, and the next assignment throws a
                // NullReferenceException before anything is saved. Detail and discount lines are
                // not touched here; they go through guardarDetalle, eliminarDetalle and the
                // discount methods.
                data = dbCn.tblDocumentosSoporte.Where(x => x.intPkIdDocumentoSoporte == dataNew.intPkIdDocumentoSoporte).FirstOrDefault();
                data.strRazonSocial = dataNew.strRazonSocial;
                data.dtmFechaVencimiento = dataNew.dtmFechaVencimiento;
                data.intNumeracion = dataNew.intNumeracion;
                data.strPrefijo = dataNew.strPrefijo;
                data.intResolucion = dataNew.intResolucion;
                data.intFkIdFormaPago = dataNew.intFkIdFormaPago;
                data.dtmFechaPagoCredito = dataNew.dtmFechaPagoCredito;
                data.intFkIdMetodoPago = dataNew.intFkIdMetodoPago;
                data.intFkIdProveedor = dataNew.intFkIdProveedor;
                data.strTipoDocumento = dataNew.strTipoDocumento;
                data.strDocumento = dataNew.strDocumento;
                data.strNotas = dataNew.strNotas;
                data.intFkIdMoneda = dataNew.intFkIdMoneda;

                data.fltTotalizadoBruto = dataNew.fltTotalizadoBruto;
                data.fltSubTotal = dataNew.fltSubTotal;
                data.fltCargosAplicados = dataNew.fltCargosAplicados;
                data.fltTotalBasesImponibles = dataNew.fltTotalBasesImponibles;
                data.fltTotalPagado = dataNew.fltTotalPagado;
                data.fltTotalDescuentos = dataNew.fltTotalDescuentos;

                // Any edit puts the document back to "Pendiente", whatever status it had before.
                data.strEstado = "Pendiente";

                dbCn.SubmitChanges();
            }
        }

        public void guardarDetalle(int idEmpresa, tblDocumentosSoporte_Detalles dataNew)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                dbCn.tblDocumentosSoporte_Detalles.InsertOnSubmit(dataNew);
                dbCn.SubmitChanges();
            }
        }

        public void eliminarDetalle(int idEmpresa, tblDocumentosSoporte_Detalles dataNew)
        {
            tblDocumentosSoporte_Detalles data = new tblDocumentosSoporte_Detalles();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // Only the key of dataNew is used. The stored row is read again so that the delete
                // runs on an entity attached to this context.
                data = dbCn.tblDocumentosSoporte_Detalles.Where(x => x.intPkIdDetalleProductoServicio == dataNew.intPkIdDetalleProductoServicio).FirstOrDefault();
                dbCn.tblDocumentosSoporte_Detalles.DeleteOnSubmit(data);
                dbCn.SubmitChanges();
            }
        }

        public void guardarDescuentoRecargo(int idEmpresa, tblDocumentosSoporte_DescuentosRecargos dataNew)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                dbCn.tblDocumentosSoporte_DescuentosRecargos.InsertOnSubmit(dataNew);
                dbCn.SubmitChanges();
            }
        }
        public void eliminarDescuentoRecargo(int idEmpresa, tblDocumentosSoporte_DescuentosRecargos dataNew)
        {
            tblDocumentosSoporte_DescuentosRecargos data = new tblDocumentosSoporte_DescuentosRecargos();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // As in eliminarDetalle, only the primary key of dataNew matters, and the row is
                // read again on this context before it is deleted.
                data = dbCn.tblDocumentosSoporte_DescuentosRecargos.Where(x => x.intPkIdDescuentoRecargoProductoServicio == dataNew.intPkIdDescuentoRecargoProductoServicio).FirstOrDefault();
                dbCn.tblDocumentosSoporte_DescuentosRecargos.DeleteOnSubmit(data);
                dbCn.SubmitChanges();
            }
        }

        public List<tblDocumentosSoporte> ObtenerFiltrado(int idEmpresa, int numeroDocumento, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // Without an end date the range has no upper limit. Otherwise 23:59:59 is added,
                // so an end date at midnight covers that whole day: a day at 00:00:00 becomes the
                // same day at 23:59:59.
                var fechaHastaValor = fechaHasta == null ? DateTime.MaxValue : fechaHasta.Value.AddHours(23).AddMinutes(59).AddSeconds(59);

                if (fechaDesde != null)
                {
                    fechaDesde = fechaDesde.Value.AddHours(0).AddMinutes(0).AddSeconds(0);
                }

                // A numeroDocumento of 0 means any number. The date bounds apply on top of it, and
                // documents of all branches are returned.
                return dbCn.tblDocumentosSoporte
                           .Where(x => (numeroDocumento == 0 || x.intNumeracion == numeroDocumento) &&
                                         (fechaDesde == null || x.dtmFechaGeneracion >= fechaDesde) &&
                                         (x.dtmFechaGeneracion <= fechaHastaValor)).ToList();
            }
        }

        public tblDocumentosSoporte obtenerDocumentoSoporteById(int idEmpresa, int id)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // Returns null when no document has that id. The entity is detached once the
                // context is disposed.
                return dbCn.tblDocumentosSoporte.Where(x => x.intPkIdDocumentoSoporte == id).FirstOrDefault();
            }
        }

        public List<tblDocumentosSoporte_Detalles> obtenerDetalleDocumentoSoporteByIdPadre(int idEmpresa, int idPadre)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // ToList runs inside the using block, so the lines are loaded before the context
                // closes. A parent with no lines yields an empty list.
                return dbCn.tblDocumentosSoporte_Detalles.Where(x => x.intFkIdDocumentoSoporte == idPadre).ToList();
            }
        }
        public List<tblDocumentosSoporte_DescuentosRecargos> obtenerDescuentosDocumentoSoporteByIdPadre(int idEmpresa, int idPadre)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // Loaded the same way as the detail lines; a parent with no discounts or
                // surcharges yields an empty list.
                return dbCn.tblDocumentosSoporte_DescuentosRecargos.Where(x => x.intFkIdDocumentoSoporte == idPadre).ToList();
            }
        }

        public void aumentarNumeracion(int idEmpresa, int idSucursal)
        {
            tblDocumentosSoporte_Configuracion item = new tblDocumentosSoporte_Configuracion();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // The join is narrowed to the branch idSucursal of this gym, so only the
                // configuration that branch links to is advanced. NITs are compared with dashes
                // removed, and the branch side is also trimmed.
                item = (from suc in dbCn.gim_sucursales
                        join emp in dbCn.gim_empresas on suc.suc_strfkGimnasioNit.Trim().Replace("-", "") equals emp.gim_nit.Replace("-", "")
                        join cds in dbCn.tblDocumentosSoporte_Configuracion on suc.intFkIdDocumentoSoporte equals cds.intPkIdDocumentoSoporte
                        where suc.suc_intpkIdentificacion == idSucursal && suc.cdgimnasio == idEmpresa
                        select cds).FirstOrDefault();
                // A null item, meaning the branch was not found or has no linked configuration,
                // throws a NullReferenceException here. With intNumeracionFinal 100, a current
                // number of 99 moves to 100, while 100 throws because 101 would pass the final
                // number.
                if (item.intNumeracionActual + 1 > item.intNumeracionFinal)
                {
                    throw new Exception("Has superado la numeracion final, con el documento de soporte actual");
                }
                // The new value is saved with SubmitChanges on the same context. When the check
                // throws, SubmitChanges is never reached, so the stored number stays unchanged.
                item.intNumeracionActual += 1;
                dbCn.SubmitChanges();
            }
        }



    }
}
