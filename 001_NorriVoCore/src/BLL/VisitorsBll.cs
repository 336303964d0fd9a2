/*
 * Reads, checks and writes visitor records for a gym, and logs each insert or update as a movement
 * carrying JSON snapshots of the record. Every method opens and disposes its own data context
 * through instanciaOBJCn, which builds a gym-specific context when the constructor got a nonzero
 * gym code and a default one otherwise. Queries filter by the gymId argument together with the
 * visitor identifier string. Insert asks GetId for the next key before saving, and UpdateVisitor
 * copies fields onto the stored entity between two snapshots.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NorriVo.Core.Entidades;


namespace NorriVo.Core.BLL
{
    public class VisitorsBll
    {

        /// <summary>
        /// Only decides which context instanciaOBJCn builds; 0 selects the parameterless context.
        /// Row filtering always uses the gymId arguments, not this field.
        /// </summary>
        int _cdgimnasio = 0;
        public VisitorsBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public VisitorsBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns listing rows for gymId whose register date falls in the inclusive whole-day
        /// range from fechadesde to fechahasta. The register date is stored as text; a null or
        /// empty value counts as today, so such visitors appear whenever the range includes today.
        /// Sorting uses the raw text in descending order.
        /// </summary>
        public List<eVisitors> GetVisitors(int gymId, DateTime fechadesde, DateTime fechahasta)
        {
            List<eVisitors> datos = new List<eVisitors>();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                datos = (from vis in objCn.vw_VisitorsList
                         where vis.cdgimnasio == gymId &&
                          Convert.ToDateTime(vis.cli_fecha_ingreso == null ? DateTime.Now.Date : (vis.cli_fecha_ingreso == "" ? DateTime.Now.Date : Convert.ToDateTime(vis.cli_fecha_ingreso))).Date >= fechadesde.Date &&
                          Convert.ToDateTime(vis.cli_fecha_ingreso == null ? DateTime.Now.Date : (vis.cli_fecha_ingreso == "" ? DateTime.Now.Date : Convert.ToDateTime(vis.cli_fecha_ingreso))).Date <= fechahasta.Date
                         orderby vis.cli_fecha_ingreso descending
                         select new eVisitors()
                         {
                             strAddress = vis.cli_direccion,
                             strAuthorizesEmail = vis.cli_envioemail == null ? "NO" : (vis.cli_envioemail == true ? "SI" : "NO"),
                             strAuthorizesSMS = vis.cli_envioSMS == null ? "NO" : (vis.cli_envioSMS == true ? "SI" : "NO"),
                             strBranch = vis.suc_strNombre,
                             strCommercialAdvisor = vis.Comercial,
                             strEmail = vis.cli_email,
                             strEPS = vis.EPS,
                             strHowKnew = vis.ComoSupo,
                             strName = vis.Nombre,
                             strPhone = vis.cli_telefono,
                             strPotentialClient = vis.Prospecto == true ? "PROSPECTO" : "VISITANTE",
                             strRegisterDate = vis.cli_fecha_ingreso,
                             strVisitorId = vis.cli_identifi
                         }).ToList();


            }
            return datos;
        }

        /// <summary>
        /// Returns a new context each call; callers own it and dispose it with using.
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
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
        /// Matches the trimmed visitorId within gymId and maps the first hit into form data, with
        /// nulls replaced by empty strings, 0 or false. The initial instance is overwritten, so the
        /// result is null when nothing matches. The returned visitorId is the argument as passed,
        /// untrimmed.
        /// </summary>
        public eVisitorData GetSpecificVisitor(string visitorId, int gymId)
        {
            var ent = new { visitorId, gymId };
            eVisitorData datos = new eVisitorData();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                datos = (from vis in objCn.Visitors.Where(vis => vis.cdgimnasio == ent.gymId && vis.vis_strVisitorId == ent.visitorId.ToString().Trim())
                         select new eVisitorData()
                         {
                             idType = vis.vis_intTypeId == 0 ? 0 : vis.vis_intTypeId,
                             visitorId = ent.visitorId,
                             address = vis.vis_strAddress == null ? "" : vis.vis_strAddress,
                             dateBorn = vis.vis_dtmDateBorn == null ? DateTime.Now.Date : vis.vis_dtmDateBorn,
                             dateBornStr = vis.vis_dtmDateBorn == null ? DateTime.Now.Date.Year.ToString() + "/" + DateTime.Now.Date.Month.ToString().PadLeft(2, '0') + "/" + DateTime.Now.Date.AddDays(-1).Day.ToString().PadLeft(2, '0') : vis.vis_dtmDateBorn.Year.ToString() + "/" + vis.vis_dtmDateBorn.Month.ToString().PadLeft(2, '0') + "/" + vis.vis_dtmDateBorn.Day.ToString().PadLeft(2, '0'),
                             email = vis.vis_strEmail == null ? "" : vis.vis_strEmail,
                             eps = vis.vis_intEPS == null ? 0 : Convert.ToInt32(vis.vis_intEPS),
                             firstLastName = vis.vis_strFirstLastName == null ? "" : vis.vis_strFirstLastName,
                             genre = vis.vis_intGenre == null ? 0 : Convert.ToInt32(vis.vis_intGenre),
                             name = vis.vis_strName == null ? "" : vis.vis_strName,
                             phone = vis.vis_strPhone == null ? "" : vis.vis_strPhone,
                             photos = vis.vis_imgPhoto,
                             secondLastName = vis.vis_strSecondLastName == null ? "" : vis.vis_strSecondLastName,
                             branchId = vis.vis_intBranch == null ? 0 : Convert.ToInt32(vis.vis_intBranch),
                             entryFingerprint = vis.vis_EntryFingerprint == null ? false : Convert.ToBoolean(vis.vis_EntryFingerprint)

                         }).FirstOrDefault();
            }
            return datos;
        }
        /// <summary>
        /// True when a visitor with exactly this identifier exists in gymId. Unlike
        /// GetSpecificVisitor, the identifier is not trimmed before comparing.
        /// </summary>
        public bool ValidateVisitor(string visitorId, int gymId)
        {
            Visitors vis = new Visitors();
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                vis = (from v in objCn.Visitors
                       where v.cdgimnasio == gymId && v.vis_strVisitorId == visitorId
                       select v).FirstOrDefault();
                if (vis == null)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Next primary key within gymId: 1 when the gym has no visitors, otherwise the highest key
        /// plus one. For example, keys 1, 4 and 9 give 10. The query runs twice, once to count and
        /// once for Max, on a context separate from the caller's.
        /// </summary>
        public int GetId(int gymId)
        {
            IQueryable<int> objVis;
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objVis = (from v in objCn.Visitors
                          where v.cdgimnasio == gymId
                          select v.vis_intPK);
                if (objVis.ToList().Count == 0)
                {
                    return 1;
                }
                else
                    return objVis.Max() + 1;
            }


        }
        /// <summary>
        /// Returns the matching entity or null; the context is disposed once the entity is
        /// returned.
        /// </summary>
        private Visitors GetVisitorId(string visitorId, int gymId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return (from v in objCn.Visitors
                        where v.cdgimnasio == gymId && v.vis_strVisitorId == visitorId
                        select v).FirstOrDefault();
            }
        }



        /// <summary>
        /// Fills in key, gym, replica and modified flags and creator, saves the visitor, then logs
        /// an "I" movement with an empty before-snapshot and the saved entity as the
        /// after-snapshot. The only return value is true; a failed save surfaces as an exception.
        /// </summary>
        public bool Insert(Visitors visitors, int gymId, string employeeId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // GetId opens its own context, so the key is computed outside the context that
                // performs the insert.
                visitors.vis_intPK = GetId(gymId);
                visitors.cdgimnasio = gymId;
                // The same flag string UpdateVisitor writes.
                visitors.bits_replica = "111111111111111111111111111111";
                visitors.vis_bitModified = true;
                visitors.vis_CreatedUser = employeeId;

                objCn.Visitors.InsertOnSubmit(visitors);
                objCn.SubmitChanges();
                // The movement is written only after SubmitChanges succeeds and uses the visitor's
                // gym code for its context.
                MovementsBll objMovement = new MovementsBll(visitors.cdgimnasio);
                Helpers.ConvertEntityToJSON<Visitors> converter = new Helpers.ConvertEntityToJSON<Visitors>();
                string beforeChanges = string.Empty;
                string afterChanges = converter.GetJSONFromEntity(visitors);
                objMovement.InsertMovement("Visitors", "Visitantes", "I", visitors.cdgimnasio, beforeChanges, afterChanges);
            }
            return true;
        }

        /// <summary>
        /// Looks up the stored visitor by gymId and the identifier inside objVis, returning false
        /// when none exists. Listed fields are copied from objVis. Fields that are not copied, such
        /// as the key and creator, keep their stored values. The change is saved and a "U" movement
        /// is logged with snapshots from before and after.
        /// </summary>
        public bool UpdateVisitor(Visitors objVis, int gymId, string employeeId)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                Visitors vis = new Visitors();
                vis = (from v in objCn.Visitors
                       where v.cdgimnasio == gymId && v.vis_strVisitorId == objVis.vis_strVisitorId
                       select v).FirstOrDefault();
                if (vis == null)
                {
                    return false;
                }
                MovementsBll movement = new MovementsBll(vis.cdgimnasio);
                Helpers.ConvertEntityToJSON<Visitors> converter = new Helpers.ConvertEntityToJSON<Visitors>();
                // Must be taken before any field is copied, or the before-snapshot would already
                // show the new values.
                string beforeChanges = converter.GetJSONFromEntity(vis);
                vis.vis_dtmDateBorn = objVis.vis_dtmDateBorn;
                vis.vis_imgPhoto = objVis.vis_imgPhoto;
                vis.vis_intEPS = objVis.vis_intEPS;
                vis.vis_intGenre = objVis.vis_intGenre;
                vis.vis_intTypeId = objVis.vis_intTypeId;
                vis.vis_strAddress = objVis.vis_strAddress;
                vis.vis_strEmail = objVis.vis_strEmail;
                vis.vis_intBranch = objVis.vis_intBranch;
                vis.vis_strFirstLastName = objVis.vis_strFirstLastName;
                vis.vis_strName = objVis.vis_strName;
                vis.vis_strPhone = objVis.vis_strPhone;
                vis.vis_strSecondLastName = objVis.vis_strSecondLastName;
                // Equals the value the lookup matched on, so the identifier itself never changes
                // here.
                vis.vis_strVisitorId = objVis.vis_strVisitorId;
                vis.vis_ModifiedDate = DateTime.Now;
                vis.vis_ModifiedUser = employeeId;
                vis.bits_replica = "111111111111111111111111111111";
                vis.cdgimnasio = gymId;
                vis.vis_bitModified = true;
                vis.vis_EntryFingerprint = objVis.vis_EntryFingerprint;
                vis.bitCortesia = objVis.bitCortesia;
                vis.bitCarnetCOVID19 = objVis.bitCarnetCOVID19; 
                vis.imgCarnetCOVID19 = objVis.imgCarnetCOVID19;

                objCn.SubmitChanges();
                // Serialized after saving, so the logged after-state matches what was submitted.
                string afterChanges = converter.GetJSONFromEntity(vis);
                movement.InsertMovement("Visitors", "Visitantes", "U", vis.cdgimnasio, beforeChanges, afterChanges);
                return true;
            }
        }

    }
}
