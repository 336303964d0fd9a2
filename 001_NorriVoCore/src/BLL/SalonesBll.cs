/*
 * Reads lists of gyms, of one gym's branches (by gym_nit) and of one branch's rooms (by idsuc)
 * through stored procedures, each method opening and disposing its own data context.
 */
using System.Data.SqlClient;
using System;
using System.Linq;
using System.Collections.Generic;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class SalonesBll
    {
        public List<spConsultarGimnasiosResult> consultar_gimnasios()
        {
            using (var DBContext = new AbstractEntityDataContext())
            {
                // ToList pulls all rows while the context is still open, so the returned list
                // stays usable after disposal.
                return DBContext.spConsultarGimnasios().ToList();
            };

        }

        public List<spConsultar_sucursalResult> consultar_sucursales(String gim_nit)
        {
            using (var DBContext = new AbstractEntityDataContext())
            {
                return DBContext.spConsultar_sucursal(gim_nit).ToList();
            };

        }
        /// <summary>
        /// Same pattern as the other two methods.
        /// </summary>
        public List<spConsultar_salon_sucuResult> consultar_salones(int idsuc)
        {
            using (var DBContext = new AbstractEntityDataContext())
            {
                return DBContext.spConsultar_salon_sucu(idsuc).ToList();
            };

        }
    }
}
