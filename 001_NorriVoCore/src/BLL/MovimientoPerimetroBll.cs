using System;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Stores body measurements in the chosen gym's database.
    /// </summary>
    public class MovimientoPerimetroBll
    {
        /// <summary>
        /// Zero means no gym code was given, so the default data context is used.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun el modelo de datos
        /// </summary>
        public MovimientoPerimetroBll()
        {
            this._cdgimnasio = 0;
        }
        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun query string
        /// </summary>
        /// <param name="cdgimnasio">numerico con el codigo del gimnasio</param>
        public MovimientoPerimetroBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public bool insertar(tblMovimientoPerimetros movimientoPerimetro)
        {
            // Any failure, including the database rejecting the row, becomes false, so callers see
            // no exception detail.
            try
            {
                using(AbstractEntityDataContext objCN = instanciaOBJCn()){
                    objCN.tblMovimientoPerimetros.InsertOnSubmit(movimientoPerimetro);
                    objCN.SubmitChanges();
            
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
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
