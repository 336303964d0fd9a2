/*
 * Builds lists of gym plans in three ways: plans linked to a branch through the branch-entry
 * table, plans returned by the stored procedure spPlanesClases for a branch, and plans marked for
 * online sale at any branch of the gym. Each method opens its own data context from instanciaOBJCn
 * and disposes it before returning. The stored-procedure method uses only that context's
 * connection string to open a separate SqlConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {


        /// <summary>
        /// Keeps only this gym's plans with at least one gim_planes_sucursal_ingreso row for the
        /// same gym and this branch, matched on pla_codigo. The Count() &gt; 0 test acts like Any,
        /// so a plan with several matching rows still appears once. Results are sorted by
        /// pla_descripc.
        /// </summary>
        public List<gim_planes> ListaDePlanesByGymBySucursalTwo(int cdgimnasio, int sucursal)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_planes.Where(planes => planes.cdgimnasio == cdgimnasio && db.gim_planes_sucursal_ingreso.Where(psi =>
                     psi.cdgimnasio == cdgimnasio && psi.sucing_intfkSucursalEntrar == sucursal && psi.sucing_intfkCodigoPlan == planes.pla_codigo).Select(psi => psi.sucing_intfkSucursalEntrar).Count() > 0
                       ).OrderBy(planes => planes.pla_descripc).ToList();
            }
        }


        public List<gim_planes> ListaDePlanesByGymBySucursalThree(int cdgimnasio, int sucursal)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                System.Data.DataTable dataTable = new System.Data.DataTable();
                using (SqlConnection sqlConnection = new SqlConnection(db.Connection.ConnectionString.ToString()))
                {
                    sqlConnection.Open();
                    using (SqlCommand sqlCommand = sqlConnection.CreateCommand())
                    {
                        // The parameter names @sucursal and @cdGimnasio must match the ones the
                        // procedure declares.
                        sqlCommand.CommandText = "spPlanesClases";
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        SqlDataReader reader;
                        sqlCommand.Parameters.AddWithValue("@sucursal", sucursal).SqlDbType = System.Data.SqlDbType.Int;
                        sqlCommand.Parameters.AddWithValue("@cdGimnasio", cdgimnasio).SqlDbType = System.Data.SqlDbType.Int;
                        reader = sqlCommand.ExecuteReader();
                        // DataTable.Load reads the whole result set before any row is mapped.
                        dataTable.Load(reader);
                        List<gim_planes> lista_planes = new List<gim_planes>();
                        foreach (System.Data.DataRow row in dataTable.Rows)
                        {
                            var planes = new gim_planes();
                            {
                                // Only five columns are copied, so other gim_planes fields keep
                                // their defaults. Only pla_valor turns DBNull into 0; a DBNull in
                                // cdplan or pla_vigencia makes Convert.ToInt32 throw.
                                planes.cdplan = Convert.ToInt32(row["cdplan"]);
                                planes.pla_descripc = row["pla_descripc"].ToString();
                                planes.pla_tipo = row["pla_tipo"].ToString();
                                planes.pla_vigencia = Convert.ToInt32(row["pla_vigencia"]);
                                planes.pla_valor = row["pla_valor"] != DBNull.Value ? Convert.ToDouble(row["pla_valor"]) : 0;
                                lista_planes.Add(planes);//Agregamos el planes
                            };
                        }
                        sqlConnection.Close();
                        return lista_planes;

                    }
                }

            }
        }


        /// <summary>
        /// Unlike the branch methods, this result has no ordering.
        /// </summary>
        public List<gim_planes> ListaDePlanesWebByGym(int cdgimnasio)  
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // A plan is kept once if at least one online-sale branch row of the same gym links
                // to it, however many such rows exist.
                return db.gim_planes.Where(planes => planes.cdgimnasio == cdgimnasio && db.gim_planes_sucursal.Any(planesucu =>
                    planesucu.cdgimnasio == cdgimnasio && planesucu.plansuc_intpkPlan == planes.pla_codigo && planesucu.plansuc_ventaonline == true))
                    .ToList();
            }
        }
    }
}
