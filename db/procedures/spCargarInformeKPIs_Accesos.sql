-- dbo.spCargarInformeKPIs_Accesos: the members' entries of the KPI report (InformeBll.cargarInformeKPIs_Accesos; caller:
-- Informes/InformesKPIs/InformesKPIsModulo, CargarInformeKPIs). Members: clients with a plan not voided
-- (gim_planes_usuario) of the branch (@intsucursal 0: all) whose period touches the month; their entries: the rows of
-- gim_entradas_usuarios of the month. Five result sets:
--   0: the month @mes/@anio: 4_a_7_accesos, +_13_accesos (members with 4 to 7, with 13 or more entries);
--   1: the six months up to it, members with 1 to 3 entries: Cantidad, Anio, Mes, MesAnio (MM/yyyy), Tipo;
--   2: the month: TotalSinAccesos (members without entries);
--   3: the six months, members with 4 to 7 entries: 4_a_7_accesos_Barritas, ANIO, MES, MesAnio, Tipo;
--   4: the six months, members with 13 or more: +_13_accesos_Barritas, ANIO, MES, MesAnio, Tipo.
CREATE PROCEDURE dbo.spCargarInformeKPIs_Accesos
    @cdgimnasio INT,
    @intsucursal INT = 0,
    @anio VARCHAR(4),
    @mes VARCHAR(2)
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

    SELECT A.ini, A.cliente,
           (SELECT COUNT(*) FROM dbo.gim_entradas_usuarios E
             WHERE E.cdgimnasio = @cdgimnasio AND E.enusu_identifi = A.cliente
               AND E.enusu_fecha_entrada >= A.ini AND E.enusu_fecha_entrada < DATEADD(month, 1, A.ini)) AS entradas
    INTO #a
    FROM (SELECT DISTINCT M.ini, P.plusu_identifi_cliente AS cliente
            FROM #meses M
           INNER JOIN dbo.gim_planes_usuario P ON P.plusu_fecha_inicio < DATEADD(month, 1, M.ini) AND P.plusu_fecha_vcto >= M.ini
           WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0
             AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal)) A;

    SELECT COUNT(CASE WHEN entradas BETWEEN 4 AND 7 THEN 1 END) AS [4_a_7_accesos],
           COUNT(CASE WHEN entradas >= 13 THEN 1 END) AS [+_13_accesos]
    FROM #a WHERE ini = @m0;

    SELECT COUNT(CASE WHEN A.entradas BETWEEN 1 AND 3 THEN 1 END) AS Cantidad, YEAR(M.ini) AS Anio, MONTH(M.ini) AS Mes,
           RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '1_a_3_accesos' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(*) AS TotalSinAccesos FROM #a WHERE ini = @m0 AND entradas = 0;

    SELECT COUNT(CASE WHEN A.entradas BETWEEN 4 AND 7 THEN 1 END) AS [4_a_7_accesos_Barritas], YEAR(M.ini) AS ANIO, MONTH(M.ini) AS MES,
           RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '4_a_7_accesos' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(CASE WHEN A.entradas >= 13 THEN 1 END) AS [+_13_accesos_Barritas], YEAR(M.ini) AS ANIO, MONTH(M.ini) AS MES,
           RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '+_13_accesos' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
