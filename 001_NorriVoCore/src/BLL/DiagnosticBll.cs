/*
 * Reads and inserts Diagnostic rows, with each method opening and disposing its own data context,
 * and returns them either as entities or as eGenericEntity pairs of id and Description for
 * lookups.
 */
using System.Linq;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class DiagnosticBll
    {


        public Diagnostic get(int id)
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Returns null when no Diagnostic has that id.
                return oDC.Diagnostic.FirstOrDefault(d => d.DiagnosticID == id);
            }
        }

        public List<Diagnostic> get()
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                List<Diagnostic> list = oDC.Diagnostic.Select(d => d).ToList();
                return list;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // ToList<object> types this as List<object>, though every element is an
                // eGenericEntity.
                List<object> list = oDC.Diagnostic.Select(d => new eGenericEntity
                {
                    id = d.DiagnosticID,
                    value = d.Description
                }).ToList<object>();
                return list;
            }
        }

        public List<eGenericEntity> getDiagnosticByNameOrCode(string nameOrCode)
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Matches when either Code or Description contains the text, so "12" finds code
                // "A120" as well as any description containing "12"; the code is carried in
                // valueAux.
                List<eGenericEntity> list = oDC.Diagnostic.Where(d => d.Code.Contains(nameOrCode) || d.Description.Contains(nameOrCode)).Select(d => new eGenericEntity
                {
                    id = d.DiagnosticID,
                    value = d.Description,
                    valueAux = d.Code
                }).ToList();
                return list;
            }
        }

        public bool insert(Diagnostic d)
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                oDC.Diagnostic.InsertOnSubmit(d);
                // Returns true once SubmitChanges succeeds; a failing insert throws instead of
                // returning false.
                oDC.SubmitChanges();
                return true;
            }
        }


    }
}
