/*
 * Reads and saves proration-period configuration, held as header rows (Enc) and detail rows (Det)
 * linked by intFkIdPeriodo. Each read and each write opens its own data context selected by
 * idEmpresa, so insertAndUpdate commits every header change and every detail change in a separate
 * SubmitChanges. A failure partway therefore leaves the earlier items saved. For each submitted
 * item, id fields and a delete flag decide whether to update, insert or delete. Exceptions are
 * rethrown as a new Exception carrying only the original message.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class PeriodosProrrateoBLL
    {
        /// <summary>
        /// An idEmpresa of 0 gives the default context, and any other value is passed to the
        /// context constructor. Callers own and dispose the returned context.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn(int idEmpresa)
        {
            if (idEmpresa == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(idEmpresa);
            }
        }

        /// <summary>
        /// Returns every header row the selected context exposes, with no filter applied here.
        /// ToList runs the query before the using block disposes the context.
        /// </summary>
        public List<tblConfiguracion_Periodos_Prorrateo_Enc> getEncabezado(int idEmpresa)
        {
            try
            {
                using (var cn = instanciaOBJCn(idEmpresa))
                {
                    return cn.tblConfiguracion_Periodos_Prorrateo_Enc.ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        } 

        /// <summary>
        /// Returns every detail row of the selected context, again materialized before disposal and
        /// not filtered by header.
        /// </summary>
        public List<tblConfiguracion_Periodos_Prorrateo_Det> getDetalle(int idEmpresa)
        {
            try
            {
                using (var cn = instanciaOBJCn(idEmpresa))
                {
                    return cn.tblConfiguracion_Periodos_Prorrateo_Det.ToList();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Walks the submitted headers in order, and null data does nothing. Example: a header with
        /// intIdPeriodo 7 and details {id 3}, {id 0} and {id 5, bitBorrar} updates header 7. It
        /// then updates detail 3, inserts a new detail under 7, and deletes detail 5 only if that
        /// row belongs to 7.
        /// </summary>
        public void insertAndUpdate(List<eTblConfiguracion_Periodos_Prorrateo> data, int idEmpresa)
        {
            try
            {
                List<tblConfiguracion_Periodos_Prorrateo_Enc> listEncabezado = new List<tblConfiguracion_Periodos_Prorrateo_Enc>();
                
                //Submit Encabezado
                if(data != null){
                    foreach (eTblConfiguracion_Periodos_Prorrateo cabecera in data)
                    {
                        // The comparison is exact and case-sensitive, so a header described
                        // exactly "Nuevo" is skipped along with all its details, while "nuevo" is
                        // processed.
                        if (cabecera.strDescripcionProrrateo != "Nuevo")
                        {
                            // A nonzero id means the header already exists. Its row is looked up
                            // by intIdPeriodo and is expected to be found, and its description and
                            // state are overwritten with the submitted values.
                            if (cabecera.intIdPeriodo != 0)//Update
                            {
                                tblConfiguracion_Periodos_Prorrateo_Enc dataNewEncabezado = new tblConfiguracion_Periodos_Prorrateo_Enc();
                                using (var cn = instanciaOBJCn(idEmpresa))
                                {
                                    dataNewEncabezado = cn.tblConfiguracion_Periodos_Prorrateo_Enc.Where(x => x.intIdPeriodo == cabecera.intIdPeriodo).FirstOrDefault();
                                    dataNewEncabezado.strDescripcionProrrateo = cabecera.strDescripcionProrrateo;
                                    dataNewEncabezado.bitEstadoProrrateo = cabecera.bitEstadoProrrateo;
                                    // fechaCreacion is reset on every save, so it holds the time
                                    // of the last update.
                                    dataNewEncabezado.fechaCreacion = DateTime.Now;
                                    cn.SubmitChanges();
                                }

                                // strDetalles must be non-null. An existing detail that is kept is
                                // updated, one with id 0 that is kept is inserted, and any detail
                                // flagged bitBorrar is deleted. Both lookups also require the row
                                // to belong to this header.
                                foreach (eTblConfiguracion_Periodos_Prorrateo_Detalles detalle in cabecera.strDetalles)
                                {
                                    if (detalle.id != 0 && !detalle.bitBorrar)
                                    {
                                        using (var cn = instanciaOBJCn(idEmpresa))
                                        {
                                            tblConfiguracion_Periodos_Prorrateo_Det dataWhere = new tblConfiguracion_Periodos_Prorrateo_Det();
                                            dataWhere = cn.tblConfiguracion_Periodos_Prorrateo_Det.Where(x => x.id == detalle.id && x.intFkIdPeriodo == cabecera.intIdPeriodo).FirstOrDefault();
                                            dataWhere.dtmFechaInicioProrrateo = detalle.dtmFechaInicioProrrateo;
                                            dataWhere.dtmFechaFinProrrateo = detalle.dtmFechaFinProrrateo;
                                            dataWhere.fechaCreacion = DateTime.Now;
                                            cn.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.id == 0 && !detalle.bitBorrar)
                                    {
                                        using (var cn = instanciaOBJCn(idEmpresa))
                                        {
                                            tblConfiguracion_Periodos_Prorrateo_Det dataNewDetalle = new tblConfiguracion_Periodos_Prorrateo_Det();
                                            // A new detail takes the header's id and idEmpresa as
                                            // cdgimnasio. It always starts with bitEstadoProrrateo
                                            // false, whatever was submitted.
                                            dataNewDetalle.intFkIdPeriodo = cabecera.intIdPeriodo;
                                            dataNewDetalle.cdgimnasio = idEmpresa;
                                            dataNewDetalle.dtmFechaInicioProrrateo = detalle.dtmFechaInicioProrrateo;
                                            dataNewDetalle.dtmFechaFinProrrateo = detalle.dtmFechaFinProrrateo;
                                            dataNewDetalle.bitEstadoProrrateo = false;
                                            dataNewDetalle.fechaCreacion = DateTime.Now;
                                            cn.tblConfiguracion_Periodos_Prorrateo_Det.InsertOnSubmit(dataNewDetalle);
                                            cn.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.bitBorrar)
                                    {
                                        // A flagged detail with id 0 is never inserted; it only
                                        // reaches this lookup.
                                        using (var cn = instanciaOBJCn(idEmpresa))
                                        {
                                            tblConfiguracion_Periodos_Prorrateo_Det dataWhere = new tblConfiguracion_Periodos_Prorrateo_Det();
                                            // A detail flagged for deletion but with no matching
                                            // row gives null here, and then nothing is deleted.
                                            dataWhere = cn.tblConfiguracion_Periodos_Prorrateo_Det.Where(x => x.id == detalle.id && x.intFkIdPeriodo == cabecera.intIdPeriodo).FirstOrDefault();
                                            if (dataWhere != null) cn.tblConfiguracion_Periodos_Prorrateo_Det.DeleteOnSubmit(dataWhere);
                                            cn.SubmitChanges();
                                        }
                                    }
                                }
                                dataNewEncabezado = new tblConfiguracion_Periodos_Prorrateo_Enc();
                            }
                            else if (cabecera.intIdPeriodo == 0)//Insert
                            {
                                tblConfiguracion_Periodos_Prorrateo_Enc dataNewEncabezado = new tblConfiguracion_Periodos_Prorrateo_Enc();
                                using (var cn = instanciaOBJCn(idEmpresa))
                                {
                                    // cdgimnasio is set straight from idEmpresa, so it is 0 when
                                    // the default context is used.
                                    dataNewEncabezado.cdgimnasio = idEmpresa;
                                    dataNewEncabezado.strDescripcionProrrateo = cabecera.strDescripcionProrrateo;
                                    dataNewEncabezado.bitEstadoProrrateo = cabecera.bitEstadoProrrateo;
                                    dataNewEncabezado.fechaCreacion = DateTime.Now;
                                    cn.tblConfiguracion_Periodos_Prorrateo_Enc.InsertOnSubmit(dataNewEncabezado);
                                    cn.SubmitChanges();
                                }

                                foreach (eTblConfiguracion_Periodos_Prorrateo_Detalles detalle in cabecera.strDetalles)
                                {
                                    // These are the same three branches as the update path, but
                                    // lookups match the newly inserted header's id. An existing
                                    // detail id is therefore only updated or deleted if its row
                                    // already points to that new header.
                                    if (detalle.id != 0 && !detalle.bitBorrar)
                                    {
                                        using (var cn = instanciaOBJCn(idEmpresa))
                                        {
                                            tblConfiguracion_Periodos_Prorrateo_Det dataWhere = new tblConfiguracion_Periodos_Prorrateo_Det();
                                            dataWhere = cn.tblConfiguracion_Periodos_Prorrateo_Det.Where(x => x.id == detalle.id && x.intFkIdPeriodo == dataNewEncabezado.intIdPeriodo).FirstOrDefault();
                                            dataWhere.dtmFechaInicioProrrateo = detalle.dtmFechaInicioProrrateo;
                                            dataWhere.dtmFechaFinProrrateo = detalle.dtmFechaFinProrrateo;
                                            dataWhere.fechaCreacion = DateTime.Now;
                                            cn.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.id == 0 && !detalle.bitBorrar)
                                    {
                                        using (var cn = instanciaOBJCn(idEmpresa))
                                        {
                                            tblConfiguracion_Periodos_Prorrateo_Det dataNewDetalle = new tblConfiguracion_Periodos_Prorrateo_Det();
                                            // The foreign key is the id read back from the header
                                            // inserted above.
                                            dataNewDetalle.intFkIdPeriodo = dataNewEncabezado.intIdPeriodo;
                                            dataNewDetalle.cdgimnasio = idEmpresa;
                                            dataNewDetalle.dtmFechaInicioProrrateo = detalle.dtmFechaInicioProrrateo;
                                            dataNewDetalle.dtmFechaFinProrrateo = detalle.dtmFechaFinProrrateo;
                                            dataNewDetalle.bitEstadoProrrateo = false;
                                            dataNewDetalle.fechaCreacion = DateTime.Now;
                                            cn.tblConfiguracion_Periodos_Prorrateo_Det.InsertOnSubmit(dataNewDetalle);
                                            cn.SubmitChanges();
                                        }
                                    }
                                    else if (detalle.bitBorrar)
                                    {
                                        using (var cn = instanciaOBJCn(idEmpresa))
                                        {
                                            tblConfiguracion_Periodos_Prorrateo_Det dataWhere = new tblConfiguracion_Periodos_Prorrateo_Det();
                                            dataWhere = cn.tblConfiguracion_Periodos_Prorrateo_Det.Where(x => x.id == detalle.id && x.intFkIdPeriodo == dataNewEncabezado.intIdPeriodo).FirstOrDefault();
                                            if (dataWhere != null) cn.tblConfiguracion_Periodos_Prorrateo_Det.DeleteOnSubmit(dataWhere);
                                            cn.SubmitChanges();
                                        }
                                    }
                                }
                                dataNewEncabezado = new tblConfiguracion_Periodos_Prorrateo_Enc();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Narrows data to items with intIdPeriodo 0 and opens a context for idEmpresa. Errors are
        /// rethrown with only their message.
        /// </summary>
        public void insertUpdate(List<eTblConfiguracion_Periodos_Prorrateo> data, int idEmpresa)
        {
            try
            {
                List<tblConfiguracion_Periodos_Prorrateo_Enc> listEncabezado = new List<tblConfiguracion_Periodos_Prorrateo_Enc>();
                
                if(data != null){
                    data = data.Where(x => x.intIdPeriodo == 0).ToList();
                    if (data != null)
                    {
                        using (var cn = instanciaOBJCn(idEmpresa))
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
