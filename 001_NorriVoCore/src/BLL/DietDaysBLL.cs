/*
 * Inserts the parts of a diet one row at a time: a diet day, the feeding sessions within it, and
 * the foods and menus attached to each session. Each method opens its own context, submits at once
 * and returns the inserted entity, whose key the caller needs as the next level's foreign key. So
 * a day must be inserted before its sessions, and a session before its food and menu details. The
 * gym code passed to each method is stored on the row, apart from the constructor's code that
 * picks the database.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;

    /// <summary>
    ///Capa BLL de dietdays
    /// </summary>
    public class DietDaysBLL
    {
        #region "Variables Locales"
        /// <summary>
        /// Readonly and set only in the constructors; zero makes instanciaOBJCn use the default
        /// context.
        /// </summary>
        private readonly int _cdgimnasio = 0;
        #endregion "Variables Locales"

        #region "BLL Constructors"

        /// <summary>
        /// Constructor par instancia en Gimansio
        /// </summary>
        public DietDaysBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public DietDaysBLL()
        {
            _cdgimnasio = 0;
        }
        #endregion "BLL Constructors"

        private AbstractEntityDataContext instanciaOBJCn() //instancia la conexión
        {
            if (_cdgimnasio == 0)//Instanciamos BD de Allenor
            {
                return new AbstractEntityDataContext();
            }
            else//Instanciamos BD de gimnasio
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }


        /// <summary>
        /// Once SubmitChanges returns, a database-generated key on DietDay is filled in, which is
        /// why the entity itself is returned rather than a flag.
        /// </summary>
        public gim_dietDay InsertDietDay(eDietDay _eFoodDietDay, int cdgimnasio)
        {
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                gim_dietDay DietDay = new gim_dietDay
                {
                    FK_feedingPlanId = _eFoodDietDay.FK_feedingPlanId,
                    Description = _eFoodDietDay.description,
                    cdgimnasio = cdgimnasio
                };
                _objCn.gim_dietDay.InsertOnSubmit(DietDay);
                _objCn.SubmitChanges();
                return DietDay;
            }
        }
        /// <summary>
        /// Insertar una sesión de una dieta diaria
        /// </summary>
        public gim_feedingSessionDetail InsertFeedingSessionDetail(eFeedingSessionDetail itemFeedingSessionDet, int cdgimnasio)
        {
            // The entity is built before the context exists and takes FK_dietDayId from a day that
            // is already saved, such as the one InsertDietDay returned.
            gim_feedingSessionDetail feedignSessionDet = new gim_feedingSessionDetail
            {
                FK_dietDayId = (itemFeedingSessionDet.FK_dietDayId),
                cdgimnasio = cdgimnasio,
                FK_feedingSessionsId = itemFeedingSessionDet.FK_feedingSessionId,
                Description = itemFeedingSessionDet.description
            };
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                _objCn.gim_feedingSessionDetail.InsertOnSubmit(feedignSessionDet);
                _objCn.SubmitChanges();
                return feedignSessionDet;
            }
        }
        /// <summary>
        /// Links one food detail to a session detail that must already exist, such as one returned
        /// by InsertFeedingSessionDetail, because its id is the foreign key.
        /// </summary>
        public gim_foodDetailDiet InsertFoodDetailDiet(eFoodDetailDiet itemFoodDetailDiet, int cdgimnasio)
        {
            gim_foodDetailDiet foodDetailDiet = new gim_foodDetailDiet
            {
                FK_feedingSessionDetailId = (itemFoodDetailDiet.FK_feedingSessionDetailId),
                FK_foodDetailId = (itemFoodDetailDiet.FK_foodDetailId),
                cdgimnasio = cdgimnasio
            };
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                _objCn.gim_foodDetailDiet.InsertOnSubmit(foodDetailDiet);
                _objCn.SubmitChanges();
                return foodDetailDiet;
            }
        }
        public gim_menuDetailDiet InsertMenuDetailDiet(eMenuDetailDiet itemMenuDetailDiet, int cdgimnasio)
        {
            gim_menuDetailDiet menuDetailDiet = new gim_menuDetailDiet();
            menuDetailDiet.FK_feedingSessionDetailId = (itemMenuDetailDiet.FK_feedingSessionDetailId);
            menuDetailDiet.FK_menuId = (itemMenuDetailDiet.FK_menuId);
            menuDetailDiet.cdgimnasio = cdgimnasio;
            using (AbstractEntityDataContext _objCn = instanciaOBJCn())
            {
                _objCn.gim_menuDetailDiet.InsertOnSubmit(menuDetailDiet);
                _objCn.SubmitChanges();
                return menuDetailDiet;
            }
        }
    }
}
