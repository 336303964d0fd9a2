-- dbo.spRptClientObtainedRenewedPlans: the invoices bought between two days by the clients from @strUsuarioInicial to
-- @strUsuarioFinal (as text), of one branch or all (0), of commercial adviser @ddlcomercialEmpleado ('0' or '': all),
-- not annulled: Tipo 'NUEVO' when it is the client's first invoice of the gym, 'RENOVADO' otherwise. Caller:
-- InformeBll.GetClientObtainedRenewedPlans (Informes/Movement/ObtainedRenewedPlans).
CREATE PROCEDURE dbo.spRptClientObtainedRenewedPlans
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_planes_usuario a
                             WHERE a.cdgimnasio = pu.cdgimnasio AND a.plusu_identifi_cliente = pu.plusu_identifi_cliente
                               AND ISNULL(a.plusu_est_anulada, 0) = 0 AND a.plusu_fecha_compra < pu.plusu_fecha_compra)
                THEN 'RENOVADO' ELSE 'NUEVO' END AS Tipo,
           pu.plusu_numero_fact, pu.plusu_identifi_cliente, pu.plusu_fecha_compra, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente, p.pla_descripc,
           pu.plusu_fecha_inicio, pu.plusu_fecha_vcto, s.suc_intpkIdentificacion, s.suc_strNombre, cp.strClasificacionPlan
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clasificacion_plan cp ON cp.cdgimnasio = p.cdgimnasio AND cp.intpkClasificacionPlan = p.pla_intfkClasificacion
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND pu.plusu_identifi_cliente BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY pu.plusu_fecha_compra;
END
GO
