/*
 * Reads and saves a gym's additional plan rows for a plan, each holding an hour and minute window,
 * weekday and holiday flags, and a number. Reads come back as a DataTable with selected columns,
 * or as a full entity list. The three-argument save deletes every row of the plan, then inserts
 * the given rows with fresh gym-wide numbers and logs before and after JSON as a movement. The
 * two-argument save instead updates rows that match on number, plan and gym, and inserts the rest.
 * Every method opens and disposes its own data context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
   public class PlanesAdicionalesBll
    {
        /// <summary>
        /// Set by both constructors; every method below declares its own local context also named
        /// db, which hides this field inside them.
        /// </summary>
        private AbstractEntityDataContext db;
        public PlanesAdicionalesBll(int cdgimnasio)
        {
            try
            {
                db = new AbstractEntityDataContext(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public PlanesAdicionalesBll()
        {
            try
            {
                db = new AbstractEntityDataContext();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the default connection whatever cdgimnasio is, so the gym only filters rows;
        /// columns outside the anonymous projection do not reach the table.
        /// </summary>
        public DataTable getRestricionesPlanesxGym(int idPlan, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // AsEnumerable leaves the query deferred; it runs when LINQToDataTable enumerates
                // it, which happens inside the using block before the context is disposed.
                var restrccion = db.gim_planes_adicionales.Where(restriccionPlan => restriccionPlan.pla_codigo_plan == idPlan
                        && restriccionPlan.cdgimnasio == cdgimnasio)
                        .Select(x => new
                        {
                            x.pla_num_pla_adi,
                            x.pla_desde_hora_adicional,
                            x.pla_hasta_hora_adicional,
                            x.pla_domingo_adicional,
                            x.pla_lunes_adicional,
                            x.pla_martes_adicional,
                            x.pla_miercoles_adicional,
                            x.pla_jueves_adicional,
                            x.pla_viernes_adicional,
                            x.pla_sabado_adicional,
                            x.pla_festivo_adicional,
                            x.pla_min_desde_adicional,
                            x.pla_min_hasta_adicional
                        }
                        ).AsEnumerable();

                DataTable data = new DataTable();
                FuncionesGenerales fun = new FuncionesGenerales();
                data = fun.LINQToDataTable(restrccion);
                data.TableName = "dtRestriccionesPlan";
                return data;
            }

        }

        /// <summary>
        /// Lists rows from all plans of the gym, ordered by plan code, and materializes them before
        /// the context closes; getIdConsecutivo takes its maximum from this list.
        /// </summary>
        public List<gim_planes_adicionales> listadosubGrupoAdiByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                var _rows = db.gim_planes_adicionales.Where(planesAdi => planesAdi.cdgimnasio == cdgimnasio).OrderBy(planesAdi => planesAdi.pla_codigo_plan).ToList();
                return _rows;
            }
        }
        /// <summary>
        /// Funcion para obtener el ID consecutivo de pla_num_pla_adi a si guardar correctamente
        /// </summary>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var listgimplanedadadi = new List<gim_planes_adicionales>();
            listgimplanedadadi = listadosubGrupoAdiByGym(cdgimnasio);

            // Numbering is gym-wide, not per plan: if the gym's rows hold numbers 3 and 7 the
            // result is 8, and with no rows it is 1.
            int pla_num_pla_adi = 1;
            if (listgimplanedadadi != null && listgimplanedadadi.Count > 0)
                pla_num_pla_adi = listgimplanedadadi.Max(p => p.pla_num_pla_adi) + 1;

            return pla_num_pla_adi;
        }

        /// <summary>
        /// Guarda los planes adicionales (restricciones) de un plan
        /// </summary>
        /// <param name="listaPlanesAdi"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="IdPlan"> Es el pla_codigo_plan</param>
        /// <returns></returns>
        /*Guarda los planes adicionales, 
         * SI EL PLAN YA EXISTE, LO ELIMINA Y VUELVE Y LO CREA (NUNCA SE ACTUALIZA)
         * SI EL PLAN NO EXISTE LO CREA 
         */
        public bool GuardarPlanesAdicionales(List<gim_planes_adicionales> listaPlanesAdi, int cdgimnasio, int IdPlan)
        {
            try
            {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                
                    var lstBefore = new List<gim_planes_adicionales>();

                    // Snapshot taken before the delete so the movement record can hold the prior
                    // rows; it is null when the plan had none, leaving RegisterBefore unset.
                    lstBefore = GetAdditionalPlans(cdgimnasio, IdPlan);




                    #region MovimientosGym

                    var BllMovimientos = new MovementsBll(cdgimnasio);
                    var ObjUsuario = BllMovimientos.GetSessionEmployee();

                    // A null identification becomes empty, and an empty login later skips writing
                    // the movement without failing the save.
                    var login = ObjUsuario.IdentificacionUsuario ?? string.Empty;

                    //Movimientos


                    var cEntityByJson = new ConvertEntityToJSON<gim_planes_adicionales>();
                    // A single movement entry covers the whole replace, with the deleted rows as
                    // before and the inserted rows as after.
                    var m = new MovementsTables()
                    {
                        Date = DateTime.Now,
                        LoginModify = login,
                        TableName = "gim_planes_adicionales",
                        TableNameShow = "Planes adicionales (Restricciones)",
                        TypeMovemnt = "U",
                        cdgimnasio = cdgimnasio
                    };





                    if (lstBefore != null)
                    {
                        m.RegisterBefore = cEntityByJson.GetJSONFromListEntity(lstBefore); //Objeto
                    }

                    #endregion
                    // Removes every row of this plan in this gym, whatever the caller passes; the
                    // values are sent as command parameters through the placeholders.
                    var comando = "delete from gim_planes_adicionales where pla_codigo_plan = {0} and cdgimnasio = {1}";

                    // ExecuteCommand runs at once rather than at SubmitChanges, so the numbering
                    // below already sees the deletion. Example: the gym holds 3 on another plan
                    // and 7 and 8 on this one; after the delete the maximum is 3, and two new rows
                    // get 4 and 5.
                    db.ExecuteCommand(comando, IdPlan, cdgimnasio);

                    var lstPlanesAdicionales = new List<gim_planes_adicionales>();


                    var lstplanesAdicionalesAfter = new List<gim_planes_adicionales>();


                    foreach (var planesAdi in listaPlanesAdi)
                    {
                        // Each row must be submitted before the next number is read, since
                        // getIdConsecutivo queries the database through a separate context;
                        // batching the inserts would give every row the same number.
                        planesAdi.pla_num_pla_adi = getIdConsecutivo(cdgimnasio);
                        lstPlanesAdicionales.Add(planesAdi);
                        lstplanesAdicionalesAfter.Add(planesAdi);
                        // The list holds only the current row here, because it is cleared after
                        // each submit.
                        db.gim_planes_adicionales.InsertAllOnSubmit(lstPlanesAdicionales);
                        db.SubmitChanges();
                        lstPlanesAdicionales.Clear();

                    }

                    // Stays unset when listaPlanesAdi is empty, in which case the call only
                    // deletes.
                    if (lstplanesAdicionalesAfter != null && lstplanesAdicionalesAfter.Count > 0)
                    {
                        m.RegisterAfter = cEntityByJson.GetJSONFromListEntity(lstplanesAdicionalesAfter);
                    }


                    if (!string.IsNullOrEmpty(login))
                    {
                        // The movement is written after all inserts succeed; a failure here still
                        // returns false even though the rows were saved.
                        BllMovimientos.Insert(m);
                    }
                    return true;
                }


            }
            catch (Exception)
            {
                // Any exception turns into false, and steps already run, such as the delete and
                // earlier inserts, remain in the database.
                return false;
            }
        }

        /// <summary>
        /// Opens a gym-specific context, unlike the other methods, and returns null instead of an
        /// empty list when nothing matches.
        /// </summary>
        private List<gim_planes_adicionales> GetAdditionalPlans(int cdgimnasio, int idPlan)
        {
            var lstanteriorPlanesAdicionales = new List<gim_planes_adicionales>();

            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                lstanteriorPlanesAdicionales = db.gim_planes_adicionales.Where(pa => pa.cdgimnasio == cdgimnasio && pa.pla_codigo_plan == idPlan)
                                                .ToList();
            }

            return lstanteriorPlanesAdicionales != null && lstanteriorPlanesAdicionales.Count > 0 ? lstanteriorPlanesAdicionales : null;
        }
        //Esta por parametro la info a guardar

        public bool GuardarPlanesAdicionales(List<gim_planes_adicionales> listaPlanesAdicionales, int idGimnasio)
        {
            try
            {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                {
                    var lstPlanesAdicionales = new List<gim_planes_adicionales>();

                    //Aca guardo los nuevo
                    foreach (var item in listaPlanesAdicionales)
                    {
                        // The match uses the item's own cdgimnasio, pla_codigo_plan and
                        // pla_num_pla_adi, so callers must fill all three for an update to happen.
                        var itemexist = db.gim_planes_adicionales.
                            Where(planesadi => planesadi.pla_num_pla_adi == item.pla_num_pla_adi
                                  && planesadi.pla_codigo_plan == item.pla_codigo_plan
                                  && planesadi.cdgimnasio == item.cdgimnasio).FirstOrDefault();

                        //Buscar si existe, lo actualiza
                        if (itemexist != null)
                        {
                            itemexist.pla_num_pla_adi = item.pla_num_pla_adi;
                            itemexist.pla_codigo_plan = item.pla_codigo_plan;
                            itemexist.pla_desde_hora_adicional = item.pla_desde_hora_adicional;
                            itemexist.pla_hasta_hora_adicional = item.pla_hasta_hora_adicional;
                            itemexist.pla_domingo_adicional = item.pla_domingo_adicional;
                            itemexist.pla_lunes_adicional = item.pla_lunes_adicional;
                            itemexist.pla_martes_adicional = item.pla_martes_adicional;
                            itemexist.pla_miercoles_adicional = item.pla_miercoles_adicional;
                            itemexist.pla_jueves_adicional = item.pla_jueves_adicional;
                            itemexist.pla_viernes_adicional = item.pla_viernes_adicional;
                            itemexist.pla_sabado_adicional = item.pla_sabado_adicional;
                            itemexist.pla_festivo_adicional = item.pla_festivo_adicional;
                            itemexist.pla_min_desde_adicional = item.pla_min_desde_adicional;
                            itemexist.pla_min_hasta_adicional = item.pla_min_hasta_adicional;
                            // Every update resets these two flags, whatever values the stored row
                            // or the item had.
                            itemexist.pla_modificado = 0;
                            itemexist.bool_modificado_replica = false;
                            itemexist.cdgimnasio = item.cdgimnasio;

                            // Submitting inside the loop saves each item on its own, so items
                            // before a failing one stay saved.
                            db.SubmitChanges();
                        }
                        else //Como no exite lo inserta
                        {
                            //Inserta los que no estan definidos
                            lstPlanesAdicionales.Add(item);
                            // New rows keep the caller's pla_num_pla_adi; this overload does not
                            // assign numbers through getIdConsecutivo.
                            db.gim_planes_adicionales.InsertAllOnSubmit(lstPlanesAdicionales);
                            db.SubmitChanges();
                            lstPlanesAdicionales.Clear();
                        }

                    }

                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure returns false, including a null list, which throws on the foreach.
                return false;
            }
        }
    }
}
