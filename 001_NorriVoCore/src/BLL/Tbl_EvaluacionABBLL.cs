/*
 * Reads and stores per-person history records for evaluations and weigh-ins in one company's
 * database. Each method opens its own AbstractEntityDataContext for idEmpresa and disposes it
 * before returning, so no state is kept between calls. Saving a weigh-in inserts it only when no
 * row with the same consultation and client already exists. The monthly report runs a stored
 * procedure on a plain SqlConnection and returns its rows as a DataTable.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class tblHistorico_EvaluacionAFBLL
    {
        /// <summary>
        /// Returns every evaluation row of one person. The context is opened for idEmpresa and the
        /// rows are also filtered on cdgimnasio. ToList runs the query before the context is
        /// disposed, so an unknown person yields an empty list rather than null.
        /// </summary>
        public static List<tblHistorico_EvaluacionAF> obtenerTodos(int idEmpresa, string idPersona)
        {
            List<tblHistorico_EvaluacionAF> lstResultado = new List<tblHistorico_EvaluacionAF>();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                lstResultado = dbCn.tblHistorico_EvaluacionAF.Where(x => x.cdgimnasio == idEmpresa && x.strIdPersona == idPersona).ToList();
            }
            return lstResultado;
        }

        /// <summary>
        /// Inserts the record as given and commits at once. Nothing is checked or filled in, so
        /// cdgimnasio and strIdPersona must already be set for obtenerTodos to find the record.
        /// </summary>
        public static void guardar(tblHistorico_EvaluacionAF data, int idEmpresa)
        {
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                dbCn.tblHistorico_EvaluacionAF.InsertOnSubmit(data);
                dbCn.SubmitChanges();
            }
        }
    }



    public class tblHistorico_PesajesBLL
    {
        private int _cdgimnasio = 0;
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        public static void guardar(tblHistorico_Pesajes data, int idEmpresa)
        {

            tblHistorico_Pesajes dataActualizar = new tblHistorico_Pesajes();

            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {

                // A row with the same intIdConsulta and IdentificacionCliente counts as already
                // saved. In that case nothing is written and no error is raised, so calling
                // guardar twice for one consultation stores one row.
                dataActualizar = dbCn.tblHistorico_Pesajes.Where(x => x.intIdConsulta == data.intIdConsulta
                                  && x.IdentificacionCliente == data.IdentificacionCliente ).FirstOrDefault();
               
                if (dataActualizar == null)
                {
                    dbCn.tblHistorico_Pesajes.InsertOnSubmit(data);
                    dbCn.SubmitChanges();
                }
                
            }

        }

        public static List<tblHistorico_Pesajes> obtenerTodos(int idEmpresa, string idPersona)
        {

            List<tblHistorico_Pesajes> lstResultado = new List<tblHistorico_Pesajes>();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                lstResultado = dbCn.tblHistorico_Pesajes.Where(x => x.cdgimnasio == idEmpresa && x.IdentificacionCliente == idPersona).ToList();
            }
            return lstResultado;
        }

        public static DataTable obtenerInformeMensual(int idEmpresa, string idPersona)
        {
            DataTable dtPesaje = new DataTable();
            using (AbstractEntityDataContext dbCn = new AbstractEntityDataContext(idEmpresa))
            {
                // The stored procedure runs on a separate SqlConnection that reuses the context's
                // connection string. Fill opens and closes that connection itself, and the table
                // gets whatever columns the procedure returns.
                string strCnn = dbCn.Connection.ConnectionString;
                using (SqlConnection Cnn = new SqlConnection(strCnn))
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = Cnn;
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.CommandText = "spGetHistoricoPesaje";
                    sqlCmd.Parameters.Add("@idEmpresa", SqlDbType.NVarChar).Value = idEmpresa;
                    sqlCmd.Parameters.Add("@idPersona", SqlDbType.NVarChar).Value = idPersona;
                    SqlDataAdapter da = new SqlDataAdapter(sqlCmd);
                    da.Fill(dtPesaje);
                    da.Dispose();
                    sqlCmd.Dispose();
                    Cnn.Close();
                    Cnn.Dispose();
                }
            }
            return dtPesaje;
        }

    }
}
