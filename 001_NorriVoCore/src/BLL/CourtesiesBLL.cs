/*
 * Maintains ProfilesAllowCourtesies rows, each linking a gym and a plan to a courtesy entry. Both
 * methods open a context through instanciaOBJCn. It uses the gym given to the constructor to pick
 * the database, or the default database when that gym is 0. Deleting removes every row for a given
 * gym and plan in one call, while inserting adds a single row.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class CourtesiesBLL
    {
        #region [ Variables ]

        /// <summary>
        /// Zero means no gym was given, so the default data context is used.
        /// </summary>
        private int _cdgimnasio = 0;

        #endregion

        #region [ Constructors ]

        public CourtesiesBLL(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }

        public CourtesiesBLL()
        {
            this._cdgimnasio = 0;
        }

        #endregion

        #region [ Private Methods ]

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        #endregion

        #region [ Public Methods ]

        /// <summary>
        /// Metoodo para eliminar los registros asociados a los planes "selecta" del menú de cortesias.
        /// </summary>
        /// <param name="gymId">Id del gimnasio actual</param>
        /// <param name="planId">Id del plan actual</param>
        public void DeleteProfilesAllowCourtesies(int gymId, int planId)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                List<ProfilesAllowCourtesies> profAllow = new List<ProfilesAllowCourtesies>();
                // The gymId argument filters on GYMID separately from the gym that chose the
                // connection, so the two can differ.
                profAllow = idbContext.ProfilesAllowCourtesies.Where(bp => bp.GYMID == gymId && bp.PlanID == planId).ToList();
                if (profAllow != null && profAllow.Count > 0)
                {
                    foreach (var itemProfiles in profAllow)
                    {
                        idbContext.ProfilesAllowCourtesies.DeleteOnSubmit(itemProfiles);
                        // Each row is submitted separately, so an error partway leaves the earlier
                        // rows deleted. A plan with no rows does nothing.
                        idbContext.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Metodo para insertar en la tabla ProfilesAllowCourtesies
        /// </summary>
        /// <param name="ProfilesAllow"> Entidad con la información a insertar </param>
        public void InsertProfilesAllowCourtesies(ProfilesAllowCourtesies ProfilesAllow)
        {
            using (AbstractEntityDataContext idbContext = this.instanciaOBJCn())
            {
                idbContext.ProfilesAllowCourtesies.InsertOnSubmit(ProfilesAllow);
                // Returns nothing; a failed insert surfaces only as an exception.
                idbContext.SubmitChanges();
            }
        }

        #endregion
    }
}
