using System.Data;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Stores and reads one consultation's meal-time entries in the database of the gym chosen at
    /// construction.
    /// </summary>
    public class MovimientoHoraAlimentacionBll
    {
        /// <summary>
        /// Zero means no gym code was given, so the default data context is used.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun el modelo de datos
        /// </summary>
        public MovimientoHoraAlimentacionBll()
        {
            this._cdgimnasio = 0;
        }
        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun query string
        /// </summary>
        /// <param name="cdgimnasio">numerico con el codigo del gimnasio</param>
        public MovimientoHoraAlimentacionBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public int insertarMovimientoHoraAlimentacion(tblMovimientoHoraAlimentacion entidad)
        {
            // A new context per call, disposed on return, so entities come back detached from any
            // open context.
            using(AbstractEntityDataContext objCN = instanciaOBJCn()){
                objCN.tblMovimientoHoraAlimentacion.InsertOnSubmit(entidad);
                objCN.SubmitChanges();
                // Read after SubmitChanges, because LINQ to SQL fills the database-generated key
                // only once the insert is sent.
                return entidad.intPkMovimientoHoraAlimentacion;
            }
        }

        /// <summary>
        /// The gym code is taken as a parameter and may differ from the one used to open the
        /// context.
        /// </summary>
        public DataTable ConsultarMovimientoAlimento(int cdgimnasio, int idcita)
        {
            using (var objCn = instanciaOBJCn())
            {

                // Both tables are filtered by gym so a meal time from another company cannot join
                // in; an appointment with no entries yields an empty table.
                var movimientosAlimento = (from MA in objCn.tblMovimientoHoraAlimentacion
                                           join M in objCn.tblHoraAlimentacion
                                           on MA.intFkHoraAlimentacion equals M.intPkHoraAlimentacion
                                           where MA.intEmpresa == cdgimnasio 
                                           && M.intEmpresa == cdgimnasio 
                                           && MA.intFkConsulta == idcita
                                           select new { hora = M.strDescripcion, alimento = MA.strAlimentos });

                var movimiento = new DataTable();
                var fg = new FuncionesGenerales();
                movimiento = fg.LINQToDataTable(movimientosAlimento);
                // Named for the meal-time entries, apart from the medication table, so both can
                // stand in one data set.
                movimiento.TableName = "infoMovimientoHoraAlimentacion";

                return movimiento;
            }
       }

       /// <summary>
       /// Returns the first entry for that meal time across all consultations, or null when none
       /// exists.
       /// </summary>
       public tblMovimientoHoraAlimentacion getRegisterMovimientoHoraAlimientacion (int IDHoraAlimentacion)
       {
           using(AbstractEntityDataContext objCN = instanciaOBJCn()){
                tblMovimientoHoraAlimentacion movimientoHoraAlimentacion = objCN.tblMovimientoHoraAlimentacion.FirstOrDefault(d => d.intFkHoraAlimentacion == IDHoraAlimentacion);
                return movimientoHoraAlimentacion;
          } 
        }

        /// <summary>
        /// Picks the database by gym code; zero falls back to the default constructor.
        /// </summary>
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
