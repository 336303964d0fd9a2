/*
 * Links a branch, a form and a tablet, each by name and nullable int id, to a gym. Unlike the id
 * property, any of these ids can be null.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eTabletConfiguration
    {
        public Nullable<int> cdgimnasio { get; set; }
        public string branch { get; set; }
        public Nullable<int> branchId { get; set; }
        public string form { get; set; }
        public Nullable<int> formId { get; set; }
        public string tablet { get; set; }
        public Nullable<int> tabletId { get; set; }
        public int id { get; set; }
    }
}
