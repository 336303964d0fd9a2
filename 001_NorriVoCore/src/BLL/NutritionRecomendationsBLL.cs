/*
 * Reads and writes nutrition recommendation rows for one gym through a LINQ to SQL data context,
 * and logs inserts and updates as audit movements. Every read filters by the gym code passed as a
 * parameter. The gym code stored by the constructor only decides which data context constructor
 * instanciaOBJCn calls, and only the list and dropdown queries use that helper; the other methods
 * create a default context. Insert and update methods submit the change first, then build a
 * MovementsTables entry holding JSON snapshots and save it through MovementsBll only when the
 * session employee has a login. Detail inserts and deletes write no audit entry.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class NutritionRecomendationsBLL
    {
        /// <summary>
        /// Gym code chosen at construction. Zero makes instanciaOBJCn use the parameterless
        /// context; any other value is passed to the context constructor.
        /// </summary>
        readonly int _cdgimnasio = 0;

        public NutritionRecomendationsBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero, so instanciaOBJCn falls back to the parameterless context.
        /// </summary>
        public NutritionRecomendationsBLL()
        {
            _cdgimnasio = 0;
        }


        /// <summary>
        /// Metodo que a través del código del gimnasio 
        /// consulta la información de las recomendaciones
        /// de nutrición
        /// </summary>
        /// <param name="cdgimnasio">código del gimnasio</param>
        /// <returns>DataTable con la información de las recomendaciones de la nutrición</returns>
        public DataTable consultarNutritionRecomendations(int cdgimnasio)
        {
            // Always uses the parameterless context, whatever gym code the instance holds.
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                var News = from CN in cn.gim_nutritionRecomendations
                           where CN.cdgimnasio == cdgimnasio
                           select CN;

                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The query is deferred, so it is enumerated here while the context is still open.
                // Converting it after the using block ends would run against a disposed context.
                dt = fg.LINQToDataTable(News);
                dt.TableName = "NutritionRecomendations";
                return dt;
            }
        }

        /// <summary>
        /// Chooses the context constructor from the stored gym code; callers dispose the returned
        /// context in their own using blocks.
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


        public gim_nutritionRecomendations getNutritionRecomendations(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                // Returns null when no row matches both the id and the gym, including when the id
                // exists only under another gym.
                return cn.gim_nutritionRecomendations.FirstOrDefault(p => p.PK_Numero == id && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// When active is true, only rows whose bit_state is true are kept; otherwise inactive rows
        /// are included too. Both branches sort by Descripcion and materialize the list before the
        /// context is disposed.
        /// </summary>
        public List<gim_nutritionRecomendations> getAllNutritionRecomendations(int cdgimansio, bool active = false)
        {
            List<gim_nutritionRecomendations> List;
            if (active)
            {
                using (AbstractEntityDataContext CN = instanciaOBJCn())
                {
                    List = CN.gim_nutritionRecomendations.Where(n => n.cdgimnasio == cdgimansio && (bool)n.bit_state).OrderBy(n => n.Descripcion).ToList();
                }

            }
            else
            {
                using (AbstractEntityDataContext CN = instanciaOBJCn())
                {
                    List = CN.gim_nutritionRecomendations.Where(n => n.cdgimnasio == cdgimansio).OrderBy(n => n.Descripcion).ToList();
                }
            }

            return List;
        }

        /// <summary>
        /// Derives the next key from all rows of the gym, inactive ones included. For example, keys
        /// 1, 4 and 7 give 8, and a gym with no rows gives 1.
        /// </summary>
        int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_nutritionRecomendations> List = new List<gim_nutritionRecomendations>();
            List = getAllNutritionRecomendations(cdgimnasio);
            int pkCount = 1;
            if (List != null && List.Count > 0)
                pkCount = List.Max(p => p.PK_Numero) + 1;

            return pkCount;
        }

        /// <summary>
        /// Lists only active rows as description/value pairs. Distinct removes pairs that repeat
        /// both the text and the key.
        /// </summary>
        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio)
        {
            using (var dbContext = instanciaOBJCn())
            {
                return dbContext.gim_nutritionRecomendations
                    .Where(nr => nr.cdgimnasio == cdgimnasio && nr.bit_state == true)
                    .OrderBy(nr => nr.Descripcion)
                    .Select(nr => new DropDownInfoEntity()
                    {
                        Description = nr.Descripcion,
                        Value = nr.PK_Numero,
                    })
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Pemite crear el registro en la B.D
        /// </summary>
        /// <param name="obj"></param>
        public void Insert(gim_nutritionRecomendations obj)
        {
            // The row is submitted before the audit entry is built. RegisterAfter is therefore
            // serialized from the object after SubmitChanges, and the row stays saved even if the
            // audit step fails.
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                cn.gim_nutritionRecomendations.InsertOnSubmit(obj);
                cn.SubmitChanges();

                MovementsBll MovBLL = new MovementsBll(obj.cdgimnasio);
                // A null user identification becomes an empty string, and the check below then
                // skips the audit entry.
                string loginModify = MovBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_nutritionRecomendations> _convert = new ConvertEntityToJSON<gim_nutritionRecomendations>();

                MovementsTables movimiento = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionRecomendations",
                    TableNameShow = "Recomendaciones de nutrición",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = _convert.GetJSONFromEntity(obj)
                };

                // Without a known login no movement is recorded, but the inserted row remains.
                if (!string.IsNullOrEmpty(loginModify))
                {
                    MovBLL.Insert(movimiento);
                }
            }
        }

        /// <summary>
        /// Same steps as Insert. It returns true on every path that completes, and failures surface
        /// as exceptions rather than false.
        /// </summary>
        public bool InsertItem(gim_nutritionRecomendations obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                cn.gim_nutritionRecomendations.InsertOnSubmit(obj);
                cn.SubmitChanges();

                MovementsBll MovBLL = new MovementsBll(obj.cdgimnasio);
                string loginModify = MovBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_nutritionRecomendations> _convert = new ConvertEntityToJSON<gim_nutritionRecomendations>();

                MovementsTables movimiento = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionRecomendations",
                    TableNameShow = "Recomendaciones de nutrición",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = _convert.GetJSONFromEntity(obj)
                };

                if (!string.IsNullOrEmpty(loginModify))
                {
                    MovBLL.Insert(movimiento);
                }
            }

            return true;
        }

        /// <summary>
        /// The gym code is taken from the parameter, not from the input entity. The object returned
        /// is the one that was submitted.
        /// </summary>
        public gim_nutritionRecomendationDetail InsertNutritionRecomendationDetail(eNutritionRecomendationDetail _eNutritionRecomendationDetail, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                gim_nutritionRecomendationDetail objNRD = new gim_nutritionRecomendationDetail();
                objNRD.FK_feedingPlanId = _eNutritionRecomendationDetail.FK_feedingPlanId;
                objNRD.FK_nutritionRecomendationId = _eNutritionRecomendationDetail.FK_nutritionRecomendationId;
                objNRD.cdgimnasio = cdgimnasio;
                objNRD.description = _eNutritionRecomendationDetail.description;

                cn.gim_nutritionRecomendationDetail.InsertOnSubmit(objNRD);
                cn.SubmitChanges();
                return objNRD;
            }
        }

        public void Update(gim_nutritionRecomendations obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                gim_nutritionRecomendations newObj = new gim_nutritionRecomendations();
                // Loads the stored row by both key and gym, so an object whose gym code differs
                // from the stored row's is treated as not found and raises the exception below.
                newObj = cn.gim_nutritionRecomendations.FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);
                if (newObj == null)
                    throw new Exception("No se econtró la recomendación de nutrición a modificar");

                MovementsBll MovBLL = new MovementsBll(newObj.cdgimnasio);
                string loginModify = MovBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_nutritionRecomendations> _convert = new ConvertEntityToJSON<gim_nutritionRecomendations>();

                // RegisterBefore is serialized here, before any field is copied, so it captures
                // the stored state.
                MovementsTables movimiento = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionRecomendations",
                    TableNameShow = "Recomendaciones de nutrición",
                    TypeMovemnt = "U",
                    cdgimnasio = newObj.cdgimnasio,
                    RegisterBefore = _convert.GetJSONFromEntity(newObj)
                };

                // Only the replica flag, Descripcion and bit_state are copied from obj; any other
                // property set on obj is ignored.
                newObj.bool_modificado_replica = obj.bool_modificado_replica;
                newObj.Descripcion = obj.Descripcion;
                newObj.bool_modificado_replica = obj.bool_modificado_replica;
                newObj.bit_state = obj.bit_state;

                cn.SubmitChanges();
                // The after-snapshot is taken only once SubmitChanges has succeeded, so a failed
                // save records no movement.
                movimiento.RegisterAfter = _convert.GetJSONFromEntity(newObj);

                if (!string.IsNullOrEmpty(loginModify))
                {
                    MovBLL.Insert(movimiento);
                }
            }
        }

        /// <summary>
        /// Same steps as Update, returning true when it completes; a missing row still throws.
        /// </summary>
        public bool UpdateItem(gim_nutritionRecomendations obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                gim_nutritionRecomendations newObj = new gim_nutritionRecomendations();
                newObj = cn.gim_nutritionRecomendations.FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);
                if (newObj == null)
                    throw new Exception("No se econtró la recomendación de nutrición a modificar");

                MovementsBll MovBLL = new MovementsBll(newObj.cdgimnasio);
                string loginModify = MovBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_nutritionRecomendations> _convert = new ConvertEntityToJSON<gim_nutritionRecomendations>();

                MovementsTables movimiento = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionRecomendations",
                    TableNameShow = "Recomendaciones de nutrición",
                    TypeMovemnt = "U",
                    cdgimnasio = newObj.cdgimnasio,
                    RegisterBefore = _convert.GetJSONFromEntity(newObj)
                };

                newObj.bool_modificado_replica = obj.bool_modificado_replica;
                newObj.Descripcion = obj.Descripcion;
                newObj.bool_modificado_replica = obj.bool_modificado_replica;
                newObj.bit_state = obj.bit_state;

                cn.SubmitChanges();
                movimiento.RegisterAfter = _convert.GetJSONFromEntity(newObj);

                if (!string.IsNullOrEmpty(loginModify))
                {
                    MovBLL.Insert(movimiento);
                }
            }

            return true;
        }

        /// <summary>
        /// Hard-deletes the row matching both key and gym, with no audit movement.
        /// </summary>
        public bool DeleteItem(int pkItem, int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
                {
                    gim_nutritionRecomendations obj = cn.gim_nutritionRecomendations.FirstOrDefault(ft => ft.PK_Numero == pkItem && ft.cdgimnasio == cdgimnasio);
                    if (obj != null)
                    {
                        cn.gim_nutritionRecomendations.DeleteOnSubmit(obj);
                        cn.SubmitChanges();
                        return true;
                    }
                    else
                        throw new Exception("No se encontró el registro en la tabla");
                }
            }
            catch (Exception)
            {

                // Every exception raised inside the try is replaced by this single message,
                // including the not-found exception thrown above, and the original exception is
                // not attached.
                throw new Exception("No se pudo eliminar el registro, porque está ligado a otra tabla");
            }
        }
    }
}
