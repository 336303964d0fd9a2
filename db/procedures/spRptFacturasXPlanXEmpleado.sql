-- dbo.spRptFacturasXPlanXEmpleado: the invoices bought between two days by the employee @strUsuarioInicial
-- (plusu_usuario; '' or '0': every employee), of one branch or all (0), not annulled, by plan. Caller:
-- InformeBll.InformPorPlanPorEmpleado (Informes/Formularios/FacturasPorPlanPorEmpleado), through
-- spRptFacturasXPlanXEmpleadoResult, which maps no column.
CREATE PROCEDURE dbo.spRptFacturasXPlanXEmpleado
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @strUsuarioInicial VARCHAR(20),
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_usuario AS emp_identifi,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado,
           pu.plusu_codigo_plan, p.pla_descripc, pu.plusu_numero_fact, pu.plusu_fecha_compra, pu.plusu_identifi_cliente,
           pu.plusu_valor, pu.plusu_valor_iva, pu.plusu_descuento
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = pu.cdgimnasio AND e.emp_identifi = pu.plusu_usuario
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@strUsuarioInicial, '') IN ('', '0') OR pu.plusu_usuario = @strUsuarioInicial)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
    ORDER BY Empleado, p.pla_descripc, pu.plusu_fecha_compra;
END
GO
