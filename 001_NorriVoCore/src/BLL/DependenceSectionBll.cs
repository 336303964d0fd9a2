/*
 * Walks the DependenceSection links between sections recursively, either upward through what a
 * section depends on or downward through what depends on it, and returns each level as a nested
 * eSectionDependent tree.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class DependenceSectionBll
    {

        public List<eSectionDependent> getDependenceSection(int dependent)
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Each row's independent section is passed back into this same method, so the tree
                // keeps growing until a section has no matching rows; every level of the recursion
                // opens its own data context.
                List<eSectionDependent> list = oDC.DependenceSection.Where(d => d.SectionDependentID == dependent).Select(d => new eSectionDependent
                {
                    dependenceID = d.DependenceID,
                    dependenceSectionID = d.SectionIndependentID,
                    dependences = getDependenceSection(d.SectionIndependentID)
                }).ToList();
                return list;
            }
        }

        public List<eSectionDependent> getDependentsSection(int independent)
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Mirror of getDependenceSection: it matches on the independent side and recurses
                // on SectionDependentID.
                List<eSectionDependent> list = oDC.DependenceSection.Where(d => d.SectionIndependentID == independent).Select(d => new eSectionDependent
                 {
                     dependenceID = d.DependenceID,
                     dependenceSectionID = d.SectionDependentID,
                     dependences = getDependentsSection(d.SectionDependentID)
                 }).ToList();
                return list;
            }
        }
    }
}
