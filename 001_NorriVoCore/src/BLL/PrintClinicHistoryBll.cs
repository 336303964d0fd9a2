/*
 * Builds printable clinical-history entities from stored procedure results, and separately returns
 * the signatures of professionals for a set of consultations. Each public method runs a stored
 * procedure, fills a DataSet and hands it to a private mapper. For histories, Tables[0] holds one
 * row per consultation, and Tables[1] to Tables[19] hold detail rows that each section builder
 * filters by the consultation's id. Most section builders decide whether their section has data by
 * checking a list of row columns and filtered tables. When given a filter, a builder also loads
 * extra perform fields by writing its own section name into one eFilterPerformField object that
 * all sections of a consultation share. The gym code in that shared filter comes from the instance
 * field, which the constructor sets and printClinicHistory overwrites.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.Entidades;
using System.Data;
using System.Data.SqlClient;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Holds a single gym code. printClinicHistoryAPI uses it to choose its data context, and the
    /// mapper copies it into every perform-field filter. printClinicHistory overwrites it on each
    /// call, so an instance used for several gyms carries the last gym's code into later calls.
    /// </summary>
    public class PrintClinicHistoryBll
    {
        /// <summary>
        /// Zero means no gym was chosen, and instanciaOBJCn then builds the parameterless data
        /// context. Any other value is passed to the gym-specific context constructor.
        /// </summary>
        private int _cdgimnasio = 0;
        /// <summary>
        /// Fixes the gym code that printClinicHistoryAPI connects with and that perform-field
        /// filters receive, until a printClinicHistory call replaces it.
        /// </summary>
        public PrintClinicHistoryBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Leaves the gym code at zero. printClinicHistoryAPI then connects through the default
        /// context, and perform-field filters carry zero until printClinicHistory stores a code.
        /// </summary>
        public PrintClinicHistoryBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Picks the context whose connection string printClinicHistoryAPI borrows: the
        /// parameterless one for code 0 and the gym-specific one otherwise. getSignature and
        /// printClinicHistory do not call this method and build the parameterless context
        /// themselves.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Runs spSignatureRegister for the given consultations and gym and maps its first result
        /// table to signature entities. The consultations string is sent unchanged in a single
        /// parameter, so its format is whatever the procedure expects. The cdgimnasio argument
        /// reaches only the procedure, because the connection always comes from the parameterless
        /// context.
        /// </summary>
        public List<eSignatureRegister> getSignature(string consultations, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                // Only the connection string is taken from the context; the query itself runs over
                // a separate SqlConnection built from that string.
                string connectionString = cn.Connection.ConnectionString;

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spSignatureRegister", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 makes ADO.NET wait without limit, so a slow procedure
                        // blocks the caller instead of raising a timeout exception.
                        command.CommandTimeout = 0;
                        // AddWithValue infers the SQL type from the .NET value, so the string is
                        // sent as nvarchar and the gym code as int.
                        command.Parameters.AddWithValue("@consultations", consultations);
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            using (System.Data.DataSet ds = new System.Data.DataSet())
                            {
                                // Fill opens the closed connection itself, reads every result set
                                // into its own table named Table, Table1 and so on, and closes the
                                // connection again, so no explicit Open is needed.
                                adapter.Fill(ds);
                                // These objects are released before the mapping step, so the
                                // connection is not held open while rows are converted.
                                adapter.Dispose(); command.Dispose(); connection.Close(); connection.Dispose();
                                // The mapping runs inside the DataSet's using block, so every row
                                // is read before the DataSet is disposed on return.
                                return getPrintSignature(ds);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the first result table into one entity per row. A null DataSet or one with no
        /// tables throws, while a first table with no rows returns an empty list. Only Tables[0] is
        /// read; any further result sets are ignored.
        /// </summary>
        private List<eSignatureRegister> getPrintSignature(System.Data.DataSet ds)
        {
            List<eSignatureRegister> lst = new List<eSignatureRegister>();

            if (ds == null || ds.Tables.Count == 0)
            {
                throw new Exception("No se encontraron profesinales para las consultas a imprimir");
            }

            // Rows keep the procedure's order, so the list order matches the order of the result
            // set.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                eSignatureRegister ent = new eSignatureRegister();
                // ToString on a DBNull value returns an empty string, so a missing identification
                // becomes "" instead of throwing.
                ent.employedID = row["strIdentificacionEmpleado"].ToString();
                // A null registration number is stored as "", which keeps the property non-null
                // for the printed page.
                ent.register = Convert.IsDBNull(row["strNumeroRegistro"]) ? "" : row["strNumeroRegistro"].ToString();
                // The column is cast directly to byte[], so any other non-null type throws
                // InvalidCastException. For the three bytes 1, 2 and 3 the stored text is "AQID";
                // a null column gives "".
                ent.signature = Convert.IsDBNull(row["FirmaDigital"]) ? ""
                    : Convert.ToBase64String((byte[])row["FirmaDigital"]);

                lst.Add(ent);
            }

            return lst;
        }

        /// <summary>
        /// Runs spPrintClinicHistory and maps the results with getPrintClinicHistory. The
        /// connection always comes from the parameterless context. The cdgimnasio argument goes to
        /// the procedure and to FeedingPlanBLL, and is also stored in _cdgimnasio, which the mapper
        /// copies into every perform-field filter.
        /// </summary>
        public List<ePrintClinicHistory> printClinicHistory(string consultations, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                string connectionString = cn.Connection.ConnectionString;

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spPrintClinicHistory", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // As in getSignature, 0 removes the command timeout entirely, which
                        // matters here because this procedure returns at least twenty result sets.
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@consultations", consultations);
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        // Storing the code here makes the perform-field lookups in
                        // getPrintClinicHistory use this call's gym. It also changes which context
                        // later printClinicHistoryAPI calls on the same instance connect through.
                        _cdgimnasio = cdgimnasio;

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            using (System.Data.DataSet ds = new System.Data.DataSet())
                            {
                                // Fill creates one DataTable per result set in procedure order,
                                // and the mapper depends on that order by index.
                                adapter.Fill(ds);
                                adapter.Dispose(); command.Dispose(); connection.Close(); connection.Dispose();
                                // The mapper also receives the argument directly, and uses it for
                                // FeedingPlanBLL; the perform-field filters read the field set
                                // just above.
                                return getPrintClinicHistory(ds, cdgimnasio);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as printClinicHistory, but calls spPrintClinicHistoryApp over a
        /// connection chosen by instanciaOBJCn from the instance's gym code. It does not write
        /// _cdgimnasio. The perform-field filters therefore carry the instance value, while the
        /// procedure and FeedingPlanBLL receive the cdgimnasio argument.
        /// </summary>
        public List<ePrintClinicHistory> printClinicHistoryAPI(string consultations, int cdgimnasio)
        {
            // The var here holds whichever context instanciaOBJCn returned, and only its
            // connection string is used.
            using (var cn = instanciaOBJCn())
            {
                string connectionString = cn.Connection.ConnectionString;

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spPrintClinicHistoryApp", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandTimeout = 0;
                        command.Parameters.AddWithValue("@consultations", consultations);
                        command.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                        {
                            using (System.Data.DataSet ds = new System.Data.DataSet())
                            {
                                // The result sets must come in the same order as
                                // spPrintClinicHistory's, since the same mapper reads both by
                                // index.
                                adapter.Fill(ds);
                                adapter.Dispose(); command.Dispose(); connection.Close(); connection.Dispose();
                                return getPrintClinicHistory(ds, cdgimnasio);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one ePrintClinicHistory per row of Tables[0]. The DataSet needs at least 20
        /// tables in a fixed order, because the sections read Tables[1] through Tables[19] by
        /// index, and fewer tables throw. Each detail table needs an id column holding the
        /// consultation id, which the builders filter on. An empty Tables[0] returns an empty list.
        /// </summary>
        private List<ePrintClinicHistory> getPrintClinicHistory(System.Data.DataSet ds, int cdgimnasio)
        {
            List<ePrintClinicHistory> lst = new List<ePrintClinicHistory>();
            // Created once per call with the argument gym code and reused for the feeding plan of
            // every consultation.
            FeedingPlanBLL feedingPlanBll = new FeedingPlanBLL(cdgimnasio);
            //traigo todas las consultas hechas a este cliente
            DataTable dtx = new DataTable();
            // Tables[0] supplies, by column name, the header and every row-based section. Columns
            // missing from it make the validators throw.
            dtx = ds.Tables[0];

            ///iteracion sobre las consultas del cliente
            foreach (DataRow row in dtx.Rows)
            {
                // An empty or null consultationID becomes 0, because DBNull prints as an empty
                // string. For example, "" gives "0" and then 0, while "15" gives 15. A non-numeric
                // value still throws FormatException.
                int id = Convert.ToInt32(row["consultationID"].ToString() == "" ? "0" : row["consultationID"].ToString());
                // Used both in the perform-field filter and as the client key for the feeding-plan
                // lookup.
                string clientID = row["clientID"].ToString();

                ePrintClinicHistory ent = new ePrintClinicHistory();
                ConvertDataRowToEntitie<ePrintHeader> convertDataRowToEntitieHeader = new ConvertDataRowToEntitie<ePrintHeader>();
                // One filter object per consultation, shared by every section builder below. Each
                // builder overwrites sectionName just before its lookup, so every call must set
                // the name itself rather than rely on the value left by an earlier one.
                eFilterPerformField filterPerformField = new eFilterPerformField();
                // Unlike consultationID, numberAppointment is not defaulted: an empty value throws
                // FormatException and stops the whole call.
                filterPerformField.appointmentId = Convert.ToInt32(row["numberAppointment"].ToString());
                // Takes the instance field, not the cdgimnasio parameter. The two are equal after
                // printClinicHistory, or when the constructor received the same code.
                filterPerformField.cdgimnasio = this._cdgimnasio;
                filterPerformField.clientId = clientID;

                /*almacena datos del encabezado*/
                ent.header = convertDataRowToEntitieHeader.DataRowToEntitie(row);
                /*creando entidad que almacena las consultas y entidades anidadas*/
                ent.consultation = new ePrintMaster();


                // The filter passed here is never null, so this builder and the other section
                // builders that take it always return an entity, holding at least its perform
                // fields, rather than null.
                ent.consultation.consultation = printDataConsultation(row, filterPerformField);

                // Diagnostics come from table 1. The section counts as filled when any diagnostic
                // column of the row has text or table 1 has rows for this id.
                ent.consultation.diagnosticDiseases = printDataDiagnosticDiseases(row, ds.Tables[1], id, filterPerformField);

                // Objectives come from table 2 and have no columns in the row. The list is null
                // when no table-2 rows match the id.
                ent.consultation.objetives = printDataObjetives(ds.Tables[2], id);
                // Returns null rather than an empty list when the Objetivos section has no perform
                // fields.
                ent.consultation.objetivesPerformFields = printGenericPerformFieldsHistorical(filterPerformField, "Objetivos");

                // Tables 3 to 6 are the personal, family, sports and occupational background, in
                // that parameter order.
                ent.consultation.background = printDataBackground(ds.Tables[3], ds.Tables[4], ds.Tables[5], ds.Tables[6], id
                    , filterPerformField);

                // Tables 7 and 8 are the recommended and contraindicated exercises, combined with
                // the training columns of the row.
                ent.consultation.training = printDataTraining(row, ds.Tables[7], ds.Tables[8], id, filterPerformField);
                // The Otros section reads only row columns and no detail table.
                ent.consultation.other = printDataOther(row, filterPerformField);
                // Attached documents come from table 9 and have no validation of their own, so the
                // list is null when no rows match.
                ent.consultation.file = printDataFile(ds.Tables[9], id);
                // The attached documents have their perform fields under the Anexar Documentos
                // section name, and the value is null when none exist.
                ent.consultation.filePerformFields = printGenericPerformFieldsHistorical(filterPerformField, "Anexar Documentos");

                // Tables 10 to 15 are back risk, lower risk, high risk, flexibility, AMA and body
                // segment, in parameter order. The sub-builders inside also read many columns of
                // this row.
                ent.consultation.physicalExam = printDataPhysicalExam(row, ds.Tables[10], ds.Tables[11], ds.Tables[12], ds.Tables[13],
                    ds.Tables[14], ds.Tables[15], id, filterPerformField);
                // Table 16 holds the system evaluation rows, which are paired with the
                // recommendation column of the row.
                ent.consultation.evaluationBySystem = printDataEvaluationBySystem(row, ds.Tables[16], id, filterPerformField);

                // Tables 17 to 19 are medicine, nutritional supplements and feeding schedule, in
                // parameter order.
                ent.consultation.habitAndConsumption = printDataHabitAndConsumption(row, ds.Tables[17], ds.Tables[18], ds.Tables[19]
                    , id, filterPerformField);

                // Runs last, so the filter reaches FeedingPlanBLL with the sectionName left by
                // printDataHabitAndConsumption. With a non-null filter that method always sets the
                // name to Hábitos Personales.
                ent.consultation.feedingPlan = feedingPlanBll.GetPlanByConsultationAndClient(id, clientID, filterPerformField);

                lst.Add(ent);
            }
            // Entities are in the order of the consultation rows returned by the procedure.
            return lst;
        }

        /// <summary>
        /// Maps the consultation section from the row. If any of the four listed columns has text,
        /// the whole row is converted and the perform fields are added. If none do, a filter still
        /// yields an entity holding only perform fields, and without a filter the result is null.
        /// Most later builders follow this same three-way pattern.
        /// </summary>
        private ePrintConsultation printDataConsultation(DataRow dr, eFilterPerformField filterPerformField = null)
        {
            //validando si la entidad contiene algun valor

            List<string> list = new List<string>();
            list.Add("consultationType");
            list.Add("consultationPurpose");
            list.Add("externalCause");
            list.Add("consultationPurposeObservation");

            // validateFieldDataRow reads each name from the row and throws if the column is
            // absent, so these names must match the columns of the procedure's first table.
            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintConsultation ent = new ePrintConsultation();
                ConvertDataRowToEntitie<ePrintConsultation> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintConsultation>();
                // The instance created just above is replaced by the converter's result, so only
                // the converter's output is returned.
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    // The section name is written into the shared filter before the lookup, and
                    // getPerformFieldsHistToPrint receives the filter with this name.
                    filterPerformField.sectionName = "Consulta";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                }

                return ent;
            }
            else
            {
                // Even with all four columns empty, a filter still produces an entity so that the
                // section's perform fields can be printed.
                if (filterPerformField != null)
                {
                    ePrintConsultation ent = new ePrintConsultation();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Consulta";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Diagnostic section. It counts as filled when any of the eight row columns has text or
        /// table 1 holds rows for this consultation. Otherwise it follows the filter-only or null
        /// outcome of printDataConsultation.
        /// </summary>
        private ePrintDiagnosticDiseases printDataDiagnosticDiseases(DataRow dr, DataTable dtDiagnostic, int consultationID
                                                                        ,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("currentDiseaseComplementaryExam");
            list.Add("examResult");
            list.Add("observationsDiagnosticDiseases");
            list.Add("recommendationsDiagnosticDiseases");
            list.Add("numberSession");
            list.Add("evolution");
            list.Add("valorationDiagnostic");
            list.Add("positiveInjury");

            // For example, consultationID 15 gives the filter " id=15", which keeps the rows whose
            // id column equals 15. A consultationID of 0 keeps only rows whose id is 0.
            string filter = " id=" + consultationID;       
            // RowFilter changes the source table's shared DefaultView and stays set after the
            // method returns. Every builder sets it again before reading, which is why the same
            // tables can be reused for each consultation row.
            dtDiagnostic.DefaultView.RowFilter = filter;
            // ToTable copies the matching rows into a new standalone table, so later filter
            // changes on the source do not affect this copy.
            DataTable dtDiagnosticByConsultation = dtDiagnostic.DefaultView.ToTable();

            if (validateFieldDataRow(list, dr) || dtDiagnosticByConsultation.Rows.Count>0)
            {
                //convirtiendo un datarow a una entidad
                ePrintDiagnosticDiseases ent = new ePrintDiagnosticDiseases();
                ConvertDataRowToEntitie<ePrintDiagnosticDiseases> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintDiagnosticDiseases>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                // Null when no diagnostic rows match, even when the row columns alone made the
                // section count as filled.
                ent.diagnostics = printDataListEGenericEntity(dtDiagnosticByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Diagnósticos y Enfermedades";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                }
                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintDiagnosticDiseases ent = new ePrintDiagnosticDiseases();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Diagnósticos y Enfermedades";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }else
                {
                    return null;
                }   
            }
        }
        /// <summary>
        /// Este metodo conviente un DataTable a una Lista de Entidades EGenericEntity, siempre y cuando la cuando el datable tenga registros
        /// de lo contrario regresa null
        /// </summary>
        private List<eGenericEntity> printDataObjetives(DataTable dtObjetives,int consultationID)
        {
            // Uses the same id filter as the other detail tables. Table 2 is filtered in place on
            // its DefaultView before it is copied.
            string filter = " id=" + consultationID;
            dtObjetives.DefaultView.RowFilter = filter;
            DataTable dtObjetivesByConsultation = dtObjetives.DefaultView.ToTable();

            return printDataListEGenericEntity(dtObjetivesByConsultation);
        }
        
        /// <summary>
        /// Loads perform fields for a section that has no data of its own to validate. It writes
        /// sectionName into the shared filter, passes the physicalExam flag through unchanged, and
        /// turns an empty result into null. A null filter also gives null, without any lookup.
        /// </summary>
        private List<DropDownInfoEntityString> printGenericPerformFieldsHistorical(eFilterPerformField filterPerformField
            , string sectionName, bool physicalExam = false)
        {
            if (filterPerformField != null)
            {
                PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                filterPerformField.sectionName = sectionName;
                List<DropDownInfoEntityString> lstPrintPerformField =
                    performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, physicalExam);
                // An empty list is reported as null, so callers and the printed output can treat
                // an absent section the same way whether or not the lookup ran.
                if (lstPrintPerformField.Count == 0) return null;
                return lstPrintPerformField;
            }
            else
                return null;
        }

        /// <summary>
        /// Background section built from four filtered tables. Unlike most sections it reads no row
        /// columns, so it counts as filled only when at least one of the four tables has rows for
        /// this id.
        /// </summary>
        private ePrintBackground printDataBackground(DataTable dtPersonal, DataTable dtFamily, DataTable dtSports,
            DataTable dtOccupational, int consultationID, eFilterPerformField filterPerformField = null)
        {
            string filter = " id=" + consultationID;

            //table personal background
            dtPersonal.DefaultView.RowFilter = filter;
            DataTable DtPersonalBackgroundByConsultation = dtPersonal.DefaultView.ToTable();

            //table family background
            dtFamily.DefaultView.RowFilter = filter;
            DataTable DtFamilyBackgroundByConsultation = dtFamily.DefaultView.ToTable();

            //table sports background
            dtSports.DefaultView.RowFilter = filter;
            DataTable DtSportBackgroundByConsultation = dtSports.DefaultView.ToTable();

            //table occupational background
            dtOccupational.DefaultView.RowFilter = filter;
            DataTable DtOccupationalBackgroundByConsultation = dtOccupational.DefaultView.ToTable();

            // A ToTable copy takes the source table's name and belongs to no DataSet, so it can be
            // added here. The four names must differ, which holds for the Table, Table1 and
            // following names that Fill assigns.
            System.Data.DataSet dsValidar = new System.Data.DataSet();
            dsValidar.Tables.Add(DtPersonalBackgroundByConsultation);
            dsValidar.Tables.Add(DtFamilyBackgroundByConsultation);
            dsValidar.Tables.Add(DtSportBackgroundByConsultation);
            dsValidar.Tables.Add(DtOccupationalBackgroundByConsultation);

            // True when any of the four copies has at least one row. Each list below is null for a
            // table with no matches, so a filled background can still have null lists.
            if (validateListDataSet(dsValidar))
            {
                ePrintBackground ent = new ePrintBackground();

                ent.personalBackground = printDataListEGenericEntity(DtPersonalBackgroundByConsultation);
                ent.familyBackground = printDataListEGenericEntity(DtFamilyBackgroundByConsultation);
                ent.sportBackground = printDataListEGenericEntity(DtSportBackgroundByConsultation);
                ent.occupationalBackground = printDataListEGenericEntity(DtOccupationalBackgroundByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Antecedentes";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                }

                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintBackground ent = new ePrintBackground();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Antecedentes";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Training section, built from schedule and activity columns of the row plus tables 7 and
        /// 8. If either source has data, the whole row is converted and both exercise lists are
        /// attached, each null when empty.
        /// </summary>
        private ePrintTraining printDataTraining(DataRow dr, DataTable dtRecommended, DataTable dtContraindicated,
                                                    int consultationID,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("daysOfWeek");
            list.Add("dailyTime");
            list.Add("range");
            list.Add("suitable");
            list.Add("positiveSession");
            list.Add("trainingHour");
            list.Add("trainingFrequencyAssistance");
            list.Add("trainingFrequencyTime");
            list.Add("additionalTrainingActivitiesCardio");
            list.Add("additionalTrainingActivitiesWeight");
            list.Add("additionalTrainingActivitiesGroupClasses");
            list.Add("additionalTrainingActivitiesOther");
            list.Add("sedentary");
            list.Add("becauseSedentary");

            string filter = " id=" + consultationID;
            //table recommended exercise
            dtRecommended.DefaultView.RowFilter = filter;
            DataTable dtRecommendedExerciseByConsultation = dtRecommended.DefaultView.ToTable();

            //table contraindicated exercise
            dtContraindicated.DefaultView.RowFilter = filter;
            DataTable dtContraindicatedExerciseByConsultation = dtContraindicated.DefaultView.ToTable();

            System.Data.DataSet dsValidar = new System.Data.DataSet();
            dsValidar.Tables.Add(dtRecommendedExerciseByConsultation);
            dsValidar.Tables.Add(dtContraindicatedExerciseByConsultation);

            // The row check runs first, and the tables are checked only when it fails, because ||
            // stops at the first true.
            if (validateFieldDataRow(list, dr) || validateListDataSet(dsValidar))
            {
                //convirtiendo un datarow a una entidad
                ePrintTraining ent;
                ConvertDataRowToEntitie<ePrintTraining> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintTraining>();
                ent = new ePrintTraining();
                // The converter fills the entity from every matching column of the row, and
                // replaces the instance created on the line above.
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                ent.recommendedExercise = printDataListEGenericEntity(dtRecommendedExerciseByConsultation);
                ent.contraindicatedExercise = printDataListEGenericEntity(dtContraindicatedExerciseByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Entrenamiento";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                }

                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintTraining ent = new ePrintTraining();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Entrenamiento";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Otros section: referral, next appointment days and observation columns. It follows the
        /// same converted, filter-only or null outcome as printDataConsultation.
        /// </summary>
        private ePrintOther printDataOther(DataRow dr, eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("referredTo");
            list.Add("nextAppointmentDays");
            list.Add("observationOther");

            //validando si la entidad contiene algun valor
            if (validateFieldDataRow(list,dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintOther ent;
                ConvertDataRowToEntitie<ePrintOther> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintOther>();
                ent = new ePrintOther();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Otros";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField,false);
                }
                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintOther ent = new ePrintOther();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Otros";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Attached documents from table 9 for this consultation, or null when none match.
        /// </summary>
        private List<eGenericEntity> printDataFile(DataTable dt, int consultationID)
        {
            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtFileByConsultation = dt.DefaultView.ToTable();

            return printDataListEGenericEntity(dtFileByConsultation);
        }

        /// <summary>
        /// Physical exam, the largest section. It checks a long column list and six filtered
        /// tables, and when any of them has data it delegates to sub-builders that each repeat a
        /// narrower check of their own. The filtered copies made here serve only that first check.
        /// The sub-builders receive the unfiltered tables and filter them again by the same id,
        /// which gives the same rows.
        /// </summary>
        private ePrintPhysicalExam printDataPhysicalExam(DataRow dr,DataTable dtBackRisk,DataTable dtLowerRisk,DataTable dtHighRisk
                                        ,DataTable dtFlexibility,DataTable dtAMA,DataTable dtBodySegment, int consultationID
                                        ,eFilterPerformField filterPerformField = null)
        {
            // This list joins the column lists of the goal, vital-sign, fold, perimeter, formula,
            // risk, posture and valoration builders, plus somatotype. The bone-structure and pain
            // columns are not in it, so those columns alone do not select the filled branch.
            List<string> list = new List<string>();
            list.Add("somatotype");
            list.Add("patientType");
            list.Add("actualWeight");
            list.Add("actualHeight");
            list.Add("goalFatPercentage");
            list.Add("goalWeeklyTrainingDays");
            list.Add("goalWeeklyTrainingMinutes");
            list.Add("weightGoal");
            list.Add("heartRate");
            list.Add("diastolicBloodPressure");
            list.Add("systolicBloodPressure");
            list.Add("temperature");
            list.Add("meanArterialPressure");
            list.Add("classificationAHA");
            list.Add("doubleProduct");
            list.Add("subscapularFold");
            list.Add("tricipitalFold");
            list.Add("axillaryFold");
            list.Add("bicipitalFold");
            list.Add("breastFold");
            list.Add("abdomenFold");
            list.Add("suprailiacFold");
            list.Add("middleSuprailiacFold");
            list.Add("lateralSuprailiacFold");
            list.Add("supraspinalFold");
            list.Add("ileocrestalFold");
            list.Add("thighFold");
            list.Add("legFold");
            list.Add("perimeterRelaxedArm");
            list.Add("perimeterTenseArm");
            list.Add("toraxPerimeter");
            list.Add("abdomenPerimeter");
            list.Add("waistPerimeter");
            list.Add("hipPerimeter");
            list.Add("perimeterUpperThigh");
            list.Add("middleThighPerimeter");
            list.Add("legPerimeter");
            list.Add("faulkner");
            list.Add("adiposityIndex");
            list.Add("fatPercentageDurninAndWomersley");
            list.Add("bodyDensityDurninAndWomersley");
            list.Add("yuhasz");
            list.Add("fattyWeightYuhasz");
            list.Add("magroWeightYuhasz");
            list.Add("fatPercentageYuhasz");
            list.Add("fatPercentageJacksonAndPollock");
            list.Add("bodyDensityJacksonAndPollock");
            list.Add("proportionalWeight");
            list.Add("muscleMassPercentage");
            list.Add("hipWaistRelationship");
            list.Add("IMC");
            list.Add("visceralFatPercentage");
            list.Add("KBasalCalories");
            list.Add("porcentajeHidratacion");
            list.Add("masaMuscular");
            list.Add("edadMetabolica");
            list.Add("masaOsea");
            list.Add("clasificacionFisica");
            list.Add("IAKS");
            list.Add("totalScoreBackRisk");
            list.Add("recommendationBackRisk");
            list.Add("totalScoreLowerRisk");
            list.Add("recommendationLowerRisk");
            list.Add("totalScoreHighRisk");
            list.Add("recommendationHighRisk");
            list.Add("testAdams");
            list.Add("testAdamsObservation");
            list.Add("abdominalStrength");
            list.Add("abdominalStrengthObservation");
            list.Add("coreRating");
            list.Add("coreRatingObservation");
            list.Add("basicSquat");
            list.Add("basicSquatObservation");
            list.Add("deepSquat");
            list.Add("deepSquatObservation");
            //----Campos Nuevos
            list.Add("MasaGrasaDetComposicion");
            list.Add("RangoGrasaCorporalDetComposicion");
            list.Add("MasaLibreGrasaDetComposicion");
            list.Add("ClasificacionGrasaVisceralDetComposicion");
            list.Add("MasaAguaDetComposicion");
            list.Add("TasaMetabolicaBasalDetComposicion");
            list.Add("IngestaDiariaCaloriasDetComposicion");
            list.Add("PorcentajeGrasaBrazoIzquierdoMasaYTroncoExtremidades");
            list.Add("MasaMuscularBrazoIzquierdoMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaBrazoDerechoMasaYTroncoExtremidades");
            list.Add("MasaMuscularBrazoDerechoMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaPiernaDerechaMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaDerechaMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaPiernaIzquierdaMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaIzquierdaMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaTroncoMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaTroncoYTroncoExtremidades");

            #region tablas extra

            // The same " id=" filter is applied to all six tables. For example, id 7 keeps only
            // the rows of consultation 7 in each copy.
            string filter = " id=" + consultationID;

            //table back risk
            dtBackRisk.DefaultView.RowFilter = filter;
            DataTable dtBackRiskByConsultation = dtBackRisk.DefaultView.ToTable();

            //table lower risk
            dtLowerRisk.DefaultView.RowFilter = filter;
            DataTable dtLowerRiskByConsultation = dtLowerRisk.DefaultView.ToTable();

            //table high risk
            dtHighRisk.DefaultView.RowFilter = filter;
            DataTable dtHighRiskByConsultation = dtHighRisk.DefaultView.ToTable();

            //table flexibility
            dtFlexibility.DefaultView.RowFilter = filter;
            DataTable dtFlexibilityByConsultation = dtFlexibility.DefaultView.ToTable();

            //table AMA
            dtAMA.DefaultView.RowFilter = filter;
            DataTable dtAMAByConsultation = dtAMA.DefaultView.ToTable();

            //table body segment
            dtBodySegment.DefaultView.RowFilter = filter;
            DataTable dtBodySegmentByConsultation = dtBodySegment.DefaultView.ToTable();

            // These copies only feed validateListDataSet. A non-empty one makes the filled branch
            // run even when every listed column is empty.
            System.Data.DataSet dsValidar = new System.Data.DataSet();
            dsValidar.Tables.Add(dtBackRiskByConsultation);
            dsValidar.Tables.Add(dtLowerRiskByConsultation);
            dsValidar.Tables.Add(dtHighRiskByConsultation);
            dsValidar.Tables.Add(dtFlexibilityByConsultation);
            dsValidar.Tables.Add(dtAMAByConsultation);
            dsValidar.Tables.Add(dtBodySegmentByConsultation);

            #endregion                   

            //validando si la entidad contiene algun valor
            if (validateFieldDataRow(list, dr) || validateListDataSet(dsValidar))
            { 
                //convirtiendo un datarow a una entidad
                ePrintPhysicalExam ent = new ePrintPhysicalExam();

                // Each sub-builder below gets the same filter and sets its own sectionName. The
                // name they leave behind is replaced only when Examen Físico is written near the
                // end.
                ent.goalAndVitalSign = printDataGoalAndVitalSign(dr, filterPerformField);

                // Groups the fold and perimeter subsections. With a filter present it always
                // returns an entity, even when both are empty.
                ent.foldsAndPerimeters = printDataFoldAndPerimeter(dr, filterPerformField);

                // Formula results come from the same row. Four of them get sub-entities of their
                // own, and each is null when its columns are empty.
                ent.formulas = printDataFormulas(dr,filterPerformField);


                //back risk
                ent.backRisk = printDataBackRisk(dr, dtBackRisk, consultationID, filterPerformField);

                //lower kinetic hip risk
                ent.lowerKineticHipRisk = printDataLowerRisk(dr, dtLowerRisk, consultationID, filterPerformField);

                //risk higher kinetics
                ent.hipRiskHigherKinetics = printDataHighRisk(dr, dtHighRisk, consultationID, filterPerformField);

                //somatotype
                ent.somatotype = Convert.IsDBNull(dr["somatotype"]) ? "" : dr["somatotype"].ToString();
                // The somatotype is read above as plain text, "" when null. Its perform fields use
                // the physical-exam flag set to true, and the value is null when none exist.
                ent.somatotypePerformFields = printGenericPerformFieldsHistorical(filterPerformField, "Somatotipo", true);
                //flexibility
                ent.flexibility = printDataFlexibility(dtFlexibility, consultationID);
                // Flexibility rows come from table 13 and use the same null-when-empty convention
                // as the other lists.
                ent.flexibilityPerformFields = printGenericPerformFieldsHistorical(filterPerformField, "Flexibilidad", true);

                //ama
                ent.AMA = printDataAMA(dtAMA, consultationID);
                // AMA rows come from table 14, and their perform fields are looked up under the
                // full section name.
                ent.AMAPerformFields = printGenericPerformFieldsHistorical(filterPerformField, "AMA (Arcos de Movilidad Articular)"
                    , true);

                //posture
                ent.posture = printDataPosture(dr, dtBodySegment, consultationID, filterPerformField);

                //valoration
                ent.valoration = printDataValoration(dr, filterPerformField);

                // Has its own column check. With the filter present it always returns an entity,
                // although its columns cannot select this branch on their own.
                ent.boneStructureAndPain = printDataBoneStructureAndPain(dr, filterPerformField);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    // Written after all the sub-builders, so the lookup for the physical exam
                    // itself sees its own section name and not the last one a sub-builder wrote.
                    filterPerformField.sectionName = "Examen Físico";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                }

                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintPhysicalExam ent = new ePrintPhysicalExam();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Examen Físico";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }
                else
                {
                    return null;
                }
                
            }
            
        }

        /// <summary>
        /// Converts the row once and then attaches goal and vital-sign sub-entities, each null when
        /// its own columns are empty. patientType counts toward this check but belongs to neither
        /// sub-list, so a filled patientType alone gives an entity whose goal and vitalSign are
        /// both null.
        /// </summary>
        private ePrintGoalAndVitalSign printDataGoalAndVitalSign(DataRow dr,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("patientType");
            list.Add("actualWeight");
            list.Add("actualHeight");
            list.Add("goalFatPercentage");
            list.Add("goalWeeklyTrainingDays");
            list.Add("goalWeeklyTrainingMinutes");
            list.Add("weightGoal");
            list.Add("heartRate");
            list.Add("diastolicBloodPressure");
            list.Add("systolicBloodPressure");
            list.Add("temperature");
            list.Add("meanArterialPressure");
            list.Add("classificationAHA");
            list.Add("doubleProduct");

            //validando si la entidad contiene algun valor
            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintGoalAndVitalSign ent;
                ConvertDataRowToEntitie<ePrintGoalAndVitalSign> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintGoalAndVitalSign>();
                ent = new ePrintGoalAndVitalSign();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                //goal
                ent.goal = printDataGoal(dr);

                //vital sign
                ent.vitalSign = printDataViatlSign(dr);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Metas y Signos Vitales";
                    // The sections built inside printDataPhysicalExam pass true as the second
                    // argument. printDataPhysicalExam itself and the other top-level sections pass
                    // false.
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }

                return ent;
            }else
            {
                if (filterPerformField != null)
                {
                    ePrintGoalAndVitalSign ent = new ePrintGoalAndVitalSign();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Metas y Signos Vitales";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField ,true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns null unless at least one of the four goal columns has non-blank text. Both the
        /// check and the conversion read the whole row.
        /// </summary>
        private ePrintGoal printDataGoal(DataRow dr)
        {

            List<string> list = new List<string>();
            list.Add("goalFatPercentage");
            list.Add("goalWeeklyTrainingDays");
            list.Add("goalWeeklyTrainingMinutes");
            list.Add("weightGoal");

            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintGoal ent;
                ConvertDataRowToEntitie<ePrintGoal> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintGoal>();
                ent = new ePrintGoal();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
                return null;
            
        }      
        
        /// <summary>
        /// Vital signs: seven columns covering heart rate, blood pressure, temperature, mean
        /// arterial pressure, classification and double product. The result is null when all of
        /// them are blank.
        /// </summary>
        private ePrintVitalSign printDataViatlSign(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("heartRate");
            list.Add("diastolicBloodPressure");
            list.Add("systolicBloodPressure");
            list.Add("temperature");
            list.Add("meanArterialPressure");
            list.Add("classificationAHA");
            list.Add("doubleProduct");

            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintVitalSign ent;
                ConvertDataRowToEntitie<ePrintVitalSign> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintVitalSign>();
                ent = new ePrintVitalSign();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// Never converts the row itself. The entity only groups the fold and perimeter
        /// sub-entities with the perform fields. The check list is the union of those two
        /// sub-lists, so in the filled branch at least one of them is non-null.
        /// </summary>
        private ePrintFoldAndPerimeter printDataFoldAndPerimeter(DataRow dr,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("subscapularFold");
            list.Add("tricipitalFold");
            list.Add("axillaryFold");
            list.Add("bicipitalFold");
            list.Add("breastFold");
            list.Add("abdomenFold");
            list.Add("suprailiacFold");
            list.Add("middleSuprailiacFold");
            list.Add("lateralSuprailiacFold");
            list.Add("supraspinalFold");
            list.Add("ileocrestalFold");
            list.Add("thighFold");
            list.Add("legFold");
            list.Add("perimeterRelaxedArm");
            list.Add("perimeterTenseArm");
            list.Add("toraxPerimeter");
            list.Add("abdomenPerimeter");
            list.Add("waistPerimeter");
            list.Add("hipPerimeter");
            list.Add("perimeterUpperThigh");
            list.Add("middleThighPerimeter");
            list.Add("legPerimeter");

            if (validateFieldDataRow(list, dr))
            {
                
                ePrintFoldAndPerimeter ent;

                //convirtiendo un datarow a una entidad
                ent = new ePrintFoldAndPerimeter();
                ent.fold = printDataFold(dr);

                ent.perimeter = printDataPerimeter(dr);
                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Pliegues y Perímetros";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }
                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintFoldAndPerimeter ent = new ePrintFoldAndPerimeter();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Pliegues y Perímetros";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Skinfold subsection with thirteen fold columns, converted from the full row. The result
        /// is null when every column is DBNull or blank.
        /// </summary>
        private ePrintFold printDataFold(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("subscapularFold");
            list.Add("tricipitalFold");
            list.Add("axillaryFold");
            list.Add("bicipitalFold");
            list.Add("breastFold");
            list.Add("abdomenFold");
            list.Add("suprailiacFold");
            list.Add("middleSuprailiacFold");
            list.Add("lateralSuprailiacFold");
            list.Add("supraspinalFold");
            list.Add("ileocrestalFold");
            list.Add("thighFold");
            list.Add("legFold");

            if (validateFieldDataRow(list, dr))
            {

                //convirtiendo un datarow a una entidad
                ePrintFold ent = new ePrintFold();
                ConvertDataRowToEntitie<ePrintFold> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintFold>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            } 
        }

        /// <summary>
        /// Perimeter subsection with nine circumference columns. The result is null when all of
        /// them are empty.
        /// </summary>
        private ePrintPerimeter printDataPerimeter(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("perimeterRelaxedArm");
            list.Add("perimeterTenseArm");
            list.Add("toraxPerimeter");
            list.Add("abdomenPerimeter");
            list.Add("waistPerimeter");
            list.Add("hipPerimeter");
            list.Add("perimeterUpperThigh");
            list.Add("middleThighPerimeter");
            list.Add("legPerimeter");

            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintPerimeter ent = new ePrintPerimeter();
                ConvertDataRowToEntitie<ePrintPerimeter> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintPerimeter>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// The check list is the union of the Durnin-Womersley, Yuhasz, Jackson-Pollock and
        /// body-composition lists plus faulkner, adiposityIndex and IAKS. A formula entity can
        /// therefore exist with all four sub-entities null when only one of those three columns has
        /// a value.
        /// </summary>
        private ePrintFormulas printDataFormulas(DataRow dr,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("faulkner");
            list.Add("adiposityIndex");
            list.Add("fatPercentageDurninAndWomersley");
            list.Add("bodyDensityDurninAndWomersley");
            list.Add("yuhasz");
            list.Add("fattyWeightYuhasz");
            list.Add("magroWeightYuhasz");
            list.Add("fatPercentageYuhasz");
            list.Add("fatPercentageJacksonAndPollock");
            list.Add("bodyDensityJacksonAndPollock");
            list.Add("proportionalWeight");
            list.Add("muscleMassPercentage");
            list.Add("hipWaistRelationship");
            list.Add("IMC");
            list.Add("visceralFatPercentage");
            list.Add("KBasalCalories");
            list.Add("porcentajeHidratacion");
            list.Add("masaMuscular");
            list.Add("edadMetabolica");
            list.Add("masaOsea");
            list.Add("clasificacionFisica");
            list.Add("IAKS");
            //----Campos Nuevos
            list.Add("MasaGrasaDetComposicion");
            list.Add("RangoGrasaCorporalDetComposicion");
            list.Add("MasaLibreGrasaDetComposicion");
            list.Add("ClasificacionGrasaVisceralDetComposicion");
            list.Add("MasaAguaDetComposicion");
            list.Add("TasaMetabolicaBasalDetComposicion");
            list.Add("IngestaDiariaCaloriasDetComposicion");
            list.Add("PorcentajeGrasaBrazoIzquierdoMasaYTroncoExtremidades");
            list.Add("MasaMuscularBrazoIzquierdoMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaBrazoDerechoMasaYTroncoExtremidades");
            list.Add("MasaMuscularBrazoDerechoMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaPiernaDerechaMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaDerechaMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaPiernaIzquierdaMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaIzquierdaMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaTroncoMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaTroncoYTroncoExtremidades");

            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintFormulas ent;
                ConvertDataRowToEntitie<ePrintFormulas> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintFormulas>();
                ent = new ePrintFormulas();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                //duriny and womersley
                ent.durninAndWomersley = printDataDurninAndWomersley(dr);

                //yuhasz
                ent.yuhasz = printDataYuhasz(dr);

                //jackson and pollook
                ent.jacksonAndPollock = printDataJacksonAndPollock(dr);

                //body composition
                ent.bodyComposition = printDataBodyComposition(dr);
                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Fórmulas";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }
                return ent;
            }else
            {
                if (filterPerformField != null)
                {
                    ePrintFormulas ent = new ePrintFormulas();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Fórmulas";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Needs the fat percentage or the body density of this method. Either one alone is enough
        /// to convert the row.
        /// </summary>
        private ePrintDurninAndWomersley printDataDurninAndWomersley(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("fatPercentageDurninAndWomersley");
            list.Add("bodyDensityDurninAndWomersley");

            if (validateFieldDataRow(list, dr))
            {
                ePrintDurninAndWomersley ent = new ePrintDurninAndWomersley();
                ConvertDataRowToEntitie<ePrintDurninAndWomersley> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintDurninAndWomersley>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Yuhasz result plus its fatty weight, lean weight and fat percentage. Any one non-blank
        /// value builds the entity.
        /// </summary>
        private ePrintYuhasz printDataYuhasz(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("yuhasz");
            list.Add("fattyWeightYuhasz");
            list.Add("magroWeightYuhasz");
            list.Add("fatPercentageYuhasz");

            if (validateFieldDataRow(list, dr))
            {
                ePrintYuhasz ent = new ePrintYuhasz();
                ConvertDataRowToEntitie<ePrintYuhasz> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintYuhasz>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// Built when either Jackson-Pollock column has text, otherwise null.
        /// </summary>
        private ePrintJacksonAndPollock printDataJacksonAndPollock(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("fatPercentageJacksonAndPollock");
            list.Add("bodyDensityJacksonAndPollock");

            if (validateFieldDataRow(list, dr))
            {
                ePrintJacksonAndPollock ent = new ePrintJacksonAndPollock();
                ConvertDataRowToEntitie<ePrintJacksonAndPollock> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintJacksonAndPollock>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// Body composition, including the per-limb and trunk fat and muscle columns. It is built
        /// when any one of them has text.
        /// </summary>
        private ePrintBodyComposition printDataBodyComposition(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("proportionalWeight");
            list.Add("muscleMassPercentage");
            list.Add("hipWaistRelationship");
            list.Add("IMC");
            list.Add("visceralFatPercentage");
            list.Add("KBasalCalories");
            list.Add("porcentajeHidratacion");
            list.Add("masaMuscular");
            list.Add("edadMetabolica");
            list.Add("masaOsea");
            list.Add("clasificacionFisica");
            //Campos Nuevos
            list.Add("MasaGrasaDetComposicion");
            list.Add("RangoGrasaCorporalDetComposicion");
            list.Add("MasaLibreGrasaDetComposicion");
            list.Add("ClasificacionGrasaVisceralDetComposicion");
            list.Add("MasaAguaDetComposicion");
            list.Add("TasaMetabolicaBasalDetComposicion");
            list.Add("IngestaDiariaCaloriasDetComposicion");
            list.Add("PorcentajeGrasaBrazoIzquierdoMasaYTroncoExtremidades");
            list.Add("MasaMuscularBrazoIzquierdoMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaBrazoDerechoMasaYTroncoExtremidades");
            list.Add("MasaMuscularBrazoDerechoMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaPiernaDerechaMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaDerechaMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaPiernaIzquierdaMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaIzquierdaMasaYTroncoExtremidades");
            list.Add("PorcentajeGrasaTroncoMasaYTroncoExtremidades");
            list.Add("MasaMuscularPiernaTroncoYTroncoExtremidades");
            

            if (validateFieldDataRow(list, dr))
            {
                ePrintBodyComposition ent = new ePrintBodyComposition();
                ConvertDataRowToEntitie<ePrintBodyComposition> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintBodyComposition>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// Back risk: the total score and recommendation columns, or rows of table 10 for this id.
        /// The copy is filtered from the unfiltered table that printDataPhysicalExam passes in.
        /// </summary>
        private ePrintBackRisk printDataBackRisk(DataRow dr,DataTable dt,int consultationID
            ,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("totalScoreBackRisk");
            list.Add("recommendationBackRisk");

            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtBackRiskByConsultation = dt.DefaultView.ToTable();

            // Any value in either score column, or a single matching detail row, is enough to
            // build the entity and attach the risk list.
            if (validateFieldDataRow(list, dr) || dtBackRiskByConsultation.Rows.Count>0)
            {
                ePrintBackRisk ent = new ePrintBackRisk();
                ConvertDataRowToEntitie<ePrintBackRisk> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintBackRisk>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                ent.risk = printDataListEGenericEntity(dtBackRiskByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Riesgo de Espalda";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }

                return ent;
            }else
            {
                if (filterPerformField != null)
                {
                    ePrintBackRisk ent = new ePrintBackRisk();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Riesgo de Espalda";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Lower kinetic chain risk from table 11, with the same rules as printDataBackRisk and its
        /// own section name.
        /// </summary>
        private ePrintLowerRisk printDataLowerRisk(DataRow dr, DataTable dt,int consultationID
            ,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("totalScoreLowerRisk");
            list.Add("recommendationLowerRisk");

            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtBackRiskByConsultation = dt.DefaultView.ToTable();

            if (validateFieldDataRow(list, dr) || dtBackRiskByConsultation.Rows.Count>0)
            {
                ePrintLowerRisk ent = new ePrintLowerRisk();
                ConvertDataRowToEntitie<ePrintLowerRisk> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintLowerRisk>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                ent.risk = printDataListEGenericEntity(dtBackRiskByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Riesgo Cadena Cinética Inferior";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }

                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintLowerRisk ent = new ePrintLowerRisk();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Riesgo Cadena Cinética Inferior";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Upper kinetic chain risk from table 12, following the same column-or-rows rule as the
        /// back risk.
        /// </summary>
        private ePrintHighRisk printDataHighRisk(DataRow dr, DataTable dt,int consultationID
            ,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("totalScoreHighRisk");
            list.Add("recommendationHighRisk");

            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtBackRiskByConsultation = dt.DefaultView.ToTable();

            if (validateFieldDataRow(list, dr) || dtBackRiskByConsultation.Rows.Count>0)
            {
                ePrintHighRisk ent = new ePrintHighRisk();
                ConvertDataRowToEntitie<ePrintHighRisk> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintHighRisk>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                ent.risk = printDataListEGenericEntity(dtBackRiskByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Riesgo Cadena Cinética Superior";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }

                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintHighRisk ent = new ePrintHighRisk();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Riesgo Cadena Cinética Superior";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Flexibility rows for this id from table 13, or null when none match.
        /// </summary>
        private List<eGenericEntity> printDataFlexibility(DataTable dt,int consultationID)
        {
            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtFlexibilityByConsultation = dt.DefaultView.ToTable();

            return printDataListEGenericEntity(dtFlexibilityByConsultation);
        }

        /// <summary>
        /// AMA rows for this id from table 14, or null when none match.
        /// </summary>
        private List<eGenericEntity> printDataAMA(DataTable dt,int consultationID)
        {
            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtFlexibilityByConsultation = dt.DefaultView.ToTable();

            return printDataListEGenericEntity(dtFlexibilityByConsultation);
        }

        /// <summary>
        /// Posture: the Adams test columns of the row or body-segment rows from table 15. Either
        /// source converts the row and attaches the segment list, which is null when no segments
        /// match.
        /// </summary>
        private ePrintPosture printDataPosture(DataRow dr, DataTable dt, int consultationID, eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("testAdams");
            list.Add("testAdamsObservation");           

            string filter = " id=" + consultationID;
            dt.DefaultView.RowFilter = filter;
            DataTable dtBackRiskByConsultation = dt.DefaultView.ToTable();

            if (validateFieldDataRow(list, dr) || dtBackRiskByConsultation.Rows.Count>0)
            {
                ePrintPosture ent = new ePrintPosture();
                ConvertDataRowToEntitie<ePrintPosture> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintPosture>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                ent.bodySegment = printDataListEGenericEntity(dtBackRiskByConsultation);

                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Postura";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                }

                return ent;
            }else
            {
                if (filterPerformField != null)
                {
                    ePrintPosture ent = new ePrintPosture();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Postura";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// Valoration section covering abdominal strength, core, basic squat and deep squat, each
        /// with an observation. It follows the converted, filter-only or null pattern.
        /// </summary>
        private ePrintValoration printDataValoration(DataRow dr,eFilterPerformField filterPerformField = null)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                List<string> list = new List<string>();
                list.Add("abdominalStrength");
                list.Add("abdominalStrengthObservation");
                list.Add("coreRating");
                list.Add("coreRatingObservation");
                list.Add("basicSquat");
                list.Add("basicSquatObservation");
                list.Add("deepSquat");
                list.Add("deepSquatObservation");

                if (validateFieldDataRow(list, dr))
                {
                    ePrintValoration ent = new ePrintValoration();
                    ConvertDataRowToEntitie<ePrintValoration> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintValoration>();
                    ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                    if (filterPerformField != null)
                    {
                        PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                        filterPerformField.sectionName = "Valoración";
                        ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    }

                    return ent;
                }else
                {
                    if (filterPerformField != null)
                    {
                        ePrintValoration ent = new ePrintValoration();
                        PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                        filterPerformField.sectionName = "Valoración";
                        ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                        return ent;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Bone structure and pain section. Its five columns are checked here only, after
        /// printDataPhysicalExam has already decided from other data to build its sub-entities.
        /// </summary>
        private ePrintBoneStructureAndPain printDataBoneStructureAndPain(DataRow dr, eFilterPerformField filterPerformField = null)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                List<string> list = new List<string>();
                list.Add("boneStructureDescription");
                list.Add("boneStructureObservation");
                list.Add("feelPain");
                list.Add("feelPainConstant");
                list.Add("painLocation");

                if (validateFieldDataRow(list, dr))
                {
                    ePrintBoneStructureAndPain ent = new ePrintBoneStructureAndPain();
                    ConvertDataRowToEntitie<ePrintBoneStructureAndPain> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintBoneStructureAndPain>();
                    ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                    if (filterPerformField != null)
                    {
                        PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                        filterPerformField.sectionName = "Estructura ósea y dolor";
                        ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                    }

                    return ent;
                }
                else
                {
                    if (filterPerformField != null)
                    {
                        ePrintBoneStructureAndPain ent = new ePrintBoneStructureAndPain();
                        PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                        filterPerformField.sectionName = "Estructura ósea y dolor";
                        ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, true);
                        return ent;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Evaluation by systems: the recommendation column or rows of table 16 for this id. With a
        /// filter present it always returns an entity.
        /// </summary>
        private ePrintEvaluationBySystem printDataEvaluationBySystem(DataRow dr,DataTable dt,int consultationID
            ,eFilterPerformField filterPerformField = null)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                List<string> list = new List<string>();
                list.Add("recommendationEvaluationBySystem");

                string filter = " id=" + consultationID;
                dt.DefaultView.RowFilter = filter;
                DataTable dtBackRiskByConsultation = dt.DefaultView.ToTable();

                // A single recommendation text with no table rows still builds the entity, and its
                // evaluation list is then null.
                if (validateFieldDataRow(list, dr) || dtBackRiskByConsultation.Rows.Count>0)
                {
                    ePrintEvaluationBySystem ent = new ePrintEvaluationBySystem();
                    ConvertDataRowToEntitie<ePrintEvaluationBySystem> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintEvaluationBySystem>();
                    ent = convertDataRowToEntitie.DataRowToEntitie(dr);
                    ent.evaluation = printDataListEGenericEntity(dtBackRiskByConsultation);

                    if (filterPerformField != null)
                    {
                        PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                        filterPerformField.sectionName = "Evaluación por Sistemas";
                        ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField,false);
                    }

                    return ent;
                }
                else
                {
                    if (filterPerformField != null)
                    {
                        ePrintEvaluationBySystem ent = new ePrintEvaluationBySystem();
                        PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                        filterPerformField.sectionName = "Evaluación por Sistemas";
                        ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                        return ent;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Habits and consumption. The section is filled when any habit column has text or any of
        /// tables 17 to 19 has rows for this id. With data present, the habit and consumption parts
        /// are each built and checked again on their own.
        /// </summary>
        private ePrintHabitAndConsumption printDataHabitAndConsumption(DataRow dr,DataTable dtMedicine
            ,DataTable dtNutritionalSupplement,DataTable dtFeedingSchedule,int consultationID
            ,eFilterPerformField filterPerformField = null)
        {
            List<string> list = new List<string>();
            list.Add("smoker");
            list.Add("smokerFrequency");
            list.Add("drinker");
            list.Add("frequencyDrinker");
            list.Add("nonPreferredFoods");
            list.Add("wakeUp");
            list.Add("sleep");
            list.Add("favoriteFood");
            list.Add("hours");

            string filter = " id=" + consultationID;

            //table medicine
            dtMedicine.DefaultView.RowFilter = filter;
            DataTable dtMedicineByConsultation = dtMedicine.DefaultView.ToTable();

            //table nutrional supplement
            dtNutritionalSupplement.DefaultView.RowFilter = filter;
            DataTable dtNutritionalSupplementByConsultation = dtNutritionalSupplement.DefaultView.ToTable();

            //table feeding schedule
            dtFeedingSchedule.DefaultView.RowFilter = filter;
            DataTable dtFeedingScheduleByConsultation = dtFeedingSchedule.DefaultView.ToTable();

            System.Data.DataSet dsValidar = new System.Data.DataSet();
            dsValidar.Tables.Add(dtMedicineByConsultation);
            dsValidar.Tables.Add(dtNutritionalSupplementByConsultation);
            dsValidar.Tables.Add(dtFeedingScheduleByConsultation);

            if (validateFieldDataRow(list, dr) || validateListDataSet(dsValidar))
            {
                ePrintHabitAndConsumption ent = new ePrintHabitAndConsumption();
                ent.habit = printDataHabit(dr);
                // The medicine and supplement tables are passed unfiltered, but the feeding
                // schedule is passed already filtered. printDataConsumption filters all three
                // again with the same id, which leaves the filtered copy unchanged.
                ent.consumption = printDataConsumption(dtMedicine, dtNutritionalSupplement, dtFeedingScheduleByConsultation, consultationID);
                if (filterPerformField != null)
                {
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Hábitos Personales";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                }

                return ent;
            }
            else
            {
                if (filterPerformField != null)
                {
                    ePrintHabitAndConsumption ent = new ePrintHabitAndConsumption();
                    PerformFieldBLL performFieldBLL = new PerformFieldBLL(filterPerformField.cdgimnasio);
                    filterPerformField.sectionName = "Hábitos Personales";
                    ent.performFields = performFieldBLL.getPerformFieldsHistToPrint(filterPerformField, false);
                    return ent;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Null when none of the three tables has rows for this id. Otherwise each list is null for
        /// its own empty table, so a consumption entity can hold only medicine, for example.
        /// </summary>
        private ePrintConsumption printDataConsumption(DataTable dtMedicine,DataTable dtNutritionalSupplement,
            DataTable dtFeedingSchedule,int consultationID)
        {
            string filter = " id=" + consultationID;

            //table medicine
            dtMedicine.DefaultView.RowFilter = filter;
            DataTable dtMedicineByConsultation = dtMedicine.DefaultView.ToTable();

            //table nutrional supplement
            dtNutritionalSupplement.DefaultView.RowFilter = filter;
            DataTable dtNutritionalSupplementByConsultation = dtNutritionalSupplement.DefaultView.ToTable();

            //table feeding schedule
            dtFeedingSchedule.DefaultView.RowFilter = filter;
            DataTable dtFeedingScheduleByConsultation = dtFeedingSchedule.DefaultView.ToTable();

            System.Data.DataSet dsValidar = new System.Data.DataSet();
            dsValidar.Tables.Add(dtMedicineByConsultation);
            dsValidar.Tables.Add(dtNutritionalSupplementByConsultation);
            dsValidar.Tables.Add(dtFeedingScheduleByConsultation);

            // The three filtered copies must have distinct table names to enter one DataSet, as in
            // the other builders.
            if (validateListDataSet(dsValidar))
            {
                ePrintConsumption ent = new ePrintConsumption();
                ent.medicine = printDataListEGenericEntity(dtMedicineByConsultation);
                ent.nutritionalSupplement = printDataListEGenericEntity(dtNutritionalSupplementByConsultation);
                ent.feedingSchedule = printDataListEGenericEntity(dtFeedingScheduleByConsultation);

                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// Habits come only from row columns such as smoker, drinker, sleep hours and foods. The
        /// result is null when all nine are blank.
        /// </summary>
        private ePrintHabit printDataHabit(DataRow dr)
        {
            List<string> list = new List<string>();
            list.Add("smoker");
            list.Add("smokerFrequency");
            list.Add("drinker");
            list.Add("frequencyDrinker");
            list.Add("nonPreferredFoods");
            list.Add("wakeUp");
            list.Add("sleep");
            list.Add("favoriteFood");
            list.Add("hours");

            if (validateFieldDataRow(list, dr))
            {
                //convirtiendo un datarow a una entidad
                ePrintHabit ent = new ePrintHabit();
                ConvertDataRowToEntitie<ePrintHabit> convertDataRowToEntitie = new ConvertDataRowToEntitie<ePrintHabit>();
                ent = convertDataRowToEntitie.DataRowToEntitie(dr);

                return ent;
            }else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true at the first listed column whose value is neither DBNull nor blank after
        /// trimming, checking in list order. An empty list returns false. For example, smoker
        /// DBNull, smokerFrequency "  " and drinker "0" give true at drinker, because "0" is
        /// non-blank text. A column absent from the row throws ArgumentException.
        /// </summary>
        private bool validateFieldDataRow(List<string> list,DataRow dr)
        {
            bool validado = false;
            foreach(string field in list)
            {
                // Trim makes whitespace-only text count as empty. Numeric values count as filled
                // through their text form, zero included.
                if(!Convert.IsDBNull(dr[field]) && dr[field].ToString().Trim() != "")
                {
                    validado = true;
                    return validado;
                }
            }
            return validado;
        }
        
        /// <summary>
        /// True as soon as any table has a row. A DataSet with no tables, or with only empty
        /// tables, gives false.
        /// </summary>
        private bool validateListDataSet(System.Data.DataSet ds)
        {
            bool validado = false;
            foreach(DataTable dt in ds.Tables)
            {
                if(dt.Rows.Count > 0)
                {
                    validado = true;
                    return validado;
                }                     
            }
            return validado;
        }

        /// <summary>
        /// Este metodo conviente un DataTable a una Lista de Entidades EGenericEntity, siempre y cuando la cuando el datable tenga registros
        /// de lo contrario regresa null
        /// </summary>
        private List<eGenericEntity> printDataListEGenericEntity(DataTable dt)
        {
            // Callers use the null result to mark an absent subsection, so an empty table never
            // reaches the converter.
            if (dt.Rows.Count > 0)
            {
                List<eGenericEntity> lst;

                ConvertDataTableToList<eGenericEntity> convertDataTableToList = new ConvertDataTableToList<eGenericEntity>();
                lst = new List<eGenericEntity>();
                // The converter's list replaces the empty list created above, and one
                // eGenericEntity is produced per row of the filtered table.
                lst = convertDataTableToList.DataTableToList(dt);

                return lst;
            }
            else
            {
                return null;
            }
        }
    }
}
