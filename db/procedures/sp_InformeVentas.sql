-- dbo.sp_InformeVentas: the sales charts of Informes/Ventas (selectDataReportServer): label and cantidad, the value sold
-- by the invoices not annulled bought between the days of @fechaDesde and @fechaHasta (text, yyyy-MM-dd HH:mm:ss), of the
-- branch @cdsucursal (0: all) of the company @nit ('0' or '': all). The action names come from the page's dropdown, which
-- the repository does not hold; the page's markup offers the ones answered: VentasPorPlan (by plan, the plans' value),
-- VentasPorFormaPago (by payment method, what was paid with it, gim_detalle_factura) and VentasPorEmpleado (by the
-- employee who sold, plusu_usuario, the plans' value). Caller: Ventas.getData.
CREATE PROCEDURE dbo.sp_InformeVentas
    @accion VARCHAR(50),
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @fechaDesde VARCHAR(30),
    @fechaHasta VARCHAR(30),
    @nit VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @desde DATE = CAST(CAST(@fechaDesde AS DATETIME) AS DATE), @hasta DATE = CAST(CAST(@fechaHasta AS DATETIME) AS DATE);

    CREATE TABLE #f (factura INT, resolucion INT, sucursal INT, codPlan INT, usuario VARCHAR(15), valor FLOAT);
    INSERT INTO #f (factura, resolucion, sucursal, codPlan, usuario, valor)
    SELECT pu.plusu_numero_fact, pu.plusu_fkdia_codigo, pu.plusu_sucursal, pu.plusu_codigo_plan, pu.plusu_usuario, ISNULL(pu.plusu_valor, 0)
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE pu.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN @desde AND @hasta
      AND (ISNULL(@cdsucursal, 0) = 0 OR pu.plusu_sucursal = @cdsucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit);

    IF @accion = 'VentasPorPlan'
        SELECT ISNULL(MAX(pl.pla_descripc), 'Plan ' + CAST(f.codPlan AS VARCHAR(10))) AS label, SUM(f.valor) AS cantidad
        FROM #f f
        LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = @cdgimnasio AND pl.pla_codigo = f.codPlan
        GROUP BY f.codPlan
        ORDER BY label;
    ELSE IF @accion = 'VentasPorFormaPago'
        SELECT ISNULL(MAX(fp.pag_descrip), 'Forma de pago ' + CAST(d.det_codigo_pago AS VARCHAR(10))) AS label, SUM(d.det_valor_pago) AS cantidad
        FROM #f f
        INNER JOIN dbo.gim_detalle_factura d ON d.cdgimnasio = @cdgimnasio AND d.det_factura = f.factura AND d.det_fkdia_codigo = f.resolucion
              AND d.det_sucursal = f.sucursal
        LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = @cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
        GROUP BY d.det_codigo_pago
        ORDER BY label;
    ELSE IF @accion = 'VentasPorEmpleado'
        SELECT ISNULL(MAX(LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '')))), f.usuario) AS label, SUM(f.valor) AS cantidad
        FROM #f f
        LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = @cdgimnasio AND e.emp_identifi = f.usuario
        GROUP BY f.usuario
        ORDER BY label;
    ELSE
        SELECT CAST(NULL AS VARCHAR(50)) AS label, 0 AS cantidad WHERE 1 = 0;
END
GO
