/*
 * Describes one version entry: its text, state and delete flags, audit data and the application
 * and platform it belongs to.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eVersion
    {
        public int id { get; set; }
        public string strVersion { get; set; }
        public bool bitState { get; set; }
        public bool bitDelete { get; set; }
        /// <summary>
        /// Each audit DateTime has a str twin; the two are not kept in step, so a caller must fill
        /// both.
        /// </summary>
        public DateTime creationDate { get; set; }
        public string strCreationDate { get; set; }
        public string creationUser { get; set; }
        public DateTime modifiedDate { get; set; }
        public string strModifiedDate { get; set; }
        public string modifiedUser { get; set; }
        /// <summary>
        /// applicationId and platformId are nullable, while application and platform hold their
        /// names as strings filled separately.
        /// </summary>
        public int? applicationId { get; set; }
        public int? platformId { get; set; }
        public string application { get; set; }
        public string platform { get; set; }
    }
}
