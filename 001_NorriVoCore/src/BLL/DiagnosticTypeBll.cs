/*
 * Reads DiagnosticType rows through a data context that each method opens and disposes, and
 * returns either entities or eGenericEntity pairs of id and Description.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class DiagnosticTypeBll
    {


        public DiagnosticType get(int id)
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Returns null when no DiagnosticType has that id.
                return oDC.DiagnosticType.FirstOrDefault(d => d.DiagnosticTypeID == id);
            }
        }

        public List<DiagnosticType> get()
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Loads the whole table into memory.
                List<DiagnosticType> list = oDC.DiagnosticType.Select(d => d).ToList();
                return list;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Same projection as getDiagnosticType, but returned as List<object>.
                List<object> list = oDC.DiagnosticType.Select(d => new eGenericEntity
                {
                    id = d.DiagnosticTypeID,
                    value = d.Description
                }).ToList<object>();
                return list;
            }
        }

        public List<eGenericEntity> getDiagnosticType()
        {
            using (AbstractEntityDataContext oDC = new AbstractEntityDataContext())
            {
                // Typed as List<eGenericEntity>, so callers can read id and value without casting
                // each element.
                List<eGenericEntity> list = oDC.DiagnosticType.Select(d => new eGenericEntity
                {
                    id = d.DiagnosticTypeID,
                    value = d.Description
                }).ToList();
                return list;
            }
        }
    }
}
