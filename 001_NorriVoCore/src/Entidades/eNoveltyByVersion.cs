/*
 * Record of a version novelty with audit values; each date is held both as a DateTime and as a
 * string, and nothing here keeps the two in step.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eNoveltyByVersion
    {
        public int id { get; set; }

        public int versionId { get; set; }

        public string strVersion { get; set; }

        public string noveltyType { get; set; }

        public string title { get; set; }

        public string noveltyDescription { get; set; }

        public bool bitState { get; set; }

        public bool bitDelete { get; set; }

        public int intOrder { get; set; }

        public DateTime creationDate { get; set; }

        public string strCreationDate { get; set; }

        public string creationUser { get; set; }

        public DateTime modifiedDate { get; set; }

        public string strModifiedDate { get; set; }

        public string modifiedUser { get; set; }

        public int applicationId { get; set; }

        /// <summary>
        /// Only platformId is nullable; applicationId always holds a number and reads 0 when unset.
        /// </summary>
        public int? platformId { get; set; }

        /// <summary>
        /// Text names held alongside the ids above, filled separately from them.
        /// </summary>
        public string application { get; set; }

        public string platform { get; set; }

    }
}
