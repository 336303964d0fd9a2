/*
 * Reads and writes a gym's benefit records through a LINQ to SQL data context. Each method opens
 * and disposes its own context, so no state is shared between calls. The read methods filter
 * Beneficios by gym code and project rows into eBeneficios or eBenefitsSpecial. Where a flag says
 * whether a benefit is linked to a branch or plan, it is worked out from the BeneficioSucursal or
 * BeneficioPlan link rows. Insert and Update commit the change first and then write a movement-log
 * entry with JSON snapshots through MovementsBll.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using System.Linq;
using System.Web;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class BeneficiosBll
    {
        /// <summary>
        /// Returns every benefit of the gym, whatever its estado or aplicaSede, with bitAplicaSuc
        /// always false. When nothing matches it returns an empty list, not null, unlike the other
        /// list readers here.
        /// </summary>
        public List<eBeneficios> GetBeneficios(int cdGym)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.Beneficios.Where(beneficios => beneficios.cdgimnasio == cdGym)
                    .Select(beneficios => new eBeneficios
                    {
                        intId = beneficios.Id,
                        strDescrip = beneficios.Descripcion,
                        bitAplicaSuc = false
                    }).ToList();
            }
        }

        /// <summary>
        /// Lists active benefits marked as branch-eligible for a branch that does not exist yet.
        /// applybranch is fixed at false because there are no link rows to consult.
        /// </summary>
        public List<eBenefitsSpecial> GetBenefitsToNewBranch(int gymId)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                List<eBenefitsSpecial> benefitsList = new List<eBenefitsSpecial>();
                benefitsList = db.Beneficios.Where(ben => ben.cdgimnasio == gymId &&
                                    ben.estado == true && ben.aplicaSede == true)
                    .Select(ben => new eBenefitsSpecial
                    {
                        benefitId = ben.Id,
                        benefitDescription = ben.Descripcion,
                        applybranch = false
                    }).ToList();

                // Returns null instead of an empty list, so callers must null-check before
                // iterating.
                return benefitsList.Count > 0 ? benefitsList : null;
            }
        }

        /// <summary>
        /// Same filter as GetBenefitsToNewBranch, but each benefit's applybranch comes from
        /// BeneficioSucursal rows matching branch, benefit and gym. Any count of one or more gives
        /// true, so two duplicate link rows still give a single true entry. Zero rows gives false.
        /// </summary>
        public List<eBenefitsSpecial> GetBenefitsToBranch(int gymId, int branchId)
        {
            using (var db = new AbstractEntityDataContext())
            {
                List<eBenefitsSpecial> benefitsList = new List<eBenefitsSpecial>();
                benefitsList = db.Beneficios.Where(ben => ben.cdgimnasio == gymId && ben.aplicaSede == true && ben.estado == true)
                    .Select(ben => new eBenefitsSpecial
                    {
                        benefitId = ben.Id,
                        benefitDescription = ben.Descripcion,
                        applybranch = db.BeneficioSucursal.Where(bs => bs.IdSucursal == branchId && bs.IdBeneficio == ben.Id && bs.cdgimansio == gymId).ToList().Count >= 1 ? true : false
                    }).ToList();

                return benefitsList.Count > 0 ? benefitsList : null;
            }
        }

        /// <summary>
        /// Fetches one active benefit by gym and Id. Nullable flags become false when null. Because
        /// of the estado filter, state is true for any row found, and an inactive or missing
        /// benefit yields null.
        /// </summary>
        public eBenefitsSpecial GetSpecificBenefit(int gymId, int benefitId)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                eBenefitsSpecial objBenSpecial = new eBenefitsSpecial();
                objBenSpecial = db.Beneficios.Where(ben => ben.cdgimnasio == gymId && ben.Id == benefitId && ben.estado == true)
                    .Select(ben => new eBenefitsSpecial
                    {
                        benefitId = ben.Id,
                        benefitDescription = ben.Descripcion,
                        applybranch = ben.aplicaSede == null? false : Convert.ToBoolean(ben.aplicaSede),
                        applyPlan = ben.aplicaPlan == null? false : Convert.ToBoolean(ben.aplicaPlan),
                        state = ben.estado == null? false : Convert.ToBoolean((ben.estado))
                    }).FirstOrDefault();

                return objBenSpecial != null ? objBenSpecial : null;
            }
        }

        /// <summary>
        /// Same projection as GetSpecificBenefit but without the estado filter, so inactive
        /// benefits are returned too, with state false.
        /// </summary>
        public eBenefitsSpecial GetSpecificBenefitToMaster(int gymId, int benefitId)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                eBenefitsSpecial objBenSpecial = new eBenefitsSpecial();
                objBenSpecial = db.Beneficios.Where(ben => ben.cdgimnasio == gymId && ben.Id == benefitId)
                    .Select(ben => new eBenefitsSpecial
                    {
                        benefitId = ben.Id,
                        benefitDescription = ben.Descripcion,
                        applybranch = ben.aplicaSede == null ? false : Convert.ToBoolean(ben.aplicaSede),
                        applyPlan = ben.aplicaPlan == null ? false : Convert.ToBoolean(ben.aplicaPlan),
                        state = ben.estado == null ? false : Convert.ToBoolean((ben.estado))
                    }).FirstOrDefault();

                return objBenSpecial != null ? objBenSpecial : null;
            }
        }

        /// <summary>
        /// Adds the entity and commits before logging. The JSON snapshot therefore reflects the
        /// object after the data context has written back any values from the submit.
        /// </summary>
        public bool Insert(Beneficios objBen)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                db.Beneficios.InsertOnSubmit(objBen);
                db.SubmitChanges();

                #region LOG
                // A null gym code becomes 0 both for MovementsBll and for the log row. The login
                // comes from the session employee and falls back to an empty string.
                MovementsBll objMovBll = new MovementsBll(objBen.cdgimnasio ?? 0);
                string strLoginModify = objMovBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<Beneficios> objConvertEntity = new ConvertEntityToJSON<Beneficios>();

                MovementsTables objMovement = new MovementsTables()
                {
                    Date = DateTime.Now,
                    LoginModify = strLoginModify,
                    TableName = "Beneficios",
                    TableNameShow = "Beneficios",
                    TypeMovemnt = "I",
                    cdgimnasio = objBen.cdgimnasio ?? 0,
                    RegisterBefore = string.Empty,
                    RegisterAfter = objConvertEntity.GetJSONFromEntity(objBen)
                };

                // The benefit is already committed at this point, so an empty login only skips the
                // log entry. The method still reports success.
                if (!string.IsNullOrEmpty(strLoginModify))
                {
                    objMovBll.Insert(objMovement);
                }
                #endregion
                // Returns true whenever SubmitChanges completes. Exceptions from the submit or the
                // log insert propagate to the caller.
                return true;
            }
        }

        /// <summary>
        /// Locates the stored row by gym and Id and returns false when none exists. Only
        /// description, the three flags and the modified date and user are copied, so gym code and
        /// Id can never change here.
        /// </summary>
        public bool Update(Beneficios objBen)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                Beneficios objBenUpdate = new Beneficios();
                objBenUpdate = db.Beneficios.Where(b => b.cdgimnasio == objBen.cdgimnasio && b.Id == objBen.Id).FirstOrDefault();

                if (objBenUpdate != null)
                {

                    #region LOG
                    MovementsBll objMovBll = new MovementsBll(objBenUpdate.cdgimnasio ?? 0);
                    string strLoginModify = objMovBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                    ConvertEntityToJSON<Beneficios> objConvertEntity = new ConvertEntityToJSON<Beneficios>();

                    // The movement record is built before the fields are copied, so RegisterBefore
                    // holds the old values. RegisterAfter is filled in after the submit.
                    MovementsTables objMovement = new MovementsTables()
                    {
                        Date = DateTime.Now,
                        LoginModify = strLoginModify,
                        TableName = "Beneficios",
                        TableNameShow = "Beneficios",
                        TypeMovemnt = "U",
                        cdgimnasio = objBenUpdate.cdgimnasio ?? 0,
                        RegisterBefore = objConvertEntity.GetJSONFromEntity(objBenUpdate)
                    };
                    #endregion

                    objBenUpdate.Descripcion = objBen.Descripcion;
                    objBenUpdate.aplicaPlan = objBen.aplicaPlan;
                    objBenUpdate.aplicaSede = objBen.aplicaSede;
                    objBenUpdate.estado = objBen.estado;
                    objBenUpdate.ben_dtmModifiedDate = objBen.ben_dtmModifiedDate;
                    objBenUpdate.ben_strModifiedUser = objBen.ben_strModifiedUser;
                    // Commits the copied values. The after-snapshot is then taken from the same
                    // tracked object, so it matches what was submitted.
                    db.SubmitChanges();

                    #region LOG
                    objMovement.RegisterAfter = objConvertEntity.GetJSONFromEntity(objBenUpdate);
                    // As in Insert, the log row is written only when the session employee has a
                    // login. The update stands either way.
                    if (!string.IsNullOrEmpty(strLoginModify))
                    {
                        objMovBll.Insert(objMovement);
                    }
                    #endregion
                    return true;
                }

                return false;
            }
        }

        private Beneficios GetBenefitToUpdate(int? gymId, int id)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                return db.Beneficios.Where(b => b.cdgimnasio == gymId && b.Id == id).FirstOrDefault();
            }
        }

        /// <summary>
        /// Plan counterpart of GetBenefitsToBranch. It keeps active, plan-eligible benefits and
        /// sets applyPlan to true when at least one BeneficioPlan row links the benefit to this
        /// plan within the gym.
        /// </summary>
        public List<eBenefitsSpecial> GetBenefitsToPlan(int gymId, int planId)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                List<eBenefitsSpecial> benefitsList = new List<eBenefitsSpecial>();
                benefitsList = db.Beneficios.Where(ben => ben.cdgimnasio == gymId && ben.aplicaPlan == true && ben.estado == true)
                    .Select(ben => new eBenefitsSpecial
                    {
                        benefitId = ben.Id,
                        benefitDescription = ben.Descripcion,
                        applyPlan = db.BeneficioPlan.Where(bp => bp.IdPlan == planId && bp.IdBeneficio == ben.Id && bp.cdgimnasio == gymId).ToList().Count >= 1 ? true : false
                    }).ToList();

                return benefitsList.Count > 0 ? benefitsList : null;
            }
        }

        /// <summary>
        /// Lists active, plan-eligible benefits for a plan not yet created, with no link lookup.
        /// Returns null when there are none.
        /// </summary>
        public List<eBenefitsSpecial> GetBenefitsToNewPlan(int gymId)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                List<eBenefitsSpecial> benefitsList = new List<eBenefitsSpecial>();
                benefitsList = db.Beneficios.Where(ben => ben.cdgimnasio == gymId && ben.estado == true && ben.aplicaPlan == true)
                    .Select(ben => new eBenefitsSpecial
                    {
                        benefitId = ben.Id,
                        benefitDescription = ben.Descripcion,
                        applybranch = false
                    }).ToList();

                return benefitsList.Count > 0 ? benefitsList : null;
            }
        }
        
        /// <summary>
        /// The inner join keeps only benefits already linked to the plan and sorts them by the
        /// link's OrdenBeneficio. As a result, applyPlan comes out true for every entry. Two link
        /// rows for the same plan and benefit produce two entries.
        /// </summary>
        public List<eBenefitsSpecial> GetBenefitsToPlanOrderable(int gymId, int planId)
        {
            using (var db = new AbstractEntityDataContext())
            {
                List<eBenefitsSpecial> benefitsList = new List<eBenefitsSpecial>();
                benefitsList = (from ben in db.Beneficios
                                join benPlan in db.BeneficioPlan
                                     on ben.Id equals benPlan.IdBeneficio
                                where ben.cdgimnasio == gymId && ben.aplicaPlan == true && ben.estado == true
                                    && benPlan.cdgimnasio == gymId && benPlan.IdPlan == planId
                                orderby benPlan.OrdenBeneficio
                                select new eBenefitsSpecial
                                {
                                    benefitId = ben.Id,
                                    benefitDescription = ben.Descripcion,
                                    applyPlan = db.BeneficioPlan.Where(bp => bp.IdPlan == planId && bp.IdBeneficio == ben.Id && bp.cdgimnasio == gymId).ToList().Count >= 1 ? true : false
                                }).ToList();

                return benefitsList.Count > 0 ? benefitsList : null;
            }
        }

        /// <summary>
        /// Returns the raw entities for all of the gym's benefits, active or not. ToList never
        /// yields null, so the check reduces to returning null on an empty result.
        /// </summary>
        public List<Beneficios> GetBenefitsList(int gymId)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                List<Beneficios> lstBeneficios = new List<Beneficios>();

                lstBeneficios = db.Beneficios.Where(ben => ben.cdgimnasio == gymId).ToList();

                return lstBeneficios != null && lstBeneficios.Count > 0 ? lstBeneficios : null;
            }
        }
    }
}
