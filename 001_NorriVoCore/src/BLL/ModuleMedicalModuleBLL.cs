/*
 * Reads medical module rows, each method in its own data context that is disposed on return.
 * Results come back whole, as id/name pairs or as light entities, or as the one module tied to an
 * employee's specialty in a given company, and are materialized with ToList or FirstOrDefault
 * before the context closes.
 */
using System.Collections.Generic;
using System.Linq;

using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class ModuleMedicalModuleBll
    {
        public List<ModuleMedicalModule> @get() 
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                // The trailing Select(m => m) returns each row unchanged, and ToList runs the
                // query while dx is still open.
                return (from m in dx.ModuleMedicalModule select m).Select(m => m).ToList();
            }

        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext dx = new AbstractEntityDataContext())
            {
                // Each row becomes an eGenericEntity with ModuleID as id and Name as value, stored
                // in a List<object>.
                return (from m in dx.ModuleMedicalModule select m).Select(m => new eGenericEntity() { id = m.ModuleID, value = m.Name }).ToList<object>();
            }
        }

        public ModuleMedicalModule @get(int id)
        {
            using (AbstractEntityDataContext dt = new AbstractEntityDataContext())
            {
                // Gives null when no module has that ModuleID.
                return dt.ModuleMedicalModule.FirstOrDefault(x => x.ModuleID == id);
            }
        }

        public ModuleMedicalModule getByEmployed(string employedID, int cdgimnasio)
        {
            using (AbstractEntityDataContext dt = new AbstractEntityDataContext())
            {
                // Joins modules to employee-specialty rows on the specialty key and keeps only the
                // first match; null when the employee has no specialty in that company.
                var specialtyEmployed = (from m in dt.ModuleMedicalModule
                                       join se in dt.tblEspecialidadEmpleado on m.ModuleID equals se.intFkEspecialidad
                                       where se.strIdentificacionEmpleado == employedID && se.intEmpresa == cdgimnasio
                                       select m).FirstOrDefault();
                return specialtyEmployed;
            }
        }

        public List<eModuleMedicalModule> getModuleMedical()
        {
            using (AbstractEntityDataContext dt = new AbstractEntityDataContext())
            {
                return (from m in dt.ModuleMedicalModule
                        select new eModuleMedicalModule()
                        {
                            moduleID = m.ModuleID,
                            name = m.Name
                        }).ToList();
            }
        }
    }
}
