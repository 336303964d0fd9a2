/*
 * Reads, lists, adds and removes ConsultationFile rows. Every method opens its own
 * AbstractEntityDataContext and disposes it before returning, so calls share no state. Lookups go
 * by ConsultationFileID, while removal clears every file tied to one MedicalConsultationID.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ConsultationFileBll
    {
        public ConsultationFile get(int id)
        {
            // Returns null when no row has this ID.
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                return _DB.ConsultationFile.FirstOrDefault(d => d.ConsultationFileID == id);
            }
        }        
        public List<ConsultationFile> get()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // ToList runs the query before the using block disposes the context; a deferred
                // query returned here would run against a disposed context.
                var q = (from d in _DB.ConsultationFile
                         select d).ToList();
                return q;
            }
        }

        public List<dynamic> getDynamic()
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                var q = (from d in _DB.ConsultationFile
                         select new NorriVo.Core.Entidades.eGenericEntity
                         {
                             id = d.ConsultationFileID
                         }).ToList<dynamic>();
                return q;
            }
        }

        public void insert(ConsultationFile f)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                _DB.ConsultationFile.InsertOnSubmit(f);
                _DB.SubmitChanges();
            }
        }

        public void delete(int medicalConsultationID)
        {
            using (AbstractEntityDataContext _DB = new AbstractEntityDataContext())
            {
                // Matches on the consultation, so a consultation with three files queues three
                // deletes and one SubmitChanges; with none, nothing is submitted.
                var consulationFiles = _DB.ConsultationFile.Where(d => d.MedicalConsultationID == medicalConsultationID).ToList();
                if (consulationFiles.Count > 0)
                {
                    foreach (var m in consulationFiles)
                    {
                        _DB.ConsultationFile.DeleteOnSubmit(m);
                    }
                    _DB.SubmitChanges();
                }
            }
        }


    }
}
