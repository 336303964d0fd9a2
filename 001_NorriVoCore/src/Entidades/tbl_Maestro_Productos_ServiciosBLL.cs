/*
 * Reads, inserts and updates tbl_Maestro_Productos_Servicios rows. Each method opens its own
 * context built from idEmpresa and disposes it when the call ends, so no state is shared between
 * calls.
 */
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.Entidades
{
    public class tbl_Maestro_Productos_ServiciosBLL
    {
        public List<DAL.tbl_Maestro_Productos_Servicios> obtenerTodos(int idEmpresa)
        {
            List<DAL.tbl_Maestro_Productos_Servicios> objListData = new List<DAL.tbl_Maestro_Productos_Servicios>();

            using (DAL.AbstractEntityDataContext ctx = new DAL.AbstractEntityDataContext(idEmpresa)) {
                // ToList runs the query while ctx is still open. Returning the unexecuted query
                // instead would fail once the using block disposes the context.
                objListData = ctx.tbl_Maestro_Productos_Servicios.ToList();
            }
            return objListData;
        }
        public void guardar(int idEmpresa, DAL.tbl_Maestro_Productos_Servicios dataNew) {

            using (DAL.AbstractEntityDataContext ctx = new DAL.AbstractEntityDataContext(idEmpresa)) {
                // InsertOnSubmit only queues dataNew; the row is written when SubmitChanges runs
                // inside this same context.
                ctx.tbl_Maestro_Productos_Servicios.InsertOnSubmit(dataNew);
                ctx.SubmitChanges();

    }
        }

        public void actualizar(int idEmpresa,DAL.tbl_Maestro_Productos_Servicios dataNew) {
            DAL.tbl_Maestro_Productos_Servicios objDataSet = new DAL.tbl_Maestro_Productos_Servicios();
            using (DAL.AbstractEntityDataContext ctx = new DAL.AbstractEntityDataContext(idEmpresa)) {
               
                    // Finds the stored row by dataNew.intPkIdProductoServicio. That key must
                    // already exist, because the next lines write through the result without a
                    // null check.
                    objDataSet = ctx.tbl_Maestro_Productos_Servicios.Where(x => x.intPkIdProductoServicio == dataNew.intPkIdProductoServicio).FirstOrDefault();
                    objDataSet.strCodigo = dataNew.strCodigo;
                    objDataSet.strDescripcion = dataNew.strDescripcion;
                    objDataSet.intFkIdTipoIdProducto = dataNew.intFkIdTipoIdProducto;
                    objDataSet.fltPrecioUnitario = dataNew.fltPrecioUnitario;
                    objDataSet.intFkIdUnidadMedida = dataNew.intFkIdUnidadMedida;
                    objDataSet.intFkIdTipoImpuesto = dataNew.intFkIdTipoImpuesto;
                    objDataSet.fltTasaImpuesto = dataNew.fltTasaImpuesto;
                    objDataSet.intFkIdTipoRetencion = dataNew.intFkIdTipoRetencion;
                    objDataSet.fltTasaRetencion = dataNew.fltTasaRetencion;
                    // Only the nine columns copied above change, and every other column keeps its
                    // stored value. SubmitChanges writes the edits made to the row loaded in this
                    // context.
                    ctx.SubmitChanges();
                

                
            }
        }
    }
}
