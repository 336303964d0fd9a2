/*
 * Reads and writes the nutrition guides of one gym through AbstractEntityDataContext, and every
 * query filters by the gym code cdgimnasio. Reads return entities or dropdown pairs. Insert and
 * Update first submit the change, then use MovementsBll to record an audit movement holding JSON
 * snapshots of the row before and after. The movement is written only after SubmitChanges succeeds
 * and only when the session employee has a non-empty login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class NutritionGuidesBLL
    {
        /// <summary>
        /// Gym code given at construction; 0 means the parameterless constructor was used and makes
        /// instanciaOBJCn open the default context.
        /// </summary>
        private readonly int _cdgimnasio = 0;

        public NutritionGuidesBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public NutritionGuidesBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Opens a context for the gym given at construction, or the default context when that code
        /// is 0; only the list and dropdown reads use it, while the other methods open the default
        /// context directly.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        /// <summary>
        /// Matches both the id and the gym code, and returns null when no guide matches both.
        /// </summary>
        public gim_nutritionGuide getNutritionGuideById(int id, int cdgimnasio)
        {
            using (var objCN = new AbstractEntityDataContext())
            {
                return
                    (from p in objCN.gim_nutritionGuide
                        where p.PK_nutritionGuideId == id && p.cdgimnasio == cdgimnasio
                        select p).FirstOrDefault();
            }
        }

        public List<gim_nutritionGuide> getAllNutritionGuides(int cdgimansio)
        {
            using (var objCN = this.instanciaOBJCn())
            {
                return (from n in objCN.gim_nutritionGuide where n.cdgimnasio == cdgimansio orderby n.Description select n).ToList();
            }
        }

        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio, int nutritionPatientTypeId)
        {
            using (var objCN = this.instanciaOBJCn())
            {
                // Sorts by the guide's Description column but shows Name as the dropdown text, so
                // the visible list need not look alphabetical.
                return (from fm in objCN.gim_nutritionGuide
                        where fm.cdgimnasio == cdgimnasio && fm.FK_nutritionPatienTypeId == nutritionPatientTypeId
                        orderby fm.Description
                        select new DropDownInfoEntity
                        {
                            Description = fm.Name,
                            Value = fm.PK_nutritionGuideId
                        }).Distinct().ToList();
            }
        }

        public void Insert(gim_nutritionGuide obj)
        {
            using (var objCn = new AbstractEntityDataContext())
            {
                objCn.gim_nutritionGuide.InsertOnSubmit(obj);
                objCn.SubmitChanges();

                // Reached only after the save, so if SubmitChanges throws, no movement is
                // recorded; the login comes from the session employee of this guide's gym.
                var bllMovements = new MovementsBll(obj.cdgimnasio);
                var loginModify = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonF = new ConvertEntityToJSON<gim_nutritionGuide>();

                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionGuide",
                    TableNameShow = "Guías de nutrición",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = jsonF.GetJSONFromEntity(obj)
                };
                // An empty login skips the audit, so the insert stays saved but leaves no
                // movement.
                if (!string.IsNullOrEmpty(loginModify))
                {
                    bllMovements.Insert(movementsTables);
                }
            }
        }

        public void Update(gim_nutritionGuide obj)
        {
            using (var objCN = new AbstractEntityDataContext())
            {
                var gimnutritionGuideCurrent = new gim_nutritionGuide();
                gimnutritionGuideCurrent =
                    (from p in objCN.gim_nutritionGuide
                     where p.PK_nutritionGuideId == obj.PK_nutritionGuideId && p.cdgimnasio == obj.cdgimnasio
                     select p).FirstOrDefault();

                // The lookup matches both key and gym, so a guide with this key under another gym
                // is reported as not found rather than overwritten.
                if (gimnutritionGuideCurrent == null)
                    throw new Exception("No se econtró la guía de nutrición a modificar");

                var bllMovements = new MovementsBll(gimnutritionGuideCurrent.cdgimnasio);
                var loginModify = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                var jsonF = new ConvertEntityToJSON<gim_nutritionGuide>();

                // RegisterBefore is serialized here, before the fields below are copied, because
                // the tracked entity is changed in place and serializing it later would show only
                // the new values.
                var movementsTables = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginModify,
                    TableName = "gim_nutritionGuide",
                    TableNameShow = "Guías de nutrición",
                    TypeMovemnt = "U",
                    cdgimnasio = gimnutritionGuideCurrent.cdgimnasio,
                    RegisterBefore = jsonF.GetJSONFromEntity(gimnutritionGuideCurrent),
                    
                };

                gimnutritionGuideCurrent.FK_nutritionPatienTypeId = obj.FK_nutritionPatienTypeId;
                // Copies the gym code the lookup already matched, so this leaves it unchanged; the
                // primary key is never copied.
                gimnutritionGuideCurrent.cdgimnasio = obj.cdgimnasio;
                gimnutritionGuideCurrent.Description = obj.Description;
                gimnutritionGuideCurrent.Name = obj.Name;
                
                objCN.SubmitChanges();
                // Serialized after SubmitChanges, so the after snapshot reflects the saved row.
                movementsTables.RegisterAfter = jsonF.GetJSONFromEntity(gimnutritionGuideCurrent);
                if (!string.IsNullOrEmpty(loginModify))
                {
                    bllMovements.Insert(movementsTables);
                }
            }
        }
    }
}
