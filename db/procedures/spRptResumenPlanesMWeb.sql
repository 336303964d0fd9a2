-- dbo.spRptResumenPlanesMWeb: plans sold between two days (text yyyyMMdd), of the plans @intPlanInicial..@intPlanFinal,
-- of one branch or all (0), of the branches of company @nitempresa ('0' or '': all), not annulled, counted by branch
-- and plan: invoices (Cortesia 'NO') and courtesies (Cortesia 'SI'); with @bitIncluirUsuarios also by the employee who
-- sold them (ID, Nombre; '' otherwise). Cantidad, Iva, Total (value plus VAT). Callers: InformeBll.RptResumenPlanesMWeb
-- (Empleado/Informes/PlanSummary, which also reads cdSucursal, and Reporteresumenplanes).
CREATE PROCEDURE dbo.spRptResumenPlanesMWeb
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intPlanInicial INT,
    @intPlanFinal INT,
    @nitempresa VARCHAR(50) = '0',
    @bitIncluirUsuarios BIT = 0,
    @cdgimnasio INT,
    @intsucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT v.plusu_sucursal AS cdSucursal, s.suc_strNombre AS SUCURSAL, v.plusu_codigo_plan AS Codigo, p.pla_descripc AS Planes, v.Cortesia,
           CASE WHEN ISNULL(@bitIncluirUsuarios, 0) = 1 THEN v.plusu_usuario ELSE '' END AS ID,
           CASE WHEN ISNULL(@bitIncluirUsuarios, 0) = 1 THEN MAX(LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '')))) ELSE '' END AS Nombre,
           COUNT(*) AS Cantidad, SUM(ISNULL(v.plusu_valor_iva, 0)) AS Iva, SUM(ISNULL(v.plusu_valor, 0) + ISNULL(v.plusu_valor_iva, 0)) AS Total
    FROM (SELECT 'NO' AS Cortesia, pu.cdgimnasio, pu.plusu_sucursal, pu.plusu_codigo_plan, pu.plusu_usuario, pu.plusu_valor, pu.plusu_valor_iva, pu.plusu_fecha_compra
          FROM dbo.gim_planes_usuario pu WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0
          UNION ALL
          SELECT 'SI', pe.cdgimnasio, pe.plusu_sucursal, pe.plusu_codigo_plan, pe.plusu_usuario, pe.plusu_valor, pe.plusu_valor_iva, pe.plusu_fecha_compra
          FROM dbo.gim_planes_usuario_especiales pe WHERE pe.cdgimnasio = @cdgimnasio AND ISNULL(pe.plusu_est_anulada, 0) = 0) v
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = v.cdgimnasio AND p.pla_codigo = v.plusu_codigo_plan
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = v.cdgimnasio AND s.suc_intpkIdentificacion = v.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = v.cdgimnasio AND e.emp_identifi = v.plusu_usuario
    WHERE (ISNULL(@intsucursal, 0) = 0 OR v.plusu_sucursal = @intsucursal)
      AND (ISNULL(@nitempresa, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nitempresa)
      AND v.plusu_codigo_plan BETWEEN @intPlanInicial AND @intPlanFinal
      AND CAST(v.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    GROUP BY v.plusu_sucursal, s.suc_strNombre, v.plusu_codigo_plan, p.pla_descripc, v.Cortesia,
             CASE WHEN ISNULL(@bitIncluirUsuarios, 0) = 1 THEN v.plusu_usuario ELSE '' END
    ORDER BY SUCURSAL, Planes;
END
GO
