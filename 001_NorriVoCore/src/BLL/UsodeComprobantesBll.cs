/*
 * Keeps the receipt-usage master table (tbl_Maestro_Uso_de_comprobantes) for a gym code, in the
 * same way as the tax logic. Saving either inserts or updates a record and then logs a movement
 * with JSON snapshots of the old and new state. Two dropdown queries return the gym's records
 * sorted by description. The constructor's gym code only chooses which context instanciaOBJCn
 * builds, and each method filters by its cdgimnasio argument.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class UsodeComprobantesBll
    {
        /// <summary>
        /// 0 selects the parameterless context; any other value is passed to the context
        /// constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public UsodeComprobantesBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public UsodeComprobantesBll()
        {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Each call returns a new context, and callers dispose it with using.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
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
        /// Inserta/Actualiza informacion para el uso de comprobantes
        /// </summary>
        /// <param name="eDatos"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            tbl_Maestro_Uso_de_comprobantes eUModel = new tbl_Maestro_Uso_de_comprobantes();
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                #region Nuevo
                // An id text of "0", empty or null means insert; any other value is treated as the
                // id of the record to edit.
                if (eDatos.Value == "0" || eDatos.Value == "" || eDatos.Value == null)
                {
                    #region insert
                    eUModel.cdgimnasio = cdgimnasio;

                    eUModel.codigo_string = eDatos.Value1;
                    eUModel.descripcion = eDatos.Description;
                    // The creation date is set only here, so an update keeps the original value.
                    eUModel.fechacreacion = DateTime.Now;
                    CN.tbl_Maestro_Uso_de_comprobantes.InsertOnSubmit(eUModel);
                    // The movement is written after this save, so a failed insert logs nothing.
                    CN.SubmitChanges();
                    MovementsBll _movementBLL = new MovementsBll(eUModel.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Uso_de_comprobantes> convert = new ConvertEntityToJSON<tbl_Maestro_Uso_de_comprobantes>();
                    string JSONOld = string.Empty;
                    string JSONNew = convert.GetJSONFromEntity(eUModel);
                    // Action "I" is logged with an empty old snapshot.
                    _movementBLL.InsertMovement("tbl_Maestro_Uso_de_comprobantes", "Uso de comprobantes", "I", eUModel.cdgimnasio, JSONOld, JSONNew);
                    return true;
                    #endregion
                }
                #endregion
                else if (eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
                {
                    #region Update

                    // The row is found by comparing the id as text, e.g. "7" matches id 7, and it
                    // must also belong to the given gym. Otherwise the method throws.
                    eUModel = CN.tbl_Maestro_Uso_de_comprobantes.Where(p => p.id.ToString() == eDatos.Value && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                    if (eUModel == null)
                    {
                        throw new Exception("No se encontró el uso de comprobante a editar.");
                    }
                    MovementsBll _movementBLL = new MovementsBll(eUModel.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Uso_de_comprobantes> convert = new ConvertEntityToJSON<tbl_Maestro_Uso_de_comprobantes>();
                    // Serialized before the edits so the log holds the prior state; the same
                    // instance is serialized again after SubmitChanges.
                    string JSONOld = convert.GetJSONFromEntity(eUModel);

                    eUModel.descripcion = eDatos.Description;
                    eUModel.codigo_string = eDatos.Value1;

                    CN.SubmitChanges();
                    string JSONNew = convert.GetJSONFromEntity(eUModel);
                    // Action "U" is logged only after the update has been saved.
                    _movementBLL.InsertMovement("tbl_Maestro_Uso_de_comprobantes", "Uso de comprobante", "U", eUModel.cdgimnasio, JSONOld, JSONNew);
                    return true;
                    #endregion
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Obtiene un listado de dropdown con la info del uso de comprobantes
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                // Returns one item per distinct (description, id text, codigo_string) triple for
                // the gym, or an empty list if it has none.
                return CN.tbl_Maestro_Uso_de_comprobantes.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString3 { Description = p.descripcion, Value = p.id.ToString(), Value1 = p.codigo_string }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Obtiene un listado de dropdown con la info del uso de comprobantes
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                // Same gym filter, but the items carry only the description and the id text.
                return CN.tbl_Maestro_Uso_de_comprobantes.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString { Description = p.descripcion, Value = p.id.ToString() }).Distinct().ToList();
            }
        }
    }
}
