using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Inventory adjustments (gim_ajustar): a quantity added (Aju_tipo true) or taken out of the
    /// stock of one additional charge (product), numbered per gym.
    /// </summary>
    public class inventoryAdjustmentBLL
    {
        private int _cdgimnasio = 0;

        public inventoryAdjustmentBLL()
        {
            _cdgimnasio = 0;
        }

        public inventoryAdjustmentBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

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

        /// <summary>
        /// The gym's adjustments, newest number first, narrowed by each filter given in the
        /// entity: number, description (contained), additional charge and employee (zero or empty
        /// means any), and the dates (DateTime.MinValue means open).
        /// </summary>
        public List<gim_ajustar> getDataInventoryAdjustment(gim_ajustar filter, DateTime fechadesde, DateTime fechahasta)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var query = objCn.gim_ajustar.Where(a => a.cdgimnasio == filter.cdgimnasio);
                if (filter.aju_numero != 0)
                    query = query.Where(a => a.aju_numero == filter.aju_numero);
                if (!string.IsNullOrWhiteSpace(filter.aju_descripcion))
                {
                    string descripcion = filter.aju_descripcion.Trim();
                    query = query.Where(a => a.aju_descripcion.Contains(descripcion));
                }
                if ((filter.aju_codigo_cobro ?? 0) != 0)
                    query = query.Where(a => a.aju_codigo_cobro == filter.aju_codigo_cobro);
                if ((filter.aju_id_Usuario ?? 0) != 0)
                    query = query.Where(a => a.aju_id_Usuario == filter.aju_id_Usuario);
                if (fechadesde != DateTime.MinValue)
                {
                    DateTime desde = fechadesde.Date;
                    query = query.Where(a => a.aju_fecha >= desde);
                }
                if (fechahasta != DateTime.MinValue)
                {
                    DateTime hasta = fechahasta.Date.AddDays(1);
                    query = query.Where(a => a.aju_fecha < hasta);
                }
                return query.OrderByDescending(a => a.aju_numero).ToList();
            }
        }

        /// <summary>
        /// The adjustment with the entity's number in its gym, or null.
        /// </summary>
        public gim_ajustar getInventoryAdjustmentById(gim_ajustar entity)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.gim_ajustar.FirstOrDefault(a => a.cdgimnasio == entity.cdgimnasio && a.aju_numero == entity.aju_numero);
            }
        }

        /// <summary>
        /// Inserts the adjustment with the gym's next number (highest plus one, 1 for the first),
        /// which is left in entity.aju_numero.
        /// </summary>
        public void saveInventoryAdjustment(gim_ajustar entity)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                var numeros = objCn.gim_ajustar.Where(a => a.cdgimnasio == entity.cdgimnasio).Select(a => a.aju_numero);
                entity.aju_numero = numeros.Any() ? numeros.Max() + 1 : 1;
                objCn.gim_ajustar.InsertOnSubmit(entity);
                objCn.SubmitChanges();
            }
        }

        /// <summary>
        /// Saves the entity's data onto the adjustment with the same number and gym. False when
        /// there is none.
        /// </summary>
        public bool updateInventoryAdjustment(gim_ajustar entity)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                gim_ajustar stored = objCn.gim_ajustar.FirstOrDefault(a => a.cdgimnasio == entity.cdgimnasio && a.aju_numero == entity.aju_numero);
                if (stored == null)
                    return false;
                stored.aju_descripcion = entity.aju_descripcion;
                stored.aju_fecha = entity.aju_fecha;
                stored.aju_codigo_cobro = entity.aju_codigo_cobro;
                stored.aju_id_Usuario = entity.aju_id_Usuario;
                stored.aju_cantidad = entity.aju_cantidad;
                stored.Aju_tipo = entity.Aju_tipo;
                stored.aju_id_sucursal = entity.aju_id_sucursal;
                stored.aju_modificado = entity.aju_modificado;
                stored.bits_replica = entity.bits_replica;
                objCn.SubmitChanges();
                return true;
            }
        }
    }
}
