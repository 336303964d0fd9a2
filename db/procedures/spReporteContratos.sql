-- dbo.spReporteContratos: the contracts signed in the gym (gim_detalle_contrato) with their kind, the client and the
-- invoice they were signed for.
-- @action 'GetContracts' (Empleado/Informacion/ContratosInformes CargarReporte): those signed between two days (text
--   yyyyMMdd) of the client @clientId (''), the branch @branchId (0), the contract kind @contractType (0) and the
--   client's seller @ddlcomercialEmpleado (gim_clientes.cli_comercial; '', '0', 'TODOS': any), latest first. A
--   contract goes out by mail when signed (ContratoBll.sendPDFContract), so its sending is its signing.
-- @action 'GetContractsToPrint' (ContratosInformes, the contracts to print): the contracts of the numbers in
--   @contractList ("3, 8, 12") with their text, signatures and fingerprints, the responsible's signature and the
--   client's and plan's data. No column of the tables holds an administration fee's value or a recurring charge's
--   day: they answer NULL.
-- Caller: ContratoBll.TablaDeInformesContrato and TablaDeInformesContrato2.
CREATE PROCEDURE dbo.spReporteContratos
    @action VARCHAR(50),
    @gymId INT,
    @clientId VARCHAR(50) = '',
    @dtmFechaInicial VARCHAR(15) = NULL,
    @dtmFechaFinal VARCHAR(15) = NULL,
    @branchId INT = 0,
    @contractType INT = 0,
    @contractList VARCHAR(MAX) = '',
    @ddlcomercialEmpleado VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    IF @action = 'GetContracts'
    BEGIN
        SELECT d.dtcont_numcontrato AS contractNumber, c.cli_identifi AS clientId,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS clientName,
               c.cli_mail AS clientEmail, d.dtcont_FKcontrato AS contractType, t.gim_descripcion AS contractTypeName,
               ISNULL(p.pla_descripc, CASE WHEN d.dtcont_tipo_plan = 2 THEN 'COBRO ADICIONAL' ELSE '' END) AS planName,
               d.dtcont_numero_plan AS invoiceId,
               FORMAT(d.dtcont_fecha_firma, 'yyyy/MM/dd') AS signDate, FORMAT(d.dtcont_fecha_firma, 'HH:mm') AS signHour,
               FORMAT(d.dtcont_fecha_firma, 'yyyy/MM/dd') AS dateSending, FORMAT(d.dtcont_fecha_firma, 'HH:mm') AS hourSending
        FROM dbo.gim_detalle_contrato d
        INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = d.cdgimnasio AND c.cli_identifi = CAST(CAST(d.dtcont_doc_cliente AS BIGINT) AS VARCHAR(15))
        LEFT JOIN dbo.gim_contrato k ON k.cdgimnasio = d.cdgimnasio AND k.cont_codigo = d.dtcont_FKcontrato
        LEFT JOIN dbo.gim_tipo_contrato t ON t.gim_codigo_contrato = k.int_fkTipoContrato
        LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = d.cdgimnasio AND pu.plusu_numero_fact = d.dtcont_numero_plan
              AND pu.plusu_sucursal = d.dtcont_sucursal_plan AND pu.plusu_fkdia_codigo = d.dtcont_fkdia_codigo AND d.dtcont_tipo_plan <> 2
        LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
        WHERE d.cdgimnasio = @gymId
          AND CAST(d.dtcont_fecha_firma AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
          AND (ISNULL(@clientId, '') = '' OR c.cli_identifi = @clientId)
          AND (ISNULL(@branchId, 0) = 0 OR d.dtcont_sucursal_plan = @branchId)
          AND (ISNULL(@contractType, 0) = 0 OR k.int_fkTipoContrato = @contractType)
          AND (ISNULL(@ddlcomercialEmpleado, '') IN ('', '0', 'TODOS') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
        ORDER BY d.dtcont_fecha_firma DESC;
    END

    IF @action = 'GetContractsToPrint'
    BEGIN
        SELECT d.dtcont_numcontrato AS signId, c.cli_identifi AS clientId,
               LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS name,
               d.dtcont_FKcontrato AS contractType, t.gim_descripcion AS contractTypeName, t.gim_descripcion AS title,
               FORMAT(d.dtcont_fecha_firma, 'yyyy/MM/dd') AS signDate, FORMAT(d.dtcont_fecha_firma, 'HH:mm') AS signHour,
               d.dtcont_numero_plan AS invoiceId, CASE WHEN d.dtcont_tipo_plan = 2 THEN 'COBRO ADICIONAL' ELSE 'PLAN' END AS planType,
               ps.suc_strNombre AS nombreSedeComproPlan, ti.tipoiden_descripc AS tipoIdentificacion, p.pla_descripc AS nombrePlan,
               pu.plusu_valor AS costoPlan, c.cli_mail AS correo, FORMAT(pu.plusu_fecha_inicio, 'yyyy/MM/dd') AS fechaInicioPlan,
               CAST(NULL AS FLOAT) AS ValorCuotaDeAdministracion, CAST(NULL AS VARCHAR(10)) AS FechaCobroRecurrente,
               c.cli_direccio, c.cli_celular, ci.ciu_nombre, p.pla_tipo AS tipoPlan,
               FORMAT(pu.plusu_fecha_compra, 'yyyy/MM/dd') AS fechaCompraPlan, FORMAT(pu.plusu_fecha_vcto, 'yyyy/MM/dd') AS fechaVencimientoPlan,
               s.suc_strNombre, s.suc_strNombre AS branchName,
               d.dtcont_huella_cliente AS clientFingerprint, d.dtcont_firma_cliente AS clientSign, k.cont_firma_responsable AS responsableSign,
               d.dtcont_firma_acudiente AS AcudienteSign, d.dtcont_huella_acudiente AS AcudienteFingerprint, d.dtcont_Nombre_Acudiente AS attendant,
               ISNULL(CAST(d.dtcont_txtContrato AS NVARCHAR(MAX)), k.cont_texto) AS contractText
        FROM dbo.gim_detalle_contrato d
        INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = d.cdgimnasio AND c.cli_identifi = CAST(CAST(d.dtcont_doc_cliente AS BIGINT) AS VARCHAR(15))
        LEFT JOIN dbo.gim_contrato k ON k.cdgimnasio = d.cdgimnasio AND k.cont_codigo = d.dtcont_FKcontrato
        LEFT JOIN dbo.gim_tipo_contrato t ON t.gim_codigo_contrato = k.int_fkTipoContrato
        LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = d.cdgimnasio AND s.suc_intpkIdentificacion = d.dtcont_sucursal_plan
        LEFT JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = d.cdgimnasio AND pu.plusu_numero_fact = d.dtcont_numero_plan
              AND pu.plusu_sucursal = d.dtcont_sucursal_plan AND pu.plusu_fkdia_codigo = d.dtcont_fkdia_codigo AND d.dtcont_tipo_plan <> 2
        LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
        LEFT JOIN dbo.gim_sucursales ps ON ps.cdgimnasio = pu.cdgimnasio AND ps.suc_intpkIdentificacion = pu.plusu_sucursal
        LEFT JOIN dbo.gim_ciudades ci ON ci.cdgimnasio = c.cdgimnasio AND ci.ciu_codigo = c.cli_intCiudad
        LEFT JOIN dbo.gim_tipo_identificacion ti ON ti.cdgimnasio = c.cdgimnasio AND ti.tipoiden_codigo = c.cli_tipo_identifi
        WHERE d.cdgimnasio = @gymId
          AND d.dtcont_numcontrato IN (SELECT CAST(LTRIM(RTRIM(x.value)) AS INT) FROM STRING_SPLIT(@contractList, ',') x WHERE LTRIM(RTRIM(x.value)) <> '')
        ORDER BY d.dtcont_numcontrato;
    END
END
GO
