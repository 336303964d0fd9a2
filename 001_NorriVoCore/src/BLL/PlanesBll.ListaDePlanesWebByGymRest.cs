/*
 * Reads the plans of one gym branch for a REST response, either as a list or as one plan's prices.
 * The list method builds a LINQ query over the context from instanciaOBJCn, with a nested subquery
 * for each plan's benefits. The price method calls a stored procedure and maps its first row into
 * an eListaValoresPlan. The two methods share no state and can be called in any order.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {
        /// <summary>
        /// Joins plans to their branch rows on plan code. It keeps rows where both sides belong to
        /// the gym, the branch row matches the given branch, is marked for online sale and has a
        /// price above zero. Each plan gets the descriptions of benefits linked to it that belong
        /// to the gym, are active and apply to plans.
        /// </summary>
        public List<eListaPlanesRest> ListaDePlanesWebByGymRest(int cdgimnasio, int sucursal)
        {
            using (var db = instanciaOBJCn())
            {
                var ListaPlanes = db.gim_planes.Join(db.gim_planes_sucursal,
                    planes => planes.pla_codigo,
                    planesucu => planesucu.plansuc_intpkPlan,
                    (planes, planesucu) => new { planes, planesucu })
                    .Where(
                        plane => plane.planes.cdgimnasio == cdgimnasio
                        && plane.planesucu.cdgimnasio == cdgimnasio
                        && plane.planesucu.plansuc_ventaonline == true
                        && plane.planesucu.plansuc_floValor > 0
                        && plane.planesucu.plansuc_intpkSucursal == sucursal
                    ).Select(p => new eListaPlanesRest
                    {
                        nombre = p.planes.pla_descripc,
                        codigo = p.planes.pla_codigo,
                        beneficios = db.BeneficioPlan.Join(db.Beneficios,
                        BP => BP.IdBeneficio,
                        B => B.Id,
                        (BP, B) => new { BP, B })
                        .Where(
                            beneficio => beneficio.BP.cdgimnasio == (int?)cdgimnasio
                            && beneficio.BP.IdPlan == (int?)Convert.ToInt32(p.planes.pla_codigo)
                            && beneficio.B.cdgimnasio == (int?)cdgimnasio
                            && beneficio.B.estado == (bool?)true
                            && beneficio.B.aplicaPlan == (bool?)true
                        ).Select(beneficio => beneficio.B.Descripcion).ToList()
                    }).Distinct();
                // The query only runs at ToList, so it has to stay inside the using block, before
                // the context is disposed.
                return ListaPlanes.ToList();
            }
        }

        /// <summary>
        /// Returns days, tax, plan value, enrollment value, name, code and benefits for one plan at
        /// one branch, taken from spConsultarValorPlanRest.
        /// </summary>
        public eListaValoresPlan listaPlanesValorRest(int cdgimnasio, int sucursal, int plan)
        {
            using (var db = instanciaOBJCn())
            {
                System.Data.DataTable result = new System.Data.DataTable();

                // Runs the procedure on a separate SqlConnection built from the context's
                // connection string.
                using (SqlConnection connection = new SqlConnection(db.Connection.ConnectionString.ToString())){ 
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "spConsultarValorPlanRest";
                        command.CommandType = System.Data.CommandType.StoredProcedure;
                        // Parámetros
                        command.Parameters.AddWithValue("@sucursal", sucursal).SqlDbType = System.Data.SqlDbType.Int;
                        command.Parameters.AddWithValue("@cdGimnasio", cdgimnasio).SqlDbType = System.Data.SqlDbType.Int;
                        command.Parameters.AddWithValue("@plan", plan).SqlDbType = System.Data.SqlDbType.Int;
                        System.Data.SqlClient.SqlDataReader sqlDR =  command.ExecuteReader();
                        // Load reads every returned row into the table, but only the first row is
                        // used below.
                        result.Load(sqlDR);

                        eListaValoresPlan listaValoresPlan = new eListaValoresPlan();
                        // When the procedure returns no rows, Rows[0] throws and nothing is
                        // returned.
                        listaValoresPlan.diasplan= Convert.ToInt32(result.Rows[0]["pla_cantidad"]);
                        listaValoresPlan.iva = Convert.ToDouble(result.Rows[0]["iva"]);
                        listaValoresPlan.valorplan = Convert.ToDouble(result.Rows[0]["valorplan"]);
                        listaValoresPlan.valorinscripcion = Convert.ToDouble(result.Rows[0]["valorinscripcion"]);
                        listaValoresPlan.nombre= result.Rows[0]["nombre"].ToString();
                        listaValoresPlan.codigo = Convert.ToInt32(result.Rows[0]["codigo"]);


                        // Benefits arrive as one '|'-separated string, so "Pool|Sauna" becomes two
                        // entries. An empty or null value becomes a single empty entry.
                        string[] aux = result.Rows[0]["Beneficios"].ToString().Split('|');
                        List<String> listaBeneficios = new List<String>();

                        foreach (var c in aux){
                            listaBeneficios.Add(c.ToString());
                        }

                        listaValoresPlan.beneficios = listaBeneficios;

                        return listaValoresPlan;
                     }
                }

            }
        }


    }
}
