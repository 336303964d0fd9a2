-- dbo.spRIP: the medical module's RIPS files (caller: RIPBll, from the web methods of Empleado/ModuloMedico/RIPS:
-- RIPUser, RIPTransaction, RIPConsultation), on the medical consultations of the gym (MedicalConsultation of its
-- clients' clinic histories) between @initialDate and @endDate at branch @branchID (0: every branch). @rip names the file:
--   'User'         one row a client attended (eRIPUser); @type, the user type the page chose, is written as userType;
--   'Transaction'  one row an invoice (the client's plan, gim_planes_usuario, that the consultation was attended on)
--                  with the gym as provider (eRIPTransaction);
--   'Consultation' one row a consultation with its main diagnosis and up to three related ones (eRIPConsultation).
-- Every column is text, as the entities hold them; dates dd/mm/yyyy, age in years (unit 1). What no table holds
-- (area of residence, authorization, contract and policy numbers, the currency symbol) is NULL; fees and copays 0.
CREATE PROCEDURE dbo.spRIP
    @rip VARCHAR(20),
    @initialDate DATETIME,
    @endDate DATETIME,
    @branchID INT,
    @type INT = NULL,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    CREATE TABLE #c (MedicalConsultationID INT, ConsultationDate DATETIME, ClientID VARCHAR(50), cdplusu INT);
    INSERT INTO #c (MedicalConsultationID, ConsultationDate, ClientID, cdplusu)
    SELECT mc.MedicalConsultationID, mc.ConsultationDate, ch.ClientID, mc.cdplusu
    FROM dbo.MedicalConsultation mc
    INNER JOIN dbo.ClinicHistory ch ON ch.ClinicalHistoryID = mc.ClinicHistoryID
    WHERE ch.cdgimnasio = @cdgimnasio AND mc.ConsultationDate BETWEEN @initialDate AND @endDate
      AND (@branchID = 0 OR mc.BranchID = @branchID);

    IF @rip = 'User'
    BEGIN
        SELECT COALESCE(ti.tipoiden_equivalencia, ti.tipoiden_descripc) AS typeID, cl.cli_identifi AS ID,
               CAST(cl.cli_intepsc AS VARCHAR(20)) AS healthAdministratorEntityCode, CAST(@type AS VARCHAR(10)) AS userType,
               cl.cli_primer_apellido AS firstLastName, cl.cli_segundo_apellido AS secondLastName,
               CASE WHEN CHARINDEX(' ', LTRIM(RTRIM(cl.cli_nombres))) > 0 THEN LEFT(LTRIM(RTRIM(cl.cli_nombres)), CHARINDEX(' ', LTRIM(RTRIM(cl.cli_nombres))) - 1)
                    ELSE LTRIM(RTRIM(cl.cli_nombres)) END AS firstName,
               CASE WHEN CHARINDEX(' ', LTRIM(RTRIM(cl.cli_nombres))) > 0 THEN LTRIM(SUBSTRING(LTRIM(RTRIM(cl.cli_nombres)), CHARINDEX(' ', LTRIM(RTRIM(cl.cli_nombres))) + 1, 100))
                    ELSE '' END AS secondName,
               CAST(DATEDIFF(YEAR, cl.cli_fecha_nacimien, GETDATE()) AS VARCHAR(10)) AS age, '1' AS unitMeasureAge,
               COALESCE(sx.sex_equivalencia, sx.sex_nombre) AS gender,
               CAST(cl.cli_intDepartamento AS VARCHAR(10)) AS departmentCodeHabitualResidence, CAST(cl.cli_intCiudad AS VARCHAR(10)) AS cityCodeHabitualResidence,
               CAST(NULL AS VARCHAR(10)) AS areaHabitualResidence
        FROM dbo.gim_clientes cl
        LEFT JOIN dbo.gim_tipo_identificacion ti ON ti.tipoiden_codigo = cl.cli_tipo_identifi AND ti.cdgimnasio = cl.cdgimnasio
        LEFT JOIN dbo.gim_sexos sx ON sx.sex_codigo = cl.cli_sexo AND sx.cdgimnasio = cl.cdgimnasio
        WHERE cl.cdgimnasio = @cdgimnasio AND cl.cli_identifi IN (SELECT ClientID FROM #c)
        ORDER BY cl.cli_primer_apellido, cl.cli_nombres;
    END
    ELSE IF @rip = 'Transaction'
    BEGIN
        SELECT 'NI' AS typeID, g.gim_nit AS ID, CAST(pu.plusu_numero_fact AS VARCHAR(20)) AS billNumber,
               CONVERT(VARCHAR(10), pu.plusu_fecha_compra, 103) AS dateInvoice, CONVERT(VARCHAR(10), pu.plusu_fecha_inicio, 103) AS startDateInvoice,
               CONVERT(VARCHAR(10), pu.plusu_fecha_vcto, 103) AS endDateInvoice,
               CAST(cl.cli_intepsc AS VARCHAR(20)) AS healthAdministratorEntityCode, ep.eps_nombre AS healthAdministratorEntityName,
               CAST(NULL AS VARCHAR(20)) AS contractNumber, p.pla_descripc AS planBenefits, CAST(NULL AS VARCHAR(20)) AS policyNumber,
               '0' AS copay, '0' AS commissionValue, CAST(COALESCE(pu.plusu_descuento, 0) AS VARCHAR(30)) AS totalDiscountValue,
               CAST(COALESCE(pu.plusu_valor, 0) AS VARCHAR(30)) AS netValuePaidContractingEntity, CAST(NULL AS VARCHAR(5)) AS simboloMoneda
        FROM dbo.gim_planes_usuario pu
        INNER JOIN dbo.gim_gimnasio g ON g.cdgimnasio = pu.cdgimnasio
        LEFT JOIN dbo.gim_clientes cl ON cl.cdgimnasio = pu.cdgimnasio AND cl.cli_identifi = pu.plusu_identifi_cliente
        LEFT JOIN dbo.gim_eps ep ON ep.eps_codigo = cl.cli_intepsc AND ep.cdgimnasio = cl.cdgimnasio
        LEFT JOIN dbo.gim_planes p ON p.pla_codigo = pu.plusu_codigo_plan AND p.cdgimnasio = pu.cdgimnasio
        WHERE pu.cdgimnasio = @cdgimnasio AND pu.cdplusu IN (SELECT cdplusu FROM #c)
        ORDER BY pu.plusu_numero_fact;
    END
    ELSE IF @rip = 'Consultation'
    BEGIN
        SELECT d.MedicalConsultationID, dg.Code, cd.DiagnosticTypeID, cd.Primal,
               ROW_NUMBER() OVER (PARTITION BY d.MedicalConsultationID, cd.Primal ORDER BY cd.ConsultationDiagnosticID) AS n
        INTO #d
        FROM #c d
        INNER JOIN dbo.ConsultationDiagnostic cd ON cd.MedicalConsultationID = d.MedicalConsultationID
        INNER JOIN dbo.Diagnostic dg ON dg.DiagnosticID = cd.DiagnosticID;

        SELECT CAST(pu.plusu_numero_fact AS VARCHAR(20)) AS billNumber, g.gim_nit AS codeHealthServiceProvider, g.gim_razon_social AS RazonSocialPrestadorSS,
               COALESCE(ti.tipoiden_equivalencia, ti.tipoiden_descripc) AS typeID, c.ClientID AS ID,
               CONVERT(VARCHAR(10), c.ConsultationDate, 103) AS dateConsultation, CAST(NULL AS VARCHAR(20)) AS authorizationNumber,
               CAST(dd.TypeConsultationID AS VARCHAR(10)) AS consultationCode, CAST(dd.ConsultationPurposeID AS VARCHAR(10)) AS purposeConsultation,
               CAST(dd.ExternalCauseID AS VARCHAR(10)) AS externalCause,
               (SELECT MAX(x.Code) FROM #d x WHERE x.MedicalConsultationID = c.MedicalConsultationID AND x.Primal = 1 AND x.n = 1) AS mainDiagnosticCode,
               (SELECT MAX(x.Code) FROM #d x WHERE x.MedicalConsultationID = c.MedicalConsultationID AND x.Primal = 0 AND x.n = 1) AS diagnosticCodeOne,
               (SELECT MAX(x.Code) FROM #d x WHERE x.MedicalConsultationID = c.MedicalConsultationID AND x.Primal = 0 AND x.n = 2) AS diagnosticCodeTwo,
               (SELECT MAX(x.Code) FROM #d x WHERE x.MedicalConsultationID = c.MedicalConsultationID AND x.Primal = 0 AND x.n = 3) AS diagnosticCodeThree,
               (SELECT CAST(MAX(x.DiagnosticTypeID) AS VARCHAR(10)) FROM #d x WHERE x.MedicalConsultationID = c.MedicalConsultationID AND x.Primal = 1 AND x.n = 1) AS mainDiagnosticType,
               CAST(COALESCE(pu.plusu_valor, 0) AS VARCHAR(30)) AS consultationValue, '0' AS valueModeratorFee,
               CAST(COALESCE(pu.plusu_valor, 0) AS VARCHAR(30)) AS netWorthPay, CAST(NULL AS VARCHAR(5)) AS simboloMoneda
        FROM #c c
        INNER JOIN dbo.gim_gimnasio g ON g.cdgimnasio = @cdgimnasio
        LEFT JOIN dbo.gim_clientes cl ON cl.cdgimnasio = @cdgimnasio AND cl.cli_identifi = c.ClientID
        LEFT JOIN dbo.gim_tipo_identificacion ti ON ti.tipoiden_codigo = cl.cli_tipo_identifi AND ti.cdgimnasio = cl.cdgimnasio
        LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdplusu = c.cdplusu
        LEFT JOIN dbo.MedicalConsultationDetailDoctor dd ON dd.MedicalConsultationID = c.MedicalConsultationID
        ORDER BY c.ConsultationDate;
    END
END
GO
