using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Stores skinfold measurements in the chosen gym's database.
    /// </summary>
    public class MovimientoPliegueBll
    {
        /// <summary>
        /// Zero means no gym code was given, so the default data context is used.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun el modelo de datos
        /// </summary>
        public MovimientoPliegueBll()
        {
            this._cdgimnasio = 0;
        }
        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun query string
        /// </summary>
        /// <param name="cdgimnasio">numerico con el codigo del gimnasio</param>
        public MovimientoPliegueBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Only ever returns true; database errors propagate as exceptions instead.
        /// </summary>
        public bool insertar(tblMovimientoPliegues movimientoPliegues){
            using(AbstractEntityDataContext objCN = instanciaOBJCn()){
                objCN.tblMovimientoPliegues.InsertOnSubmit(movimientoPliegues);
                objCN.SubmitChanges();
            
                return true;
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
