-- dbo.spCargarInformeKPIs_AfiliadosEnRiesgo_Lupa: the drill-down of the members at risk of the KPI report
-- (InformeBll.cargarInformeKPIs_AfiliadosEnRiesgo_Lupa; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarAfiliadosEnRiesgo_Lupa). Members: clients with a plan not voided (gim_planes_usuario) of the branch
-- (@intsucursal 0: all) whose period touches the month; at risk: members without any entry (gim_entradas_usuarios)
-- in the month. From @mesDesde/@anioDesde to @MesActual/@anio:
--   0: one row a month: Cantidad (the members' average entries), MesAnio (MM/yyyy);
--   1: CantidadGeneral: the members at risk of the last month;
--   2: those members: identificacion, Nombre, Celular, Email (gim_clientes), TipoDePlan and NombrePlan (the plan's
--      description, gim_planes), NumeroPlan (the plan's invoice number),
--      FechaVencimiento (its end).
CREATE PROCEDURE dbo.spCargarInformeKPIs_AfiliadosEnRiesgo_Lupa
    @cdgimnasio INT,
    @intsucursal INT = 0,
    @anio VARCHAR(4),
    @MesActual VARCHAR(2),
    @anioDesde VARCHAR(4),
    @mesDesde VARCHAR(2)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @d DATETIME = DATEFROMPARTS(CAST(@anioDesde AS INT), CAST(@mesDesde AS INT), 1);
    DECLARE @h DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@MesActual AS INT), 1);
    CREATE TABLE #meses (ini DATETIME);
    WHILE @d <= @h
    BEGIN
        INSERT INTO #meses (ini) VALUES (@d);
        SET @d = DATEADD(month, 1, @d);
    END

    SELECT A.ini, A.cliente, A.plan_, A.factura, A.vcto,
           (SELECT COUNT(*) FROM dbo.gim_entradas_usuarios E
             WHERE E.cdgimnasio = @cdgimnasio AND E.enusu_identifi = A.cliente
               AND E.enusu_fecha_entrada >= A.ini AND E.enusu_fecha_entrada < DATEADD(month, 1, A.ini)) AS entradas
    INTO #a
    FROM (SELECT M.ini, P.plusu_identifi_cliente AS cliente, MAX(P.plusu_codigo_plan) AS plan_, MAX(P.plusu_numero_fact) AS factura, MAX(P.plusu_fecha_vcto) AS vcto
            FROM #meses M
           INNER JOIN dbo.gim_planes_usuario P ON P.plusu_fecha_inicio < DATEADD(month, 1, M.ini) AND P.plusu_fecha_vcto >= M.ini
           WHERE P.cdgimnasio = @cdgimnasio AND ISNULL(P.plusu_est_anulada, 0) = 0
             AND (ISNULL(@intsucursal, 0) = 0 OR P.plusu_sucursal = @intsucursal)
           GROUP BY M.ini, P.plusu_identifi_cliente) A;

    SELECT CAST(ISNULL(AVG(CAST(A.entradas AS DECIMAL(10, 2))), 0) AS DECIMAL(10, 2)) AS Cantidad, RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(*) AS CantidadGeneral FROM #a WHERE ini = @h AND entradas = 0;

    SELECT A.cliente AS identificacion,
           LTRIM(RTRIM(ISNULL(C.cli_nombres, '') + ' ' + ISNULL(C.cli_primer_apellido, '') + ' ' + ISNULL(C.cli_segundo_apellido, ''))) AS Nombre,
           ISNULL(C.cli_celular, '') AS Celular, ISNULL(C.cli_mail, '') AS Email,
           ISNULL(PL.pla_descripc, '') AS TipoDePlan, A.factura AS NumeroPlan, ISNULL(PL.pla_descripc, '') AS NombrePlan,
           A.vcto AS FechaVencimiento
    FROM #a A
    LEFT JOIN dbo.gim_clientes C ON C.cdgimnasio = @cdgimnasio AND C.cli_identifi = A.cliente
    LEFT JOIN dbo.gim_planes PL ON PL.cdgimnasio = @cdgimnasio AND PL.pla_codigo = A.plan_
    WHERE A.ini = @h AND A.entradas = 0
    ORDER BY A.cliente;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
