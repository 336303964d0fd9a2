-- dbo.spRptInformePasivos: the liability of the invoices bought between two days and still current today (not
-- annulled), of one branch or all (0), of the branches of company @strNit ('0' or '': all), of client @Identificacion
-- ('' all), of plan @CodigoPlan ('0' or '': all), of commercial adviser @ddlcomercialEmpleado ('0' or '': all): days
-- of the plan consumed to today and remaining, and the value of the remaining days (Pasivo = value x remaining /
-- total days). Caller: InformeBll.cargaInformePasivos (Informes/InformedePasivosModulo).
CREATE PROCEDURE dbo.spRptInformePasivos
    @cdgimnasio INT,
    @strNit VARCHAR(50) = '0',
    @sucursal INT = 0,
    @Identificacion VARCHAR(20) = '',
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @CodigoPlan VARCHAR(20) = '0',
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_identifi_cliente AS identificacion, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS NombreApellidos, pu.plusu_sucursal AS IdSucursal, s.suc_strNombre AS NombreSucursal,
           pu.plusu_numero_fact AS NumeroFactura, p.pla_descripc AS NombrePlan, pu.plusu_fecha_inicio AS FechaInicioPlan, pu.plusu_fecha_vcto AS FechaVctoPlan,
           CASE WHEN CAST(GETDATE() AS DATE) <= CAST(ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra) AS DATE) THEN 0
                ELSE DATEDIFF(DAY, ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra), CAST(GETDATE() AS DATE)) END AS Consumidos,
           DATEDIFF(DAY, CASE WHEN CAST(GETDATE() AS DATE) > CAST(ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra) AS DATE)
                              THEN CAST(GETDATE() AS DATE) ELSE CAST(ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra) AS DATE) END, pu.plusu_fecha_vcto) AS Restantes,
           CAST(ISNULL(pu.plusu_valor, 0) * DATEDIFF(DAY, CASE WHEN CAST(GETDATE() AS DATE) > CAST(ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra) AS DATE)
                                                               THEN CAST(GETDATE() AS DATE) ELSE CAST(ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra) AS DATE) END, pu.plusu_fecha_vcto)
                / CASE WHEN DATEDIFF(DAY, ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra), pu.plusu_fecha_vcto) > 0
                       THEN DATEDIFF(DAY, ISNULL(pu.plusu_fecha_inicio, pu.plusu_fecha_compra), pu.plusu_fecha_vcto) ELSE 1 END AS INT) AS Pasivo
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (ISNULL(@sucursal, 0) = 0 OR pu.plusu_sucursal = @sucursal)
      AND (ISNULL(@strNit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @strNit)
      AND (ISNULL(@Identificacion, '') = '' OR pu.plusu_identifi_cliente = @Identificacion)
      AND (ISNULL(@CodigoPlan, '0') IN ('0', '') OR CAST(pu.plusu_codigo_plan AS VARCHAR(20)) = @CodigoPlan)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND CAST(pu.plusu_fecha_vcto AS DATE) >= CAST(GETDATE() AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
    ORDER BY NombreSucursal, NombreApellidos;
END
GO
