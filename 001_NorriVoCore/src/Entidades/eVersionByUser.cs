/*
 * Records that a user viewed a given version, and when.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eVersionByUser
    {
        public int id { get; set; }
        public int versionId { get; set; }
        public string userId { get; set; }
        public string userType { get; set; }
        /// <summary>
        /// dateOfView and strDateOfView are set apart; the string is not derived from the DateTime.
        /// </summary>
        public DateTime dateOfView { get; set; }
        public string strDateOfView { get; set; }
    }
}
