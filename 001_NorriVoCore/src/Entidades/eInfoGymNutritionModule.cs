/*
 * Holds an image, a name, a branch name, a professional's name and a non-nullable creation date.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eInfoGymNutritionModule
    {
        public string img { get; set; }
        public string name { get; set; }
        public string branchName { get; set; }
        public string profesionalName { get; set; }
        public DateTime creationDate { get; set; }
    }
}
