/*
 * Manages the nutrition patient types of a gym through AbstractEntityDataContext, and every query
 * and change is keyed on PK_Numero together with the gym code cdgimnasio. Reads return entities,
 * active-only dropdown pairs or a DataTable. The writes come in pairs: Insert and InsertItem do
 * the same work, as do Update and UpdateItem, and the Item forms only add a true result. Each
 * insert or update saves first and then records an audit movement with JSON before and after
 * snapshots through MovementsBll, skipped when the session employee's login is empty. DeleteItem
 * removes a row without an audit entry and rewrites any failure as one fixed message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class NutritionPatientTypesBLL
    {
        /// <summary>
        /// 0 means the parameterless constructor was used; instanciaOBJCn then opens the default
        /// context instead of the gym's.
        /// </summary>
        private readonly int _cdgimnasio = 0;
        public NutritionPatientTypesBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public NutritionPatientTypesBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Used by the list and dropdown reads, and through getAllNutritionPatientTypes by
        /// getIdConsecutivo; the single-row read, the DataTable query and all writes open the
        /// default context directly.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Matches on both PK_Numero and the gym code, and returns null when none matches.
        /// </summary>
        public gim_nutritionPatientTypes getNutritionPatientTypes(int id, int cdgimnasio)
        {
            using (var objCN = new AbstractEntityDataContext())
            {
                return
                    (from p in objCN.gim_nutritionPatientTypes
                     where p.PK_Numero == id && p.cdgimnasio == cdgimnasio
                     select p).FirstOrDefault();
            }
        }

        public List<gim_nutritionPatientTypes> getAllNutritionPatientTypes(int cdgimansio)
        {
            using (var objCN = this.instanciaOBJCn())
            {
                // Sorted by Descripcion and, unlike GetDropDownListInfo, includes types whose
                // bit_state is false.
                return (from n in objCN.gim_nutritionPatientTypes where n.cdgimnasio == cdgimansio orderby n.Descripcion select n).ToList();
            }
        }

        /// <summary>
        /// Computes the next PK_Numero for a gym as the highest existing number plus one, or 1 when
        /// the gym has no types; for numbers 2, 5 and 9 it returns 10, so gaps left by deletions
        /// are not reused.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var list = new List<gim_nutritionPatientTypes>();
            list = getAllNutritionPatientTypes(cdgimnasio);

            var consecutivo = 1;
            if (list != null && list.Count > 0)
                consecutivo = list.Max(p => p.PK_Numero) + 1;

            return consecutivo;
        }

        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio)
        {
            using (var objCN = this.instanciaOBJCn())
            {
                // Offers only types with bit_state true, ordered by Descripcion, with the
                // description as text and PK_Numero as value.
                return (from np in objCN.gim_nutritionPatientTypes
                        where np.cdgimnasio == cdgimnasio && np.bit_state == true
                        orderby np.Descripcion
                        select new DropDownInfoEntity
                        {
                            Description = np.Descripcion,
                            Value = np.PK_Numero
                        }).Distinct().ToList();
            }
        }

        public DataTable consultarNutritionPatientTypes(int cdgimnasio)
        {
            using (var objCn = new AbstractEntityDataContext())
            {
                // queryTable is deferred; it is handed to LINQToDataTable inside the using block,
                // while the context is still open.
                var queryTable = from CN in objCn.gim_nutritionPatientTypes where CN.cdgimnasio == cdgimnasio select CN;
                var dt = new DataTable();
                var fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(queryTable);

                dt.TableName = "NutritionPatientTypes";

                return dt;
            }
        }

        public void Insert(gim_nutritionPatientTypes obj)
        {
            using (var objCn = new AbstractEntityDataContext())
            {
                objCn.gim_nutritionPatientTypes.InsertOnSubmit(obj);
                // The audit below runs only after this save succeeds; an exception from
                // SubmitChanges propagates and nothing is recorded.
                objCn.SubmitChanges();

                var bllMovements = new MovementsBll(obj.cdgimnasio);
                var loginModify = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonF = new ConvertEntityToJSON<gim_nutritionPatientTypes>();

                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionPatientTypes",
                    TableNameShow = "Tipos pacientes de nutrición",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = jsonF.GetJSONFromEntity(obj)
                };
                // With no login there is no audit; the insert stays saved but leaves no movement.
                if (!string.IsNullOrEmpty(loginModify))
                {
                    bllMovements.Insert(movementsTables);
                }
            }
        }

        /// <summary>
        /// Performs the same insert and audit as Insert and returns true on success; failures
        /// propagate as exceptions rather than returning false.
        /// </summary>
        public bool InsertItem(gim_nutritionPatientTypes obj)
        {
            using (var objCn = new AbstractEntityDataContext())
            {
                objCn.gim_nutritionPatientTypes.InsertOnSubmit(obj);
                objCn.SubmitChanges();

                var bllMovements = new MovementsBll(obj.cdgimnasio);
                var loginModify = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonF = new ConvertEntityToJSON<gim_nutritionPatientTypes>();

                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionPatientTypes",
                    TableNameShow = "Tipos pacientes de nutrición",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = jsonF.GetJSONFromEntity(obj)
                };
                if (!string.IsNullOrEmpty(loginModify))
                {
                    bllMovements.Insert(movementsTables);
                }

                return true;
            }
        }

        public void Update(gim_nutritionPatientTypes obj)
        {
            using (var objCN = new AbstractEntityDataContext())
            {
                var gimnutritionPatientsTypeCurrent = new gim_nutritionPatientTypes();
                gimnutritionPatientsTypeCurrent =
                    (from p in objCN.gim_nutritionPatientTypes
                     where p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio
                     select p).FirstOrDefault();

                // The lookup matches both number and gym, so a type with this number under another
                // gym is reported as not found.
                if (gimnutritionPatientsTypeCurrent == null)
                    throw new Exception("No se econtró el tipo de paciente de nutrición a modificar");

                var bllMovements = new MovementsBll(gimnutritionPatientsTypeCurrent.cdgimnasio);
                var loginModify = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonF = new ConvertEntityToJSON<gim_nutritionPatientTypes>();

                // RegisterBefore is taken from the tracked entity before any field is copied,
                // since the same object is changed in place and serialized again for
                // RegisterAfter.
                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionPatientTypes",
                    TableNameShow = "Tipos de pacientes de nutrición",
                    TypeMovemnt = "U",
                    cdgimnasio = gimnutritionPatientsTypeCurrent.cdgimnasio,
                    RegisterBefore = jsonF.GetJSONFromEntity(gimnutritionPatientsTypeCurrent),
                    
                };

                gimnutritionPatientsTypeCurrent.bool_modificado_replica = obj.bool_modificado_replica;
                
                // Only Descripcion, bit_state and bool_modificado_replica are copied; PK_Numero
                // and cdgimnasio keep their stored values.
                gimnutritionPatientsTypeCurrent.Descripcion = obj.Descripcion;

                gimnutritionPatientsTypeCurrent.bool_modificado_replica = obj.bool_modificado_replica;
                gimnutritionPatientsTypeCurrent.bit_state = obj.bit_state;
                objCN.SubmitChanges();
                // Serialized after SubmitChanges, so the after snapshot shows the saved row.
                movementsTables.RegisterAfter = jsonF.GetJSONFromEntity(gimnutritionPatientsTypeCurrent);
                if (!string.IsNullOrEmpty(loginModify))
                {
                    bllMovements.Insert(movementsTables);
                }

            }
        }

        /// <summary>
        /// Does the same lookup, copy, save and audit as Update and adds a true result on success;
        /// a missing row still throws.
        /// </summary>
        public bool UpdateItem(gim_nutritionPatientTypes obj)
        {
            using (var objCN = new AbstractEntityDataContext())
            {
                var gimnutritionPatientsTypeCurrent = new gim_nutritionPatientTypes();
                gimnutritionPatientsTypeCurrent =
                    (from p in objCN.gim_nutritionPatientTypes
                     where p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio
                     select p).FirstOrDefault();

                if (gimnutritionPatientsTypeCurrent == null)
                    throw new Exception("No se econtró el tipo de paciente de nutrición a modificar");

                var bllMovements = new MovementsBll(gimnutritionPatientsTypeCurrent.cdgimnasio);
                var loginModify = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonF = new ConvertEntityToJSON<gim_nutritionPatientTypes>();

                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionPatientTypes",
                    TableNameShow = "Tipos de pacientes de nutrición",
                    TypeMovemnt = "U",
                    cdgimnasio = gimnutritionPatientsTypeCurrent.cdgimnasio,
                    RegisterBefore = jsonF.GetJSONFromEntity(gimnutritionPatientsTypeCurrent),
                    
                };

                gimnutritionPatientsTypeCurrent.bool_modificado_replica = obj.bool_modificado_replica;

                gimnutritionPatientsTypeCurrent.Descripcion = obj.Descripcion;

                gimnutritionPatientsTypeCurrent.bool_modificado_replica = obj.bool_modificado_replica;
                gimnutritionPatientsTypeCurrent.bit_state = obj.bit_state;
                objCN.SubmitChanges();
                movementsTables.RegisterAfter = jsonF.GetJSONFromEntity(gimnutritionPatientsTypeCurrent);
                if (!string.IsNullOrEmpty(loginModify))
                {
                    bllMovements.Insert(movementsTables);
                }

                return true;
            }
        }

        /// <summary>
        /// Deletes one type of one gym and returns true; it never returns false, since every path
        /// that does not delete throws.
        /// </summary>
        public bool DeleteItem(int pkItem, int cdgimnasio)
        {
            try
            {
                using (var objCN = new AbstractEntityDataContext())
                {
                    var preg = (from ft in objCN.gim_nutritionPatientTypes where ft.PK_Numero == pkItem && ft.cdgimnasio == cdgimnasio select ft).FirstOrDefault();

                    if (preg != null)
                    {
                        objCN.gim_nutritionPatientTypes.DeleteOnSubmit(preg);
                        objCN.SubmitChanges();
                        return true;
                    }

                    // This not-found exception is thrown inside the try, so the catch below
                    // replaces it and callers see the linked-record message instead.
                    throw new Exception("No se encontró el registro en la tabla");
                }

            }
            catch (Exception)
            {
                // Any failure, whether a missing row, a database constraint rejecting the delete
                // or a connection error, reaches the caller with this same message and without the
                // original exception.
                throw new Exception("No se pudo eliminar el registro, porque está ligado a otra tabla");
            }
        }
    }
}
