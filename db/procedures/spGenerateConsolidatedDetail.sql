-- dbo.spGenerateConsolidatedDetail: the consolidated sales report of a branch (Informes/Consolidated/SalesConsolidated),
-- as JSON text in the first column of one row: a list of {"idConcept", "type", "quantity", "value"}, one item for each
-- concept of SalesConsolidatedConcepts. Each concept's figure is the matching action of sp_InformeVentasConsolidado
-- (its variable number, as Informes/ConsolidadoVentas numbers them): quantity the rows it answers, value the sum of
-- their valor. Branch @cdsucursal (0: all), company @nit ('0' or '': all), range @FechaDesde to @FechaHasta (whole
-- days); @IncludeRenewedClients as sp_InformeVentasConsolidado takes it. Caller: SalesConsolidatedBll.salesConsolidatedJSON.
CREATE PROCEDURE dbo.spGenerateConsolidatedDetail
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @nit VARCHAR(50) = '0',
    @IncludeRenewedClients BIT = 1
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @desde DATETIME = CAST(CAST(@FechaDesde AS DATE) AS DATETIME);
    DECLARE @hasta DATETIME = DATEADD(SECOND, -1, DATEADD(DAY, 1, CAST(CAST(@FechaHasta AS DATE) AS DATETIME)));
    DECLARE @id INT, @accion NVARCHAR(100), @cantidad INT, @valor FLOAT;

    CREATE TABLE #r (idConcept INT, quantity INT, value FLOAT);
    CREATE TABLE #cli (identificacion VARCHAR(15), nombre VARCHAR(200), telefono VARCHAR(100), celular VARCHAR(100), correo VARCHAR(200),
                       sucursal VARCHAR(200), cli_direccio VARCHAR(200), fechaVcto VARCHAR(10), codPlan INT, planName VARCHAR(100),
                       tipoPago VARCHAR(50), valorPlan FLOAT, multa FLOAT, saldoIns FLOAT, saldoAdmin FLOAT, valor FLOAT);
    CREATE TABLE #ing (factura INT, valor FLOAT);

    SET @id = (SELECT MIN(idConcept) FROM dbo.SalesConsolidatedConcepts);
    WHILE @id IS NOT NULL
    BEGIN
        SET @accion = CASE @id
            WHEN 6 THEN N'UnidadesNuevas' WHEN 7 THEN N'UnidadesRenovadas' WHEN 8 THEN N'TotalAfiliados' WHEN 9 THEN N'TotalAfiliadosMora'
            WHEN 10 THEN N'IngresosMembresias' WHEN 11 THEN N'CuotasMensuales' WHEN 12 THEN N'CuotasNoMensuales'
            WHEN 13 THEN N'TotalAfiliadosMensualidades' WHEN 14 THEN N'TotalAfiliadosNoMensualidades'
            WHEN 15 THEN N'AfiliadosConPlanPorIniciarPosteriormente' WHEN 16 THEN N'AfiliadosBajaMora' WHEN 17 THEN N'AfiliadosBajaCancelacion'
            WHEN 18 THEN N'AfiliadosVigentesSolicitudCancelación' WHEN 19 THEN N'AfiliadosMoraSolicitudCancelación'
            WHEN 20 THEN N'EntrenamientosPersonalizados' WHEN 21 THEN N'OtrosCobrosAdicionales' WHEN 22 THEN N'UnidadesRenovadasContinuas'
            WHEN 23 THEN N'UnidadesRenovadasReingreso' WHEN 24 THEN N'UnidadesPlanesNoMensualesVencidos' WHEN 25 THEN N'TotalAfiliadosMoraMesAnterior'
            ELSE N'' END;
        SET @cantidad = 0;
        SET @valor = 0;
        IF @id IN (10, 11, 12, 20, 21)
        BEGIN
            DELETE FROM #ing;
            INSERT INTO #ing EXEC dbo.sp_InformeVentasConsolidado @cdgimnasio = @cdgimnasio, @cdsucursal = @cdsucursal, @FechaDesde = @desde,
                @FechaHasta = @hasta, @Accion = @accion, @formaPago = 0, @planId = 0, @nit = @nit, @IncludeRenewedClients = @IncludeRenewedClients;
            SET @cantidad = (SELECT COUNT(*) FROM #ing);
            SET @valor = (SELECT ISNULL(SUM(valor), 0) FROM #ing);
        END
        ELSE IF @accion <> N''
        BEGIN
            DELETE FROM #cli;
            INSERT INTO #cli EXEC dbo.sp_InformeVentasConsolidado @cdgimnasio = @cdgimnasio, @cdsucursal = @cdsucursal, @FechaDesde = @desde,
                @FechaHasta = @hasta, @Accion = @accion, @formaPago = 0, @planId = 0, @nit = @nit, @IncludeRenewedClients = @IncludeRenewedClients;
            SET @cantidad = (SELECT COUNT(*) FROM #cli);
            SET @valor = (SELECT ISNULL(SUM(valor), 0) FROM #cli);
        END
        INSERT INTO #r (idConcept, quantity, value) VALUES (@id, @cantidad, @valor);
        SET @id = (SELECT MIN(idConcept) FROM dbo.SalesConsolidatedConcepts WHERE idConcept > @id);
    END

    SELECT '[' + ISNULL(STRING_AGG('{"idConcept":' + CAST(r.idConcept AS VARCHAR(10)) + ',"type":"' + REPLACE(ISNULL(c.[type], ''), '"', '\"')
                 + '","quantity":' + CAST(r.quantity AS VARCHAR(10)) + ',"value":' + CAST(CAST(r.value AS DECIMAL(18, 2)) AS VARCHAR(30)) + '}', ','), '') + ']' AS Detalle
    FROM #r r
    INNER JOIN dbo.SalesConsolidatedConcepts c ON c.idConcept = r.idConcept;
END
GO
