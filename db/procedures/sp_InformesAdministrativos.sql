-- dbo.sp_InformesAdministrativos: the operations report (Informes/Administrativo/Reportedeoperaciones) of the gym, over
-- @FechaDesde to @FechaHasta (whole days), of the branches of the company @company ('0' or '': all; @idsucursal not 0:
-- that branch). The action names come from the page's script, which the repository does not hold; the page's markup
-- offers the ones answered, each in the shape of the web method that shows it:
--   Ingresos / Compras (infAdministrativosStackedBar, "ingresos y compras"): a row a branch: SUCURSAL, CANTIDAD (the
--     value / the number of the plans sold, invoices not annulled), PERIODO (desde - hasta), TOTAL (of all the branches).
--   Visitas (infAdministrativosLines): a row a day: PERIODO, CANTIDAD (entries, gim_entradas_usuarios), TOTAL (people).
--   VentasPorSucursal (infAdministrativosBar, "datos con porcentajes"): ID, ENCABEZADO (the branch), TOTAL (value sold).
--   Ocupacion (infAdministrativosOcupacionyUso): a row a branch: SUCURSAL, CANTIDAD (entries between @HoraDesde and
--     @HoraHasta, text HH:mm:ss), PERIODO.
--   10MasUsan (infAdministrativos10MasUsan): the ten people with the most hours inside between those hours:
--     IDENTIFICACION, CLIENTE, HORAS_TOTALES (hours, two decimals; an entry without exit counts nothing).
-- Callers: InformeBll.InfAdministrativos and InfAdministrativosOcupacion.
CREATE PROCEDURE dbo.sp_InformesAdministrativos
    @cdgimnasio INT,
    @FechaDesde DATETIME,
    @FechaHasta DATETIME,
    @Accion VARCHAR(50),
    @idsucursal INT = 0,
    @company VARCHAR(50) = '0',
    @HoraDesde VARCHAR(8) = '00:00:00',
    @HoraHasta VARCHAR(8) = '23:59:59'
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @desde DATE = CAST(@FechaDesde AS DATE), @hasta DATE = CAST(@FechaHasta AS DATE);
    DECLARE @periodo VARCHAR(30) = CONVERT(VARCHAR(10), @FechaDesde, 111) + ' - ' + CONVERT(VARCHAR(10), @FechaHasta, 111);
    DECLARE @hDesde TIME = CAST(@HoraDesde AS TIME), @hHasta TIME = CAST(@HoraHasta AS TIME);

    CREATE TABLE #suc (id INT, nombre VARCHAR(100));
    INSERT INTO #suc (id, nombre)
    SELECT s.suc_intpkIdentificacion, ISNULL(s.suc_strNombre, '') FROM dbo.gim_sucursales s
    WHERE s.cdgimnasio = @cdgimnasio AND (ISNULL(@idsucursal, 0) = 0 OR s.suc_intpkIdentificacion = @idsucursal)
      AND (ISNULL(@company, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @company);

    CREATE TABLE #v (sucursal INT, valor FLOAT);
    INSERT INTO #v (sucursal, valor)
    SELECT pu.plusu_sucursal, ISNULL(pu.plusu_valor, 0) FROM dbo.gim_planes_usuario pu
    WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0 AND pu.plusu_sucursal IN (SELECT id FROM #suc)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN @desde AND @hasta;

    CREATE TABLE #e (sucursal INT, persona VARCHAR(30), dia DATE, entrada DATETIME, salida DATETIME);
    INSERT INTO #e (sucursal, persona, dia, entrada, salida)
    SELECT e.enusu_sucursal, e.enusu_identifi, CAST(e.enusu_fecha_entrada AS DATE), e.enusu_hora_entrada, e.enusu_hora_salida
    FROM dbo.gim_entradas_usuarios e
    WHERE e.cdgimnasio = @cdgimnasio AND e.enusu_sucursal IN (SELECT id FROM #suc)
      AND CAST(e.enusu_fecha_entrada AS DATE) BETWEEN @desde AND @hasta
      AND CAST(e.enusu_hora_entrada AS TIME) BETWEEN @hDesde AND @hHasta;

    IF @Accion IN ('Ingresos', 'Compras')
        SELECT s.nombre AS SUCURSAL,
               CASE WHEN @Accion = 'Ingresos' THEN ISNULL(SUM(v.valor), 0) ELSE COUNT(v.sucursal) END AS CANTIDAD, @periodo AS PERIODO,
               CASE WHEN @Accion = 'Ingresos' THEN (SELECT ISNULL(SUM(valor), 0) FROM #v) ELSE (SELECT COUNT(*) FROM #v) END AS TOTAL
        FROM #suc s
        LEFT JOIN #v v ON v.sucursal = s.id
        GROUP BY s.id, s.nombre
        ORDER BY s.nombre;
    ELSE IF @Accion = 'Visitas'
        SELECT CONVERT(VARCHAR(10), e.dia, 111) AS PERIODO, COUNT(*) AS CANTIDAD, COUNT(DISTINCT e.persona) AS TOTAL
        FROM #e e
        GROUP BY e.dia
        ORDER BY PERIODO;
    ELSE IF @Accion = 'VentasPorSucursal'
        SELECT s.id AS ID, s.nombre AS ENCABEZADO, ISNULL(SUM(v.valor), 0) AS TOTAL
        FROM #suc s
        INNER JOIN #v v ON v.sucursal = s.id
        GROUP BY s.id, s.nombre
        ORDER BY s.nombre;
    ELSE IF @Accion = 'Ocupacion'
        SELECT s.nombre AS SUCURSAL, COUNT(e.persona) AS CANTIDAD, @periodo AS PERIODO
        FROM #suc s
        LEFT JOIN #e e ON e.sucursal = s.id
        GROUP BY s.id, s.nombre
        ORDER BY s.nombre;
    ELSE IF @Accion = '10MasUsan'
        SELECT TOP 10 e.persona AS IDENTIFICACION,
               ISNULL(MAX(LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '')))), '') AS CLIENTE,
               CAST(ROUND(SUM(CASE WHEN e.salida > e.entrada THEN DATEDIFF(MINUTE, e.entrada, e.salida) ELSE 0 END) / 60.0, 2) AS DECIMAL(18, 2)) AS HORAS_TOTALES
        FROM #e e
        LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = @cdgimnasio AND c.cli_identifi = e.persona
        GROUP BY e.persona
        ORDER BY HORAS_TOTALES DESC, IDENTIFICACION;
    ELSE
        SELECT CAST(NULL AS VARCHAR(100)) AS SUCURSAL, 0 AS CANTIDAD, CAST(NULL AS VARCHAR(30)) AS PERIODO, 0 AS TOTAL WHERE 1 = 0;
END
GO
