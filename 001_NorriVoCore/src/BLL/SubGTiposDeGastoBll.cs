using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Expense subtypes per centre (gim_sub_tipo_gasto), each under one expense type
    /// (subtg_tg_codigo) and keyed by a per-centre consecutive code.
    /// </summary>
    public class SubGTiposDeGastoBll
    {
        public List<gim_sub_tipo_gasto> listadoSubGTipoGastoByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_sub_tipo_gasto.Where(s => s.cdgimnasio == cdgimnasio).OrderBy(s => s.subtg_descripcion).ToList();
            }
        }

        /// <summary>
        /// The centre's subtypes of one expense type, by description.
        /// </summary>
        public List<gim_sub_tipo_gasto> listadoSubGTipoGastoByGroup(int cdgimnasio, int codTipoGasto)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_sub_tipo_gasto.Where(s => s.cdgimnasio == cdgimnasio && s.subtg_tg_codigo == codTipoGasto)
                                            .OrderBy(s => s.subtg_descripcion).ToList();
            }
        }

        /// <summary>
        /// Next code is the centre's highest subtg_codigo plus one, or 1 for an empty list.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_sub_tipo_gasto> listado = listadoSubGTipoGastoByGym(cdgimnasio);
            int cdg = 1;
            if (listado != null && listado.Count > 0)
                cdg = listado.Max(p => p.subtg_codigo) + 1;
            return cdg;
        }

        public gim_sub_tipo_gasto GetSubGTipoGasto(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.gim_sub_tipo_gasto.FirstOrDefault(p => p.subtg_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        public void Insert(gim_sub_tipo_gasto subTipoGasto)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // The code is assigned here, so any subtg_codigo set by the caller is overwritten.
                subTipoGasto.subtg_codigo = getIdConsecutivo(subTipoGasto.cdgimnasio);
                db.gim_sub_tipo_gasto.InsertOnSubmit(subTipoGasto);
                db.SubmitChanges();

                MovementsBll movementsbll = new MovementsBll(subTipoGasto.cdgimnasio);
                ConvertEntityToJSON<gim_sub_tipo_gasto> helper = new ConvertEntityToJSON<gim_sub_tipo_gasto>();
                movementsbll.InsertMovement("gim_sub_tipo_gasto", "Subgrupos de tipos de gasto", "I", subTipoGasto.cdgimnasio, String.Empty, helper.GetJSONFromEntity(subTipoGasto));
            }
        }

        /// <summary>
        /// Saves the expense type, description, kind and supplier flag of the subtype with the same
        /// code and centre.
        /// </summary>
        public void Update(gim_sub_tipo_gasto subTipoGasto)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                gim_sub_tipo_gasto temp = db.gim_sub_tipo_gasto.FirstOrDefault(p => p.subtg_codigo == subTipoGasto.subtg_codigo && p.cdgimnasio == subTipoGasto.cdgimnasio);
                if (temp == null) throw new Exception("No se encontró el subgrupo de tipo de gasto a modificar.");

                MovementsBll movementsbll = new MovementsBll(temp.cdgimnasio);
                ConvertEntityToJSON<gim_sub_tipo_gasto> helper = new ConvertEntityToJSON<gim_sub_tipo_gasto>();
                string jsonOld = helper.GetJSONFromEntity(temp);

                temp.subtg_tg_codigo = subTipoGasto.subtg_tg_codigo;
                temp.subtg_descripcion = subTipoGasto.subtg_descripcion;
                temp.subtg_tipo_gasto = subTipoGasto.subtg_tipo_gasto;
                temp.subtg_exg_proveedor = subTipoGasto.subtg_exg_proveedor;
                db.SubmitChanges();

                movementsbll.InsertMovement("gim_sub_tipo_gasto", "Subgrupos de tipos de gasto", "U", temp.cdgimnasio, jsonOld, helper.GetJSONFromEntity(temp));
            }
        }
    }
}
