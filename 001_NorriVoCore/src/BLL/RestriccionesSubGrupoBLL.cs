/*
 * Reads and replaces a gym's additional restriction rows for a subgroup, stored in
 * gim_subgru_adicionales. Reads filter by gym code and subgroup code and return either a DataTable
 * or entity lists. Saving first reads the current rows, then deletes all rows for that subgroup
 * and gym and inserts the supplied ones. Each inserted row gets the next gym-wide number from
 * getIdConsecutivo, which builds on listadosubGrupoAdiByGym. Before and after JSON snapshots are
 * written as one movement record.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class RestriccionesSubGrupoBLL
    {

        /// <summary>
        /// Returns one subgroup's rows for the gym with only the row number, hour and minute
        /// bounds, and the weekday and holiday flags, in a DataTable named "dtRestricciones".
        /// </summary>
        public DataTable getRestricionesSubGrupoxGym(int idSubGrupo, int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                var restriccionSubGrupo = (from restriccionSub in db.gim_subgru_adicionales
                                           where restriccionSub.subgru_adi_codigo_subgru == idSubGrupo && restriccionSub.cdgimnasio == cdgimnasio
                                           select new
                                           {
                                               restriccionSub.subgru_adi_num_subgru_adi,
                                               restriccionSub.subgru_adi_desde_hora_adicional,
                                               restriccionSub.subgru_adi_hasta_hora_adicional,
                                               restriccionSub.subgru_adi_domingo_adicional,
                                               restriccionSub.subgru_adi_lunes_adicional,
                                               restriccionSub.subgru_adi_martes_adicional,
                                               restriccionSub.subgru_adi_miercoles_adicional,
                                               restriccionSub.subgru_adi_jueves_adicional,
                                               restriccionSub.subgru_adi_viernes_adicional,
                                               restriccionSub.subgru_adi_sabado_adicional,
                                               restriccionSub.subgru_adi_festivo_adicional,
                                               restriccionSub.subgru_adi_min_desde_adicional,
                                               restriccionSub.subgru_adi_min_hasta_adicional
                                           }).AsEnumerable();
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The query is deferred, so it must be converted here, inside the using block;
                // enumerating it after the context is disposed would fail.
                dt = fg.LINQToDataTable(restriccionSubGrupo);
                dt.TableName = "dtRestricciones";
                return dt;
            }
        }

        /// <summary>
        /// Lists every row for the gym across all subgroups, sorted by subgroup code. ToList
        /// materializes the rows before the context is disposed.
        /// </summary>
        public List<gim_subgru_adicionales> listadosubGrupoAdiByGym(int cdgimnasio)
        {

            using (var context = new AbstractEntityDataContext())
            {
                return context.gim_subgru_adicionales.Where(subgrupoAdi => subgrupoAdi.cdgimnasio == cdgimnasio)
                        .OrderBy(subgrupoAdi => subgrupoAdi.subgru_adi_codigo_subgru).ToList();
            }

        }

        /// <summary>
        /// The next number is one more than the largest subgru_adi_num_subgru_adi among all the
        /// gym's rows, or 1 when the gym has none. For example, a maximum of 7 gives 8. Numbering
        /// runs per gym, not per subgroup.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {

            using (var context = new AbstractEntityDataContext())
            {
                List<gim_subgru_adicionales> listasubGrupoAdi = new List<gim_subgru_adicionales>();
                listasubGrupoAdi = listadosubGrupoAdiByGym(cdgimnasio);
                int consecutivo = 1;
                if (listasubGrupoAdi != null && listasubGrupoAdi.Count > 0)
                    consecutivo = listasubGrupoAdi.Max(p => p.subgru_adi_num_subgru_adi) + 1;

                return consecutivo;

            }
        }

        /// <summary>
        /// Returns null, not an empty list, when no rows match, so callers must check for null.
        /// </summary>
        public List<gim_subgru_adicionales> GetRestrictionsSubGroup(int cdgimnasio, int subGroupId) {

            List<gim_subgru_adicionales> restrictions = new List<gim_subgru_adicionales>();
            using (var db = new AbstractEntityDataContext(cdgimnasio))
            {
                restrictions = db.gim_subgru_adicionales.Where(sga => sga.cdgimnasio == cdgimnasio && sga.subgru_adi_codigo_subgru == subGroupId).ToList();
            }

            if (restrictions != null && restrictions.Count > 0)
            {
                return restrictions;
            }
            else {
                return null;
            }

        }

        /// <summary>
        /// Replaces the subgroup's rows with the given list and returns true. Any exception returns
        /// false.
        /// </summary>
        public bool GuardarSubGrupoAdicionalesNit(List<gim_subgru_adicionales> listasubGrupoAdi, int cdgimnasio, int IdSubGrupo)
        {
                        
            try
            {
                using (var context = new AbstractEntityDataContext())
                {
                    List<gim_subgru_adicionales> listasubGrupoAdiOld = new List<gim_subgru_adicionales>();
                    // Old rows are read before the delete so they can go into the movement record.
                    // jsonAnterior stays empty when the subgroup had no rows.
                    listasubGrupoAdiOld = GetRestrictionsSubGroup(cdgimnasio, IdSubGrupo);

                    MovementsBll ObjMovement = new MovementsBll(cdgimnasio);
                    String jsonAnterior = String.Empty;                    
                    String jsonNuevo = String.Empty;

                    ConvertEntityToJSON<gim_subgru_adicionales> objConvertir = new ConvertEntityToJSON<gim_subgru_adicionales>();
                    if (listasubGrupoAdiOld != null)
                    {
                        jsonAnterior = objConvertir.GetJSONFromListEntity(listasubGrupoAdiOld);
                    }
                    
                    //Eliminamos 
                    string queryDelete = "delete from gim_subgru_adicionales where subgru_adi_codigo_subgru = {0} and cdgimnasio = {1}";
                    // {0} and {1} are passed to ExecuteCommand as command parameters, not pasted
                    // into the SQL text.
                    context.ExecuteCommand(queryDelete, IdSubGrupo, cdgimnasio);

                    List<gim_subgru_adicionales> listAdi = new List<gim_subgru_adicionales>();
                    List<gim_subgru_adicionales> listaNuevoJson = new List<gim_subgru_adicionales>();

                    //guardamos
                    foreach (var item in listasubGrupoAdi)
                    {
                        // Each item is submitted before the next number is computed, so the next
                        // query sees it and the numbers rise by one. With a gym maximum of 7 and
                        // three items, the items get 8, 9 and 10. The modified flag is reset to 0
                        // on each item.
                        item.subgru_adi_num_subgru_adi = getIdConsecutivo(cdgimnasio);
                        item.subgru_adi_modificado = 0;
                        listAdi.Add(item);
                        listaNuevoJson.Add(item);
                        context.gim_subgru_adicionales.InsertAllOnSubmit(listAdi);
                        context.SubmitChanges();
                        listAdi.Clear();
                    }

                    if (listaNuevoJson != null && listaNuevoJson.Count > 0) {
                        jsonNuevo = objConvertir.GetJSONFromListEntity(listaNuevoJson);
                    }
                                        
                    // Logged as an update, "U", with both snapshots. A side with no rows is logged
                    // as an empty string.
                    ObjMovement.InsertMovement("gim_subgru_adicionales", "Subgrupo adicionales (Restricciones)", "U", cdgimnasio, jsonAnterior, jsonNuevo);

                    return true;
                }
            }
            catch (Exception)
            {
                // The exception is discarded, and callers see only false.
                return false;
            }
                        
        }
    }
}
