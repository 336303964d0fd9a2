-- dbo.spHistoricalClinicHistory: a client's past consultations of one medical module, for the clinical history's
-- "historical" of each section (callers: MedicalConsultationBll.getHistoricalClinicHistory and ...All, read by
-- SectionMedicalModuleBll.getHistorical through Doctor, Physiotherapy, Evaluator and Nutritionist.getHistorical).
-- Table 0: one row per consultation (newest first; @TopVariable rows when given): numberAppointment, isEditable
-- (bitEditMode) and the module's detail row (MedicalConsultationDetail<module>), with the names the readers use where
-- the column is named otherwise. Tables 1 to 20: the consultation's saved lists as id/key/value rows, id being the
-- consultation's number as in table 0 (the readers' table numbers: 1 diagnostics, 2 objectives, 3 to 6 backgrounds,
-- 7 and 8 exercises, 9 files, 10 to 12 risks, 13 flexibility, 14 joint ranges, 15 body segments, 16 evaluation by
-- system, 17 medicines, 18 supplements, 19 feeding schedule, 20 referred to).
CREATE PROCEDURE dbo.spHistoricalClinicHistory
    @clientID VARCHAR(50),
    @cdgimnasio INT,
    @moduleID INT,
    @TopVariable INT = NULL
AS
BEGIN
    SET NOCOUNT ON;

    CREATE TABLE #c (MedicalConsultationID INT, id INT, isEditable BIT);
    INSERT INTO #c (MedicalConsultationID, id, isEditable)
    SELECT mc.MedicalConsultationID, mc.NumberAppointment, mc.bitEditMode
    FROM dbo.MedicalConsultation mc
    INNER JOIN dbo.ClinicHistory ch ON ch.ClinicalHistoryID = mc.ClinicHistoryID
    WHERE ch.ClientID = @clientID AND ch.cdgimnasio = @cdgimnasio AND mc.ModuleID = @moduleID;

    IF @TopVariable IS NOT NULL
        DELETE FROM #c WHERE id NOT IN (SELECT TOP (@TopVariable) id FROM #c ORDER BY id DESC);

    -- 0: the consultations
    SELECT c.id AS numberAppointment, c.isEditable, d.*,
           d.TypeConsultationID AS consultationType, d.ConsultationPurposeID AS consultationPurpose, d.ExternalCauseID AS externalCause,
           d.SomatotypeID AS somatotype, d.CurrentDisease AS currentDiseaseComplementaryExam, d.ExamResults AS examResult,
           d.DiagnosticObservations AS observationsDiagnosticDiseases, d.DiagnosticRecommendations AS recommendationsDiagnosticDiseases,
           d.TrainingDaysForWeek AS daysOfWeek, d.DailyTimeTraining AS dailyTime, d.TrainingRange AS [range], d.HourTraining AS trainingHour,
           d.ThighCrush AS thighFold, d.EvaluationBySystemsRecommendations AS recommendationEvaluationBySystem,
           d.TotalScoreLowerKineticHipRisk AS totalScoreLowerRisk, d.RecommendationLowerKineticHipRisk AS recommendationLowerRisk,
           d.TotalScoreHipRiskHigherKinetics AS totalScoreHighRisk, d.RecommendationHipRiskHigherKinetics AS recommendationHighRisk,
           d.Valoration AS valorationDiagnostic, bs.Description AS boneStructureDescription
    FROM #c c
    INNER JOIN (SELECT * FROM dbo.MedicalConsultationDetailDoctor UNION ALL SELECT * FROM dbo.MedicalConsultationDetailPhysiotherapist
                UNION ALL SELECT * FROM dbo.MedicalConsultationDetailEvaluator UNION ALL SELECT * FROM dbo.MedicalConsultationDetailNutritionist) d ON d.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.BoneStructure bs ON bs.BoneStructureID = d.BoneStructureID
    ORDER BY c.id DESC;

    -- 1: diagnostics (key the diagnosis, value its description, valueAux its type, valueAux1 primal, valueAux3 its code)
    SELECT c.id, CAST(x.DiagnosticID AS VARCHAR(20)) AS [key], g.Description AS value, CAST(x.DiagnosticTypeID AS VARCHAR(20)) AS valueAux, CASE WHEN x.Primal = 1 THEN 'true' ELSE 'false' END AS valueAux1, g.Code AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationDiagnostic x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.Diagnostic g ON g.DiagnosticID = x.DiagnosticID;

    -- 2: ConsultationObjetive (key the master's id; no table holds the masters' names, so value is empty; valueAux3 the observation)
    SELECT c.id, CAST(x.ObjetiveID AS VARCHAR(20)) AS [key], CAST(NULL AS VARCHAR(10)) AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationObjetive x ON x.MedicalConsultationID = c.MedicalConsultationID;

    -- 3: ConsultationPersonalHistory (key the master's id; no table holds the masters' names, so value is empty; valueAux3 the observation)
    SELECT c.id, CAST(x.PersonalHistoryID AS VARCHAR(20)) AS [key], CAST(NULL AS VARCHAR(10)) AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationPersonalHistory x ON x.MedicalConsultationID = c.MedicalConsultationID;

    -- 4: ConsultationFamilyBackground (key the master's id; no table holds the masters' names, so value is empty; valueAux3 the observation)
    SELECT c.id, CAST(x.FamilyBackgroundID AS VARCHAR(20)) AS [key], CAST(NULL AS VARCHAR(10)) AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationFamilyBackground x ON x.MedicalConsultationID = c.MedicalConsultationID;

    -- 5: ConsultationSportsBackground (key the master's id; no table holds the masters' names, so value is empty; valueAux3 the observation)
    SELECT c.id, CAST(x.SportsBackgroundID AS VARCHAR(20)) AS [key], CAST(NULL AS VARCHAR(10)) AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationSportsBackground x ON x.MedicalConsultationID = c.MedicalConsultationID;

    -- 6: ConsultationOccupationalHistory (key the master's id; no table holds the masters' names, so value is empty; valueAux3 the observation)
    SELECT c.id, CAST(x.OccupationalHistoryID AS VARCHAR(20)) AS [key], CAST(NULL AS VARCHAR(10)) AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationOccupationalHistory x ON x.MedicalConsultationID = c.MedicalConsultationID;

    -- 7: tblEjerciciosRecomendados (key the exercise, value its description, valueAux the note)
    SELECT c.id, CAST(x.intFkEjercicio AS VARCHAR(20)) AS [key], e.strDescripcion AS value, x.strNota AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.strNota AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.tblEjerciciosRecomendados x ON x.intFkConsulta = c.MedicalConsultationID
    LEFT JOIN dbo.tblEjercicios e ON e.intPkEjercicio = x.intFkEjercicio;

    -- 8: tblEjerciciosContraindicados (key the exercise, value its description, valueAux the note)
    SELECT c.id, CAST(x.intFkEjercicio AS VARCHAR(20)) AS [key], e.strDescripcion AS value, x.strNota AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.strNota AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.tblEjerciciosContraindicados x ON x.intFkConsulta = c.MedicalConsultationID
    LEFT JOIN dbo.tblEjercicios e ON e.intPkEjercicio = x.intFkEjercicio;

    -- 9: files (key and valueAux2 the file's bytes, value its type, valueAux its name)
    SELECT c.id, x.[File] AS [key], x.[Type] AS value, x.Name AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, CAST(NULL AS VARCHAR(10)) AS valueAux3, x.[File] AS valueAux2, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationFile x ON x.MedicalConsultationID = c.MedicalConsultationID;

    -- 10: ConsultationBackRisk (key the item, value its score, valueAux its name)
    SELECT c.id, CAST(x.BackRiskID AS VARCHAR(20)) AS [key], CAST(x.Value AS VARCHAR(20)) AS value, r.Name AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, CAST(NULL AS VARCHAR(10)) AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationBackRisk x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.BackRisk r ON r.BackRiskID = x.BackRiskID;

    -- 11: ConsultationLowerKineticHipRisk (key the item, value its score, valueAux its name)
    SELECT c.id, CAST(x.LowerKineticHipRiskID AS VARCHAR(20)) AS [key], CAST(x.Value AS VARCHAR(20)) AS value, r.Name AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, CAST(NULL AS VARCHAR(10)) AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationLowerKineticHipRisk x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.LowerHipKineticRisk r ON r.LowerHipKineticRiskID = x.LowerKineticHipRiskID;

    -- 12: ConsultationHipRiskHigherKinetics (key the item, value its score, valueAux its name)
    SELECT c.id, CAST(x.HipRiskHigherKineticsID AS VARCHAR(20)) AS [key], CAST(x.Value AS VARCHAR(20)) AS value, r.Name AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, CAST(NULL AS VARCHAR(10)) AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationHipRiskHigherKinetics x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.SuperiorHipKineticRisk r ON r.SuperiorHipKineticRiskID = x.HipRiskHigherKineticsID;

    -- 13: flexibility (value the muscle group, valueAux the retraction, valueAux3 the group's name)
    SELECT c.id, CAST(x.MuscleGroupID AS VARCHAR(20)) AS [key], CAST(x.MuscleGroupID AS VARCHAR(20)) AS value, CAST(x.RetractionID AS VARCHAR(20)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, gm.strDescripcion AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationFlexibility x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.tblGruposMusculares gm ON gm.intPkGrupoMuscular = x.MuscleGroupID;

    -- 14: joint ranges (key the joint, value the limitation, valueAux the observation, valueAux3 the joint's name)
    SELECT c.id, CAST(x.JointID AS VARCHAR(20)) AS [key], CASE WHEN x.Limitation = 1 THEN 'true' ELSE 'false' END AS value, x.Observation AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, j.Name AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationAMA x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.[Joint] j ON j.JointID = x.JointID;

    -- 15: body segments (key, value, valueAux the front, rear and side views as saved; valueAux1 the segment, valueAux3 its name)
    SELECT c.id, x.PreviousView AS [key], x.RearView AS value, x.SideView AS valueAux, CAST(x.BodySegmentID AS VARCHAR(20)) AS valueAux1, b.Name AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationBodySegment x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.BodySegment b ON b.BodySegmentID = x.BodySegmentID;

    -- 16: evaluation by system (value the state, valueAux the system, valueAux1 the commentary, valueAux3 its name)
    SELECT c.id, CAST(x.EvaluationBySystemID AS VARCHAR(20)) AS [key], CASE WHEN x.State = 1 THEN 'true' ELSE 'false' END AS value, CAST(x.EvaluationBySystemID AS VARCHAR(20)) AS valueAux, x.Commentary AS valueAux1, s.Name AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationEvaluationBySystem x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.EvaluationBySystem s ON s.EvaluationBySystemID = x.EvaluationBySystemID;

    -- 17: medicines (key the time, value the dose, valueAux the purpose, valueAux1 the medicine, valueAux3 its name)
    SELECT c.id, x.ConsumptionTime AS [key], x.Dose AS value, x.Purpose AS valueAux, CAST(x.MedicineID AS VARCHAR(20)) AS valueAux1, m.Name AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationMedicine x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.Medicine m ON m.MedicineID = x.MedicineID;

    -- 18: nutritional supplements (key the time, value the dose, valueAux the supplement, valueAux3 its name)
    SELECT c.id, x.ConsumptionTime AS [key], x.Dose AS value, CAST(x.NutritionalSupplementID AS VARCHAR(20)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, n.Name AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationNutritionalSupplement x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.NutritionalSupplement n ON n.NutritionalSupplementID = x.NutritionalSupplementID;

    -- 19: feeding schedule (value the foods, valueAux the schedule, valueAux3 its name)
    SELECT c.id, x.Foods AS [key], x.Foods AS value, CAST(x.FeedingScheduleID AS VARCHAR(20)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, f.Schedule AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationFeedingSchedule x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.FeedingSchedule f ON f.FeedingScheduleID = x.FeedingScheduleID;

    -- 20: referred to (value the module, valueAux3 its name)
    SELECT c.id, CAST(x.ReferredToID AS VARCHAR(20)) AS [key], CAST(x.ReferredToID AS VARCHAR(20)) AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, mm.Name AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationReferred x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.ModuleMedicalModule mm ON mm.ModuleID = x.ReferredToID;

    DROP TABLE #c;
END
GO
