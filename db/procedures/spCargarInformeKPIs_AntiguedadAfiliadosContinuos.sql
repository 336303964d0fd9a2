-- dbo.spCargarInformeKPIs_AntiguedadAfiliadosContinuos: the members' seniority of the KPI report
-- (InformeBll.cargarInformeKPIs_AntiguedadAfiliadosContinuos; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarInformeKPIs). One row a month, the month @mes/@anio or each month from it to @mesHasta/@anioHasta: ANIO, MES
-- and the members active in the month (a plan not voided, gim_planes_usuario, whose period touches it) by the
-- months since their first purchase: 0_3MESES, 3_6MESES, 6_12MESES, 12_24MESES, Mas_24MESES; SUM0_3MESES.. the
-- totals of the rows. Every branch (the caller sends none); @strNit does not narrow the gym's rows.
CREATE PROCEDURE dbo.spCargarInformeKPIs_AntiguedadAfiliadosContinuos
    @cdgimnasio INT,
    @strNit VARCHAR(50) = NULL,
    @mes VARCHAR(2),
    @anio VARCHAR(4),
    @mesHasta VARCHAR(2) = NULL,
    @anioHasta VARCHAR(4) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @d DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1);
    DECLARE @h DATETIME = CASE WHEN ISNULL(@mesHasta, '') = '' OR ISNULL(@anioHasta, '') = '' THEN @d
                               ELSE DATEFROMPARTS(CAST(@anioHasta AS INT), CAST(@mesHasta AS INT), 1) END;
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @h
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END

    SELECT P.plusu_identifi_cliente AS cliente, P.plusu_fecha_compra AS compra, P.plusu_fecha_inicio AS inicio, P.plusu_fecha_vcto AS vcto
    INTO #f
    FROM dbo.gim_planes_usuario P
    WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0;

    SELECT M.ini, A.cliente, DATEDIFF(month, (SELECT MIN(compra) FROM #f F WHERE F.cliente = A.cliente), M.ini) AS meses
    INTO #act
    FROM #meses M
    INNER JOIN (SELECT DISTINCT F.cliente, X.ini FROM #f F INNER JOIN #meses X ON F.inicio < DATEADD(month, 1, X.ini) AND F.vcto >= X.ini) A ON A.ini = M.ini;

    SELECT YEAR(M.ini) AS ANIO, MONTH(M.ini) AS MES,
           COUNT(CASE WHEN A.meses < 3 THEN 1 END) AS [0_3MESES],
           COUNT(CASE WHEN A.meses >= 3 AND A.meses < 6 THEN 1 END) AS [3_6MESES],
           COUNT(CASE WHEN A.meses >= 6 AND A.meses < 12 THEN 1 END) AS [6_12MESES],
           COUNT(CASE WHEN A.meses >= 12 AND A.meses < 24 THEN 1 END) AS [12_24MESES],
           COUNT(CASE WHEN A.meses >= 24 THEN 1 END) AS [Mas_24MESES],
           (SELECT COUNT(*) FROM #act WHERE meses < 3) AS SUM0_3MESES,
           (SELECT COUNT(*) FROM #act WHERE meses >= 3 AND meses < 6) AS SUM3_6MESES,
           (SELECT COUNT(*) FROM #act WHERE meses >= 6 AND meses < 12) AS SUM6_12MESES,
           (SELECT COUNT(*) FROM #act WHERE meses >= 12 AND meses < 24) AS SUM12_24MESES,
           (SELECT COUNT(*) FROM #act WHERE meses >= 24) AS SUMMas_24MESES
    FROM #meses M
    LEFT JOIN #act A ON A.ini = M.ini
    GROUP BY M.ini
    ORDER BY M.ini;

    DROP TABLE #act;
    DROP TABLE #f;
    DROP TABLE #meses;
END
GO
