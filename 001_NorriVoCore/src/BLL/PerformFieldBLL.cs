/*
 * Stores and reads configurable medical-record fields and their captured values, scoped by a gym
 * code, through a LINQ to SQL data context. Field definitions live in gim_performFields as one row
 * per specialty, and rows that share a name, section and subsection form one logical field.
 * Captured values live in gim_performFieldDetail and are keyed by field and appointment.
 * SavePerformFieldHC creates or edits definitions, and the Get methods map them to ePerformField.
 * savePerformFieldsDetail upserts an appointment's values, and getPerformFieldsHistToPrint reads
 * finished values back as description/value pairs; each method opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Formatting;

namespace NorriVo.Core.BLL
{
    public class PerformFieldBLL
    {
        /// <summary>
        /// Gym code given at construction; 0 stands for none given, which selects the parameterless
        /// context in instanciaOBJCn.
        /// </summary>
        int _cdgimnasio = 0;

        public PerformFieldBLL(int gymId)
        {
            _cdgimnasio = gymId;                
        }

        public PerformFieldBLL()
        {  
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Picks the context constructor from _cdgimnasio: zero uses the default context, any other
        /// value passes the gym code through.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }

            return new AbstractEntityDataContext(_cdgimnasio);
        }
       
        public void savePerformFieldsDetail(ePerformFieldsToSave performFields, int cdgimnasio, string clientId, bool closeFile)
        {
            // Inverts closeFile into the stored isEdit flag, so a save with closeFile true writes
            // isEdit false; getPerformFieldsHistToPrint only lists rows with isEdit false, so
            // values saved while the file stays open are left out of printing.
            bool atEnd = !closeFile;

            using (NorriVo.Core.DAL.AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {

                foreach (var pFD in performFields.performFields)
                {
                    // Finds an existing value by field and appointment only, so each
                    // field/appointment pair holds at most one row, which is updated in place on
                    // later saves.
                    NorriVo.Core.DAL.gim_performFieldDetail obj = dc.gim_performFieldDetail.FirstOrDefault(p => p.FK_performFieldId == pFD.FK_performFieldId && p.appointmentId == performFields.appointmentId);
                    // The definition is read only so the insert branch can copy its section and
                    // subsection names onto the new value row.
                    NorriVo.Core.DAL.gim_performFields _pf = dc.gim_performFields.FirstOrDefault(pf => pf.PK_performFieldId == pFD.FK_performFieldId && pf.cdgimnasio == cdgimnasio);

                    if (obj == null)
                    {
                        obj = new NorriVo.Core.DAL.gim_performFieldDetail();
                        obj.FK_performFieldId = pFD.FK_performFieldId;
                        obj.cdgimnasio = cdgimnasio;
                        obj.appointmentId = performFields.appointmentId;
                        obj.value = pFD.value;
                        obj.isEdit = atEnd;         
                        obj.appointmentId = performFields.appointmentId;
                        obj.client_idenitfi = clientId;
                        obj.sectionName = _pf.sectionName;
                        obj.subsectionName = _pf.subSectionName;
                        dc.gim_performFieldDetail.InsertOnSubmit(obj);
                        // SubmitChanges runs once per item, so each row is committed on its own;
                        // if a later item throws, the rows already submitted stay saved.
                        dc.SubmitChanges();

                    }

                    else
                    {
                        // The update branch leaves sectionName and subsectionName as they were
                        // stored at insert time, even if the definition has since been renamed.
                        obj.FK_performFieldId = pFD.FK_performFieldId;
                        obj.cdgimnasio = cdgimnasio;
                        obj.appointmentId = performFields.appointmentId;
                        obj.value = pFD.value;
                        obj.isEdit = atEnd;
                        obj.appointmentId = performFields.appointmentId;
                        obj.client_idenitfi = clientId;
                        dc.SubmitChanges();

                    }
                }
            }
        }

        /// <summary>
        /// Returns "Success" whenever it finishes; every failure surfaces as an exception. For a
        /// new field it inserts one definition row per nonzero entry in data.speciallyties. For an
        /// edit it rewrites or adds the sibling rows that share the old name, section and
        /// subsection.
        /// </summary>
        public string SavePerformFieldHC(int cdgimnasio, ePerformField data)
        {
            string _result;
            if (data.isNew)
            {
                int insertCount = 0;
                foreach (var spec in data.speciallyties)
                {
                    if (spec != 0)
                    {
                        // A fresh context per specialty means each insert commits alone; with
                        // specialties [3, 0, 5], 0 is skipped and 3 is inserted, and if 5 then
                        // hits the duplicate check, the row for 3 remains and the exception is
                        // thrown.
                        using (NorriVo.Core.DAL.AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
                        {
                            // The duplicate check matches name, section, subsection and specialty
                            // with no gym condition.
                            var pf = dc.gim_performFields.FirstOrDefault(p => p.Name == data.name && p.sectionId == data.sectionId && p.subSectionId == data.subSectionId && p.SpeciallityId == spec);
                            if (pf != null)
                                throw new Exception("Ya existe un campo con ese nombre para esta sección.");

                            NorriVo.Core.DAL.gim_performFields obj = new NorriVo.Core.DAL.gim_performFields();

                            obj.cdgimnasio = cdgimnasio;
                            obj.Name = data.name;
                            obj.sectionId = data.sectionId;
                            obj.sectionName = data.sectionName;
                            obj.subSectionId = data.subSectionId;
                            obj.subSectionName = data.subSectionName;
                            obj.state = data.state;
                            obj.SpeciallityId = spec;

                            obj.mandatory = data.mandatory;

                            obj.textArea = data.textArea;
                            obj.tooltip = data.tooltip;

                            dc.gim_performFields.InsertOnSubmit(obj);
                            dc.SubmitChanges();

                            insertCount++;
                        }
                    }
                }
                _result = "Success";
            }
            else
            {
                using (NorriVo.Core.DAL.AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
                {
                    // Reads the edited row by id and gym to capture its old name, section and
                    // subsection, the key that identifies its sibling rows for other specialties.
                    var objFirst = dc.gim_performFields.FirstOrDefault(p => p.PK_performFieldId == data.performFieldId && p.cdgimnasio == cdgimnasio);
                    var oldName = objFirst.Name;
                    var oldSectionId = objFirst.sectionId;
                    var oldSubSectionId = objFirst.subSectionId;
                    foreach (var spec in data.speciallyties)
                    {
                        if (spec != 0)
                        {
                            // Sibling rows are matched on the old key, since the new values may
                            // differ; a specialty with no match gets a new row, and sibling rows
                            // whose specialty is absent from the list are not touched.
                            NorriVo.Core.DAL.gim_performFields obj = dc.gim_performFields.FirstOrDefault(p => p.Name == oldName && p.SpeciallityId == spec && p.cdgimnasio == cdgimnasio && p.sectionId == oldSectionId && p.subSectionId == oldSubSectionId);

                            if (obj == null)
                            {
                                obj = new NorriVo.Core.DAL.gim_performFields();
                                obj.cdgimnasio = cdgimnasio;
                                obj.Name = data.name;
                                obj.sectionId = data.sectionId;
                                obj.sectionName = data.sectionName;
                                obj.subSectionId = data.subSectionId;
                                obj.subSectionName = data.subSectionName;
                                obj.state = data.state;
                                obj.SpeciallityId = spec;
                                obj.mandatory = data.mandatory;
                                obj.textArea = data.textArea;
                                obj.tooltip = data.tooltip;

                                dc.gim_performFields.InsertOnSubmit(obj);
                                dc.SubmitChanges();
                            }
                            else
                            {
                                // Overwrites every column, including the key columns, so the
                                // siblings move to the new name and section together.
                                obj.cdgimnasio = cdgimnasio;
                                obj.Name = data.name;
                                obj.sectionId = data.sectionId;
                                obj.sectionName = data.sectionName;
                                obj.subSectionId = data.subSectionId;
                                obj.subSectionName = data.subSectionName;
                                obj.state = data.state;
                                obj.SpeciallityId = spec;
                                obj.mandatory = data.mandatory;
                                obj.textArea = data.textArea;
                                obj.tooltip = data.tooltip;
                                dc.SubmitChanges();
                            }
                        }
                    }
                }
                _result = "Success";
            }
            return _result;
        }

        /// <summary>
        /// Yields one entry per definition row, so a field set up for three specialties appears
        /// three times. The .Value reads throw if sectionId, subSectionId, state or SpeciallityId
        /// is null.
        /// </summary>
        public List<ePerformField> GetAllPerformFieldHC(int cdgimnasio)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                var result = dc.gim_performFields.Where(p => p.cdgimnasio == cdgimnasio).ToList();
                var list = new List<ePerformField>();
                foreach (var item in result)
                {
                    var pf = new ePerformField();
                    pf.performFieldId = item.PK_performFieldId;
                    pf.cdgimnasio = item.cdgimnasio;
                    pf.name = item.Name;
                    pf.mandatory = item.mandatory ?? false;
                    pf.textArea = item.textArea ?? false;
                    pf.tooltip = item.tooltip;
                    pf.sectionId = item.sectionId.Value;
                    pf.sectionName = item.sectionName;
                    pf.subSectionName = item.subSectionName;
                    pf.sectionId = item.sectionId.Value;
                    pf.subSectionId = item.subSectionId.Value;
                    pf.state = item.state.Value;
                    pf.speciallityId = item.SpeciallityId.Value;

                    // Section and subsection names are resolved from SectionMedicalModule by id,
                    // both in the same table, replacing the names stored on the row. A missing id
                    // falls back to the Spanish placeholder text; this costs two extra queries per
                    // row.
                    var sct = dc.SectionMedicalModule.FirstOrDefault(s => s.SectionID == item.sectionId);
                    pf.sectionName = sct != null ? sct.Name : "Sección no encontrada";
                    var subSct = dc.SectionMedicalModule.FirstOrDefault(s => s.SectionID == item.subSectionId);
                    pf.subSectionName = subSct != null ? subSct.Name : "Subsección no encontrada";

                    list.Add(pf);
                }

                return list;
            }
        }

        /// <summary>
        /// Returns the row's own data plus speciallyties gathered from every active (state true)
        /// sibling in the gym with the same name, section and subsection. That list is what the
        /// edit path of SavePerformFieldHC receives back. Section and subsection names are not
        /// filled in here, and an unknown id throws.
        /// </summary>
        public ePerformField GetPerformFieldById(int id, int cdgimnasio)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext dc = new NorriVo.Core.DAL.AbstractEntityDataContext())
            {
                var obj = dc.gim_performFields.FirstOrDefault(p => p.PK_performFieldId == id && p.cdgimnasio == cdgimnasio);

                if (obj != null)
                {
                    var pf = new ePerformField();
                    pf.performFieldId = obj.PK_performFieldId;
                    pf.cdgimnasio = obj.cdgimnasio;
                    pf.name = obj.Name;
                    pf.mandatory = obj.mandatory ?? false;
                    pf.textArea = obj.textArea ?? false;
                    pf.tooltip = obj.tooltip;

                    pf.sectionId = obj.sectionId.Value;
                    pf.subSectionId = obj.subSectionId.Value;
                    pf.state = obj.state.Value;
                    pf.speciallityId = obj.SpeciallityId.Value;

                    var result = dc.gim_performFields.Where(p => p.cdgimnasio == cdgimnasio && p.Name == obj.Name && p.sectionId == obj.sectionId && p.subSectionId == obj.subSectionId && p.state == true).ToList();
                    pf.speciallyties = new List<int>();
                    foreach (var item in result)
                    {
                        pf.speciallyties.Add(item.SpeciallityId.Value);
                    }

                    return pf;
                }
                else
                {
                    throw new Exception("No se encontró el campo.");
                }
            }
        }
        
        /// <summary>
        /// Returns an empty list when the filter is null or its gym code is not positive. Otherwise
        /// it opens a gym-specific context and returns the finished values (isEdit false) for one
        /// client and appointment, ordered by field id.
        /// </summary>
        public List<DropDownInfoEntityString> getPerformFieldsHistToPrint(eFilterPerformField filterPerformField, bool physicalExam = false)
        {
            List<DropDownInfoEntityString> drop = new List<DropDownInfoEntityString>();

            if (filterPerformField != null && filterPerformField.cdgimnasio > 0)
            {
                using (AbstractEntityDataContext dc = new AbstractEntityDataContext(filterPerformField.cdgimnasio))
                {
                    List<gim_performFieldDetail> detail = new List<gim_performFieldDetail>(); 
                    

                    // For a physical exam the stored section is fixed to "Examen Físico" and the
                    // filter's sectionName is matched against the subsection name instead of the
                    // section.
                    if (physicalExam){
                        detail = dc.gim_performFieldDetail.Where(
                        pfd => pfd.cdgimnasio == filterPerformField.cdgimnasio &&
                                pfd.isEdit == false &&
                                pfd.sectionName == "Examen Físico" &&
                                pfd.subsectionName == filterPerformField.sectionName &&
                                pfd.client_idenitfi == filterPerformField.clientId &&
                                pfd.appointmentId == filterPerformField.appointmentId
                        ).OrderBy(pfd => pfd.FK_performFieldId).ToList();

                                            
                    }
                    else {

                        detail = dc.gim_performFieldDetail.Where(
                    pfd => pfd.cdgimnasio == filterPerformField.cdgimnasio &&
                            pfd.isEdit == false &&
                            pfd.sectionName == filterPerformField.sectionName &&
                            pfd.client_idenitfi == filterPerformField.clientId &&
                            pfd.appointmentId == filterPerformField.appointmentId
                    ).OrderBy(pfd => pfd.FK_performFieldId).ToList();

                    }

                    foreach (var itemDet in detail)
                    {
                        DropDownInfoEntityString item = new DropDownInfoEntityString();
                        // The definition is looked up by id alone; when its Name is null or empty,
                        // the description becomes "Campo de " plus the filter's section, so a
                        // section named X yields "Campo de X".
                        var pfName = dc.gim_performFields.FirstOrDefault(pf => pf.PK_performFieldId == itemDet.FK_performFieldId).Name;
                        item.Description = string.IsNullOrEmpty(pfName) ? "Campo de " + filterPerformField.sectionName: pfName;
                        item.Value = itemDet.value;
                        drop.Add(item);
                    }
                }               
            }

            return drop;
        }



    }
}
