/*
 * Full feeding plan: a guide reference, a gym with an optional branch and speciality, client and
 * user ids, nested diet days and recommendations, history text, a counter and a body-measurement
 * snapshot.
 */
using System;
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eFeedingPlan
    {
        public int PK_feedingPlanId { get; set; }
        public int FK_nutritionGuideId { get; set; }
        public string nutritionGuideName { get; set; }
        public string nutritionGuideDescription { get; set; }
        /// <summary>
        /// bit_perDay and bit_perFoods are two separate flags, and nothing here stops both from
        /// being set.
        /// </summary>
        public bool bit_perDay { get; set; }
        public bool bit_perFoods { get; set; }
        public int cdgimnasio { get; set; }
        public int? branch_id { get; set; }
        public int? speciallity_id { get; set; }
        public string client_identifi { get; set; }
        public string user_identifi { get; set; }
        public string user_name { get; set; }
        public string speciallityName { get; set; }
        public string description { get; set; }
        public List<eDietDay> dietDays { get; set; }
        public List<eNutritionRecomendationDetail> nutritionRecomendations { get; set; }
        /// <summary>
        /// creationDate is nullable and has a string twin, creationDateString, which this class
        /// does not derive from it.
        /// </summary>
        public Nullable<DateTime> creationDate { get; set; }
        public string creationDateString { get; set; }
        public string historicalHTML { get; set; }
        public string nutritionalGuide { get; set; }
        public int? counterDays { get; set; }
        public List<DropDownInfoEntityString> performFields { get; set; }

        /// <summary>
        /// The measurements, including the several fat values, are strings, so no numeric range is
        /// enforced.
        /// </summary>
        public string weight { get; set; }
        public string goalWeight { get; set; }
        public string IMC { get; set; }
        public string fatDurnin { get; set; }
        public string fatYuhasz { get; set; }
        public string fatJackson { get; set; }
        public string fat { get; set; }
        public string goalFat { get; set; }

        public List<string> objetives { get; set; }
    }
}
