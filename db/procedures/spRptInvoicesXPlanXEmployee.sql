-- dbo.spRptInvoicesXPlanXEmployee: the invoices bought between two days by the employees from @strUsuarioInicial to
-- @strUsuarioFinal (plusu_usuario, as text), of one branch or all (0), of the branches of company @nit ('0' or '':
-- all), of the commercial adviser @ddlcomercialEmpleado ('0' or '': all), not annulled, with the plan and its
-- classification. Caller: InformeBll.GetInvoicesByPlanByEmployee (Informes/Movement/InvoiceByPlanByEmployee).
CREATE PROCEDURE dbo.spRptInvoicesXPlanXEmployee
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nit VARCHAR(50) = '0',
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT s.suc_intpkIdentificacion, s.suc_strNombre, pu.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           e.emp_identifi, LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado,
           pu.plusu_fecha_compra, pu.plusu_descuento, pu.plusu_numero_fact, pu.plusu_valor_iva, pu.plusu_valor AS Valor,
           cp.strClasificacionPlan, pu.plusu_codigo_plan, p.pla_descripc, p.pla_valor
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clasificacion_plan cp ON cp.cdgimnasio = p.cdgimnasio AND cp.intpkClasificacionPlan = p.pla_intfkClasificacion
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = pu.cdgimnasio AND e.emp_identifi = pu.plusu_usuario
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit)
      AND pu.plusu_usuario BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado)
    ORDER BY Empleado, pu.plusu_fecha_compra;
END
GO
