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

        /// <summary>
        /// The vital signs recorded in consultation idConsulta of the gym, one row per vital sign: the
        /// consultation (intPkConsulta, and its type description as strDescripcion), the vital sign
        /// (intPkSignoVital, DescripcionSignoVital), its value (intValor) and the columns of the consultation's
        /// physical exam (tblExamenFisico).
        /// </summary>
        public System.Data.DataTable obtenerSignosVitales(int idConsulta, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCN = instanciaOBJCn())
            {
                using (var cn = new System.Data.SqlClient.SqlConnection(objCN.Connection.ConnectionString))
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandText =
                        "SELECT c.intPkConsulta, tc.strDescripcion, d.intPkSignoVital, d.strDescripcion AS DescripcionSignoVital, m.intValor, ef.* " +
                        "FROM tblMovimientoSignosVitales m " +
                        "INNER JOIN tblSignosVitales d ON d.intPkSignoVital = m.intFkSignoVital " +
                        "INNER JOIN tblConsulta c ON c.intPkConsulta = m.intFkConsulta " +
                        "LEFT JOIN tblTipoConsultas tc ON tc.intPkTipoConsulta = c.intFkTipoConsulta " +
                        "INNER JOIN tblExamenFisico ef ON ef.intFkConsulta = c.intPkConsulta " +
                        "WHERE m.intFkConsulta = @idConsulta AND m.intEmpresa = @cdgimnasio " +
                        "ORDER BY d.strDescripcion";
                    cmd.Parameters.AddWithValue("@idConsulta", idConsulta);
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    System.Data.DataTable dt = new System.Data.DataTable("SignosVitales");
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
