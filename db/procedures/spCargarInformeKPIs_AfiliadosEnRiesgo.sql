-- dbo.spCargarInformeKPIs_AfiliadosEnRiesgo: the members at risk of the KPI report's loyalty part
-- (InformeBll.cargarInformeKPIs_AfiliadosEnRiesgo; caller: Informes/InformesKPIs/InformesKPIsModulo,
-- CargarInformeKPIsCaptacionFidelizacion). Members: clients with a plan not voided (gim_planes_usuario) of the branch
-- (@intsucursal 0: all) whose period touches the month; at risk: members without any entry (gim_entradas_usuarios)
-- in the month. Two result sets:
--   0: the six months up to @MesActual/@anio: Cantidad (the members' average entries in the month), MesAnio (MM/yyyy);
--   1: CantidadGeneral: the members at risk of the month.
CREATE PROCEDURE dbo.spCargarInformeKPIs_AfiliadosEnRiesgo
    @cdgimnasio INT,
    @intsucursal INT = 0,
    @anio VARCHAR(4),
    @MesActual VARCHAR(2)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @m0 DATETIME = DATEFROMPARTS(CAST(@anio AS INT), CAST(@MesActual AS INT), 1);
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

    SELECT CAST(ISNULL(AVG(CAST(A.entradas AS DECIMAL(10, 2))), 0) AS DECIMAL(10, 2)) AS Cantidad,
           RIGHT('0' + CAST(MONTH(M.ini) AS VARCHAR(2)), 2) + '/' + CAST(YEAR(M.ini) AS VARCHAR(4)) AS MesAnio
    FROM #meses M LEFT JOIN #a A ON A.ini = M.ini
    GROUP BY M.ini ORDER BY M.ini;

    SELECT COUNT(*) AS CantidadGeneral FROM #a WHERE ini = @m0 AND entradas = 0;

    DROP TABLE #a;
    DROP TABLE #meses;
END
GO
