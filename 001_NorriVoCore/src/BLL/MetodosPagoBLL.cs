/*
 * Reads payment methods from the gim_metodos_pago table and hands them back either as entities or
 * as simple id and description pairs for lists and dropdowns. Each method opens its own
 * AbstractEntityDataContext and materializes results before disposing it, so the methods share no
 * state and can be called in any order. GetPaymentMethodsByPlan also checks
 * gim_metodos_formas_pago to flag which methods are linked to a given gym and id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class MetodosPagoBll
    {
        public gim_metodos_pago GetMetodoById(int IdMetodo)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // Returns null when no row has the given mp_id.
                var metodo = db.gim_metodos_pago.FirstOrDefault(p => p.mp_id == IdMetodo);
                return metodo;
            }
        }

        public List<gim_metodos_pago> GetMetodoByGimn()
        {
            using (var db = new AbstractEntityDataContext())
            {
                // No gym filter is applied here; every payment method row is returned, sorted by
                // mp_descripcion.
                var metodos = db.gim_metodos_pago.OrderBy(metodo => metodo.mp_descripcion).ToList();
                return metodos;
            }
        }

        /// <summary>
        /// Lista de los metodos de pago
        /// </summary>
        public List<eGenericEntity> getPaymentMethods()
        {
            using (var db = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open, so callers get a loaded
                // list rather than a query bound to a disposed context.
                return db.gim_metodos_pago.Select(m => new eGenericEntity { id = m.mp_id, value = m.mp_descripcion }).ToList();
            }
        }
        /// <summary>
        /// Lista de los metodos de pago
        /// </summary>
        public List<eGenericEntity> getPaymentMethodsUsePaymentGateway()
        {
            using (var db = new AbstractEntityDataContext())
            {
                // Only rows whose UsePaymentGateway flag equals true are kept.
                return db.gim_metodos_pago.Where(m=>m.UsePaymentGateway == true).Select(m => new eGenericEntity { id = m.mp_id, value = m.mp_descripcion }).ToList();
            }
        }

        public List<eGenericEntity> GetPaymentMethodsByPlan(int cdgimnasio, int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                var lst = new List<eGenericEntity>();
                // isChecked is true when at least one gim_metodos_formas_pago row matches the gym,
                // this method and the id; for example, a link row (gym 1, method 3, id 7) makes
                // method 3 checked for GetPaymentMethodsByPlan(1, 7) and unchecked for (1, 8).
                lst = db.gim_metodos_pago.Select(pm => new eGenericEntity()
                {
                    id = pm.mp_id,
                    value = pm.mp_descripcion,
                    isChecked =
                            db.gim_metodos_formas_pago.Where(
                                pmpm =>
                                pmpm.cdgimnasio == cdgimnasio &&
                                pmpm.mfp_fkintMetodoPago == pm.mp_id &&
                                pmpm.mfp_fkintPagCodigo == id).Count() > 0 ? true : false
                }).ToList();
                return lst;
            }
        }

        /// <summary>
        /// Carga en un objeto la tabla gim_metodos_pago.
        /// </summary>
        public List<DropDownInfoEntityString> cargarMetodosDePago_Informe()
        {
            using (var db = new AbstractEntityDataContext())
            {

                // mp_id is turned into a string because DropDownInfoEntityString carries its Value
                // as text.
                var g = db.gim_metodos_pago.Select(m => new DropDownInfoEntityString() { Value = Convert.ToString(m.mp_id), Description = m.mp_descripcion });

                if (g != null)
                    return g.ToList();
                else
                    return null;
            }

        }

    }
}
