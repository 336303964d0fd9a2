/*
 * Reads and adds medicine records through a LINQ to SQL data context. Each method opens its own
 * context and disposes it before returning. Queries are turned into lists with ToList inside the
 * using block, so the results are already loaded and stay usable after the context is gone.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class MedicineBll
    {
        public Medicine get(int id)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Returns null when no medicine has the given id.
                return context.Medicine.FirstOrDefault(m => m.MedicineID == id);
            }
        }

        public List<Medicine> get()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                List<Medicine> lstM = context.Medicine.Select(m => m).ToList();
                return lstM;
            }
        }

        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Projects each row to just its id and name, typed as object, so callers get a
                // lightweight list instead of full Medicine entities.
                List<object> lstM = context.Medicine.Select(m => new eGenericEntity { id = m.MedicineID, value = m.Name }).ToList<object>();
                return lstM;
            }
        }

        public List<eGenericEntity> getMedicineByName(string name)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Contains is turned into a substring match that runs in the database, so the
                // database collation decides things like case sensitivity.
                List<eGenericEntity> lstM = context.Medicine.Where(m => m.Name.Contains(name)).Select(m => new eGenericEntity { id = m.MedicineID, value = m.Name }).ToList();
                return lstM;
            }
        }

        public bool insert(Medicine m)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.Medicine.InsertOnSubmit(m);
                // Nothing is written until SubmitChanges runs. A database error throws here, so
                // the method returns true only after a successful submit.
                context.SubmitChanges();
                return true;
            }
        }

    }
}
