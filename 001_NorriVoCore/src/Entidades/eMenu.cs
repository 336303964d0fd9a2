/*
 * Menu payload: eMenu carries header values for a branch and a user plus a list of eMenuItem, and
 * each item nests its own child items recursively.
 */
using System.Collections.Generic;
namespace NorriVo.Core.Entidades
{
    public class eMenu
    {
        public string image { get; set; }
        public int idBranch { get; set; }
        public string nameBranch { get; set; }
        public string nameGym { get; set; } 
        public string nameUser { get; set; }
        public string nameUserComp { get; set; }
        public string imageUser { get; set; }
        public List<eMenuItem> menu { get; set; }
    }

    public class eMenuItem
    {
        public int id { get; set; }
        public string description { get; set; }
        public string url { get; set; }
        public string urlIcon { get; set; }
        /// <summary>
        /// Nullable, so an item can carry no value here.
        /// </summary>
        public int? rootId { get; set; }
        /// <summary>
        /// Null unless filled, so code that walks the tree must check it before recursing.
        /// </summary>
        public List<eMenuItem> childrens { get; set; }
        public bool bitVersionLite { get; set; }

    }
}
