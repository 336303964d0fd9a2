/*
 * Reads and writes the plan-per-branch rows (gim_planes_sucursal) of a gym, identified by its gym
 * code. Each method opens its own short-lived data context through instanciaOBJCn and disposes it
 * before returning. The lookups filter by plan, branch, gym and sale flags. The web lists join
 * with gim_planes and return price-ordered anonymous rows. Insert and GuardarPlanesSucursales
 * replace rows: a raw SQL delete runs first, then each row is inserted on its own. Insert also
 * records a before/after JSON snapshot through MovementsBll.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class PlanesSucursalBll
    {
        /// <summary>
        /// Only used to pick which data context to open (0 selects the parameterless one). The
        /// queries filter by the cdgimnasio argument passed to each method, not by this field.
        /// </summary>
        int _cdgimnasio = 0;
        public PlanesSucursalBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public PlanesSucursalBll()
        {
            _cdgimnasio = 0;
        }
        public gim_planes_sucursal GetPlanSucursal(int IdPlan, int IdSucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns null when no row matches plan, branch and gym. GetPlanSucursalActivo and
                // GetPlanSucursal1 add the active flag or the online-sale flag respectively.
                return db.gim_planes_sucursal.Where(p => p.plansuc_intpkPlan == IdPlan && p.plansuc_intpkSucursal == IdSucursal && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }
        }
        public gim_planes_sucursal GetPlanSucursalActivo(int IdPlan, int IdSucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_planes_sucursal.Where(p => p.plansuc_intpkPlan == IdPlan && p.plansuc_intpkSucursal == IdSucursal && p.cdgimnasio == cdgimnasio && p.plansuc_bitActiva == true).FirstOrDefault();
            }
        }
        public gim_planes_sucursal GetPlanSucursal1(int IdPlan, int IdSucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_planes_sucursal.Where(p => p.plansuc_intpkPlan == IdPlan && p.plansuc_intpkSucursal == IdSucursal && p.cdgimnasio == cdgimnasio && p.plansuc_ventaonline == true).FirstOrDefault();
            }
        }

        /// <summary>
        /// Obtiene la lista de planes e nla web por sucursal pasandole el cdgimnasio
        /// </summary>
        /// <param name="id_sucursal">Id de la sucursal</param>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <returns></returns>
        public List<object> ListaDePlanesWebPorSucursalByGym(int id_sucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The join matches on plan code alone, so planes.cdgimnasio is also filtered.
                // Without that filter, a plan of another gym with the same code would join and
                // duplicate rows. Only online-sale rows with a positive price are kept, cheapest
                // first.
                var _F = from ppsucursal in db.gim_planes_sucursal
                         join planes in db.gim_planes on ppsucursal.plansuc_intpkPlan equals planes.pla_codigo
                         where ppsucursal.plansuc_intpkSucursal == id_sucursal
                         && ppsucursal.cdgimnasio == cdgimnasio
                         && planes.cdgimnasio == cdgimnasio
                         && ppsucursal.plansuc_ventaonline == true
                         && ppsucursal.plansuc_floValor > 0
                         orderby ppsucursal.plansuc_floValor
                         select new { planes.pla_codigo, planes.pla_descripc };
                // The query is deferred, so it must be materialized here before the context is
                // disposed. Callers receive anonymous objects typed as object.
                return _F.ToList<object>();
            }
        }

        /// <summary>
        /// Obtiene la lista de planes e nla web para nuevos clientes por sucursal pasandole el cdgimnasio
        /// </summary>
        /// <param name="id_sucursal">Id de la sucursal</param>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <returns></returns>
        public List<object> ListaDePlanesWebPorSucursalByGymClientNew(int id_sucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Same as ListaDePlanesWebPorSucursalByGym plus the new-clients sale flag, so the
                // result is a subset of that list.
                var _F = from ppsucursal in db.gim_planes_sucursal
                         join planes in db.gim_planes on ppsucursal.plansuc_intpkPlan equals planes.pla_codigo
                         where ppsucursal.plansuc_intpkSucursal == id_sucursal
                         && ppsucursal.cdgimnasio == cdgimnasio
                         && planes.cdgimnasio == cdgimnasio
                         && ppsucursal.plansuc_ventaonline == true
                         && ppsucursal.plansuc_ventanuevosclientes == true
                         && ppsucursal.plansuc_floValor > 0
                         orderby ppsucursal.plansuc_floValor
                         select new { planes.pla_codigo, planes.pla_descripc };
                return _F.ToList<object>();
            }
        }

        /// <summary>
        /// Obtiene la lista de planes e nla web para clientes antiguos por sucursal pasandole el cdgimnasio
        /// </summary>
        /// <param name="id_sucursal">Id de la sucursal</param>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <returns></returns>
        public List<object> ListaDePlanesWebPorSucursalByGymClientOld(int id_sucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Same as ListaDePlanesWebPorSucursalByGym plus the existing-clients sale flag.
                var _F = from ppsucursal in db.gim_planes_sucursal
                         join planes in db.gim_planes on ppsucursal.plansuc_intpkPlan equals planes.pla_codigo
                         where ppsucursal.plansuc_intpkSucursal == id_sucursal
                         && ppsucursal.cdgimnasio == cdgimnasio
                         && planes.cdgimnasio == cdgimnasio
                         && ppsucursal.plansuc_ventaonline == true
                         && ppsucursal.plansuc_ventaantiguos == true
                         && ppsucursal.plansuc_floValor > 0
                         orderby ppsucursal.plansuc_floValor
                         select new { planes.pla_codigo, planes.pla_descripc };
                return _F.ToList<object>();
            }
        }

        /// <summary>
        /// Obtiene la lista de planes en la web con su valor por sucursal pasandole el cdgimnasio
        /// </summary>
        /// <param name="id_sucursal">Id de la sucursal</param>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <returns></returns>
        public List<object> ListaDePlanesWebPorSucursalYGimnasio(int id_sucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Same filters as ListaDePlanesWebPorSucursalByGym, but the projection also
                // carries the branch price plansuc_floValor.
                var _F = from ppsucursal in db.gim_planes_sucursal
                         join planes in db.gim_planes on ppsucursal.plansuc_intpkPlan equals planes.pla_codigo
                         where ppsucursal.plansuc_intpkSucursal == id_sucursal
                         && ppsucursal.cdgimnasio == cdgimnasio
                         && planes.cdgimnasio == cdgimnasio
                         && ppsucursal.plansuc_ventaonline == true
                         && ppsucursal.plansuc_floValor > 0
                         orderby ppsucursal.plansuc_floValor
                         select new { planes.pla_codigo, planes.pla_descripc, plansuc_floValor = ppsucursal.plansuc_floValor };
                return _F.ToList<object>();
            }
        }
        /// <summary>
        /// Obtiene los pl;anes actuales por sucursal
        /// </summary>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <param name="planId">Plan id</param>
        /// <returns></returns>
        public List<gim_planes_sucursal> GetPlansBranchByPlan(int cdgimnasio, int planId)
        {
            List<gim_planes_sucursal> _L = new List<gim_planes_sucursal>();
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // ToList never yields null, so _L is always a list here.
                _L = db.gim_planes_sucursal.Where(ps => ps.cdgimnasio == cdgimnasio && ps.plansuc_intpkPlan == planId).ToList();
            }
            // An empty result becomes null rather than an empty list, so callers must check for
            // null. Insert relies on this to skip the before snapshot.
            return _L != null && _L.Count > 0 ? _L : null;
        }
        /// <summary>
        /// Incerta los planes por sucursal
        /// </summary>
        /// <param name="plans">Lista de los planes por sucursal</param>
        /// <param name="cdgimnasio">Codigo del gimnasio</param>
        /// <param name="planId">Plan id</param>
        public void Insert(List<gim_planes_sucursal> plansucursal, int cdgimnasio, int planId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<gim_planes_sucursal> _L = new List<gim_planes_sucursal>();
                /*Busca los planes por sucursal actuales*/
                _L = GetPlansBranchByPlan(cdgimnasio, planId);

                /*Obtien el empleado activo*/
                MovementsBll _MovementBll = new MovementsBll(cdgimnasio);
                // The null-coalescing fallback gives an empty string when the session employee has
                // no identification. In that case the movement record built below is never saved.
                String _strIdEmpleado = _MovementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                /*Carga el objeto para guardar el movimiento*/
                ConvertEntityToJSON<gim_planes_sucursal> _JConverter = new ConvertEntityToJSON<gim_planes_sucursal>();
                // TypeMovemnt "U" marks the replacement as an update. RegisterBefore is filled
                // only when the plan already had branch rows, captured by GetPlansBranchByPlan
                // before the delete.
                MovementsTables _MovementBefore = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = _strIdEmpleado,
                    TableName = "gim_planes_sucursal",
                    TableNameShow = "Planes sucursal",
                    TypeMovemnt = "U",
                    cdgimnasio = cdgimnasio
                };
                /*Cargar datos anteriores*/
                if (_L != null) _MovementBefore.RegisterBefore = _JConverter.GetJSONFromListEntity(_L);
                /****************************************/
                string sql = "delete from gim_planes_sucursal where plansuc_intpkPlan = {0}"
                    + " and cdgimnasio = {1}";

                // Removes every branch row of this plan in this gym before the new rows are added.
                // The command runs immediately, apart from the SubmitChanges calls below.
                db.ExecuteCommand(sql, planId, cdgimnasio);
                // Temporary one-item list used to submit a single row per iteration.
                List<gim_planes_sucursal> _L1 = new List<gim_planes_sucursal>();
                // Collects every inserted row for the after snapshot in the movement record.
                List<gim_planes_sucursal> _LAfter = new List<gim_planes_sucursal>();

                // Items are inserted exactly as given. Their plan and gym codes are not compared
                // with planId or cdgimnasio, so the caller must set them.
                foreach (gim_planes_sucursal item in plansucursal)
                {
                    _L1.Add(item);
                    _LAfter.Add(item);
                    // With _L1 holding one item, each row gets its own SubmitChanges. For example,
                    // three items give three submits and leave three entries in _LAfter.
                    db.gim_planes_sucursal.InsertAllOnSubmit(_L1);
                    db.SubmitChanges();
                    // Emptied so the next iteration does not queue the already-submitted row
                    // again.
                    _L1.Clear();
                }
                /*Cargar datos posteriores */
                if (_LAfter != null && _LAfter.Count > 0) _MovementBefore.RegisterAfter = _JConverter.GetJSONFromListEntity(_LAfter);
                /****************************/

                if (!String.IsNullOrEmpty(_strIdEmpleado))
                    _MovementBll.Insert(_MovementBefore);
            }
        }
        /// <summary>
        /// Actualiza los planes por sucursal
        /// </summary>
        /// <param name="plans">Plan por sucursal</param>
        public void Update(gim_planes_sucursal plansucursal)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_planes_sucursal _PS = new gim_planes_sucursal();
                // The row is located by the plan, branch and gym codes of the argument. Those key
                // fields themselves are never changed.
                _PS = db.gim_planes_sucursal.Where(p => p.plansuc_intpkPlan == plansucursal.plansuc_intpkPlan && p.plansuc_intpkSucursal == plansucursal.plansuc_intpkSucursal && p.cdgimnasio == plansucursal.cdgimnasio).FirstOrDefault();
                // Updating a missing row is an error rather than an insert.
                if (_PS == null) throw new Exception("No se puede actualizar el plan sucursal porque no existe.");
                // Only these five fields are copied from the argument. Any other column keeps its
                // stored value.
                _PS.bool_modificado_replica = plansucursal.bool_modificado_replica;
                _PS.plansuc_bitActiva = plansucursal.plansuc_bitActiva;
                _PS.plansuc_bitPuedeIngresar = plansucursal.plansuc_bitPuedeIngresar;
                _PS.plansuc_floValor = plansucursal.plansuc_floValor;
                _PS.plansuc_modificado = plansucursal.plansuc_modificado;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// Elimina los planes por sucursal
        /// </summary>
        /// <param name="plans">Plan por sucursal</param>
        public void eliminarPlanesSucursalPorPlan(int IdPlan, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                string sql = "delete from gim_planes_sucursal where plansuc_intpkPlan = "
                    + "{0} and cdgimnasio = {1}";
                // Deletes all branch rows of the plan for the gym directly. Unlike Insert, no
                // movement record is written.
                db.ExecuteCommand(sql, IdPlan, cdgimnasio);
            }
        }
        /// <summary>
        /// Guarda los planes por sucursal(borra y guarda nuevamente, borrando todos lo planes por sucursal)
        /// </summary>
        /// <param name="listaPlanSucursal">Lista de los planes por sucursal</param>
        /// <returns>Verdadero/Falso si completó la operaciòn</returns>
        public bool GuardarPlanesSucursales(List<gim_planes_sucursal> listaPlanSucursal, int cdgimnasio)
        {
            // Any exception in the delete or the inserts is caught below and reported only as
            // false.
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    /* Borrar la información anterior */
                    string sql = "delete from gim_planes_sucursal where cdgimnasio =" +
                        "{0}";

                    // Deletes the branch rows of every plan of the gym, not just one plan. The
                    // list passed in must therefore hold the complete set to keep.
                    db.ExecuteCommand(sql, cdgimnasio);
                    List<gim_planes_sucursal> _L1 = new List<gim_planes_sucursal>();

                    // As in Insert, each row is submitted separately through a one-item list that
                    // is cleared afterwards.
                    foreach (gim_planes_sucursal item in listaPlanSucursal)
                    {
                        // Resets the modified marker on the caller's own objects before they are
                        // inserted.
                        item.plansuc_modificado = 0;
                        _L1.Add(item);
                        db.gim_planes_sucursal.InsertAllOnSubmit(_L1);
                        db.SubmitChanges();
                        _L1.Clear();
                    }

                    return true;
                }
            }
            catch (Exception)
            {
                // The exception details are discarded. Rows already deleted or inserted before the
                // failure stay as they are.
                return false;
            }
        }
        /// <summary>
        /// Obtiene el contexto de la base de datos/
        /// </summary>
        /// <returns></returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A zero gym code, as set by the parameterless constructor, opens the default context.
            // Any other value opens a context built for that gym.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
