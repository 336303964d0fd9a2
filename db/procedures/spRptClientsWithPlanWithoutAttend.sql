-- dbo.spRptClientsWithPlanWithoutAttend: the clients with an invoice current at some day between the two dates (not
-- annulled), of one branch or all (0), of EPS @intEPS (0: all), of commercial adviser @ddlcomercialEmpleado ('0' or '':
-- all), who made no entry to the gym (gim_entradas_usuarios) in those days; UltimoIngreso: their last entry ever.
-- Caller: InformeBll.GetClientsWithPlanWithoutAttend (Informes/Movement/ClientsWithPlanWithoutAttend).
CREATE PROCEDURE dbo.spRptClientsWithPlanWithoutAttend
    @cdgimnasio INT,
    @intSucursal INT,
    @intEPS INT = 0,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT c.cli_identifi, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre, c.cli_fecha_nacimien, c.cli_fecha_ingreso, c.cli_mail, c.cli_telefono, c.cli_celular,
           pu.plusu_numero_fact AS Factura, p.pla_descripc, pu.plusu_fecha_vcto, pu.plusu_fecha_compra,
           s.suc_intpkIdentificacion, s.suc_strNombre,
           (SELECT MAX(en.enusu_fecha_entrada) FROM dbo.gim_entradas_usuarios en
             WHERE en.cdgimnasio = pu.cdgimnasio AND en.enusu_identifi = pu.plusu_identifi_cliente) AS UltimoIngreso,
           pu.plusu_strAutorizacion, ep.eps_nombre, c.cli_intepsc
    FROM dbo.gim_planes_usuario pu
    INNER JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_eps ep ON ep.cdgimnasio = c.cdgimnasio AND ep.eps_codigo = c.cli_intepsc
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@intEPS, 0) = 0 OR c.cli_intepsc = @intEPS)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND CAST(ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra) AS DATE) <= CAST(@dtmFechaFinal AS DATE)
      AND CAST(pu.plusu_fecha_vcto AS DATE) >= CAST(@dtmFechaInicial AS DATE)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(c.cli_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND NOT EXISTS (SELECT 1 FROM dbo.gim_entradas_usuarios en
                      WHERE en.cdgimnasio = pu.cdgimnasio AND en.enusu_identifi = pu.plusu_identifi_cliente
                        AND CAST(en.enusu_fecha_entrada AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE))
    ORDER BY Nombre;
END
GO
