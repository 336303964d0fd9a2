-- dbo.spCargarInformeKPIs_AfiliadosPorplanes_Lupa: the drill-down of the members by plan of the KPI report
-- (InformeBll.cargarInformeKPIs_afiliadosPorPlanes_Lupa; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarAfiliadosPorPlanes_Lupa). Members: clients with a plan not voided (gim_planes_usuario) of the branch (@intsucursal 0: all) whose period touches the month, counted under that plan (gim_planes.pla_descripc). Over
-- the month @mes/@anio or each month from it to @mesHasta/@anioHasta (the drill-down's period):
--   0: one row a plan: Contador_General (its members in the period), Descripcion_General;
--   1: one row a month and plan: Contador_Detallado, Descripcion_Detallado, Mes, Anio, MesAnio (MM/yyyy),
--      MESES_split (MM_yyyy), Plan_split (the plan's code).
CREATE PROCEDURE dbo.spCargarInformeKPIs_AfiliadosPorplanes_Lupa
    @cdgimnasio INT,
    @strNit VARCHAR(50) = NULL,
    @intsucursal INT = 0,
    @mes VARCHAR(2),
    @anio VARCHAR(4),
    @mesHasta VARCHAR(2) = NULL,
    @anioHasta VARCHAR(4) = NULL
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @d DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1);
    DECLARE @h DATETIME = CASE WHEN ISNULL(@mesHasta, '') = '' OR ISNULL(@anioHasta, '') = '' THEN DATEFROMPARTS(CAST(@anio AS INT), CAST(@mes AS INT), 1) ELSE DATEFROMPARTS(CAST(@anioHasta AS INT), CAST(@mesHasta AS INT), 1) END;
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @h
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END
    SELECT DISTINCT M.ini, P.plusu_identifi_cliente AS cliente, ISNULL(P.plusu_codigo_plan, 0) AS plan_, ISNULL(PL.pla_descripc, 'SIN PLAN') AS nombre
    INTO #a
    FROM #meses M
    INNER JOIN dbo.gim_planes_usuario P ON P.plusu_fecha_inicio < DATEADD(month, 1, M.ini) AND P.plusu_fecha_vcto >= M.ini
    LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = P.cdgimnasio AND PL.pla_codigo = P.plusu_codigo_plan
    WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0 AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal);

    SELECT COUNT(DISTINCT cliente) AS Contador_General, nombre AS Descripcion_General
    FROM #a
    GROUP BY plan_, nombre
    ORDER BY nombre;

    SELECT COUNT(*) AS Contador_Detallado, nombre AS Descripcion_Detallado, MONTH(ini) AS Mes, YEAR(ini) AS Anio,
           RIGHT('0' + CAST(MONTH(ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(ini) AS VARCHAR(4)) AS MesAnio, RIGHT('0' + CAST(MONTH(ini) AS VARCHAR(2)), 2) + '_' + CAST(YEAR(ini) AS VARCHAR(4)) AS MESES_split, CAST(plan_ AS VARCHAR(10)) AS Plan_split
    FROM #a
    GROUP BY ini, plan_, nombre
    ORDER BY ini, nombre;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
