/*
 * Employee record that gives the gym and branch both as ids (cdgimnasio, branchID) and as text
 * (gym, branch). It also holds contact fields and admissionDate as a string.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eEmployee
    {
        public int cdgimnasio { get; set; }
        public string gym { get; set; }
        public int branchID { get; set; }
        public string branch { get; set; }
        public string employeeID { get; set; }
        public string name { get; set; }
        public string telephone { get; set; }
        public string cellPhone { get; set; }
        public string address { get; set; }
        public string admissionDate { get; set; }
        public string firstLastName { get; set; }
        public string secondLastName { get; set; }
        public string mail { get; set; }
        /// <summary>
        /// listBranch is separate from the single branchID/branch pair and is null until assigned.
        /// </summary>
        public List<eGenericEntity> listBranch { get; set; }
    }
}
