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

        /// <summary>
        /// The skinfolds recorded in consultation idConsulta of the gym, one row per skinfold: the
        /// consultation (intPkConsulta, and its type description as strDescripcion), the skinfold
        /// (intPkPliegue, DescripcionPliegue), its value (intValor) and the columns of the consultation's
        /// physical exam (tblExamenFisico).
        /// </summary>
        public System.Data.DataTable obtenerPliegues1(int idConsulta, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                using (var cn = new System.Data.SqlClient.SqlConnection(objCN.Connection.ConnectionString))
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandText =
                        "SELECT c.intPkConsulta, tc.strDescripcion, d.intPkPliegue, d.strDescripcion AS DescripcionPliegue, m.intValor, ef.* " +
                        "FROM tblMovimientoPliegues m " +
                        "INNER JOIN tblPliegues d ON d.intPkPliegue = m.intFkPliegue " +
                        "INNER JOIN tblConsulta c ON c.intPkConsulta = m.intFkConsulta " +
                        "LEFT JOIN tblTipoConsultas tc ON tc.intPkTipoConsulta = c.intFkTipoConsulta " +
                        "INNER JOIN tblExamenFisico ef ON ef.intFkConsulta = c.intPkConsulta " +
                        "WHERE m.intFkConsulta = @idConsulta AND m.intEmpresa = @cdgimnasio " +
                        "ORDER BY d.strDescripcion";
                    cmd.Parameters.AddWithValue("@idConsulta", idConsulta);
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    System.Data.DataTable dt = new System.Data.DataTable("Pliegues");
                    using (var da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                    return dt;
                }
            }
        }
    }
}
