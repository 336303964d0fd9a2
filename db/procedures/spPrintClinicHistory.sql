-- dbo.spPrintClinicHistory: the print of chosen consultations (caller: PrintClinicHistoryBll.printClinicHistory, from
-- Empleado/ModuloMedico/Impresion, Cliente/HistoriaClinica/impresion and Cliente/CitaMedica/MyMedicalHistory, which
-- pass @consultations as MedicalConsultationIDs joined by commas). Table 0: one row per consultation with the print's
-- header (ePrintHeader: gym, branch, professional, speciality, client, companion) and every column the section
-- builders read (the module's detail row with the names they use; the body composition of the weighing saved with the
-- consultation, tblHistorico_Pesajes; fields that no table holds are NULL). Tables 1 to 19 (and 20): the saved lists
-- as spHistoricalClinicHistory gives them (objectives and antecedents with their masters' names), id being the
-- consultation's id (the builders filter "id=" on it).
CREATE PROCEDURE dbo.spPrintClinicHistory
    @consultations VARCHAR(MAX),
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    CREATE TABLE #c (MedicalConsultationID INT, id INT, isEditable BIT);
    INSERT INTO #c (MedicalConsultationID, id, isEditable)
    SELECT mc.MedicalConsultationID, mc.MedicalConsultationID, mc.bitEditMode
    FROM dbo.MedicalConsultation mc
    INNER JOIN dbo.ClinicHistory ch ON ch.ClinicalHistoryID = mc.ClinicHistoryID
    WHERE ch.cdgimnasio = @cdgimnasio AND ',' + @consultations + ',' LIKE '%,' + CAST(mc.MedicalConsultationID AS VARCHAR(20)) + ',%';

    -- 0: the consultations with their header
    SELECT mc.MedicalConsultationID AS consultationID, CONVERT(VARCHAR(19), GETDATE(), 120) AS printDate,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS professionalName,
           mc.ProfessionalID AS professionalID, mm.Name AS speciality, g.gim_nombre_gimnasio AS businessName, g.gim_nit AS NIT,
           s.suc_strNombre AS branchName, mc.NumberAppointment AS numberAppointment, CONVERT(VARCHAR(19), mc.ConsultationDate, 120) AS dateTimeAttention,
           ch.ClientID AS clientID,
           LTRIM(RTRIM(ISNULL(cl.cli_nombres, '') + ' ' + ISNULL(cl.cli_primer_apellido, '') + ' ' + ISNULL(cl.cli_segundo_apellido, ''))) AS clientName,
           sx.sex_nombre AS gender, CONVERT(VARCHAR(10), cl.cli_fecha_nacimien, 103) AS birthDate,
           CAST(DATEDIFF(YEAR, cl.cli_fecha_nacimien, GETDATE()) AS VARCHAR(10)) AS age,
           CAST(NULL AS VARCHAR(10)) AS area, CAST(NULL AS VARCHAR(10)) AS city, CAST(NULL AS VARCHAR(10)) AS departament,
           CAST(NULL AS VARCHAR(10)) AS civilStatus, cl.cli_profesion AS occupation, cl.cli_direccio AS address,
           cl.cli_telefono AS telephone, cl.cli_celular AS cellPhone, mc.CompanionName AS companionName, mc.CompanionTel AS companionTel,
           cl.cli_nombre_Allamar AS contactName, cl.cli_telefono_emergencia AS contactPhone, cl.cli_Parentesco AS contactRelationship,
           ep.eps_nombre AS eps, c.isEditable, d.*,
           tc.Description AS consultationType, cp.Description AS consultationPurpose, ec.Description AS externalCause,
           so.strDescripcion AS somatotype, d.CurrentDisease AS currentDiseaseComplementaryExam, d.ExamResults AS examResult,
           d.DiagnosticObservations AS observationsDiagnosticDiseases, d.DiagnosticRecommendations AS recommendationsDiagnosticDiseases,
           d.TrainingDaysForWeek AS daysOfWeek, d.DailyTimeTraining AS dailyTime, d.TrainingRange AS [range], d.HourTraining AS trainingHour,
           d.ThighCrush AS thighFold, d.EvaluationBySystemsRecommendations AS recommendationEvaluationBySystem,
           d.TotalScoreLowerKineticHipRisk AS totalScoreLowerRisk, d.RecommendationLowerKineticHipRisk AS recommendationLowerRisk,
           d.TotalScoreHipRiskHigherKinetics AS totalScoreHighRisk, d.RecommendationHipRiskHigherKinetics AS recommendationHighRisk,
           d.Valoration AS valorationDiagnostic, bs.Description AS boneStructureDescription,
           hp.fltPorcentajeHidratacion AS porcentajeHidratacion, hp.fltMasaMuscular AS masaMuscular, hp.fltEdadMetabolica AS edadMetabolica,
           hp.fltMasaOsea AS masaOsea, hp.strClasificacionFisica AS clasificacionFisica,
           CAST(NULL AS VARCHAR(10)) AS IAKS,
           CAST(NULL AS VARCHAR(10)) AS MasaGrasaDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS MasaLibreGrasaDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS MasaAguaDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS TasaMetabolicaBasalDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS IngestaDiariaCaloriasDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS RangoGrasaCorporalDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS ClasificacionGrasaVisceralDetComposicion,
           CAST(NULL AS VARCHAR(10)) AS MasaMuscularBrazoDerechoMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS MasaMuscularBrazoIzquierdoMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS MasaMuscularPiernaDerechaMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS MasaMuscularPiernaIzquierdaMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS MasaMuscularPiernaTroncoYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS PorcentajeGrasaBrazoDerechoMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS PorcentajeGrasaBrazoIzquierdoMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS PorcentajeGrasaPiernaDerechaMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS PorcentajeGrasaPiernaIzquierdaMasaYTroncoExtremidades,
           CAST(NULL AS VARCHAR(10)) AS PorcentajeGrasaTroncoMasaYTroncoExtremidades
    FROM #c c
    INNER JOIN dbo.MedicalConsultation mc ON mc.MedicalConsultationID = c.MedicalConsultationID
    INNER JOIN dbo.ClinicHistory ch ON ch.ClinicalHistoryID = mc.ClinicHistoryID
    LEFT JOIN (SELECT * FROM dbo.MedicalConsultationDetailDoctor UNION ALL SELECT * FROM dbo.MedicalConsultationDetailPhysiotherapist
                UNION ALL SELECT * FROM dbo.MedicalConsultationDetailEvaluator UNION ALL SELECT * FROM dbo.MedicalConsultationDetailNutritionist) d ON d.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.gim_clientes cl ON cl.cli_identifi = ch.ClientID AND cl.cdgimnasio = ch.cdgimnasio
    LEFT JOIN dbo.gim_empleados e ON e.emp_identifi = mc.ProfessionalID AND e.cdgimnasio = ch.cdgimnasio
    LEFT JOIN dbo.gim_gimnasio g ON g.cdgimnasio = ch.cdgimnasio
    LEFT JOIN dbo.gim_sucursales s ON s.suc_intpkIdentificacion = mc.BranchID AND s.cdgimnasio = ch.cdgimnasio
    LEFT JOIN dbo.ModuleMedicalModule mm ON mm.ModuleID = mc.ModuleID
    LEFT JOIN dbo.gim_sexos sx ON sx.sex_codigo = cl.cli_sexo AND sx.cdgimnasio = cl.cdgimnasio
    LEFT JOIN dbo.gim_eps ep ON ep.eps_codigo = cl.cli_eps AND ep.cdgimnasio = cl.cdgimnasio
    LEFT JOIN dbo.TypeConsultation tc ON tc.TypeConsultationID = d.TypeConsultationID
    LEFT JOIN dbo.ConsultationPurpose cp ON cp.ConsultationPurposeID = d.ConsultationPurposeID
    LEFT JOIN dbo.ExternalCause ec ON ec.ExternalCauseID = d.ExternalCauseID
    LEFT JOIN dbo.tblSomatotipo so ON so.intPKSomatotipo = d.SomatotypeID
    LEFT JOIN dbo.BoneStructure bs ON bs.BoneStructureID = d.BoneStructureID
    LEFT JOIN dbo.tblHistorico_Pesajes hp ON hp.intIdConsulta = mc.MedicalConsultationID AND hp.cdgimnasio = ch.cdgimnasio
    ORDER BY mc.ConsultationDate;

    -- 1: diagnostics (key the diagnosis, value its description, valueAux its type, valueAux1 primal, valueAux3 its code)
    SELECT c.id, CAST(x.DiagnosticID AS VARCHAR(20)) AS [key], g.Description AS value, CAST(x.DiagnosticTypeID AS VARCHAR(20)) AS valueAux, CASE WHEN x.Primal = 1 THEN 'true' ELSE 'false' END AS valueAux1, g.Code AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationDiagnostic x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.Diagnostic g ON g.DiagnosticID = x.DiagnosticID;

    -- 2: ConsultationObjetive (key the master's id, value its name in tblObjetivos, the master the page chose it from; valueAux3 the observation)
    SELECT c.id, CAST(x.ObjetiveID AS VARCHAR(20)) AS [key], m.strDescripcion AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationObjetive x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.tblObjetivos m ON m.intPkObjetivo = x.ObjetiveID;

    -- 3: ConsultationPersonalHistory (key the master's id, value its name in tblAntecedentesPersonales, the master the page chose it from; valueAux3 the observation)
    SELECT c.id, CAST(x.PersonalHistoryID AS VARCHAR(20)) AS [key], m.strDescripcion AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationPersonalHistory x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.tblAntecedentesPersonales m ON m.intPkAntecedentePersonal = x.PersonalHistoryID;

    -- 4: ConsultationFamilyBackground (key the master's id, value its name in tblAntecedentesFamiliares, the master the page chose it from; valueAux3 the observation)
    SELECT c.id, CAST(x.FamilyBackgroundID AS VARCHAR(20)) AS [key], m.strDescripcion AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationFamilyBackground x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.tblAntecedentesFamiliares m ON m.intPkAntecedenteFamiliar = x.FamilyBackgroundID;

    -- 5: ConsultationSportsBackground (key the master's id, value its name in tblAntecedentesDeportivos, the master the page chose it from; valueAux3 the observation)
    SELECT c.id, CAST(x.SportsBackgroundID AS VARCHAR(20)) AS [key], m.strDescripcion AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationSportsBackground x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.tblAntecedentesDeportivos m ON m.intPkAntecedenteDeportivo = x.SportsBackgroundID;

    -- 6: ConsultationOccupationalHistory (key the master's id, value its name in tblAntecedentesOcupacionales, the master the page chose it from; valueAux3 the observation)
    SELECT c.id, CAST(x.OccupationalHistoryID AS VARCHAR(20)) AS [key], m.strDescripcion AS value, CAST(NULL AS VARCHAR(10)) AS valueAux, CAST(NULL AS VARCHAR(10)) AS valueAux1, x.Observation AS valueAux3, c.isEditable
    FROM #c c
    INNER JOIN dbo.ConsultationOccupationalHistory x ON x.MedicalConsultationID = c.MedicalConsultationID
    LEFT JOIN dbo.tblAntecedentesOcupacionales m ON m.intPkAntecedenteOcupacional = x.OccupationalHistoryID;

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
