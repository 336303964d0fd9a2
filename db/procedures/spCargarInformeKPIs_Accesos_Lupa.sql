-- dbo.spCargarInformeKPIs_Accesos_Lupa: the drill-down of the members' entries of the KPI report
-- (InformeBll.cargarInformeKPIs_Accesos_Lupa; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarAfiliadosPorAccesos_Lupa). Members: clients with a plan not voided (gim_planes_usuario) of the branch
-- (@intsucursal 0: all) whose period touches the month; their entries: the rows of gim_entradas_usuarios of the
-- month. From @mesDesde/@anioDesde to @mesHasta/@anioHasta:
--   0: the last month's members by entries: 0_accesos, 1_a_3_accesos, 4_a_7_accesos, 8_a_12_accesos, +_13_accesos;
--   1-5: one row a month (Anio, Mes, MesAnio MM/yyyy, Tipo) with the members of each band: Cantidad_Cero_Accesos,
--      1_a_3_accesos_Barritas, 4_a_7_accesos_Barritas, 8_a_12_accesos_Barritas, +_13_accesos_Barritas.
CREATE PROCEDURE dbo.spCargarInformeKPIs_Accesos_Lupa
    @cdgimnasio INT,
    @intsucursal INT = 0,
    @anioHasta VARCHAR(4),
    @mesHasta VARCHAR(2),
    @anioDesde VARCHAR(4),
    @mesDesde VARCHAR(2)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @d DATETIME = DATEFROMPARTS(CAST(@anioDesde AS INT), CAST(@mesDesde AS INT), 1);
    DECLARE @h DATETIME = DATEFROMPARTS(CAST(@anioHasta AS INT), CAST(@mesHasta AS INT), 1);
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @h
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END

    SELECT A.ini, A.cliente, A.plan_, A.factura,
           (SELECT COUNT(*) FROM dbo.gim_entradas_usuarios E
             WHERE E.cdgimnasio = @cdgimnasio AND E.enusu_identifi = A.cliente
               AND E.enusu_fecha_entrada >= A.ini AND E.enusu_fecha_entrada < DATEADD(month, 1, A.ini)) AS entradas
    INTO #a
    FROM (SELECT M.ini, P.plusu_identifi_cliente AS cliente, MAX(P.plusu_codigo_plan) AS plan_, MAX(P.plusu_numero_fact) AS factura
            FROM #meses M
           INNER JOIN dbo.gim_planes_usuario P ON P.plusu_fecha_inicio < DATEADD(month, 1, M.ini) AND P.plusu_fecha_vcto >= M.ini
           WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0
             AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal)
           GROUP BY M.ini, P.plusu_identifi_cliente) A;

    SELECT COUNT(CASE WHEN entradas = 0 THEN 1 END) AS [0_accesos], COUNT(CASE WHEN entradas BETWEEN 1 AND 3 THEN 1 END) AS [1_a_3_accesos],
           COUNT(CASE WHEN entradas BETWEEN 4 AND 7 THEN 1 END) AS [4_a_7_accesos], COUNT(CASE WHEN entradas BETWEEN 8 AND 12 THEN 1 END) AS [8_a_12_accesos],
           COUNT(CASE WHEN entradas >= 13 THEN 1 END) AS [+_13_accesos]
    FROM #a WHERE ini = @h;

    SELECT COUNT(CASE WHEN A.entradas = 0 THEN 1 END) AS [Cantidad_Cero_Accesos], YEAR(M.ini) AS Anio, MONTH(M.ini) AS Mes, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, 'Cantidad_Cero_Accesos' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(CASE WHEN A.entradas BETWEEN 1 AND 3 THEN 1 END) AS [1_a_3_accesos_Barritas], YEAR(M.ini) AS Anio, MONTH(M.ini) AS Mes, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '1_a_3_accesos_Barritas' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(CASE WHEN A.entradas BETWEEN 4 AND 7 THEN 1 END) AS [4_a_7_accesos_Barritas], YEAR(M.ini) AS Anio, MONTH(M.ini) AS Mes, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '4_a_7_accesos_Barritas' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(CASE WHEN A.entradas BETWEEN 8 AND 12 THEN 1 END) AS [8_a_12_accesos_Barritas], YEAR(M.ini) AS Anio, MONTH(M.ini) AS Mes, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '8_a_12_accesos_Barritas' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(CASE WHEN A.entradas >= 13 THEN 1 END) AS [+_13_accesos_Barritas], YEAR(M.ini) AS Anio, MONTH(M.ini) AS Mes, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio, '+_13_accesos_Barritas' AS Tipo
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
