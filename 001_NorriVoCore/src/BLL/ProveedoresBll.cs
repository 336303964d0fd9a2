/*
 * Keeps a gym's suppliers in gim_proveedores, identified by gym and pro_codigo. Insert numbers a
 * new supplier as the gym's highest code plus one (1 for the first) and Update changes only the
 * description; both then record an audit movement through MovementsBll.InsertMovement with JSON
 * snapshots of the row before and after.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL {
    public class ProveedoresBll {
        public List<gim_proveedores> listadoProveedorByGym(int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                return db.gim_proveedores.Where(tg => tg.cdgimnasio == cdgimnasio).OrderBy(tg => tg.pro_descripcion).ToList();
            }
        }

        private int getIdConsecutivo(int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                var tipo_gastos = new List<gim_proveedores>();
                tipo_gastos = listadoProveedorByGym(cdgimnasio);
                int pro_codigo = 1;
                if (tipo_gastos != null && tipo_gastos.Count > 0)
                    pro_codigo = tipo_gastos.Max(p => p.pro_codigo) + 1;
                return pro_codigo;
            }
        }

        public gim_proveedores GetProveedor(int Codigo, int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                return db.gim_proveedores.FirstOrDefault(p => p.pro_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        public void Insert(gim_proveedores proveedor) {
            using (var db = new AbstractEntityDataContext(proveedor.cdgimnasio)) {
                // The code is computed from a separate read of the gym's suppliers before the
                // insert, replacing any value already on the entity.
                proveedor.pro_codigo = getIdConsecutivo(proveedor.cdgimnasio);
                db.gim_proveedores.InsertOnSubmit(proveedor);
                db.SubmitChanges();

                var movementBll = new MovementsBll(proveedor.cdgimnasio);
                var eventoLog = new ConvertEntityToJSON<gim_proveedores>();

                string beforeInsert = string.Empty;
                var afterInsert = eventoLog.GetJSONFromEntity(proveedor);
                // The movement is passed on without checking the session employee here; the before
                // snapshot is empty since the row is new.
                movementBll.InsertMovement("gim_proveedores", "Proveedores", "I", proveedor.cdgimnasio, beforeInsert, afterInsert);
            }
        }

        public void Update(gim_proveedores proveedor) {
            using (var db = new AbstractEntityDataContext(proveedor.cdgimnasio)) {
                gim_proveedores itemU = new gim_proveedores();
                // Matches both code and gym, so the same code in another gym is never touched; no
                // match throws.
                itemU = (from w in db.gim_proveedores where w.pro_codigo == proveedor.pro_codigo && w.cdgimnasio == proveedor.cdgimnasio select w).FirstOrDefault();
                if (itemU == null)
                    throw new System.Exception("No se encontró el tipo gasto a modificar.");

                var movementBll = new MovementsBll(itemU.cdgimnasio);

                var modify = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var eventoLog = new ConvertEntityToJSON<gim_proveedores>();

                // Captured before the description is changed, while the after snapshot is taken
                // once the change is submitted.
                var beforeUpdate = eventoLog.GetJSONFromEntity(itemU);

                itemU.pro_descripcion = proveedor.pro_descripcion;
                db.SubmitChanges();

                var afterUpdate = eventoLog.GetJSONFromEntity(itemU);

                movementBll.InsertMovement("gim_proveedores", "Proveedores", "U", itemU.cdgimnasio, beforeUpdate, afterUpdate);
            }
        }
    }
}
