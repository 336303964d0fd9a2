/*
 * Definition of a perform field with its section and subsection, plus one ePerformFieldsDetail in
 * editRegister and a list of them in historical.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class ePerformField
    {
        public int performFieldId { get; set; }

        public int speciallityId { get; set; }

        public string name { get; set; }

        public int cdgimnasio { get; set; }

        public int sectionId { get; set; }

        public string sectionName { get; set; }

        public int subSectionId { get; set; }

        public string subSectionName { get; set; }

        public string tooltip { get; set; }

        public bool state { get; set; }

        public bool isNew { get; set; }

        public bool mandatory { get; set; }

        public bool textArea { get; set; }

        /// <summary>
        /// A list of ids kept alongside the single speciallityId above; nothing here keeps the two
        /// consistent.
        /// </summary>
        public List<int> speciallyties { get; set; }

        public ePerformFieldsDetail editRegister { get; set; }

        public List<ePerformFieldsDetail> historical { get; set; }

    }
}
