/*
 * Loads every activity type from a data context opened with the given gym code, returned either as
 * an untyped IQueryable or as a typed list.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ModComTiposActividadBll
    {
        public IQueryable GetTipoActividades(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                var tipoActividad = from tipoActividades in db.gim_ModCom_tipoActividades
                                    select tipoActividades;

                // No Where clause filters on cdgimnasio, which reaches only the context
                // constructor; ToList runs before the context is disposed, so the result lives in
                // memory.
                return tipoActividad.ToList().AsQueryable();
            }
        }

        public List<gim_ModCom_tipoActividades> GetTipoActividadesByGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                // Same query as GetTipoActividades, returned as a typed List instead.
                var tipoActividad = (from tipoActividades in db.gim_ModCom_tipoActividades
                                    select tipoActividades).ToList();

                return tipoActividad;
            }
        }
    }
}
