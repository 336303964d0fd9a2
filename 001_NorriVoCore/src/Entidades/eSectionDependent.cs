/*
 * Forms a tree in which each node holds its own ids and a list of child nodes of the same type.
 * That list is null until assigned, so code that walks the tree must check for null.
 */
using System.Collections.Generic;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eSectionDependent
    {
        public int dependenceID { get; set; }
        public int dependenceSectionID { get; set; }
        public List<eSectionDependent> dependences { get; set; }
    }
}
