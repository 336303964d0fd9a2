using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class LogPrintClinicHistoryBll
    {

        public LogPrintClinicHistory get(int id)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                // Returns null when no entry has this id.
                return dc.LogPrintClinicHistory.FirstOrDefault(d => d.LogPrintClinicHistoryID == id);
            }
        }

        public List<LogPrintClinicHistory> get()
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                // ToList runs the query before the context is disposed; returning the bare query
                // would fail when enumerated after the using block ends.
                var list = dc.LogPrintClinicHistory.Select(d => d).ToList();
                return list;
            }
        }

        public void insert(LogPrintClinicHistory l)
        {
            using (AbstractEntityDataContext dc = new AbstractEntityDataContext())
            {
                dc.LogPrintClinicHistory.InsertOnSubmit(l);
                // The entry is written only here; an error from the database surfaces from this
                // call.
                dc.SubmitChanges();
            }
        }
    }
}
