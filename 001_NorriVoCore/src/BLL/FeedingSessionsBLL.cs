/*
 * Reads and writes the rows of the gim_feedingSessions table, with every query filtered by a gym
 * code, through a LINQ to SQL data context that each method creates and disposes. Reads return a
 * named DataTable, one entity, a list ordered by description, or dropdown entries for active rows.
 * Inserts and updates submit the change first, then record an audit movement through MovementsBll
 * with JSON snapshots of the row. That movement is written only when the session employee has a
 * login. The gym code given to the constructor only picks the context that instanciaOBJCn builds
 * for the list and dropdown reads. Deletes record no movement.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class FeedingSessionsBLL
    {
        /// <summary>
        /// Zero means no gym-specific context; instanciaOBJCn reads this field to choose which
        /// AbstractEntityDataContext constructor to call.
        /// </summary>
        private readonly int _cdgimnasio = 0;

        /// <summary>
        /// This gym code only selects the data context; every query method still filters by its own
        /// gym parameter, which may differ from this value.
        /// </summary>
        public FeedingSessionsBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero, so instanciaOBJCn falls back to the parameterless context.
        /// </summary>
        public FeedingSessionsBLL()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// metodo para llamar el todolos gim_feedingSessions de un gimansio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable consultarFeedingSessions(int cdgimnasio)
        {
            // Uses the parameterless context whatever gym code the instance was built with, unlike
            // the list and dropdown reads.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // This query is deferred and is handed to the converter while the context is still
                // open.
                var L = ctx.gim_feedingSessions.Where(CN => CN.cdgimnasio == cdgimnasio);
                DataTable dt = new DataTable();

                FuncionesGenerales fn = new FuncionesGenerales();
                // The DataTable starts empty and is replaced by the helper's result, which carries
                // the columns of the matched rows.
                dt = fn.LINQToDataTable(L);
                // The table name is set after conversion, so it applies to whatever table the
                // helper returned.
                dt.TableName = "Nutrition_FeedingSessions";
                return dt;
            }
        }


        /// <summary>
        /// Each call returns a new context that the caller must dispose; here every caller does so
        /// through a using block.
        /// </summary>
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
        /// Retorna un registro
        /// </summary>
        /// <param name="id"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public gim_feedingSessions getFeedingSessions(int id, int cdgimnasio)
        {
            // Returns null when no row matches both the number and the gym, because FirstOrDefault
            // is used.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                return ctx.gim_feedingSessions
                    .FirstOrDefault(p => p.PK_Numero == id && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Retolrna una lita de gim_feedingSessions
        /// </summary>
        /// <param name="cdgimansio"></param>
        /// <returns></returns>
        public List<gim_feedingSessions> getAllFeedingSessions(int cdgimansio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // ToList runs the query before the context is disposed, so the caller gets a
                // materialized list sorted by Descripcion.
                return ctx.gim_feedingSessions.Where(n => n.cdgimnasio == cdgimansio).OrderBy(n => n.Descripcion).ToList();
            }
        }

        /// <summary>
        /// Retorna el consecutivo identificactivo de la tabla gim_feedingSessions
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_feedingSessions> L = new List<gim_feedingSessions>();

            L = getAllFeedingSessions(cdgimnasio);
            // Starts at 1 so that a gym with no rows gets 1 as its first number.
            int id = 1;

            // Gives the highest PK_Numero plus one; for example, rows numbered 3 and 7 give 8, and
            // an empty list keeps 1.
            if (L != null && L.Count > 0)
                id = L.Max(p => p.PK_Numero) + 1;
            return id;
        }

        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {

                // Only rows with bit_state true are offered; each row becomes a description and
                // number pair, and Distinct removes duplicate pairs.
                return ctx.gim_feedingSessions.Where(fs => fs.cdgimnasio == cdgimnasio && fs.bit_state == true).OrderBy(fs => fs.Descripcion).Select(fs => new DropDownInfoEntity { Description = fs.Descripcion, Value = fs.PK_Numero }).Distinct().ToList();

            }
        }

        /// <summary>
        /// Metodo para insertar en la tabla gim_feedingSessions(*CON MOVIMIENTO)
        /// </summary>
        /// <param name="obj"></param>
        public void Insert(gim_feedingSessions obj)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                ctx.gim_feedingSessions.InsertOnSubmit(obj);
                // The row is saved before the movement is built, so the JSON snapshot reflects the
                // entity after SubmitChanges.
                ctx.SubmitChanges();

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(obj.cdgimnasio);

                // A null login is turned into an empty string, which later suppresses the audit
                // record.
                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_feedingSessions> cc = new ConvertEntityToJSON<gim_feedingSessions>();

                // RegisterBefore is empty because an insert has no earlier state; type "I" marks
                // the movement as an insert.
                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_feedingSessions",
                    TableNameShow = "Sesiones de alimentación",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = cc.GetJSONFromEntity(obj)
                };

                // With no logged-in employee the row stays inserted but no movement is stored.
                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }
            }
        }

        /// <summary>
        /// insertar en la tabla gim_feedingSessions
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertItem(gim_feedingSessions obj)
        {

            // Follows the same steps as Insert, save and then audit, and adds a result for callers
            // that expect one.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                ctx.gim_feedingSessions.InsertOnSubmit(obj);
                ctx.SubmitChanges();

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(obj.cdgimnasio);

                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_feedingSessions> cc = new ConvertEntityToJSON<gim_feedingSessions>();

                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_feedingSessions",
                    TableNameShow = "Sesiones de alimentación",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = cc.GetJSONFromEntity(obj)
                };

                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }
                // Returns true on every path that does not throw; failures surface as exceptions,
                // not as false.
                return true;

            }
        }


        public void Update(gim_feedingSessions obj)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                gim_feedingSessions loc = new gim_feedingSessions();
                // Looks up the stored row by number and gym, so the incoming object is used only
                // as a source of values.
                loc = ctx.gim_feedingSessions
                    .FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);


                // A missing row stops the update before any change or movement is made.
                if (loc == null) throw new Exception("No se econtró sesión de alimentación a modificar");

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(loc.cdgimnasio);


                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_feedingSessions> cc = new ConvertEntityToJSON<gim_feedingSessions>();

                // RegisterBefore is serialized here, before any field is copied; moving this below
                // the assignments would store the new values as the old ones.
                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_feedingSessions",
                    TableNameShow = "Sesiones de alimentación",
                    TypeMovemnt = "U",
                    cdgimnasio = loc.cdgimnasio,
                    RegisterBefore = cc.GetJSONFromEntity(loc)
                };

                // Only these fields are copied from the incoming object; any other property it
                // carries is ignored.
                loc.bool_modificado_replica = obj.bool_modificado_replica;
                loc.Descripcion = obj.Descripcion;
                loc.bool_modificado_replica = obj.bool_modificado_replica;
                loc.bit_state = obj.bit_state;

                ctx.SubmitChanges();
                // The after snapshot is taken once the save succeeds, so a failed SubmitChanges
                // records nothing.
                _movements.RegisterAfter = cc.GetJSONFromEntity(loc);

                // As with inserts, the change is kept even when no movement is written for lack of
                // a login.
                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }
            }
        }

        /// <summary>
        /// update en la tabla gim_feedingSessions
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateItem(gim_feedingSessions obj)
        {
            // Does the same work as Update, including the before and after snapshots, and returns
            // true once it completes.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                gim_feedingSessions loc = new gim_feedingSessions();
                loc = ctx.gim_feedingSessions
                    .FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);


                if (loc == null) throw new Exception("No se econtró sesión de alimentación a modificar");

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(loc.cdgimnasio);


                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_feedingSessions> cc = new ConvertEntityToJSON<gim_feedingSessions>();

                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_feedingSessions",
                    TableNameShow = "Sesiones de alimentación",
                    TypeMovemnt = "U",
                    cdgimnasio = loc.cdgimnasio,
                    RegisterBefore = cc.GetJSONFromEntity(loc)
                };

                // Only bool_modificado_replica, Descripcion and bit_state take new values here.
                loc.bool_modificado_replica = obj.bool_modificado_replica;
                loc.Descripcion = obj.Descripcion;
                loc.bool_modificado_replica = obj.bool_modificado_replica;
                loc.bit_state = obj.bit_state;

                ctx.SubmitChanges();
                _movements.RegisterAfter = cc.GetJSONFromEntity(loc);

                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }

                // Every completed update reaches this return; a missing row throws before it.
                return true;
            }
        }


        /// <summary>
        /// Metodo para eliminar un registro de la tabla gim_feedingSessions
        /// </summary>
        /// <param name="pkItem"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool DeleteItem(int pkItem, int cdgimnasio)
        {
            // Every exception inside this block, including the not-found one thrown below, is
            // replaced by the single message in the catch.
            try
            {
                using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
                {
                    // The match needs both the row number and the gym code, so a number from
                    // another gym is treated as not found.
                    var gimHorarios = ctx.gim_feedingSessions.FirstOrDefault(ft => ft.PK_Numero == pkItem && ft.cdgimnasio == cdgimnasio);
                    if (gimHorarios != null)
                    {
                        ctx.gim_feedingSessions.DeleteOnSubmit(gimHorarios);
                        // The delete runs immediately; no audit movement is recorded for removals.
                        ctx.SubmitChanges();
                        return true;
                    }
                    else
                    {
                        throw new Exception("No se encontró el registro en la tabla");
                    }
                }
            }
            catch (Exception)
            {

                // Callers always receive this message on failure, whatever the underlying cause.
                throw new Exception("No se pudo eliminar el registro, porque está ligado a otra tabla");
            }
        }
    }
}
