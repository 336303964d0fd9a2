/*
 * Business logic for gym food types and the nutrition-guide rows built on them (sections in
 * gim_foodTypeDetail, foods in gim_foodDetail), with every query filtered by the gym code
 * cdgimnasio. Reads come back as entities, dropdown pairs or a DataTable. Inserts and updates of
 * food types write the row first and then an audit record through MovementsBll, but only when a
 * session employee login is available. DeleteAll runs its checks against gim_foodDetailDiet before
 * deleting anything, so a guide loses sections or foods only when no diet plan refers to them.
 * Each public method opens and disposes its own data context, so no tracked entity is shared
 * between calls.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL {

    public class FoodTypesBLL {
        /// <summary>
        /// Gym code that decides how instanciaOBJCn builds its context; 0, the value from the
        /// parameterless constructor, means the default context.
        /// </summary>
        private readonly int _cdgimnasio = 0;

        public FoodTypesBLL(int cdgimnasio) {
            this._cdgimnasio = cdgimnasio;
        }

        public FoodTypesBLL() {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Only getAllFoodTypes and GetDropDownListInfo take their context from here; the other
        /// methods create a default AbstractEntityDataContext regardless of _cdgimnasio.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn() {
            if (_cdgimnasio == 0) {
                return new AbstractEntityDataContext();
            } else {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Returns the first row matching both the key and the gym, or null when none matches.
        /// </summary>
        public gim_foodTypes getFoodTypes(int id, int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                return db.gim_foodTypes.FirstOrDefault(p => p.PK_Numero == id && p.cdgimnasio==cdgimnasio);
            }
        }

        /// <summary>
        /// Returns all of the gym's food types, active or not, sorted by Descripcion; an empty list
        /// when the gym has none.
        /// </summary>
        public List<gim_foodTypes> getAllFoodTypes(int cdgimansio) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                return (from n in db.gim_foodTypes
                        where n.cdgimnasio == cdgimansio
                        orderby n.Descripcion
                        select n).ToList();
            }
        }

        /// <summary>
        /// Next key is the highest PK_Numero in the gym plus one, or 1 for a gym with no rows; for
        /// keys 2, 5 and 7 it yields 8.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio) {
            List<gim_foodTypes> lista = new List<gim_foodTypes>();
            lista = getAllFoodTypes(cdgimnasio);
            int codigo = 1;
            if (lista != null && lista.Count > 0)
                codigo = lista.Max(p => p.PK_Numero) + 1;
            return codigo;
        }

        /// <summary>
        /// Only active types (bit_state true) are listed, each projected to a Description/Value
        /// pair for a dropdown, with Distinct applied to those pairs.
        /// </summary>
        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                var lstFoodTypes = (from ft in db.gim_foodTypes
                                    where ft.cdgimnasio == cdgimnasio && ft.bit_state == true
                                    orderby ft.Descripcion
                                    select ft).Select(ft => new DropDownInfoEntity() {
                                        Description = ft.Descripcion,
                                        Value = ft.PK_Numero
                                    }).Distinct().ToList();
                return lstFoodTypes;
            }
        }

        /// <summary>
        /// Loads every food type of the gym, active or not, and converts the query into a DataTable
        /// named "Nutrition_FoodTypes" through FuncionesGenerales.LINQToDataTable.
        /// </summary>
        public DataTable consultarFoodTypes(int cdgimnasio) {
            using (AbstractEntityDataContext conexion = new AbstractEntityDataContext()) {
                var consulta = from CN in conexion.gim_foodTypes
                               where CN.cdgimnasio == cdgimnasio
                               select CN;

                DataTable dt = new DataTable();
                FuncionesGenerales _conversiones = new FuncionesGenerales();
                dt = _conversiones.LINQToDataTable(consulta);
                dt.TableName = "Nutrition_FoodTypes";
                return dt;
            }
        }

        /// <summary>
        /// The row is committed before the audit record is built, so a missing login only skips the
        /// movement entry and never undoes the insert.
        /// </summary>
        public void Insert(gim_foodTypes obj) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                db.gim_foodTypes.InsertOnSubmit(obj);
                db.SubmitChanges();
                MovementsBll _bllMovements = new MovementsBll(obj.cdgimnasio);
                string loginModify = _bllMovements.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                // RegisterAfter is serialized after SubmitChanges has run; RegisterBefore is empty
                // because nothing existed before an insert.
                ConvertEntityToJSON<gim_foodTypes> convert = new ConvertEntityToJSON<gim_foodTypes>();
                MovementsTables movements = new MovementsTables() {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_foodTypes",
                    TableNameShow = "Tipos de alimento",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = convert.GetJSONFromEntity(obj)
                };
                // Movements are recorded only for a known employee; without a login the insert
                // still stands but leaves no audit trail.
                if (!string.IsNullOrEmpty(loginModify)) {
                    _bllMovements.Insert(movements);
                }
            }
        }

        /// <summary>
        /// Same steps as Insert; it returns true on success and otherwise ends with an exception,
        /// never with false.
        /// </summary>
        public bool InsertItem(gim_foodTypes obj) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                db.gim_foodTypes.InsertOnSubmit(obj);
                db.SubmitChanges();
                MovementsBll _bllMovements = new MovementsBll(obj.cdgimnasio);
                string loginModify = _bllMovements.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                ConvertEntityToJSON<gim_foodTypes> convert = new ConvertEntityToJSON<gim_foodTypes>();
                MovementsTables movements = new MovementsTables() {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_foodTypes",
                    TableNameShow = "Tipos de alimento",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = convert.GetJSONFromEntity(obj)
                };
                if (!string.IsNullOrEmpty(loginModify)) {
                    _bllMovements.Insert(movements);
                }
                return true;
            }
        }

        /// <summary>
        /// Acts as an upsert keyed on PK_foodTypeDetailId and gym: an existing section is
        /// overwritten in place, otherwise a new one is created, and in both cases the saved entity
        /// is returned.
        /// </summary>
        public gim_foodTypeDetail InsertFoodTypeDetail(eFoodTypeDetail _eFoodTypeDetail, int cdgimansio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_foodTypeDetail foodTypeDetail = db.gim_foodTypeDetail.FirstOrDefault(fd => fd.PK_foodTypeDetailId == _eFoodTypeDetail.PK_foodTypeDetailId && fd.cdgimnasio == cdgimansio);
                if (foodTypeDetail != null) {
                    foodTypeDetail.FK_foodTypeId = _eFoodTypeDetail.FK_foodTypeId;
                    // The plan id from the input fills FK_nutritionGuideId, so the section is tied
                    // to the guide that the caller passes as FK_nutritionalPlanId.
                    foodTypeDetail.FK_nutritionGuideId = _eFoodTypeDetail.FK_nutritionalPlanId;
                    foodTypeDetail.cdgimnasio = cdgimansio;
                    foodTypeDetail.foodTypeOrder = _eFoodTypeDetail.order;
                    foodTypeDetail.description = _eFoodTypeDetail.description;
                    db.SubmitChanges();
                    return foodTypeDetail;
                } else {
                    // Reached also when the input key is 0 or not found in this gym, so an unknown
                    // key always produces a new row rather than an error.
                    gim_foodTypeDetail nFoodTypeDetail = new gim_foodTypeDetail();
                    nFoodTypeDetail.FK_foodTypeId = _eFoodTypeDetail.FK_foodTypeId;
                    nFoodTypeDetail.FK_nutritionGuideId = _eFoodTypeDetail.FK_nutritionalPlanId;
                    nFoodTypeDetail.cdgimnasio = cdgimansio;
                    nFoodTypeDetail.foodTypeOrder = _eFoodTypeDetail.order;
                    nFoodTypeDetail.description = _eFoodTypeDetail.description;
                    db.gim_foodTypeDetail.InsertOnSubmit(nFoodTypeDetail);
                    db.SubmitChanges();
                    return nFoodTypeDetail;
                }
            }
        }

        /// <summary>
        /// Looks up the stored row by PK_Numero and gym and throws when it is missing; only
        /// Descripcion, bool_modificado_replica and bit_state are copied from obj, so its other
        /// fields are ignored.
        /// </summary>
        public void Update(gim_foodTypes obj) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_foodTypes foorType = new gim_foodTypes();
                foorType = db.gim_foodTypes.FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);
                if (foorType == null)
                    throw new Exception("No se econtró el tipo de alimento a modificar");
                //****** Control de movimientos por empleado
                MovementsBll _bllMovements = new MovementsBll(foorType.cdgimnasio);
                string user = _bllMovements.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                ConvertEntityToJSON<gim_foodTypes> convert = new ConvertEntityToJSON<gim_foodTypes>();
                // RegisterBefore is serialized here, before any field is changed, so the audit
                // record keeps the row as it was.
                MovementsTables movements = new MovementsTables() {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_foodTypes",
                    TableNameShow = "Tipos de alimento",
                    TypeMovemnt = "U",
                    cdgimnasio = foorType.cdgimnasio,
                    RegisterBefore = convert.GetJSONFromEntity(foorType)
                };
                foorType.bool_modificado_replica = obj.bool_modificado_replica; foorType.Descripcion = obj.Descripcion;
                foorType.bool_modificado_replica = obj.bool_modificado_replica;
                foorType.bit_state = obj.bit_state;
                db.SubmitChanges();

                // Serialized after SubmitChanges, so RegisterAfter shows the values as saved.
                movements.RegisterAfter = convert.GetJSONFromEntity(foorType);
                if (!string.IsNullOrEmpty(user)) {
                    _bllMovements.Insert(movements);
                }
            }
        }

        /// <summary>
        /// Same steps as Update; returns true on success and throws when the row is missing.
        /// </summary>
        public bool UpdateItem(gim_foodTypes obj) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                gim_foodTypes foorType = new gim_foodTypes();
                foorType = db.gim_foodTypes.FirstOrDefault(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio);
                if (foorType == null)
                    throw new Exception("No se econtró el tipo de alimento a modificar");
                //****** Control de movimientos por empleado
                MovementsBll _bllMovements = new MovementsBll(foorType.cdgimnasio);
                string user = _bllMovements.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                ConvertEntityToJSON<gim_foodTypes> convert = new ConvertEntityToJSON<gim_foodTypes>();
                MovementsTables movements = new MovementsTables() {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_foodTypes",
                    TableNameShow = "Tipos de alimento",
                    TypeMovemnt = "U",
                    cdgimnasio = foorType.cdgimnasio,
                    RegisterBefore = convert.GetJSONFromEntity(foorType)
                };
                foorType.bool_modificado_replica = obj.bool_modificado_replica; foorType.Descripcion = obj.Descripcion;
                foorType.bool_modificado_replica = obj.bool_modificado_replica;
                foorType.bit_state = obj.bit_state;
                db.SubmitChanges();

                movements.RegisterAfter = convert.GetJSONFromEntity(foorType);
                if (!string.IsNullOrEmpty(user)) {
                    _bllMovements.Insert(movements);
                }
                return true;
            }
        }

        /// <summary>
        /// Copies the input fields into a new gim_foodDetail; the gym comes from the parameter, not
        /// from itemFoodDetail.
        /// </summary>
        public gim_foodDetail InsertFoodDetail(eFoodDetail itemFoodDetail, int cdgimansio) {
            gim_foodDetail foodDetail = new gim_foodDetail();
            foodDetail.FK_foodTypeDetailId = itemFoodDetail.FK_foodTypeDetailId;
            foodDetail.FK_foodId = itemFoodDetail.FK_foodId;
            foodDetail.FK_foodMeasurementId = itemFoodDetail.FK_foodMeasurementId;
            foodDetail.FK_portionTypeId = itemFoodDetail.FK_portionTypeId;
            foodDetail.cdgimnasio = cdgimansio;
            foodDetail.foodOrder = itemFoodDetail.order;
            foodDetail.unitNumber = itemFoodDetail.unitNumber;
            foodDetail.portionNumber = itemFoodDetail.portionNumber;
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                db.gim_foodDetail.InsertOnSubmit(foodDetail);
                db.SubmitChanges();
                return foodDetail;
            }
        }

        /// <summary>
        /// Order matters: sections are deduplicated, foods already covered by a removed section are
        /// dropped, and both lists are checked against diet plans before the first delete, so a
        /// single reference aborts the whole call with nothing removed.
        /// </summary>
        public bool DeleteAll(eNutritionGuideSave data) {
            data.foodTypesToRemove = RemoveDuplicates(data.foodTypesToRemove);
            List<eFoodsToRemove> eFoodsToRemove = RemoveInnecesaryFoods(data);

            // With ||, the section check runs only when no individual food is referenced.
            bool validation = validateFoodsToRemove(eFoodsToRemove, data.cdgimnasio) || validateFoodTypesToRemove(data.foodTypesToRemove, data.cdgimnasio);
            if (validation == true)
                throw new Exception("No puede modificar esta guía porque trató de eliminar alimentos que ya estan referenciados en un plan de alimentación. Recargue la página e intente sin eliminar estos alimentos");

            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                int cFood = 0, cFoodType = 0;
                if (eFoodsToRemove.Count() > 0) {
                    // Each delete calls SubmitChanges on its own, so an exception partway through
                    // leaves the earlier deletions in place.
                    foreach (var item in eFoodsToRemove) {
                        gim_foodDetail food = db.gim_foodDetail.FirstOrDefault(fdt => fdt.PK_foodDetailId == item.pkFood && fdt.cdgimnasio == data.cdgimnasio);
                        if (food != null) {
                            db.gim_foodDetail.DeleteOnSubmit(food);
                            db.SubmitChanges();
                            cFood++;
                        }
                    }
                }

                // Foods that refer to the section are deleted before the section row itself; the
                // section row is then looked up whether or not it had any foods.
                foreach (var itemFTRemove in data.foodTypesToRemove) {
                    bool check = false;
                    // Every food under the section is deleted here. These foods were checked
                    // against diet plans per section before anything was deleted.
                    IEnumerable<gim_foodDetail> foodsToDelete = db.gim_foodDetail.Where(f => f.FK_foodTypeDetailId == itemFTRemove.pkFoodType && f.cdgimnasio == data.cdgimnasio);
                    if (foodsToDelete.Count() > 0) {
                        db.gim_foodDetail.DeleteAllOnSubmit(foodsToDelete);
                        db.SubmitChanges();
                        check = true;
                    } else {
                        check = true;
                    }
                    if (check) {
                        // A section that no longer exists in this gym is passed over silently.
                        gim_foodTypeDetail foodType = db.gim_foodTypeDetail.FirstOrDefault(ftd => ftd.PK_foodTypeDetailId == itemFTRemove.pkFoodType && ftd.cdgimnasio == data.cdgimnasio);
                        if (foodType != null) {
                            db.gim_foodTypeDetail.DeleteOnSubmit(foodType);
                            db.SubmitChanges();
                            cFoodType++;
                        }
                    }
                }

                // Returns true after the deletions; any failure surfaces as an exception instead.
                return true;
            }
        }

        /// <summary>
        /// Stops at the first food that has a gim_foodDetailDiet row in this gym; an empty list
        /// gives false.
        /// </summary>
        private bool validateFoodsToRemove(List<eFoodsToRemove> eFoodsToRemove, int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                if (eFoodsToRemove.Count > 0) {
                    foreach (var food in eFoodsToRemove) {
                        gim_foodDetailDiet foodReference = db.gim_foodDetailDiet.FirstOrDefault(f => f.FK_foodDetailId == food.pkFood
                            && f.cdgimnasio == cdgimnasio);
                        if (foodReference != null) {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns true as soon as one food under a section being removed has a gim_foodDetailDiet
        /// row in this gym.
        /// </summary>
        private bool validateFoodTypesToRemove(List<eFoodTypesToRemove> foodTypesToRemove, int cdgimnasio) {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                foreach (var foodType in foodTypesToRemove) {
                    // ToList loads the section's foods before the per-food Any queries run, so
                    // each food costs one extra query.
                    foreach (var food in db.gim_foodDetail.Where(f => f.FK_foodTypeDetailId == foodType.pkFoodType && f.cdgimnasio == cdgimnasio).ToList()) {
                        if (db.gim_foodDetailDiet.Any(d => d.FK_foodDetailId == food.PK_foodDetailId && d.cdgimnasio == cdgimnasio))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Keeps the first entry for each foodTypeId/pkFoodType pair, in input order; for (3,10),
        /// (3,10), (3,11) the result is (3,10), (3,11).
        /// </summary>
        private List<eFoodTypesToRemove> RemoveDuplicates(List<eFoodTypesToRemove> foodTypesToRemove) {
            List<eFoodTypesToRemove> lstResult = new List<eFoodTypesToRemove>();
            foreach (var item in foodTypesToRemove) {
                bool Repetido = lstResult.Any(lt => lt.foodTypeId == item.foodTypeId && lt.pkFoodType == item.pkFoodType);
                if (!Repetido)
                    lstResult.Add(item);
            }
            return lstResult;
        }

        /// <summary>
        /// Drops foods whose foodTypeId belongs to a section also being removed, because those
        /// foods are deleted with their section. Only the remaining foods go through the per-food
        /// diet-plan check. For example, removing section type 3 together with foods of types 3 and 5 leaves
        /// only the type 5 foods to check and delete one by one.
        /// </summary>
        private List<eFoodsToRemove> RemoveInnecesaryFoods(eNutritionGuideSave data) {
            List<eFoodsToRemove> eFoodsToRemove = new List<eFoodsToRemove>();
            List<int> lstFoodsToRemove = new List<int>();
            foreach (var item in data.foodTypesToRemove) {
                lstFoodsToRemove.Add(item.foodTypeId);
            }
            // The match is on foodTypeId, not on the section key pkFoodType, so a food is dropped
            // if any section being removed has the same food type.
            foreach (var item in data.foodsToRemove) {
                if (!lstFoodsToRemove.Contains(item.foodTypeId))
                    eFoodsToRemove.Add(item);
            }
            return eFoodsToRemove;
        }

        /// <summary>
        /// Returns true when the row is deleted; a missing row and a failed delete both reach the
        /// caller as the same "linked to another table" exception.
        /// </summary>
        public bool DeleteItem(int pkItem, int cdgimnasio) {
            try {
                using (AbstractEntityDataContext db = new AbstractEntityDataContext()) {
                    var entidad = (from ft in db.gim_foodTypes where ft.PK_Numero == pkItem && ft.cdgimnasio == cdgimnasio select ft).FirstOrDefault();
                    if (entidad != null) {
                        db.gim_foodTypes.DeleteOnSubmit(entidad);
                        db.SubmitChanges();
                        return true;
                    } else {
                        throw new Exception("No se encontró el registro en la tabla");
                    }
                }
            } catch (Exception) {
                // This replaces every exception raised inside the try, including the not-found one
                // thrown above, so the original message and cause are lost.
                throw new Exception("No se pudo eliminar el registro, porque está ligado a otra tabla");
            }
        }
    }
}
