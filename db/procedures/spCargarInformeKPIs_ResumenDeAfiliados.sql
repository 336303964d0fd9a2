-- dbo.spCargarInformeKPIs_ResumenDeAfiliados: the members' summary of the KPI report (InformeBll.cargarInformeKPIs_ResumenAfiliados;
-- caller: Informes/InformesKPIs/InformesKPIsModulo, CargarInformeKPIs, with the period's @mes and @anio). A member is
-- a client with an invoice not voided (gim_planes_usuario) of the branch (@intsucursal 0: all); active in a month
-- when a plan's period touches it; signed up (alta) in the month of the first purchase; gone (baja) in the month
-- the last plan ended, once it has ended. Four result sets, for the month, the one before, the one before that and
-- the same month a year before:
--   0: ClientesActivosMesActual, ClientesActivosMespasado, ClientesActivosMespasadoPasado,
--      ClientesActivosMesActualAnioAnt, FechaMesActual, FechaMesPasado, FechaAnioAnt (MM/yyyy);
--   1: TendenciaMesActualAlta / Baja, TendenciaMesPasadoAlta / Baja: sign-ups and drop-outs of the month as a % of
--      the members active the month before;
--   2: AltasActual, AltasMesAnterior, AltasMesAnteriorAnterior, AltasMesActualAnioAnt;
--   3: BajasActual, BajasMesPasado, BajasMesPasadoPasado, BajasMesActualAnioAnt.
-- @strNit (the company chosen on the page) does not narrow the gym's rows.
CREATE PROCEDURE dbo.spCargarInformeKPIs_ResumenDeAfiliados
    @cdgimnasio INT,
    @strNit VARCHAR(50) = NULL,
    @intsucursal INT = 0,
    @anio VARCHAR(4),
    @mes VARCHAR(2)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @m0 DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1);
    DECLARE @m1 DATETIME = DATEADD(month, -1, @m0), @m2 DATETIME = DATEADD(month, -2, @m0),
            @a1 DATETIME = DATEADD(year, -1, @m0);

    SELECT P.plusu_identifi_cliente AS cliente, P.plusu_fecha_compra AS compra, P.plusu_fecha_inicio AS inicio, P.plusu_fecha_vcto AS vcto
    INTO #f
    FROM dbo.gim_planes_usuario P
    WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0 AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal);

    SELECT cliente, MIN(compra) AS primera, MAX(vcto) AS ultima INTO #c FROM #f GROUP BY cliente;

    SELECT (SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < DATEADD(month, 1, @m0) AND vcto >= @m0) AS ClientesActivosMesActual,
           (SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < DATEADD(month, 1, @m1) AND vcto >= @m1) AS ClientesActivosMespasado,
           (SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < DATEADD(month, 1, @m2) AND vcto >= @m2) AS ClientesActivosMespasadoPasado,
           (SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < DATEADD(month, 1, @a1) AND vcto >= @a1) AS ClientesActivosMesActualAnioAnt,
           RIGHT('0' + CAST(MONTH(@m0) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(@m0) AS VARCHAR(4)) AS FechaMesActual,
           RIGHT('0' + CAST(MONTH(@m1) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(@m1) AS VARCHAR(4)) AS FechaMesPasado,
           RIGHT('0' + CAST(MONTH(@a1) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(@a1) AS VARCHAR(4)) AS FechaAnioAnt;

    SELECT ISNULL(100 * (SELECT COUNT(*) FROM #c WHERE primera >= @m0 AND primera < DATEADD(month, 1, @m0))
                  / NULLIF((SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < @m0 AND vcto >= @m1), 0), 0) AS TendenciaMesActualAlta,
           ISNULL(100 * (SELECT COUNT(*) FROM #c WHERE ultima >= @m0 AND ultima < DATEADD(month, 1, @m0) AND ultima < GETDATE())
                  / NULLIF((SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < @m0 AND vcto >= @m1), 0), 0) AS TendenciaMesActualBaja,
           ISNULL(100 * (SELECT COUNT(*) FROM #c WHERE primera >= @m1 AND primera < @m0)
                  / NULLIF((SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < @m1 AND vcto >= @m2), 0), 0) AS TendenciaMesPasadoAlta,
           ISNULL(100 * (SELECT COUNT(*) FROM #c WHERE ultima >= @m1 AND ultima < @m0 AND ultima < GETDATE())
                  / NULLIF((SELECT COUNT(DISTINCT cliente) FROM #f WHERE inicio < @m1 AND vcto >= @m2), 0), 0) AS TendenciaMesPasadoBaja;

    SELECT (SELECT COUNT(*) FROM #c WHERE primera >= @m0 AND primera < DATEADD(month, 1, @m0)) AS AltasActual,
           (SELECT COUNT(*) FROM #c WHERE primera >= @m1 AND primera < @m0) AS AltasMesAnterior,
           (SELECT COUNT(*) FROM #c WHERE primera >= @m2 AND primera < @m1) AS AltasMesAnteriorAnterior,
           (SELECT COUNT(*) FROM #c WHERE primera >= @a1 AND primera < DATEADD(month, 1, @a1)) AS AltasMesActualAnioAnt;

    SELECT (SELECT COUNT(*) FROM #c WHERE ultima >= @m0 AND ultima < DATEADD(month, 1, @m0) AND ultima < GETDATE()) AS BajasActual,
           (SELECT COUNT(*) FROM #c WHERE ultima >= @m1 AND ultima < @m0 AND ultima < GETDATE()) AS BajasMesPasado,
           (SELECT COUNT(*) FROM #c WHERE ultima >= @m2 AND ultima < @m1 AND ultima < GETDATE()) AS BajasMesPasadoPasado,
           (SELECT COUNT(*) FROM #c WHERE ultima >= @a1 AND ultima < DATEADD(month, 1, @a1) AND ultima < GETDATE()) AS BajasMesActualAnioAnt;

    DROP TABLE #c;
    DROP TABLE #f;
END
GO
