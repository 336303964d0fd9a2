/*
 * Holds one branch for a master list: id, name, address, telephone, nullable capacity, codeDIAN
 * and branchMSW, the gym name, state and gym id, plus a list of eGenericEntity items named DIAN.
 */
using System.Collections.Generic;

namespace NorriVo.Core.Entidades
{
    public class eMasterBranch
    {
        public int id { get; set; }
        public string name { get; set; }
        public string address { get; set; }
        public string telephone { get; set; }
        public int? capacity { get; set; }
        public string gym { get; set; }
        public int? codeDIAN { get; set; }
        public int? branchMSW { get; set; }
        public string state { get; set; }
        public int cdgimnasio { get; set; }
        public List<eGenericEntity> DIAN { get; set; }
    }
}
