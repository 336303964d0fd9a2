using System;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Stores vital signs in the chosen gym's database.
    /// </summary>
    public class MovimientoSignosVitalesBll
    {
        /// <summary>
        /// Zero means no gym code was given, so the default data context is used.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun el modelo de datos
        /// </summary>
        public MovimientoSignosVitalesBll()
        {
            this._cdgimnasio = 0;
        }
        /// <summary>
        /// Inicializa la clase de conexion a la base de datos segun query string
        /// </summary>
        /// <param name="cdgimnasio">numerico con el codigo del gimnasio</param>
        public MovimientoSignosVitalesBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }
        public bool insertar(tblMovimientoSignosVitales movimientoSignoVital)
        {
            // Any failure becomes false, so callers must check the result.
            try
            {
                using (AbstractEntityDataContext objCN = instanciaOBJCn())
                {
                    objCN.tblMovimientoSignosVitales.InsertOnSubmit(movimientoSignoVital);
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
