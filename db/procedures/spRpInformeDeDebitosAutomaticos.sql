-- dbo.spRpInformeDeDebitosAutomaticos: the clients' recurring charges (PEL_CobroRecuDebito) of branch @branchId (0:
-- all), of the branches of company @strNit ('0' or '': all), of client @clientId ('' all): enrolment day (the
-- client's first invoice of the plan; filtered by @dfechaInicialDeCreacion..@dfechaFinalDeCreacion, text, '' no
-- limit), cancellation (inactive ones, by their last retry, filtered by the cancellation dates), payment method
-- ('Tarjeta' with a card in gim_clientesDebAutom, 'Débito a cuenta' with an account in AccountDebitAccount),
-- state 'Activo'/'Inactivo' (@Estado and @MedioDePago: '' or '0' all), retries, last retry, next payment, and the
-- approved charges (COBROS, gim_MvtoDebAutom). Caller: InformeBll.GetInformeDeDebitosAutomaticos
-- (Informes/InformeDeDebitosAutomaticos), which reads the columns by these names.
CREATE PROCEDURE dbo.spRpInformeDeDebitosAutomaticos
    @gymId INT,
    @strNit VARCHAR(50) = '0',
    @branchId INT = 0,
    @clientId VARCHAR(20) = '',
    @dfechaInicialDeCreacion VARCHAR(20) = '',
    @dfechaFinalDeCreacion VARCHAR(20) = '',
    @dfechaInicialDeCancelacion VARCHAR(20) = '',
    @dfechaFinalDeCancelacion VARCHAR(20) = '',
    @Estado VARCHAR(50) = '',
    @MedioDePago VARCHAR(50) = ''
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @ci DATETIME, @cf DATETIME, @ki DATETIME, @kf DATETIME;
    IF ISNULL(@dfechaInicialDeCreacion, '') <> '' SET @ci = CAST(@dfechaInicialDeCreacion AS DATETIME);
    IF ISNULL(@dfechaFinalDeCreacion, '') <> '' SET @cf = CAST(@dfechaFinalDeCreacion AS DATETIME);
    IF ISNULL(@dfechaInicialDeCancelacion, '') <> '' SET @ki = CAST(@dfechaInicialDeCancelacion AS DATETIME);
    IF ISNULL(@dfechaFinalDeCancelacion, '') <> '' SET @kf = CAST(@dfechaFinalDeCancelacion AS DATETIME);

    SELECT v.* FROM (
        SELECT d.crd_strIdentificacion AS [Identificación], LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS [Nombres y Apellidos], s.suc_strNombre AS Sucursal,
               d.crd_intPlan AS [Código Plan], p.pla_descripc AS [Plan],
               (SELECT MIN(pu.plusu_fecha_compra) FROM dbo.gim_planes_usuario pu WHERE pu.cdgimnasio = d.crd_cdgimnasio
                  AND pu.plusu_identifi_cliente = d.crd_strIdentificacion AND pu.plusu_codigo_plan = d.crd_intPlan) AS [Fecha de inscripción],
               CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_clientesDebAutom t WHERE t.cdgimnasio = d.crd_cdgimnasio
                                   AND CAST(CAST(t.cliDA_identifi AS BIGINT) AS VARCHAR(20)) = d.crd_strIdentificacion) THEN 'Tarjeta'
                    WHEN EXISTS (SELECT 1 FROM dbo.AccountDebitAccount a WHERE a.cdgimnasio = d.crd_cdgimnasio AND a.ClientID = d.crd_strIdentificacion)
                    THEN 'Débito a cuenta' ELSE '' END AS [Método de pago],
               CASE WHEN ISNULL(d.crd_activa, 0) = 1 THEN 'Activo' ELSE 'Inactivo' END AS Estado,
               ISNULL(d.crd_Reintentos, 0) AS Reintentos, d.crd_FechaUltimoReintento AS [Ultimo Reintento], d.crd_FechaSiguientePago AS [Siguiente pago],
               d.crd_intSucursal AS branchId, s.suc_strNombre AS branchName,
               (SELECT COUNT(*) FROM dbo.gim_MvtoDebAutom m WHERE m.cdgimnasio = d.crd_cdgimnasio AND m.mvtoDA_identifi = d.crd_strIdentificacion
                  AND ISNULL(m.mvtoDA_aprobado, 0) = 1) AS COBROS,
               d.crd_activa
        FROM dbo.PEL_CobroRecuDebito d
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = d.crd_cdgimnasio AND c.cli_identifi = d.crd_strIdentificacion
        LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = d.crd_cdgimnasio AND p.pla_codigo = d.crd_intPlan
        LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = d.crd_cdgimnasio AND s.suc_intpkIdentificacion = d.crd_intSucursal
        WHERE d.crd_cdgimnasio = @gymId
          AND (ISNULL(@branchId, 0) = 0 OR d.crd_intSucursal = @branchId)
          AND (ISNULL(@strNit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @strNit)
          AND (ISNULL(@clientId, '') = '' OR d.crd_strIdentificacion = @clientId)
          AND (@ki IS NULL OR (ISNULL(d.crd_activa, 0) = 0 AND CAST(d.crd_FechaUltimoReintento AS DATE) >= CAST(@ki AS DATE)))
          AND (@kf IS NULL OR (ISNULL(d.crd_activa, 0) = 0 AND CAST(d.crd_FechaUltimoReintento AS DATE) <= CAST(@kf AS DATE)))) v
    WHERE (@ci IS NULL OR CAST(v.[Fecha de inscripción] AS DATE) >= CAST(@ci AS DATE))
      AND (@cf IS NULL OR CAST(v.[Fecha de inscripción] AS DATE) <= CAST(@cf AS DATE))
      AND (ISNULL(@Estado, '') IN ('', '0') OR v.Estado = @Estado)
      AND (ISNULL(@MedioDePago, '') IN ('', '0') OR v.[Método de pago] = @MedioDePago)
    ORDER BY v.[Nombres y Apellidos];
END
GO
