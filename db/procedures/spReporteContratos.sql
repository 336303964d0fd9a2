-- dbo.spReporteContratos: the signed contracts (gim_detalle_contrato) of gym @gymId, for the contracts report page
-- (callers: ContratoBll TablaDeInformesContrato and TablaDeInformesContrato2, read by
-- Empleado/Informacion/ContratosInformes CargarReporte and GetContractsToPrint). @clientId '' is every client,
-- @branchId 0 every branch (the branch of the signed plan), @contractType 0 every type; dates are yyyyMMdd.
--   GetContracts: the contracts signed from @dtmFechaInicial to @dtmFechaFinal: contractNumber, clientName,
--     contractType, contractTypeName, planName, invoiceId, signDate, signHour, dateSending, hourSending (no sending is
--     recorded: empty), clientEmail. @ddlcomercialEmpleado is not a filter here.
--   GetContractsToPrint: the contracts whose numbers @contractList lists ("3, 8, 12"), with what the print reads.
CREATE PROCEDURE dbo.spReporteContratos
    @action VARCHAR(50),
    @gymId INT,
    @clientId VARCHAR(50) = '',
    @dtmFechaInicial VARCHAR(8) = NULL,
    @dtmFechaFinal VARCHAR(8) = NULL,
    @branchId INT = 0,
    @contractType INT = 0,
    @contractList VARCHAR(MAX) = '',
    @ddlcomercialEmpleado VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @documento FLOAT = CASE WHEN ISNUMERIC(@clientId) = 1 THEN CAST(@clientId AS FLOAT) END;

    IF @action = 'GetContracts'
    BEGIN
        SELECT D.dtcont_numcontrato AS contractNumber,
               LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS clientName,
               D.dtcont_FKcontrato AS contractType, T.gim_descripcion AS contractTypeName, PL.pla_descripc AS planName,
               D.dtcont_numero_plan AS invoiceId, CONVERT(VARCHAR(10), D.dtcont_fecha_firma, 103) AS signDate,
               CONVERT(VARCHAR(8), D.dtcont_fecha_firma, 108) AS signHour, '' AS dateSending, '' AS hourSending, CL.cli_mail AS clientEmail
        FROM dbo.gim_detalle_contrato D
        INNER JOIN dbo.gim_clientes CL ON CL.cdgimnasio = D.cdgimnasio AND CL.cli_identifi = CAST(CAST(D.dtcont_doc_cliente AS BIGINT) AS VARCHAR(15))
        LEFT JOIN dbo.gim_tipo_contrato T ON T.gim_codigo_contrato = D.dtcont_FKcontrato
        LEFT JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = D.cdgimnasio AND P.plusu_numero_fact = D.dtcont_numero_plan
             AND P.plusu_sucursal = D.dtcont_sucursal_plan AND P.plusu_fkdia_codigo = D.dtcont_fkdia_codigo
        LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = P.cdgimnasio AND PL.pla_codigo = P.plusu_codigo_plan
        WHERE D.cdgimnasio = @gymId
          AND CAST(D.dtcont_fecha_firma AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
          AND (ISNULL(@clientId, '') = '' OR D.dtcont_doc_cliente = @documento)
          AND (ISNULL(@branchId, 0) = 0 OR D.dtcont_sucursal_plan = @branchId)
          AND (ISNULL(@contractType, 0) = 0 OR D.dtcont_FKcontrato = @contractType)
        ORDER BY D.dtcont_fecha_firma DESC;
    END
    ELSE IF @action = 'GetContractsToPrint'
    BEGIN
        SELECT CL.cli_identifi AS clientId,
               LTRIM(RTRIM(ISNULL(CL.cli_nombres, '') + ' ' + ISNULL(CL.cli_primer_apellido, '') + ' ' + ISNULL(CL.cli_segundo_apellido, ''))) AS name,
               D.dtcont_FKcontrato AS contractType, T.gim_descripcion AS contractTypeName, D.dtcont_numcontrato AS signId,
               CONVERT(VARCHAR(10), D.dtcont_fecha_firma, 103) AS signDate, CONVERT(VARCHAR(8), D.dtcont_fecha_firma, 108) AS signHour,
               D.dtcont_numero_plan AS invoiceId, D.dtcont_tipo_plan AS planType, S.suc_strNombre AS nombreSedeComproPlan,
               TI.tipoiden_descripc AS tipoIdentificacion, PL.pla_descripc AS nombrePlan, ISNULL(P.plusu_valor, 0) + ISNULL(P.plusu_valor_iva, 0) AS costoPlan,
               CL.cli_mail AS correo, P.plusu_fecha_inicio AS fechaInicioPlan, '' AS ValorCuotaDeAdministracion, '' AS FechaCobroRecurrente,
               CL.cli_direccio, CL.cli_celular, CI.ciu_nombre, PL.pla_tipo AS tipoPlan, P.plusu_fecha_compra AS fechaCompraPlan,
               P.plusu_fecha_vcto AS fechaVencimientoPlan, S.suc_strNombre, D.dtcont_huella_cliente AS clientFingerprint,
               D.dtcont_firma_cliente AS clientSign, T.gim_descripcion AS title, D.dtcont_Nombre_Acudiente AS attendant,
               S.suc_strNombre AS branchName, D.dtcont_txtContrato AS contractText, C.cont_firma_responsable AS responsableSign,
               D.dtcont_firma_acudiente AS AcudienteSign, D.dtcont_huella_acudiente AS AcudienteFingerprint
        FROM dbo.gim_detalle_contrato D
        INNER JOIN dbo.gim_clientes CL ON CL.cdgimnasio = D.cdgimnasio AND CL.cli_identifi = CAST(CAST(D.dtcont_doc_cliente AS BIGINT) AS VARCHAR(15))
        LEFT JOIN dbo.gim_tipo_contrato T ON T.gim_codigo_contrato = D.dtcont_FKcontrato
        LEFT JOIN dbo.gim_contrato C ON C.cdgimnasio = D.cdgimnasio AND C.int_fkTipoContrato = D.dtcont_FKcontrato
        LEFT JOIN dbo.gim_planes_usuario P ON P.cdgimnasio = D.cdgimnasio AND P.plusu_numero_fact = D.dtcont_numero_plan
             AND P.plusu_sucursal = D.dtcont_sucursal_plan AND P.plusu_fkdia_codigo = D.dtcont_fkdia_codigo
        LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = P.cdgimnasio AND PL.pla_codigo = P.plusu_codigo_plan
        LEFT JOIN dbo.gim_sucursales S ON S.cdgimnasio = D.cdgimnasio AND S.suc_intpkIdentificacion = D.dtcont_sucursal_plan
        LEFT JOIN dbo.gim_tipo_identificacion TI ON TI.cdgimnasio = CL.cdgimnasio AND TI.tipoiden_codigo = CL.cli_tipo_identifi
        LEFT JOIN dbo.gim_ciudades CI ON CI.cdgimnasio = CL.cdgimnasio AND CI.ciu_codigo = CL.cli_intCiudad
        WHERE D.cdgimnasio = @gymId
          AND ',' + REPLACE(@contractList, ' ', '') + ',' LIKE '%,' + CAST(D.dtcont_numcontrato AS VARCHAR(20)) + ',%';
    END
END
GO
