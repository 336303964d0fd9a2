/*
 * Reads and writes clinic-history file rows, opening and disposing a fresh
 * AbstractEntityDataContext in each data-access method, so no context or tracked entity outlives a
 * call. File contents travel as Base64 text in eGenericEntity. getByClinicHistory encodes the
 * stored binary into valueAux1, and saveClinicHistoryFile decodes valueAux1 back to bytes before
 * passing each row to insert.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
 public class ClinicHistoryFileBll
    {
        /// <summary>
        /// Returns the file whose key equals id, or null when none matches.
        /// </summary>
        public ClinicHistoryFile get(int id)
        {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext())
            {
                return dbc.ClinicHistoryFile.FirstOrDefault(d => d.ClinicHistoryFileID == id);
            }
        }

        public List<ClinicHistoryFile> get()
        {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext())
            {
                List<ClinicHistoryFile> list = (from d in dbc.ClinicHistoryFile
                                      select d).ToList();

                return list;
            }
        }
        /// <summary>
        /// Projects each row to an eGenericEntity that carries only its id; the other fields keep
        /// their defaults.
        /// </summary>
        public List<object> getDynamic()
        {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext())
            {
                List<object> list = (from d in dbc.ClinicHistoryFile
                                     select new eGenericEntity { id= d.ClinicHistoryFileID}).ToList<object>();

                return list;
            }
        }

        /// <summary>
        /// Joins each file to its clinic history and keeps those of the given history. Name goes in
        /// value, type in valueAux and the bytes as Base64 in valueAux1. A history with no files
        /// gives an empty list.
        /// </summary>
        public List<eGenericEntity> getByClinicHistory(int clinicHistoryID) {
            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext()) {
                List<eGenericEntity> list = (from f in dbc.ClinicHistoryFile
                                             join c in dbc.ClinicHistory on f.ClinicHistoryID equals c.ClinicalHistoryID
                                             where c.ClinicalHistoryID == clinicHistoryID
                                             select new eGenericEntity {
                                                 id = f.ClinicHistoryFileID,
                                                 value = f.Name,
                                                 valueAux = f.Type,
                                                 valueAux1 = Convert.ToBase64String(f.File.ToArray())
                                             }).ToList<eGenericEntity>();
                return list ;
            }
        }

        /// <summary>
        /// Each element is committed by its own insert call. If a later element fails, for example
        /// with a FormatException from bad Base64, the earlier ones stay saved.
        /// </summary>
        public void saveClinicHistoryFile(List<eGenericEntity> list, int clinicHistoryID) {

            foreach (eGenericEntity element in list) {
                ClinicHistoryFile file = new ClinicHistoryFile();
                // The decoded bytes are also written back into the caller's element as valueAux2,
                // so the input list is changed.
                element.valueAux2 = Convert.FromBase64String(element.valueAux1);
                    file.ClinicHistoryID = clinicHistoryID;
                    file.Name = element.value;
                    file.Type = element.valueAux;

                    file.File = (System.Data.Linq.Binary) element.valueAux2;
                    insert(file);
                
            }
        }

        public void insert(ClinicHistoryFile f) {

            using (AbstractEntityDataContext dbc = new AbstractEntityDataContext()) {
                dbc.ClinicHistoryFile.InsertOnSubmit(f);
                dbc.SubmitChanges();
            }

            
        }
   }
}
