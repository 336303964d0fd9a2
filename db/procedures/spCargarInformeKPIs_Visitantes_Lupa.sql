-- dbo.spCargarInformeKPIs_Visitantes_Lupa: the drill-down of the visitors of the KPI report
-- (InformeBll.cargarInformeKPIs_AfiliadosVisitantes_Lupa; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarAfiliadosPorEdadVisitantes). Visitors: the people of the gym's visits (Visit, VisitorId) of the branch
-- (@intsucursal 0: all), from @mesAtras/@anioAtras to @mesActual/@anioActual:
--   0: CantidadGeneral_visitantes: the visitors of the period;
--   1: one row a month: ANIO, MES, MesesXanio (MM/yyyy), Cantidad_visitantesPorMesAnio.
CREATE PROCEDURE dbo.spCargarInformeKPIs_Visitantes_Lupa
    @cdgimnasio INT,
    @intsucursal INT = 0,
    @anioActual VARCHAR(4),
    @mesActual VARCHAR(2),
    @anioAtras VARCHAR(4),
    @mesAtras VARCHAR(2)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @d DATETIME = DATEFROMPARTS(CAST(@anioAtras AS INT), CAST(@mesAtras AS INT), 1);
    DECLARE @h DATETIME = DATEFROMPARTS(CAST(@anioActual AS INT), CAST(@mesActual AS INT), 1);
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @h
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END

    SELECT (SELECT COUNT(DISTINCT V.VisitorId) FROM dbo.Visit V WHERE V.cdgimnasio = @cdgimnasio AND (ISNULL(@intsucursal, 0) = 0 OR V.Branch = @intsucursal)
               AND V.DateVisit >= (SELECT MIN(ini) FROM #meses) AND V.DateVisit < DATEADD(month, 1, @h)) AS CantidadGeneral_visitantes;

    SELECT YEAR(M.ini) AS ANIO, MONTH(M.ini) AS MES, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesesXanio,
           (SELECT COUNT(DISTINCT V.VisitorId) FROM dbo.Visit V WHERE V.cdgimnasio = @cdgimnasio AND (ISNULL(@intsucursal, 0) = 0 OR V.Branch = @intsucursal)
               AND V.DateVisit >= M.ini AND V.DateVisit < DATEADD(month, 1, M.ini)) AS Cantidad_visitantesPorMesAnio
    FROM #meses M
    ORDER BY M.ini;

    DROP TABLE #meses;
END
GO
