-- dbo.spRptCashBoxBalance: the cash box balance of the days from @dtmFechaInicial to @dtmFechaFinal, of one branch or
-- all (0), of the branches of company @Company ('0' or '': all), of the employees from @strUsuarioInicial to
-- @strUsuarioFinal (as text), of the commercial adviser @ddlcomercialEmpleado ('0' or '': all). Nine result sets, in
-- the order InformeBll.GetCashBoxBalance (Informes/Movement/CashBoxBalance) reads them by position:
--   0 the invoices bought (annulled ones with Estado 'ANULADA'); 1 total paid; 2 total VAT, total discount;
--   3 total paid to credits; 4 payments by method (det_codigo_pago, TOTALPAGO, pag_descrip);
--   5 the cash box's own income less expenses by method (tbl_Caja_Movimientos of the cash boxes opened in the days);
--   6 the payments to credits; 7 each invoice's payments (Factura, FormaPago, ValFormaPag, CodigoDian);
--   8 the cash box's income and expenses by method and kind (pag_descrip, suma, tipo).
-- Totals leave annulled invoices out and are 0, never NULL, over an empty period. Transaccion and TransValor
-- (gateway transaction) are not kept with the invoice: NULL.
CREATE PROCEDURE dbo.spRptCashBoxBalance
    @cdgimnasio INT,
    @intSucursal INT,
    @strUsuarioInicial VARCHAR(20),
    @strUsuarioFinal VARCHAR(20),
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @Company VARCHAR(50) = '0',
    @ddlcomercialEmpleado VARCHAR(100) = ''
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.*
    INTO #facturas
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@Company, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @Company)
      AND pu.plusu_usuario BETWEEN @strUsuarioInicial AND @strUsuarioFinal
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND (ISNULL(@ddlcomercialEmpleado, '') IN ('0', '') OR CAST(CAST(pu.plusu_comercial AS BIGINT) AS VARCHAR(20)) = @ddlcomercialEmpleado);

    SELECT d.det_factura, d.det_fkdia_codigo, d.det_codigo_pago, d.det_valor_pago, fp.pag_descrip
    INTO #pagos
    FROM dbo.gim_detalle_factura d
    INNER JOIN #facturas f ON f.cdgimnasio = d.cdgimnasio AND f.plusu_numero_fact = d.det_factura
          AND f.plusu_sucursal = d.det_sucursal AND f.plusu_fkdia_codigo = d.det_fkdia_codigo
    LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = d.cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
    WHERE ISNULL(f.plusu_est_anulada, 0) = 0;

    SELECT f.plusu_numero_fact, f.plusu_fecha_compra, f.plusu_identifi_cliente, f.plusu_valor_iva, f.plusu_Cantidad, p.pla_descripc,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           f.plusu_valor, f.plusu_usuario AS IdEmpleado,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado,
           LTRIM(RTRIM(ISNULL(co.emp_nombre, '') + ' ' + ISNULL(co.emp_primer_apellido, '') + ' ' + ISNULL(co.emp_segundo_apellido, ''))) AS Comercial,
           CASE WHEN ISNULL(f.plusu_est_anulada, 0) = 1 THEN 'ANULADA' ELSE 'ACTIVA' END AS Estado,
           s.suc_strNombre AS DescrSucursal, f.plusu_sucursal AS CodigoSucursal,
           ISNULL(f.plusu_valor, 0) + ISNULL(f.plusu_descuento, 0) AS ValorBruto, f.plusu_empresasclientes, f.plusu_fkdia_codigo, f.plusu_descuento,
           NULL AS Transaccion, NULL AS TransValor
    FROM #facturas f
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = f.cdgimnasio AND p.pla_codigo = f.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = f.cdgimnasio AND c.cli_identifi = f.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = f.cdgimnasio AND s.suc_intpkIdentificacion = f.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = f.cdgimnasio AND e.emp_identifi = f.plusu_usuario
    LEFT JOIN dbo.gim_empleados co ON co.cdgimnasio = f.cdgimnasio AND co.emp_identifi = CAST(CAST(f.plusu_comercial AS BIGINT) AS VARCHAR(20))
    ORDER BY f.plusu_fecha_compra;

    SELECT ISNULL(SUM(det_valor_pago), 0) AS TotalPagado FROM #pagos;

    SELECT ISNULL(SUM(plusu_valor_iva), 0) AS TotalIVA, ISNULL(SUM(plusu_descuento), 0) AS TotalDescuento
    FROM #facturas WHERE ISNULL(plusu_est_anulada, 0) = 0;

    SELECT dp.det_pag_val_abo, dp.det_codigo_pago, pc.Pag_fecha, pc.pag_usuario, cr.cre_identifi, cr.cre_factura
    INTO #abonos
    FROM dbo.gim_pago_creditos pc
    INNER JOIN dbo.gim_detalle_pago_credito dp ON dp.cdgimnasio = pc.cdgimnasio AND dp.det_pag_num_pag = pc.Pag_numero
    INNER JOIN dbo.gim_creditos cr ON cr.cdgimnasio = dp.cdgimnasio AND cr.cre_numero = dp.det_pag_cre_num
    WHERE pc.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pc.pag_sucursal = @intSucursal)
      AND CAST(pc.Pag_fecha AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE);

    SELECT ISNULL(SUM(det_pag_val_abo), 0) AS TotalAbonos FROM #abonos;

    SELECT det_codigo_pago, SUM(det_valor_pago) AS TOTALPAGO, MAX(pag_descrip) AS pag_descrip
    FROM #pagos GROUP BY det_codigo_pago ORDER BY det_codigo_pago;

    SELECT m.metodoPagoId, m.valorMovimiento, m.tipo, fp.pag_descrip
    INTO #caja
    FROM dbo.tbl_Caja_Movimientos m
    INNER JOIN dbo.tbl_Caja_Empleado ce ON ce.cdgimnasio = m.cdgimnasio AND ce.idCuadreCaja = m.idCuadreCaja
    LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = m.cdgimnasio AND fp.pag_codigo = m.metodoPagoId
    WHERE m.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR ce.intSucursal = @intSucursal)
      AND CAST(ce.fechaAperturaCaja AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE);

    SELECT metodoPagoId AS det_codigo_pago, MAX(pag_descrip) AS DescripcionPago,
           SUM(CASE WHEN UPPER(tipo) LIKE 'EGRESO%' THEN -valorMovimiento ELSE valorMovimiento END) AS Valor
    FROM #caja GROUP BY metodoPagoId ORDER BY metodoPagoId;

    SELECT CAST(CAST(a.cre_identifi AS BIGINT) AS VARCHAR(20)) AS cre_identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           c.cli_telefono, a.cre_factura, a.Pag_fecha AS pag_fecha, a.det_pag_val_abo,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, ''))) AS Usuario, fp.pag_descrip AS FormaPago
    FROM #abonos a
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = @cdgimnasio AND c.cli_identifi = CAST(CAST(a.cre_identifi AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = @cdgimnasio AND e.emp_identifi = CAST(CAST(a.pag_usuario AS BIGINT) AS VARCHAR(20))
    LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = @cdgimnasio AND fp.pag_codigo = a.det_codigo_pago
    ORDER BY a.Pag_fecha;

    SELECT det_factura AS Factura, pag_descrip AS FormaPago, det_valor_pago AS ValFormaPag, det_fkdia_codigo AS CodigoDian
    FROM #pagos ORDER BY det_factura;

    SELECT pag_descrip, SUM(valorMovimiento) AS suma, tipo
    FROM #caja GROUP BY pag_descrip, tipo ORDER BY tipo, pag_descrip;

    DROP TABLE #facturas;
    DROP TABLE #pagos;
    DROP TABLE #abonos;
    DROP TABLE #caja;
END
GO
