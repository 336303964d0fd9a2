/*
 * Stores and reads the medication movements of a consultation. Each public method opens its own
 * AbstractEntityDataContext through instanciaOBJCn and disposes it before returning, so no context
 * or change tracking is kept between calls.
 */
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class MovimientoMedicamentoBll
    {
        /// <summary>
        /// Zero selects the context's parameterless constructor; any other value is passed to the
        /// constructor that takes a gym code.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun el modelo de datos
        /// </summary>
        public MovimientoMedicamentoBll()
        {
            this._cdgimnasio = 0;
        }
        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun query string
        /// </summary>
        /// <param name="cdgimnasio">numerico con el codigo del gimnasio</param>
        public MovimientoMedicamentoBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public int insertarMovimientoMedicamento(tblMovimientoMedicamento entidad)
        {
            using(AbstractEntityDataContext objCN = instanciaOBJCn()){
                objCN.tblMovimientoMedicamento.InsertOnSubmit(entidad);
                objCN.SubmitChanges();
                // This is read after SubmitChanges has run the insert; any error from the submit
                // reaches the caller as an exception.
                return entidad.intPkMovimientoMedicamento;
            }       
        }

        public DataTable ConsultarMovimientoMedicamento(int cdgimnasio, int idcita)
        {
            using (var objCn = instanciaOBJCn())
            {

                // The filter uses the cdgimnasio argument, not _cdgimnasio, which only picks the
                // connection. Both the movement and its medication must carry that code, and a
                // movement with no matching tblMedicamento row is dropped by the inner join.
                var movimientosAlimento = (from MM in objCn.tblMovimientoMedicamento
                                           join M in objCn.tblMedicamento
                                           on MM.intFkMedicamento equals M.intPkMedicamento
                                           where MM.intEmpresa == cdgimnasio
                                           && M.intEmpresa == cdgimnasio
                                           && MM.intFkConsulta == idcita
                                           select new 
                                           { 
                                           medicamento = M.strDescripcion, 
                                           tiempoconsumo = MM.strTiempoConsumo, 
                                           dosis = MM.strDosis,
                                           tratamiento = MM.strTratamiento
                                           });
 
                var movimiento = new DataTable();
                var fg = new FuncionesGenerales();
                // The query is deferred and only runs when LINQToDataTable reads it, so this call
                // has to stay inside the using block.
                movimiento = fg.LINQToDataTable(movimientosAlimento);
                movimiento.TableName = "infoMovimientoMedicamento";
                
                return movimiento;
            }
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0){
                return new AbstractEntityDataContext();
            }
            else{
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
