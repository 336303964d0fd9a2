/*
 * Reads and writes the portion measurement units stored in gim_foodMeasurements, scoping every
 * query by a gym code and using a new LINQ to SQL context per method. Reads return a DataTable,
 * one entity, a list sorted by description, or dropdown entries for active units. Inserts and
 * updates first submit the change and then, when the current session employee has a login, hand
 * MovementsBll an audit record holding JSON of the row before and after. The constructor's gym
 * code decides only which context instanciaOBJCn creates for the list and dropdown reads.
 * Deletions skip auditing and report any failure with one fixed message.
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
    public class FoodMeasurementsBLL
    {
        /// <summary>
        /// A value of zero tells instanciaOBJCn to build the parameterless context instead of a
        /// gym-specific one.
        /// </summary>
        private readonly int _cdgimnasio = 0;

        /// <summary>
        /// The gym code stored here affects only context creation; the read methods filter by the
        /// gym parameter passed to each call.
        /// </summary>
        public FoodMeasurementsBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Keeps the gym code at zero, so context creation uses the default constructor.
        /// </summary>
        public FoodMeasurementsBLL()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// metodo para llamar el todolos gim_foodMeasurements de un gimansio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable consultarFoodMeasurements(int cdgimnasio)
        {
            // Creates the parameterless context directly, regardless of the gym code held by this
            // instance.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // The deferred query is passed to the converter inside the using block, while the
                // context is still open.
                var L = ctx.gim_foodMeasurements.Where(CN => CN.cdgimnasio == cdgimnasio);
                DataTable dt = new DataTable();

                FuncionesGenerales fn = new FuncionesGenerales();
                // The empty table created above is discarded in favor of the one the helper builds
                // from the matched units.
                dt = fn.LINQToDataTable(L);
                // Names the returned table, after conversion, so callers can find it by this name.
                dt.TableName = "Nutrition_FoodMeasurements";
                return dt;
            }
        }


        /// <summary>
        /// Returns a fresh context that the caller owns and disposes; both callers wrap it in
        /// using.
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
        public gim_foodMeasurements getFoodMeasurements(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // Yields null if no unit has this number within this gym.
                return ctx.gim_foodMeasurements
                    .FirstOrDefault(p => p.PK_Numero == id && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Retolrna una lita de gim_foodMeasurements
        /// </summary>
        /// <param name="cdgimansio"></param>
        /// <returns></returns>
        public List<gim_foodMeasurements> getAllFoodMeasurements(int cdgimansio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // The list is materialized before disposal and ordered alphabetically by
                // Descripcion.
                return ctx.gim_foodMeasurements.Where(n => n.cdgimnasio == cdgimansio).OrderBy(n => n.Descripcion).ToList();
            }
        }

        /// <summary>
        /// Retorna el consecutivo identificactivo de la tabla gim_foodMeasurements
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_foodMeasurements> L = new List<gim_foodMeasurements>();

            L = getAllFoodMeasurements(cdgimnasio);
            // The default of 1 covers a gym that has no units yet.
            int id = 1;

            // The next number is the current maximum plus one; for example, units 1, 2 and 5 give
            // 6, and no units leave 1.
            if (L != null && L.Count > 0)
                id = L.Max(p => p.PK_Numero) + 1;
            return id;
        }

        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {

                // Inactive units (bit_state not true) are excluded; each remaining unit is
                // projected to its description and number, and Distinct drops repeated pairs.
                return ctx.gim_foodMeasurements.Where(fm => fm.cdgimnasio == cdgimnasio && fm.bit_state == true).OrderBy(fm => fm.Descripcion).Select(fm => new DropDownInfoEntity { Description = fm.Descripcion, Value = fm.PK_Numero }).Distinct().ToList();

            }
        }

        /// <summary>
        /// Metodo para insertar en la tabla gim_foodMeasurements(*CON MOVIMIENTO)
        /// </summary>
        /// <param name="obj"></param>
        public void Insert(gim_foodMeasurements obj)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                ctx.gim_foodMeasurements.InsertOnSubmit(obj);
                // Submitting before building the movement means the serialized entity is the saved
                // one.
                ctx.SubmitChanges();

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(obj.cdgimnasio);

                // A missing login becomes an empty string, and the audit step below is then
                // skipped.
                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_foodMeasurements> cc = new ConvertEntityToJSON<gim_foodMeasurements>();

                // An insert has no previous state, so RegisterBefore is empty; "I" identifies the
                // movement type.
                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_foodMeasurements",
                    TableNameShow = "Unidades de medida de porciones",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = cc.GetJSONFromEntity(obj)
                };

                // The new unit remains saved even when no movement can be attributed to a user.
                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }
            }
        }

        /// <summary>
        /// insertar en la tabla gim_foodMeasurements
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertItem(gim_foodMeasurements obj)
        {

            // Same save-then-audit sequence as Insert, but reports completion to the caller.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                ctx.gim_foodMeasurements.InsertOnSubmit(obj);
                ctx.SubmitChanges();

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(obj.cdgimnasio);

                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_foodMeasurements> cc = new ConvertEntityToJSON<gim_foodMeasurements>();

                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_foodMeasurements",
                    TableNameShow = "Unidades de medida de porciones",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = cc.GetJSONFromEntity(obj)
                };

                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }
                // Any path that does not throw ends here with true; errors propagate as
                // exceptions.
                return true;

            }
        }


        public void Update(gim_foodMeasurements obj)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                gim_foodMeasurements loc = new gim_foodMeasurements();
                // Reloads the stored unit by number and gym; the argument supplies the values to
                // copy.
                loc = ctx.gim_foodMeasurements
                    .FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);


                // Throws before touching the movement log when the unit does not exist.
                if (loc == null) throw new Exception("No se econtró la unidad de medida de porción a modificar");

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(loc.cdgimnasio);


                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_foodMeasurements> cc = new ConvertEntityToJSON<gim_foodMeasurements>();

                // The before snapshot must be taken now, ahead of the field copies, or it would
                // show the updated values.
                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_foodMeasurements",
                    TableNameShow = "Unidades de medida de porciones",
                    TypeMovemnt = "U",
                    cdgimnasio = loc.cdgimnasio,
                    RegisterBefore = cc.GetJSONFromEntity(loc)
                };

                // Only bool_modificado_replica, Descripcion and bit_state are taken from the
                // incoming unit; other properties keep their stored values.
                loc.bool_modificado_replica = obj.bool_modificado_replica;
                loc.Descripcion = obj.Descripcion;
                loc.bool_modificado_replica = obj.bool_modificado_replica;
                loc.bit_state = obj.bit_state;

                ctx.SubmitChanges();
                // Serialized after a successful save, so the after image matches the database.
                _movements.RegisterAfter = cc.GetJSONFromEntity(loc);

                // Without a login the update stands but no movement is stored.
                if (!string.IsNullOrEmpty(loginUser))
                {
                    _movementBiz.Insert(_movements);
                }
            }
        }

        /// <summary>
        /// update en la tabla gim_foodMeasurements
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateItem(gim_foodMeasurements obj)
        {
            // Repeats Update's lookup, snapshot, copy and audit steps, then returns true.
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                gim_foodMeasurements loc = new gim_foodMeasurements();
                loc = ctx.gim_foodMeasurements
                    .FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);


                // A unit that does not exist for this gym aborts the update with this message.
                if (loc == null) throw new Exception("No se econtró la unidad de medida de porción a modificar");

                /****Movimiento****/
                MovementsBll _movementBiz = new MovementsBll(loc.cdgimnasio);


                string loginUser = _movementBiz.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_foodMeasurements> cc = new ConvertEntityToJSON<gim_foodMeasurements>();

                MovementsTables _movements = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_foodMeasurements",
                    TableNameShow = "Unidades de medida de porciones",
                    TypeMovemnt = "U",
                    cdgimnasio = loc.cdgimnasio,
                    RegisterBefore = cc.GetJSONFromEntity(loc)
                };

                // These three fields are the ones written; the rest of the incoming object is not
                // applied.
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

                // Reached by every update that finishes; a missing unit throws earlier.
                return true;
            }
        }


        /// <summary>
        /// Metodo para eliminar un registro de la tabla gim_foodMeasurements
        /// </summary>
        /// <param name="pkItem"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool DeleteItem(int pkItem, int cdgimnasio)
        {
            // The catch below wraps every failure, including the explicit not-found exception, in
            // one message.
            try
            {
                using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
                {
                    // Both the unit number and the gym must match, so a unit belonging to another
                    // gym is not found.
                    var gimHorarios = ctx.gim_foodMeasurements.FirstOrDefault(ft => ft.PK_Numero == pkItem && ft.cdgimnasio == cdgimnasio);
                    if (gimHorarios != null)
                    {
                        ctx.gim_foodMeasurements.DeleteOnSubmit(gimHorarios);
                        // The removal is submitted at once and, unlike inserts and updates,
                        // creates no movement record.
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

                // The original exception is discarded, so the caller sees only this message
                // whatever went wrong.
                throw new Exception("No se pudo eliminar el registro, porque está ligado a otra tabla");
            }
        }
    }
}
