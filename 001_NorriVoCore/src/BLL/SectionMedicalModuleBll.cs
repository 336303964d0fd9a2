/*
 * Builds the clinical-history form structure for a gym and a medical module. Sections come from
 * SectionMedicalModule, are linked through RootID into a tree, and are merged with the gym's
 * ConfigurationMedicalModule rows. getByGymAndModule and getByGymAndModuleSessionID call
 * themselves for child sections. Each returned section is filled with fields, history, dependents,
 * a default value and perform fields, using the IMedicalModule implementation chosen by moduleID.
 * Both builders share the instance field contador. The first call on an instance loads the
 * historical DataSet and takes the root branch, and every later call, recursive or not, reuses the
 * DataSet passed in as dsHistorical2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds one piece of mutable state, contador, so an instance used for one of the tree builders
    /// carries that state into every later call on the same instance.
    /// </summary>
    public class SectionMedicalModuleBll
    {
        #region attr
        /// <summary>
        /// Zero until the first call of getByGymAndModule or getByGymAndModuleSessionID, then
        /// incremented and never reset. Any value other than zero sends both builders down their
        /// child branch, which uses the caller's DataSet and asks getPerformFields for sub-section
        /// fields.
        /// </summary>
        private int contador = 0;
        #endregion

        #region public methods

        /// <summary>
        /// The sections of the medical module as a tree (children in sectionChildren, by Order),
        /// each with the gym's configuration of it (order, type, state, mandatory) where the gym
        /// has one; sections the gym has not configured keep their master order and type and come
        /// inactive and optional.
        /// </summary>
        public List<eMedicalModuleConfiguration> get(int cdgimnasio)
        {
            // Both tables are read into memory in full (sections) or per gym (configurations), and
            // the tree is then built with LINQ to Objects, so the recursion issues no further
            // queries.
            using (var context = new AbstractEntityDataContext())
            {
                // Sorting by master Order here fixes the tie order. The later OrderBy by effective
                // order is stable, so sections with equal effective order keep their master-order
                // sequence.
                List<SectionMedicalModule> secciones = context.SectionMedicalModule.OrderBy(sec => sec.Order).ToList();
                // ToList runs before GroupBy, so grouping happens in memory. If a gym has several
                // configuration rows for one SectionID, only the first row returned is used. The
                // lookup ignores ModuleID.
                Dictionary<int, ConfigurationMedicalModule> configuraciones = context.ConfigurationMedicalModule
                    .Where(c => c.cdgimnasio == cdgimnasio).ToList()
                    .GroupBy(c => c.SectionID).ToDictionary(g => g.Key, g => g.First());

                // Declared as null first so that the lambda assigned on the next line can call
                // itself through the variable for each section's children.
                Func<int?, List<eMedicalModuleConfiguration>> hijos = null;
                // Returns the sections whose RootID equals rootId. A null rootId matches only
                // sections with no parent, so sections whose RootID names a section that does not
                // exist never appear in the tree.
                hijos = rootId => secciones.Where(sec => sec.RootID == rootId).Select(sec =>
                {
                    // conf is only read when configurada is true. Unconfigured sections fall back
                    // to the master Order and Type and get state and mandatory set to false
                    // through the && short-circuit.
                    ConfigurationMedicalModule conf;
                    // Example: section 12 with master Order 2 and a gym row with Order 5 sorts as
                    // 5. Unconfigured section 13 with master Order 3 sorts as 3, so 13 comes
                    // before 12 within their parent.
                    bool configurada = configuraciones.TryGetValue(sec.SectionID, out conf);
                    // The children are built recursively before the surrounding list is sorted, so
                    // every level of the tree is ordered by effective order, not only the top
                    // level.
                    return new eMedicalModuleConfiguration
                    {
                        sectionID = sec.SectionID,
                        name = sec.Name,
                        moduleID = sec.ModuleID,
                        order = configurada ? conf.Order : sec.Order,
                        type = configurada ? conf.Type : sec.Type,
                        state = configurada && conf.State,
                        mandatory = configurada && conf.Mandatory,
                        rootID = sec.RootID,
                        typeFieldID = sec.TypeFieldID,
                        sectionChildren = hijos(sec.SectionID)
                    };
                }).OrderBy(e => e.order).ToList();

                // Starting from null yields only the top-level sections, with all descendants
                // nested under them. An empty section table gives an empty list.
                return hijos(null);
            }
        }
        /// <summary>
        ///  Gets the list of the drop down list info {value, text} of the Sections
        /// </summary>
        public List<DropDownInfoEntity> GetDropDownListInfoSections()
        {
            // A fresh data context per call, disposed when the list has been materialised.
            using (var context = new AbstractEntityDataContext()) {
                // Only sections of module 1 with no parent are offered, sorted by master Order and
                // projected to Value = SectionID and Description = Name. This ignores any gym
                // configuration.
                var sub = context.SectionMedicalModule.Where(sec => sec.ModuleID == 1 && sec.RootID == null).OrderBy(sec => sec.Order)
                                                             .Select
                                                                (sec => new DropDownInfoEntity
                                                                {

                                                                    Description = sec.Name,
                                                                    Value = sec.SectionID

                                                                }).Distinct();

                // ToList runs the query inside the using block, so the context is still alive when
                // the rows are read.
                return sub.ToList();
            }

        }//GetDropDownListInfoSections

        /// <summary>
        ///  Gets the list of the drop down list info {value, text} of the Sub Sections
        /// </summary>
        public List<DropDownInfoEntity> GetDropDownListInfoSubSections(int sectionId)
        {
            // Same shape as the section list but filtered to the direct children of sectionId in
            // module 1. An id with no children gives an empty list.
            using (var context = new AbstractEntityDataContext()) {
                var sub = context.SectionMedicalModule.Where(sec => sec.ModuleID == 1 && sec.RootID == sectionId).OrderBy(sec => sec.Order)
                                                             .Select
                                                                (sec => new DropDownInfoEntity
                                                                {

                                                                    Description = sec.Name,
                                                                    Value = sec.SectionID

                                                                }).Distinct();

                // Materialised before the context is disposed, as in GetDropDownListInfoSections.
                return sub.ToList();
            }

        }//GetDropDownListInfoSubSections

        /// <summary>
        /// Builds one level of the gym's active, configured sections for the module and recurses
        /// into children through the sectionChildren projection. Callers pass null for parent to
        /// start at the top. dsHistorical2 is only read once contador is non-zero.
        /// </summary>
        public List<eContentClinicHistory> getByGymAndModule(int cdgimnasio, int? parent, int moduleID, string clientID, System.Data.DataSet dsHistorical2)
        {
            // The appointment number is looked up again on every recursive call, because each
            // level enters this method afresh.
            var numberAppointment = 0;

            #region Numero de Cita 
            // Supplies the appointment number that getPerformFieldEdit matches against
            // appointmentId when it looks for an edit row.
            MedicalConsultationBll medicalConsultationBll = new MedicalConsultationBll();
            // The value is passed unchanged to every getPerformFields call made for this level.
            numberAppointment = medicalConsultationBll.getNumberAppointment(moduleID, cdgimnasio, clientID);
            #endregion

            // The context stays open until the projection below has been materialised by ToList,
            // and the helper calls inside it run during that enumeration.
            using (var context = new AbstractEntityDataContext()) {
                // Replaced in the first branch by the loaded history. In the other branch it stays
                // empty, and dsHistorical2 is used instead.
                System.Data.DataSet dsHistorical = new System.Data.DataSet();
                // Used to load the history in the first branch.
                MedicalConsultationBll mcb = new MedicalConsultationBll();
                // Only the first call on this instance loads history. contador is incremented
                // before the query runs, so the recursive child calls made during the projection
                // already see a non-zero value and take the else branch.
                if (contador == 0)
                {
                    // Loaded once per top-level build and handed down to every child call, so
                    // history is not fetched again per section.
                    dsHistorical = mcb.getHistoricalClinicHistory(clientID, cdgimnasio, moduleID);
                    // Must happen before ToList below. Otherwise each child call would reload
                    // history and treat itself as a root.
                    contador++;

                    // Inner join: a section appears only if the gym has a configuration row for it
                    // that is active and belongs to moduleID. Null RootID and null parent are both
                    // mapped to 0, so parent null (or 0) selects top-level sections. Rows are
                    // ordered by the gym's Order.
                    var sections = context.SectionMedicalModule.Join(context.ConfigurationMedicalModule,
                                                                        s => s.SectionID,
                                                                        c => c.SectionID,
                                                                        (s, c) => new { s, c })
                                                                        .Where(sc => (sc.s.RootID == null ? (int?)0 : sc.s.RootID) == (parent == null ? (int?)0 : parent) && sc.c.cdgimnasio == cdgimnasio && sc.c.State == true && sc.c.ModuleID == moduleID)
                                                                        .OrderBy(sc => sc.c.Order)
                                                                        .Select(sc => 
                                                                                    new eContentClinicHistory
                                                                                    {
                                                                                        moduleID = sc.s.ModuleID,
                                                                                        name = sc.s.Name,
                                                                                        order = sc.c.Order,
                                                                                        sectionID = sc.s.SectionID,
                                                                                        state = sc.c.State,
                                                                                        type = sc.s.Type,
                                                                                        rootID = sc.s.RootID,
                                                                                        mandatory = sc.c.Mandatory,
                                                                                        typeFieldID = sc.s.TypeFieldID,
                                                                                        field = getField(sc.s.SectionID, cdgimnasio, sc.s.ModuleID),
                                                                                        historical = getHistorical(dsHistorical, sc.s.SectionID, moduleID, clientID, cdgimnasio),
                                                                                        dependents = getDependents(sc.s.SectionID),
                                                                                        sectionChildren = getByGymAndModule(cdgimnasio, sc.s.SectionID, moduleID, clientID, dsHistorical),
                                                                                        defaultValue = getDefaultValue(sc.s.SectionID, clientID, cdgimnasio, moduleID),
                                                                                        performFields = getPerformFields(sc.s.SectionID, cdgimnasio, sc.s.ModuleID, true, clientID, numberAppointment),
                                                                                        performFieldsHistorical = getPerformFieldsHistorical(sc.s.SectionID, cdgimnasio, sc.s.ModuleID, true, clientID)
                    
                                                                                    })
                                                                        .ToList();


                    // The list of this level with children already filled in, because each child
                    // call finished during the projection.
                    return sections;
                }
                else
                {
                    // Child levels, and any later top-level call on the same instance, take this
                    // path. It uses the DataSet handed in and requests perform fields in
                    // sub-section mode (root false).
                    var sections = context.SectionMedicalModule.Join(context.ConfigurationMedicalModule,
                                                                                s => s.SectionID,
                                                                                c => c.SectionID,
                                                                                (s, c) => new { s, c })
                                                                                .Where(sc => (sc.s.RootID == null ? (int?)0 : sc.s.RootID) == (parent == null ? (int?)0 : parent) && sc.c.cdgimnasio == cdgimnasio && sc.c.State == true && sc.c.ModuleID == moduleID)
                                                                                .OrderBy(sc => sc.c.Order)
                                                                                .Select(sc => 
                                                                                    new eContentClinicHistory
                                                                                    {
                                                                                        moduleID = sc.s.ModuleID,
                                                                                        name = sc.s.Name,
                                                                                        order = sc.c.Order,
                                                                                        sectionID = sc.s.SectionID,
                                                                                        state = sc.c.State,
                                                                                        type = sc.s.Type,
                                                                                        rootID = sc.s.RootID,
                                                                                        mandatory = sc.c.Mandatory,
                                                                                        typeFieldID = sc.s.TypeFieldID,
                                                                                        field = getField(sc.s.SectionID, cdgimnasio, sc.s.ModuleID),
                                                                                        historical = getHistorical(dsHistorical2, sc.s.SectionID, moduleID, clientID, cdgimnasio),
                                                                                        dependents = getDependents(sc.s.SectionID),
                                                                                        sectionChildren = getByGymAndModule(cdgimnasio, sc.s.SectionID, moduleID, clientID, dsHistorical2),
                                                                                        defaultValue = getDefaultValue(sc.s.SectionID, clientID, cdgimnasio, moduleID),
                                                                                        performFields = getPerformFields(sc.s.SectionID, cdgimnasio, moduleID, false, clientID, numberAppointment),
                                                                                        performFieldsHistorical = getPerformFieldsHistorical(sc.s.SectionID, cdgimnasio, sc.s.ModuleID, false, clientID)

                                                                                    })
                                                                                .ToList();
                    
                    // Returns an empty list when no configured, active child exists, which ends
                    // the recursion for that branch.
                    return sections;
                }
            }

        }//getByGymAndModule

        /// <summary>
        /// root selects how sectionId is matched. True takes fields attached directly to the
        /// section with subSectionId 0. False takes fields whose subSectionId equals sectionId.
        /// Both filters keep only active fields of the gym whose SpeciallityId equals moduleId,
        /// sorted by Name.
        /// </summary>
        public List<ePerformField> getPerformFields(int sectionId, int cdgimnasio, int moduleId, bool root, string clientId, int numberAppointment=0)
        {
            // The helper calls inside the projections below run during enumeration, while this
            // context is still open.
            using (var context = new AbstractEntityDataContext()) {
                // Example: section 40 with root true returns rows with sectionId 40 and
                // subSectionId 0. With root false it returns rows with subSectionId 40, whatever
                // their sectionId.
                if (root)
                {
                    // editRegister holds the edit row for numberAppointment, or an empty detail
                    // object when there is none. It is never null. Root-mode fields do not get
                    // their historical list filled.
                    var sub = context.gim_performFields.Where(pf => pf.cdgimnasio == cdgimnasio && pf.sectionId == sectionId && pf.subSectionId == 0 && pf.state == true && pf.SpeciallityId == moduleId).OrderBy(pf => pf.Name)
                                                             .Select
                                                                (pf => new ePerformField
                                                                {

                                                                    performFieldId = pf.PK_performFieldId,
                                                                    name = pf.Name,
                                                                    sectionId = (int)pf.sectionId,
                                                                    sectionName = pf.sectionName,
                                                                    subSectionId = (int)pf.subSectionId,
                                                                    subSectionName = pf.subSectionName,
                                                                    mandatory=(bool)pf.mandatory,
                                                                    textArea=(bool)pf.textArea,
                                                                    tooltip=pf.tooltip,
                                                                    editRegister = getPerformFieldEdit(pf.PK_performFieldId, numberAppointment, cdgimnasio)

                                                                });

                    // Ordered by field name, which is also the order getPerformFieldsHistorical
                    // uses when it aligns values per appointment.
                    return sub.ToList();
                }
                else
                {
                    // Sub-section mode also fills historical with every saved non-edit value of
                    // the field for this client, by calling the private three-argument overload.
                    var sub = context.gim_performFields.Where(pf => pf.cdgimnasio == cdgimnasio && pf.subSectionId == sectionId && pf.state == true && pf.SpeciallityId == moduleId).OrderBy(pf => pf.Name)
                                                            .Select
                                                            (pf => new ePerformField
                                                            {

                                                                performFieldId = pf.PK_performFieldId,
                                                                name = pf.Name,
                                                                sectionId = (int)pf.sectionId,
                                                                sectionName = pf.sectionName,
                                                                subSectionId = (int)pf.subSectionId,
                                                                subSectionName = pf.subSectionName,
                                                                mandatory=(bool)pf.mandatory,
                                                                textArea=(bool)pf.textArea,
                                                                tooltip=pf.tooltip,
                                                                editRegister = getPerformFieldEdit(pf.PK_performFieldId, numberAppointment, cdgimnasio),
                                                                historical = getPerformFieldsHistorical(pf.PK_performFieldId, clientId, cdgimnasio)
                                                            });

                    // An empty list when no active field matches.
                    return sub.ToList();

                }
            }
        }

        /// <summary>
        /// Groups saved perform-field values by appointment. There is one entry per appointment,
        /// and each entry has one value slot per field returned by getPerformFields, in that
        /// method's name order.
        /// </summary>
        public List<ePerformFieldsHistorical> getPerformFieldsHistorical(int sectionId, int cdgimnasio, int moduleId, bool root, string clientId)
        {
            // Returned empty when the section has no fields or the client has no saved values.
            List<ePerformFieldsHistorical> list = new List<ePerformFieldsHistorical>();
            using (var context = new AbstractEntityDataContext())
            {
                // numberAppointment is left at its default of 0 here, so the edit rows fetched
                // along the way are those stored under appointment 0.
                List<ePerformField> lstPerfils = this.getPerformFields(sectionId, cdgimnasio, moduleId, root, clientId);


                // These ids fix both the filter for the detail query and the slot order inside
                // each appointment's list.
                List<int> performIds = new List<int>();
                foreach (ePerformField item in lstPerfils)
                    performIds.Add(item.performFieldId);

                // Only non-edit rows of this gym and client are read, sorted by appointmentId, so
                // the appointment list built from them comes out in ascending order.
                List<gim_performFieldDetail> lstPerformField = context.gim_performFieldDetail.Where(pfd => performIds.Contains(pfd.FK_performFieldId) && pfd.cdgimnasio == cdgimnasio && pfd.client_idenitfi == clientId && pfd.isEdit == false).OrderBy(pfd => pfd.appointmentId).ToList();

                // Every row must carry an appointmentId, because .Value on a null one throws
                // InvalidOperationException.
                List<int> appoints = new List<int>();
                foreach (var item in lstPerformField)
                    appoints.Add(item.appointmentId.Value);

                // Example: rows for appointments 3, 3, 5 reduce to [3, 5], giving two history
                // entries.
                appoints = appoints.Distinct().ToList();

                // Each appointment triggers one query per field, so the work grows as appointments
                // multiplied by fields.
                foreach (var appointId in appoints)
                {
                    ePerformFieldsHistorical ePH = new ePerformFieldsHistorical();
                    ePH.appointmentId = appointId;
                    ePH.performFieldsDetail = new List<DropDownInfoEntity>();
                    // Loops over every field, not only those with a value, so every appointment's
                    // list has the same length and position i always refers to field i.
                    foreach (var pId in performIds)
                    {
                        DropDownInfoEntity entityValue = new DropDownInfoEntity();
                        // Takes the first matching row. If several non-edit rows exist for one
                        // field and appointment, only one is shown.
                        var queryResult = context.gim_performFieldDetail.FirstOrDefault(pd => pd.FK_performFieldId == pId && pd.cdgimnasio == cdgimnasio && pd.appointmentId == appointId && pd.client_idenitfi == clientId && pd.isEdit == false);
                        // With no saved value the slot stays a default DropDownInfoEntity.
                        // Example: fields [10, 11] with appointment 5 holding only field 10 gives
                        // [{10, value}, default].
                        if (queryResult != null)
                        {
                            entityValue.Value = queryResult.FK_performFieldId;
                            entityValue.Description = queryResult.value;
                        }
                        ePH.performFieldsDetail.Add(entityValue);
                    }
                    list.Add(ePH);
                }

                // Entries follow ascending appointment order from the sorted detail query.
                return list;
            }
        }

        /// <summary>
        /// Finds the edit row (isEdit true) of one field for the given appointment number and gym.
        /// </summary>
        private ePerformFieldsDetail getPerformFieldEdit(int performFieldId, int numberAppointment, int cdgimnasio)
        {
            using (var context = new AbstractEntityDataContext())
            {
                // Created up front so that the method returns an empty object instead of null when
                // no edit row exists. Callers can read editRegister without a null check.
                ePerformFieldsDetail pfdEntity = new ePerformFieldsDetail();

                // FirstOrDefault picks one row if several match. No client filter is applied in
                // this lookup.
                var performDetail = context.gim_performFieldDetail.FirstOrDefault(p => p.FK_performFieldId == performFieldId && p.appointmentId == numberAppointment && p.cdgimnasio == cdgimnasio && p.isEdit == true);
                if (performDetail != null)
                {
                    pfdEntity.performFieldDetailId = performDetail.PK_performFieldDetailId;
                    pfdEntity.FK_performFieldId = performDetail.FK_performFieldId;
                    // appointmentId and isEdit are nullable on the row. Given the filter, isEdit
                    // is non-null here, while appointmentId.Value relies on the row matching
                    // numberAppointment.
                    pfdEntity.appointmentId = performDetail.appointmentId.Value;
                    pfdEntity.cdgimnasio = performDetail.cdgimnasio;
                    pfdEntity.isEdit = performDetail.isEdit.Value;
                    pfdEntity.value = performDetail.value;
                }

                // Either the copied row or the all-default object.
                return pfdEntity;
            }
        }

        /// <summary>
        /// Private overload taking a field id. It lists every saved non-edit value of that field
        /// for one client and gym.
        /// </summary>
        private List<ePerformFieldsDetail> getPerformFieldsHistorical(int performFieldId, string clientId, int cdgimnasio)
        {
            using (var context = new AbstractEntityDataContext())
            {
                List<ePerformFieldsDetail> lstPerformField = new List<ePerformFieldsDetail>();

                // No ordering is applied, so values come back in whatever order the database
                // returns them.
                List<gim_performFieldDetail> lstPerformFieldModel = context.gim_performFieldDetail.Where(p => p.FK_performFieldId == performFieldId && p.cdgimnasio == cdgimnasio && p.client_idenitfi == clientId && p.isEdit == false).ToList();
                // Each row is copied field by field into the module's own detail type.
                foreach (gim_performFieldDetail item in lstPerformFieldModel)
                {
                    ePerformFieldsDetail pfdEntity = new ePerformFieldsDetail();

                    pfdEntity.performFieldDetailId = item.PK_performFieldDetailId;
                    pfdEntity.FK_performFieldId = item.FK_performFieldId;
                    // Throws if a stored row has a null appointmentId.
                    pfdEntity.appointmentId = item.appointmentId.Value;
                    pfdEntity.cdgimnasio = item.cdgimnasio;
                    pfdEntity.isEdit = item.isEdit.Value;
                    pfdEntity.value = item.value;

                    lstPerformField.Add(pfdEntity);
                }
                // An empty list when the client has never saved this field.
                return lstPerformField;
            }
        }

        /// <summary>
        /// Same tree build as getByGymAndModule, but the first call loads history through
        /// getHistoricalClinicHistoryAll limited by top. top is passed unchanged to every child
        /// call.
        /// </summary>
        public List<eContentClinicHistory> getByGymAndModuleSessionID(int cdgimnasio, int? parent, int moduleID, string clientID, System.Data.DataSet dsHistorical2,int top)
        {
            using (var context = new AbstractEntityDataContext())
            {

                // Replaced with the loaded history on the first call only. Child calls use
                // dsHistorical2 instead.
                System.Data.DataSet dsHistorical = new System.Data.DataSet();
                MedicalConsultationBll mcb = new MedicalConsultationBll();


                #region Numero de Cita 
                // Looked up inside the context block, once per recursion level, and passed to
                // every getPerformFields call of that level.
                int numberAppointment = mcb.getNumberAppointment(moduleID, cdgimnasio, clientID);
                #endregion


                // Shares contador with getByGymAndModule. If either builder has already run on
                // this instance, this call skips the history load and treats itself as a child
                // level.
                if (contador == 0)
                {
                    // top is handed to the history query together with the client, gym and module.
                    dsHistorical = mcb.getHistoricalClinicHistoryAll(clientID, cdgimnasio, moduleID,top);
                    // Incremented before the projection runs, so child calls made during ToList
                    // take the else branch.
                    contador++;

                    // Same join and filters as getByGymAndModule: configured, active sections of
                    // the module for this gym under parent, with null parent treated as 0, sorted
                    // by the gym's Order.
                    var sections = context.SectionMedicalModule.Join(context.ConfigurationMedicalModule,
                                                                        s => s.SectionID,
                                                                        c => c.SectionID,
                                                                        (s, c) => new { s, c })
                                                                        .Where(sc => (sc.s.RootID == null ? (int?)0 : sc.s.RootID) == (parent == null ? (int?)0 : parent) && sc.c.cdgimnasio == cdgimnasio && sc.c.State == true && sc.c.ModuleID == moduleID)
                                                                        .OrderBy(sc => sc.c.Order)
                                                                        .Select(sc => 
                                                                                    new eContentClinicHistory
                                                                                    {
                                                                                        moduleID = sc.s.ModuleID,
                                                                                        name = sc.s.Name,
                                                                                        order = sc.c.Order,
                                                                                        sectionID = sc.s.SectionID,
                                                                                        state = sc.c.State,
                                                                                        type = sc.s.Type,
                                                                                        rootID = sc.s.RootID,
                                                                                        mandatory = sc.c.Mandatory,
                                                                                        typeFieldID = sc.s.TypeFieldID,
                                                                                        field = getField(sc.s.SectionID, cdgimnasio, sc.s.ModuleID),
                                                                                        historical = getHistorical(dsHistorical, sc.s.SectionID, moduleID, clientID, cdgimnasio),
                                                                                        dependents = getDependents(sc.s.SectionID),
                                                                                        sectionChildren = getByGymAndModuleSessionID(cdgimnasio, sc.s.SectionID, moduleID, clientID, dsHistorical,top),
                                                                                        defaultValue = getDefaultValue(sc.s.SectionID, clientID, cdgimnasio, moduleID),
                                                                                        performFields = getPerformFields(sc.s.SectionID, cdgimnasio, moduleID, true, clientID, numberAppointment),
                                                                                        performFieldsHistorical = getPerformFieldsHistorical(sc.s.SectionID, cdgimnasio, sc.s.ModuleID, true, clientID)


                                                                                    })
                                                                        .ToList();

                    // Top level returned with its descendants already filled in.
                    return sections;
                }
                else
                {
                    // Child path, and the path for any later top-level call on the same instance.
                    // It requests sub-section perform fields and history from dsHistorical2.
                    var sections = context.SectionMedicalModule.Join(context.ConfigurationMedicalModule,
                                                                                s => s.SectionID,
                                                                                c => c.SectionID,
                                                                                (s, c) => new { s, c })
                                                                                .Where(sc => (sc.s.RootID == null ? (int?)0 : sc.s.RootID) == (parent == null ? (int?)0 : parent) && sc.c.cdgimnasio == cdgimnasio && sc.c.State == true && sc.c.ModuleID == moduleID)
                                                                                .OrderBy(sc => sc.c.Order)
                                                                                .Select(sc => 
                                                                                    new eContentClinicHistory
                                                                                    {
                                                                                        moduleID = sc.s.ModuleID,
                                                                                        name = sc.s.Name,
                                                                                        order = sc.c.Order,
                                                                                        sectionID = sc.s.SectionID,
                                                                                        state = sc.c.State,
                                                                                        type = sc.s.Type,
                                                                                        rootID = sc.s.RootID,
                                                                                        mandatory = sc.c.Mandatory,
                                                                                        typeFieldID = sc.s.TypeFieldID,
                                                                                        field = getField(sc.s.SectionID, cdgimnasio, sc.s.ModuleID),
                                                                                        historical = getHistorical(dsHistorical2, sc.s.SectionID, moduleID, clientID, cdgimnasio),
                                                                                        dependents = getDependents(sc.s.SectionID),
                                                                                        sectionChildren = getByGymAndModuleSessionID(cdgimnasio, sc.s.SectionID, moduleID, clientID, dsHistorical2,top),
                                                                                        defaultValue = getDefaultValue(sc.s.SectionID, clientID, cdgimnasio, moduleID),
                                                                                        performFields = getPerformFields(sc.s.SectionID, cdgimnasio, moduleID, false, clientID, numberAppointment),
                                                                                        performFieldsHistorical = getPerformFieldsHistorical(sc.s.SectionID, cdgimnasio, sc.s.ModuleID, false, clientID)

                                                                                    })
                                                                                .ToList();

                    // An empty list ends the recursion for sections without configured active
                    // children.
                    return sections;
                }
            }

        }//getByGymAndModuleSessionID

        #endregion

        #region  private methods
        /// <summary>
        /// Get the Default value segun selction
        /// </summary>
        private Object getDefaultValue(int sectionID, string clientID, int cdgimnasio, int moduleID)
        {
            // The concrete module type is chosen only to reach its getDefaultValue.
            IMedicalModule entity;

            // Stays null when moduleID matches none of the four ModuleEnum cases.
            Object defaultValue = null;

            // Dispatches on the module id. Each case builds a new module object for a single call.
            switch (moduleID)
            {
                case (int)ModuleEnum.Doctor: {
                    entity = new Doctor();
                    defaultValue = entity.getDefaultValue(clientID, cdgimnasio, sectionID);
                } break;
                case (int)ModuleEnum.Physiotherapist: {
                    entity = new Physiotherapy();
                    defaultValue = entity.getDefaultValue(clientID, cdgimnasio, sectionID);
                } break;
                case (int)ModuleEnum.Evaluator: {
                    entity = new Evaluator();
                    defaultValue = entity.getDefaultValue(clientID, cdgimnasio, sectionID);
                } break;
                case (int)ModuleEnum.Nutritionist: {
                    entity = new Nutritionist();
                    defaultValue = entity.getDefaultValue(clientID, cdgimnasio, sectionID);
                } break;
              
            }



            // May be null for an unknown module, or whatever the module implementation returns.
            return defaultValue;
        }//getDefaultValue

        /// <summary>
        /// Get the Field value segun selection
        /// </summary>
        private List<Object> getField(int sectionID, int cdgimnasio, int moduleID)
        {
            // The concrete module type is picked per call in the same way as getDefaultValue.
            IMedicalModule entity;

            // Starts empty so an unknown moduleID yields an empty list rather than null.
            List<Object> field = new List<Object>();

            // Only the four ModuleEnum values are handled. Any other id falls through with the
            // empty list.
            switch (moduleID) {
                case (int)ModuleEnum.Doctor: {
                    entity = new Doctor();
                    field = entity.getField(sectionID, cdgimnasio);
                } break;
                case (int)ModuleEnum.Physiotherapist: {
                    entity = new Physiotherapy();
                    field = entity.getField(sectionID, cdgimnasio);
                } break;
                case (int)ModuleEnum.Evaluator: {
                    entity = new Evaluator();
                    field = entity.getField(sectionID, cdgimnasio);
                } break;
                case (int)ModuleEnum.Nutritionist: {
                    entity = new Nutritionist();
                    field = entity.getField(sectionID, cdgimnasio);
                } break;
            }

            // The field definition list for the section, as returned by the selected module.
            return field;
        }//getField
        /// <summary>
        /// Get the Dependents, works for sections and values
        /// </summary>
        private List<eSectionDependent> getDependents(int sectionID)
        {
            // Delegates to DependenceSectionBll. It is called once per section built in the tree
            // methods.
            DependenceSectionBll dependenceSectionBll = new DependenceSectionBll();
            List<eSectionDependent> dependents = new List<eSectionDependent>();

            // The list created on the line above is replaced by the returned one.
            dependents = dependenceSectionBll.getDependentsSection(sectionID);
            return dependents;
        }
        /// <summary>
        /// Get the Historical, segun section and module ID
        /// </summary>
        private List<Object> getHistorical(System.Data.DataSet ds, int sectionID, int moduleID, string cliendId = "",int cdgimnasio=0)
        {
            // Chooses the module implementation that reads this section's history out of the
            // DataSet.
            IMedicalModule entity;

            // Empty by default, so unknown modules return an empty list.
            List<Object> historical = new List<Object>();

            // The module-specific history is computed first. It may then be replaced by the
            // section switch below.
            switch (moduleID)
            {
                case (int)ModuleEnum.Doctor: {
                    entity = new Doctor();
                    historical = entity.getHistorical(ds, sectionID);
                } break;
                case (int)ModuleEnum.Physiotherapist: {
                    entity = new Physiotherapy();
                    historical = entity.getHistorical(ds, sectionID);
                } break;
                case (int)ModuleEnum.Evaluator: {
                    entity = new Evaluator();
                    historical = entity.getHistorical(ds, sectionID);
                } break;
                case (int)ModuleEnum.Nutritionist: {
                    entity = new Nutritionist();
                    historical = entity.getHistorical(ds, sectionID);
                } break;
            }


            // For the four section ids listed, whatever the module switch produced is discarded
            // and replaced by the client's feeding plans, for every module. Only these cases use
            // cliendId and cdgimnasio, whose defaults are "" and 0.
            switch (sectionID)
            {
                case 677:
                case 678:
                case 679:
                case 680:
                    // Created only on this path, so other sections never touch the feeding-plan
                    // data.
                    FeedingPlanBLL feedingPlanBll = new FeedingPlanBLL();
                    // Returns all feeding plans for the client and gym, with no filter by section.
                    historical = feedingPlanBll.getAllFeedingPlansByClientAndGym(cliendId, cdgimnasio);
                    break;
                default:
                    break;
            }

            // Either module history or feeding plans, depending on the section id.
            return historical;


        }//getHistorical
        #endregion


    }
}
