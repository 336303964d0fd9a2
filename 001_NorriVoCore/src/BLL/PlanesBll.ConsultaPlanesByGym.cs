/*
 * Reads plan rows of one gym from the gim_planes table and hands them back either as a DataTable
 * built by FuncionesGenerales.LINQToDataTable or as a list of entities. Each method opens its own
 * data context through instanciaOBJCn inside a using block, and builds its result inside that
 * block. The methods differ only in the columns kept and in which filters apply: plan code 999,
 * disabled plans, branch links or a single plan code.
 */
using NorriVo.Core.DAL;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
   public partial class PlanesBll
    {
        /// <summary>
        /// Keeps plans of the gym except the row with code 999, whether disabled or not, and
        /// projects a wider column set than consultaPlanesByGym.
        /// </summary>
        public DataTable consultaPlanesByGymGenWithOutAditionalPayment(int cdGimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {

                // The anonymous projection fixes which columns, and in what order, the returned
                // table receives. The query stays deferred until LINQToDataTable consumes it
                // within the open context.
                var objPlanes = from P in dataContext.gim_planes
                                where P.cdgimnasio == cdGimnasio && P.pla_codigo != 999
                                select new
                                {
                                    P.pla_codigo,
                                    P.pla_descripc,
                                    P.pla_tipo,
                                    P.pla_cantidad,
                                    P.pla_solo_cobro,
                                    P.pla_desactivado,
                                    P.pla_intfkClasificacion,
                                    P.pla_fecha_vcto,
                                    P.pla_bitVenderEnOtrasSucursales,
                                    P.pla_tarifa,
                                    P.pla_puntos_referido,
                                    P.pla_nummax_congela,
                                    P.pla_cod_cuenta,
                                    P.pla_compartido,
                                    P.pla_codmultamora,
                                    P.pla_cuenta_contab,
                                    P.pla_codigo_producto_interfaz_contable,
                                    P.pla_tipoplan,
                                    P.pla_bitActivaValidarEdad,
                                    P.pla_planprerrequisito
                                };

                // The empty table created here is discarded; only the table returned by
                // LINQToDataTable gets the name "dtPlanes".
                var dtPlanes = new DataTable();
                FuncionesGenerales oFG = new FuncionesGenerales();
                dtPlanes = oFG.LINQToDataTable(objPlanes);
                dtPlanes.TableName = "dtPlanes";

                return dtPlanes;
            }
        }

        /// <summary>
        /// Same gym filter, but plan 999 and disabled plans are kept, and only six columns are
        /// projected.
        /// </summary>
        public DataTable consultaPlanesByGym(int cdGimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {

                var objPlanes = from P in dataContext.gim_planes
                                where P.cdgimnasio == cdGimnasio
                                select new
                                {
                                    P.pla_codigo,
                                    P.pla_descripc,
                                    P.pla_tipo,
                                    P.pla_cantidad,
                                    P.pla_solo_cobro,
                                    P.pla_desactivado
                                };

                var dtPlanes = new DataTable();
                FuncionesGenerales oFG = new FuncionesGenerales();
                dtPlanes = oFG.LINQToDataTable(objPlanes);
                dtPlanes.TableName = "dtPlanes";

                return dtPlanes;
            }
        }

        /// <summary>
        /// Returns whole plan entities sold at one branch of the gym. A plan with no row in
        /// gim_planes_sucursal is never returned, because the inner join drops it.
        /// </summary>
        public System.Collections.Generic.List<gim_planes> ListaPlanesBySucursal(int idsuc, int cdgimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
              

                System.Linq.IQueryable<gim_planes> queryLP;
                // This list is replaced by the ToList result below, so it only matters if the
                // query throws before that.
                System.Collections.Generic.List<gim_planes> lstPlanes = new System.Collections.Generic.List<gim_planes>();
                // The join only filters, yet a plan linked to several matching branch rows comes
                // back once per link, so Distinct keeps each plan once. With idsuc 0 the branch
                // test compares the column with itself and matches every branch of the gym.
                queryLP = dataContext.gim_planes

                .Join(dataContext.gim_planes_sucursal, p => p.pla_codigo, ps => ps.plansuc_intpkPlan,
                (p, ps) => new { p, ps }).Where(h => h.p.cdgimnasio == cdgimnasio && ((h.ps.plansuc_intpkSucursal == (idsuc == 0 ? h.ps.plansuc_intpkSucursal : idsuc)) && h.ps.cdgimnasio == cdgimnasio)).Select(h => h.p).Distinct();

                // ToList runs the query while the context is still open. Returning queryLP itself
                // would leave it to be run after the using block has disposed the context.
                lstPlanes = queryLP.ToList();
                return lstPlanes;
            }
        }

        /// <summary>
        /// Returns only active plans, sorted by description, with every entity column. ToList runs
        /// the query in the database first, so LINQToDataTable receives an in-memory list.
        /// </summary>
        public System.Data.DataTable getAllPlanByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {

                var query = dataContext.gim_planes
                    .Where(planes

                            => planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false)
                    .OrderBy(planes => planes.pla_descripc).ToList();

                var misPlanes = new FuncionesGenerales();
                DataTable dtPlanes = new DataTable();
                dtPlanes = misPlanes.LINQToDataTable(query);
                return dtPlanes;
            }
        }

        /// <summary>
        /// Same filter and ordering as getAllPlanByGym, narrowed to one plan code. A plan that is
        /// disabled, belongs to another gym or does not exist yields no rows.
        /// </summary>
        public DataTable getPlanByGymId(int cdgimnasio, int idPlan)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {

                var query = dataContext.gim_planes
                    .Where(planes

                            => planes.cdgimnasio == cdgimnasio && planes.pla_desactivado == false && planes.pla_codigo == idPlan)
                    .OrderBy(planes => planes.pla_descripc).ToList();

                var misPlanes = new FuncionesGenerales();
                DataTable dtPlanes = new DataTable();
                dtPlanes = misPlanes.LINQToDataTable(query);
                return dtPlanes;
            }
        }

    }
    
}
