/*
 * Save payload for a guide: scalar values, a list of details to add, and lists of foods and food
 * types to remove.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eNutritionGuideSave
    {

        /// <summary>
        /// Flag set by the caller; nothing here derives it from PK_nutritionGuideId.
        /// </summary>
        public bool isNew { get; set; }

        public int PK_nutritionGuideId { get; set; }

        public int cdgimnasio { get; set; }

        public string name { get; set; }

        public string description { get; set; }

        public int FK_nutritionPatientTypeId { get; set; }

        public string nutritionPatienTypeName { get; set; }

        public bool state { get; set; }

        /// <summary>
        /// Each of these lists defaults to null, not to an empty list.
        /// </summary>
        public List<eFoodTypeDetail> foodTypeDetail { get; set; }

        public List<eFoodsToRemove> foodsToRemove { get; set; }

        public List<eFoodTypesToRemove> foodTypesToRemove { get; set; }

        public List<DropDownInfoEntity> feedingSessions { get; set; }

    }
}
