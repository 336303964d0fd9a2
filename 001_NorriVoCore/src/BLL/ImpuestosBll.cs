/*
 * Keeps the tax master table (tbl_Maestro_Impuestos) for one gym code. It can create or edit a
 * record and logs each save as a movement with JSON snapshots taken before and after. It can also
 * read the records as dropdown items, a DataTable, entities or generic master items. Most methods
 * open their own context through instanciaOBJCn. The gym code given to the constructor only
 * chooses the context, while each method filters rows by its own cdgimnasio argument.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class ImpuestosBll
    {
        /// <summary>
        /// If this is 0, instanciaOBJCn uses the parameterless context; any other value is passed
        /// to the context constructor.
        /// </summary>
        int _cdgimnasio = 0;

        public ImpuestosBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves _cdgimnasio at 0, so every context is built with the parameterless constructor.
        /// </summary>
        public ImpuestosBll()
        {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call, and each caller disposes it with a using block.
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
        /// Inserta/Actualiza informacion para el IVA
        /// </summary>
        /// <param name="eDatos"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            // This new instance is used only on the insert path; the update path replaces it with
            // the row loaded from the context.
            tbl_Maestro_Impuestos eIModel = new tbl_Maestro_Impuestos();
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                #region Nuevo
                // Value holds the record id as text, and "0", empty or null means a new record.
                // Value1 is stored in codigo_string and Description in descripcion.
                if (eDatos.Value == "0" || eDatos.Value == "" || eDatos.Value == null)
                {
                    #region insert
                    eIModel.cdgimnasio = cdgimnasio;

                    eIModel.codigo_string = eDatos.Value1;
                    eIModel.descripcion = eDatos.Description;
                    // fechacreacion is set only on insert; the update path leaves it unchanged.
                    eIModel.fechacreacion = DateTime.Now;
                    CN.tbl_Maestro_Impuestos.InsertOnSubmit(eIModel);
                    // The movement is logged only after the insert is saved, so if SubmitChanges
                    // throws, no movement is written.
                    CN.SubmitChanges();                                  
                    MovementsBll _movementBLL = new MovementsBll(eIModel.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Impuestos> convert = new ConvertEntityToJSON<tbl_Maestro_Impuestos>();
                    string JSONOld = string.Empty;
                    string JSONNew = convert.GetJSONFromEntity(eIModel);
                    // Logs action "I" with an empty old snapshot and the saved entity as the new
                    // snapshot.
                    _movementBLL.InsertMovement("tbl_Maestro_Impuestos", "Impuestos", "I", eIModel.cdgimnasio, JSONOld, JSONNew);
                    return true;
                    #endregion
                }
                #endregion
                else if(eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
                {
                    #region Update

                    // Compares the id converted to text with Value, so "15" matches id 15 but
                    // "015" does not. A row that belongs to another gym also counts as not found.
                    eIModel = CN.tbl_Maestro_Impuestos.Where(p => p.id.ToString() == eDatos.Value && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                    if(eIModel == null)
                    {
                        throw new Exception("No se encontró el impuesto a editar.");
                    }
                    MovementsBll _movementBLL = new MovementsBll(eIModel.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Impuestos> convert = new ConvertEntityToJSON<tbl_Maestro_Impuestos>();
                    // The old snapshot must be taken before the fields change, because the same
                    // instance is serialized again after saving.
                    string JSONOld = convert.GetJSONFromEntity(eIModel);

                    eIModel.descripcion = eDatos.Description;
                    eIModel.codigo_string = eDatos.Value1;

                    CN.SubmitChanges();
                    string JSONNew = convert.GetJSONFromEntity(eIModel);
                    // Logs action "U" with the before and after snapshots, and only after
                    // SubmitChanges has succeeded.
                    _movementBLL.InsertMovement("tbl_Maestro_Impuestos", "Impuestos", "U", eIModel.cdgimnasio, JSONOld, JSONNew);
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
        /// Obtiene un listado de dropdown con la info del IVA
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {                                
                // Returns an empty list when the gym has no rows. Distinct drops duplicate
                // (description, id text, codigo_string) items.
                return CN.tbl_Maestro_Impuestos.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString3 { Description = p.descripcion , Value = p.id.ToString(), Value1 = p.codigo_string}).Distinct().ToList();
            }
        }

        public DataTable getDataTable(int cdgimnasio)
        {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                // The DataTable is built inside the using block, while the context is still open.
                var quer=CN.tbl_Maestro_Impuestos.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.descripcion);
                DataTable dtDatosVenta= new DataTable();
                FuncionesGenerales generales= new FuncionesGenerales();
                dtDatosVenta=generales.LINQToDataTable(quer);
                return dtDatosVenta;                
            }
        }

        /// <summary>
        /// Obtiene un listado de dropdown con la info del IVA
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                // Same filter as GetDropDownListInfo3, but the items carry only the description
                // and the id as text.
                return CN.tbl_Maestro_Impuestos.Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString { Description = p.descripcion, Value = p.id.ToString() }).Distinct().ToList();
            }
        }

        /// <summary>
        /// obtiene listado de impuestos por id gym
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<tbl_Maestro_Impuestos> listadoImpuestosByGym(int cdgimnasio)
        {
            List<tbl_Maestro_Impuestos> resul= new List<tbl_Maestro_Impuestos>();
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                // ToList reads the rows while the context is open, so the list can still be used
                // after the context is disposed.
                resul = CN.tbl_Maestro_Impuestos.Where(x => x.cdgimnasio==cdgimnasio).OrderBy(o => o.descripcion).ToList();

            }
            return resul;
        }

        /// <summary>
        /// Builds a parameterless context whatever the constructor received, and reads every row
        /// without a gym filter. Each row becomes an eGenericaMaestros with bitEstado set to 1.
        /// </summary>
        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {

            List<eGenericaMaestros> Lista = new List<eGenericaMaestros>();
            using (AbstractEntityDataContext CN = new AbstractEntityDataContext())
            {
                var query =
                (from o in CN.tbl_Maestro_Impuestos
                 select new eGenericaMaestros
                 { intId = o.id, strDescripcion = o.descripcion, bitEstado = 1 }).ToList();
                Lista = query;
            }
            return Lista;
        }

    }
}
