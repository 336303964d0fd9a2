/*
 * Reads and rewrites the additional time restrictions stored per gym and subgroup in
 * gim_subgru_adicionales. One method projects a subgroup's rows (hour and minute ranges, weekday
 * and holiday flags) into a DataTable named "dtRestricciones", and another lists every row of a
 * gym ordered by subgroup code. Saving deletes the subgroup's existing rows for the gym, then
 * inserts the given rows one at a time. Each inserted row is numbered one above the gym's current
 * maximum, which is re-read before each insert. Each public method opens and disposes its own data
 * context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class RestriccionesSubGrupo
    {
        /// <summary>
        /// The query is deferred, so it only executes inside LINQToDataTable; that conversion must
        /// happen before the using block disposes the context.
        /// </summary>
        public DataTable getRestricionesSubGrupoxGym(int idSubGrupo, int cdgimnasio)
        {
            using (AbstractEntityDataContext config = new AbstractEntityDataContext())
            {
                var queryrestricionesSubgrupo = from restriccionSub in config.gim_subgru_adicionales
                                                where restriccionSub.subgru_adi_codigo_subgru == idSubGrupo && restriccionSub.cdgimnasio == cdgimnasio
                                                select new
                                                 {
                                                    restriccionSub.subgru_adi_codigo_subgru,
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
                                                 };
                DataTable dtrestricionSub = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dtrestricionSub = fg.LINQToDataTable(queryrestricionesSubgrupo);
                dtrestricionSub.TableName = "dtRestricciones";
                return dtrestricionSub;
            }
        }
     
        public List<gim_subgru_adicionales> listadosubGrupoAdiByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext config = new AbstractEntityDataContext())
            {
                // ToList materializes the rows while the context is still open, so callers get
                // detached objects.
                return (from subgrupoAdi in config.gim_subgru_adicionales
                        where subgrupoAdi.cdgimnasio == cdgimnasio
                        orderby subgrupoAdi.subgru_adi_codigo_subgru
                        select subgrupoAdi).ToList();
            }
        }

        /// <summary>
        /// Returns the largest subgru_adi_num_subgru_adi across all of the gym's rows (every
        /// subgroup), plus one, or 1 when the gym has none; e.g. existing numbers 3 and 7 give 8.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            using (AbstractEntityDataContext config = new AbstractEntityDataContext())
            {
                List<gim_subgru_adicionales> listaAdicionales = new List<gim_subgru_adicionales>();
                listaAdicionales = listadosubGrupoAdiByGym(cdgimnasio);
                int consecutivo = 1;
                if (listaAdicionales != null && listaAdicionales.Count > 0)
                {
                    consecutivo = listaAdicionales.Max(p => p.subgru_adi_num_subgru_adi) + 1;
                }
                return consecutivo;
            }
        }

        /// <summary>
        /// Guarda los subgrupos Adicionales de un gimnasio y subgrupoo
        /// </summary>
        public bool GuardarSubGrupoAdicionalesNit(List<gim_subgru_adicionales> listasubGrupoAdi, int cdgimnasio, int IdSubGrupo)
        {
            try
            {
                using (AbstractEntityDataContext config = new AbstractEntityDataContext())
                {
                    // ExecuteCommand passes IdSubGrupo and cdgimnasio as command parameters for
                    // {0} and {1}; they are not formatted into the text.
                    string sql = "delete from gim_subgru_adicionales where subgru_adi_codigo_subgru = {0} and cdgimnasio = {1}";

                    // This delete runs at once, outside SubmitChanges, so if a later insert
                    // throws, these rows stay deleted and the method returns false.
                    config.ExecuteCommand(sql, IdSubGrupo, cdgimnasio);

                    List<gim_subgru_adicionales> listIn = new List<gim_subgru_adicionales>();
                    foreach (gim_subgru_adicionales restSubGrupoAdi in listasubGrupoAdi)
                    {
                        // Overwrites the number on the caller's object; with a gym maximum of 7,
                        // three rows get 8, 9 and 10.
                        restSubGrupoAdi.subgru_adi_num_subgru_adi = getIdConsecutivo(cdgimnasio);
                        restSubGrupoAdi.subgru_adi_modificado = 0;
                        listIn.Add(restSubGrupoAdi);

                        // Submitting each row inside the loop lets the next getIdConsecutivo call
                        // see it; a single submit after the loop would give every row the same
                        // number.
                        config.gim_subgru_adicionales.InsertAllOnSubmit(listIn);
                        config.SubmitChanges();
                        listIn.Clear();
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                // Any exception, from the delete or any insert, is reported only as false.
                return false;
            }
        }
    }
}
