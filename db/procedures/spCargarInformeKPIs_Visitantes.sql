-- dbo.spCargarInformeKPIs_Visitantes: the visitors of the KPI report's capture part (InformeBll.cargarInformeKPIs_Visitantes;
-- caller: Informes/InformesKPIs/InformesKPIsModulo, CargarInformeKPIsCaptacionFidelizacion). Visitors: the people of
-- the gym's visits (Visit, VisitorId) of the branch (@intsucursal 0: all). Two result sets:
--   0: CantidadGeneral_visitantes: the visitors of the month @mes/@anio;
--   1: the six months up to it: ANIO, MES, MesesXanio (MM/yyyy), Cantidad_visitantesPorMesAnio.
CREATE PROCEDURE dbo.spCargarInformeKPIs_Visitantes
    @cdgimnasio INT,
    @anio VARCHAR(4),
    @mes VARCHAR(2),
    @intsucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @m0 DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1);
    DECLARE @d DATETIME = DATEADD(month, -5, @m0);
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @m0
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END

    SELECT (SELECT COUNT(DISTINCT V.VisitorId) FROM dbo.Visit V
             WHERE V.cdgimnasio = @cdgimnasio AND (ISNULL(@intsucursal, 0) = 0 OR V.Branch = @intsucursal)
               AND V.DateVisit >= @m0 AND V.DateVisit < DATEADD(month, 1, @m0)) AS CantidadGeneral_visitantes;

    SELECT YEAR(M.ini) AS ANIO, MONTH(M.ini) AS MES,
           RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesesXanio,
           (SELECT COUNT(DISTINCT V.VisitorId) FROM dbo.Visit V
             WHERE V.cdgimnasio = @cdgimnasio AND (ISNULL(@intsucursal, 0) = 0 OR V.Branch = @intsucursal)
               AND V.DateVisit >= M.ini AND V.DateVisit < DATEADD(month, 1, M.ini)) AS Cantidad_visitantesPorMesAnio
    FROM #meses M
    ORDER BY M.ini;

    DROP TABLE #meses;
END
GO
