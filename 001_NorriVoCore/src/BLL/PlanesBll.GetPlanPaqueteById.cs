/*
 * Reads a gym's plan data into lists: the package entries that belong to a main plan, optionally
 * joined with each package's plan details, and the plans of one branch. Each query filters on the
 * gym code. Every method either opens its own data context through instanciaOBJCn and disposes it,
 * or uses one the caller passes in.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class PlanesBll
    {
        public List<ePlanesPaquete> GetPlanPaqueteById(int planId, int gymId)
        {
            // ToList runs the query before the using block disposes the context, so the returned
            // list does not depend on an open context.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_planes_paquete.Where(pp => pp.cdgimnasio == gymId && pp.pla_codigo_ppal == planId)
                    .Select(pp => new ePlanesPaquete
                    {
                        intpkIdPaquete = pp.intpkIdPaquete,
                        pla_codigo_ppal = pp.pla_codigo_ppal,
                        pla_codigo_paquete = pp.pla_codigo_paquete,
                        cdgimnasio = pp.cdgimnasio
                    }).ToList();


            }
        }

        /// <summary>
        /// The caller owns this context, and it is not disposed here, so the lookup can share a
        /// context with the caller's other work.
        /// </summary>
        public List<ePlanesPaquete> GetPlanPaqueteById(int planId, int gymId, AbstractEntityDataContext db)
        {
                return db.gim_planes_paquete
                    .Where(pp => pp.cdgimnasio == gymId && pp.pla_codigo_ppal == planId)
                    .Select(pp => new ePlanesPaquete
                    {
                        intpkIdPaquete = pp.intpkIdPaquete,
                        pla_codigo_ppal = pp.pla_codigo_ppal,
                        pla_codigo_paquete = pp.pla_codigo_paquete,
                        cdgimnasio = pp.cdgimnasio
                    }).ToList();
        }



        public List<ePlanesPaquete> GetPlanPaqueteByIdwithoutAbstract(int planId, int gymId)
        {          

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The inner join drops package rows that have no plan with a matching code in the
                // same gym. Trimmed pla_tipo "M", "D" and "T" map to MENSUALIDAD, DIAS and
                // TIQUETERA; null or any other value gives an empty string. For example, "M "
                // trims to "M" and becomes MENSUALIDAD. A null ticket count becomes 0.
                return db.gim_planes_paquete
                    .Join(db.gim_planes, pp => pp.pla_codigo_paquete, pl => pl.pla_codigo, (pp, pl) => new { pp, pl })
                    .Where(h => h.pp.cdgimnasio == gymId && h.pl.cdgimnasio == gymId && h.pp.pla_codigo_ppal == planId)
                    .Select(h => new ePlanesPaquete
                    {
                        intpkIdPaquete = h.pp.intpkIdPaquete,
                        pla_codigo_ppal = h.pp.pla_codigo_ppal,
                        pla_codigo_paquete = h.pp.pla_codigo_paquete,
                        cdgimnasio = h.pp.cdgimnasio,
                        id = h.pl.pla_codigo,
                        nombre = h.pl.pla_descripc,
                        tipo = (h.pl.pla_tipo != null 
                                    ? h.pl.pla_tipo.Trim() == "M" 
                                        ? "MENSUALIDAD" 
                                        : h.pl.pla_tipo.Trim() == "D" 
                                            ? "DIAS" 
                                            : h.pl.pla_tipo.Trim() == "T" 
                                                ? "TIQUETERA" 
                                                : "" 
                                        : ""),
                        dias = Convert.ToInt32(h.pl.pla_cantidad),
                        tiquetes = Convert.ToInt32(h.pl.pla_can_tiq_spi == null ? 0 : h.pl.pla_can_tiq_spi)
                    }).ToList();
            }
        }

        public List<gim_planes> ListaDePlanesByGymBySucursal(int cdgimnasio, int sucursal)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Keeps plans matching both the gym and the branch, sorted by description; no
                // match gives an empty list.
                return db.gim_planes.Where(planes => planes.cdgimnasio == cdgimnasio && planes.pla_sucursal == sucursal)
                    .OrderBy(planes => planes.pla_descripc).ToList();
            }
        }
    }
}
