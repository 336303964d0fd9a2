/*
 * Keeps expense types per gym: it lists them by description, looks one up, inserts with a per-gym
 * sequential code and updates the description. The code is computed here: getIdConsecutivo reads
 * the gym's current list and adds one to the highest code. Insert and Update record an audit
 * movement through MovementsBll, with JSON snapshots taken before and after the save.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.BLL;
using System.Web;
using NorriVo.Core.Helpers;
using System.Web.Security;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class TiposDeGastoBll
    {
        public List<gim_tipo_gasto> listadoTipoGastoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // ToList runs the filtered, sorted query before the context is disposed.
                return db.gim_tipo_gasto.Where(tg => tg.cdgimnasio == cdgimnasio).OrderBy(tg => tg.tg_descripcion).ToList();
            }
        }
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_tipo_gasto> listadoTipoDeGasto = new List<gim_tipo_gasto>();
            listadoTipoDeGasto = listadoTipoGastoByGym(cdgimnasio);
            
            // A gym with no rows starts at 1. Otherwise the code is the highest plus one: codes 1,
            // 2 and 5 give 6, and gaps are never filled.
            int cdg = 1;
            if (listadoTipoDeGasto != null && listadoTipoDeGasto.Count > 0)
                cdg = listadoTipoDeGasto.Max(p => p.tg_codigo) + 1;
            
            return cdg;
        }

        public gim_tipo_gasto GetTipoGasto(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_tipo_gasto.FirstOrDefault(p => p.tg_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        public void Insert(gim_tipo_gasto tipoGasto)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Any code the caller set is overwritten; getIdConsecutivo reads through its own
                // separate context.
                tipoGasto.tg_codigo = getIdConsecutivo(tipoGasto.cdgimnasio);
                db.gim_tipo_gasto.InsertOnSubmit(tipoGasto);
                db.SubmitChanges();

                MovementsBll movementsbll = new MovementsBll(tipoGasto.cdgimnasio);
                string identificacionEmpleado = movementsbll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_tipo_gasto> helper = new ConvertEntityToJSON<gim_tipo_gasto>();
                string jsonOld = String.Empty;
                string jsonNew = String.Empty;
                jsonNew = helper.GetJSONFromEntity(tipoGasto);

                movementsbll.InsertMovement("gim_tipo_gasto", "Tipos de gasto", "I", tipoGasto.cdgimnasio, jsonOld, jsonNew);
            }
        }
        public void Update(gim_tipo_gasto tipoGasto)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                gim_tipo_gasto tipoGastoTemp = new gim_tipo_gasto();
                // The row is found by the code and gym on the passed object, so the caller must
                // set both.
                tipoGastoTemp = db.gim_tipo_gasto.FirstOrDefault(p => p.tg_codigo == tipoGasto.tg_codigo && p.cdgimnasio == tipoGasto.cdgimnasio);

                if (tipoGastoTemp == null) throw new Exception("No se encontró el tipo gasto a modificar.");

                MovementsBll movementsbll = new MovementsBll(tipoGastoTemp.cdgimnasio);
                string identificacionEmpleado = movementsbll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_tipo_gasto> helper = new ConvertEntityToJSON<gim_tipo_gasto>();
                string jsonOld = helper.GetJSONFromEntity(tipoGastoTemp);

                // Only the description is copied; every other field of the passed object is
                // ignored.
                tipoGastoTemp.tg_descripcion = tipoGasto.tg_descripcion;

                db.SubmitChanges();

                string jsonNew = helper.GetJSONFromEntity(tipoGastoTemp);

                movementsbll.InsertMovement("gim_tipo_gasto", "Tipos de gasto", "U", tipoGastoTemp.cdgimnasio, jsonOld, jsonNew);
            }
        }
    }
}
