-- dbo.spCargarInformeKPIs_AfiliadosEdades_Lupa: the drill-down of the members by age of the KPI report
-- (InformeBll.cargarInformeKPIs_AfiliadosEdades_Lupa; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarAfiliadosPorEdadLupa). Members: clients with a plan not voided (gim_planes_usuario) of the branch (@intsucursal 0: all) whose period touches the month; age at the month's start (gim_clientes.cli_fecha_nacimien). Over
-- the month @mes/@anio or each month from it to @mesHasta/@anioHasta (the drill-down's period):
--   0: the members of the period by age group: menores_18, entre_18_30, entre_31_60, mayores_60;
--   1: one row a month and age group: Cantidad, Descripcion, Tipo, Mes, Anio, MesAnio (MM/yyyy), MESES_split (MM_yyyy).
CREATE PROCEDURE dbo.spCargarInformeKPIs_AfiliadosEdades_Lupa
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
    SELECT DISTINCT M.ini, P.plusu_identifi_cliente AS cliente,
           CASE WHEN DATEDIFF(year, C.cli_fecha_nacimien, M.ini) < 18 THEN 'menores_18'
                WHEN DATEDIFF(year, C.cli_fecha_nacimien, M.ini) <= 30 THEN 'entre_18_30'
                WHEN DATEDIFF(year, C.cli_fecha_nacimien, M.ini) <= 60 THEN 'entre_31_60'
                ELSE 'mayores_60' END AS grupo
    INTO #a
    FROM #meses M
    INNER JOIN dbo.gim_planes_usuario P ON P.plusu_fecha_inicio < DATEADD(month, 1, M.ini) AND P.plusu_fecha_vcto >= M.ini
    INNER JOIN dbo.gim_clientes C ON C.cdgimnasio = P.cdgimnasio AND C.cli_identifi = P.plusu_identifi_cliente
    WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0 AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal)
      AND C.cli_fecha_nacimien IS NOT NULL;

    SELECT COUNT(DISTINCT CASE WHEN grupo = 'menores_18' THEN cliente END) AS menores_18,
           COUNT(DISTINCT CASE WHEN grupo = 'entre_18_30' THEN cliente END) AS entre_18_30,
           COUNT(DISTINCT CASE WHEN grupo = 'entre_31_60' THEN cliente END) AS entre_31_60,
           COUNT(DISTINCT CASE WHEN grupo = 'mayores_60' THEN cliente END) AS mayores_60
    FROM #a;

    SELECT COUNT(*) AS Cantidad,
           CASE grupo WHEN 'menores_18' THEN 'Menores de 18' WHEN 'entre_18_30' THEN 'Entre 18 y 30'
                      WHEN 'entre_31_60' THEN 'Entre 31 y 60' ELSE 'Mayores de 60' END AS Descripcion,
           grupo AS Tipo, MONTH(ini) AS Mes, YEAR(ini) AS Anio, RIGHT('0' + CAST(MONTH(ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(ini) AS VARCHAR(4)) AS MesAnio, RIGHT('0' + CAST(MONTH(ini) AS VARCHAR(2)), 2) + '_' + CAST(YEAR(ini) AS VARCHAR(4)) AS MESES_split
    FROM #a
    GROUP BY ini, grupo
    ORDER BY ini, grupo;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
