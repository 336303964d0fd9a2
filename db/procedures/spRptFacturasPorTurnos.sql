-- dbo.spRptFacturasPorTurnos: invoices by shift for the report viewer (InformeBll.InformeFacturasPorTurnos,
-- vistaFacturaporTurno, tipo 1), five result sets that the caller names spRptFacturasPorTurnos,
-- spRptFacturasPorTurnos1, spRptFacturasPorTurnos2, spRptFacturasPorTurno3 and CuadreCajaFPagoXFact:
--   0 the invoices bought between the two days, of one branch or all (0), with their shift (plusu_intturno) and
--     state; 1 their payments by method; 2 their totals (value, VAT, discount, paid) by shift; 3 the payments to
--     credits of the days; 4 each invoice's payments.
CREATE PROCEDURE dbo.spRptFacturasPorTurnos
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.*
    INTO #facturas
    FROM dbo.gim_planes_usuario pu
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE);

    SELECT d.det_factura, d.det_fkdia_codigo, d.det_codigo_pago, d.det_valor_pago, d.det_comprobante_fp, fp.pag_descrip, f.plusu_intturno
    INTO #pagos
    FROM dbo.gim_detalle_factura d
    INNER JOIN #facturas f ON f.cdgimnasio = d.cdgimnasio AND f.plusu_numero_fact = d.det_factura
          AND f.plusu_sucursal = d.det_sucursal AND f.plusu_fkdia_codigo = d.det_fkdia_codigo
    LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = d.cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
    WHERE ISNULL(f.plusu_est_anulada, 0) = 0;

    SELECT f.plusu_intturno AS Turno, f.plusu_numero_fact, f.plusu_fecha_compra, f.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           p.pla_descripc, f.plusu_valor, f.plusu_valor_iva, f.plusu_descuento, f.plusu_usuario,
           CASE WHEN ISNULL(f.plusu_est_anulada, 0) = 1 THEN 'ANULADA' ELSE 'ACTIVA' END AS Estado, s.suc_strNombre
    FROM #facturas f
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = f.cdgimnasio AND p.pla_codigo = f.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = f.cdgimnasio AND c.cli_identifi = f.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = f.cdgimnasio AND s.suc_intpkIdentificacion = f.plusu_sucursal
    ORDER BY f.plusu_intturno, f.plusu_fecha_compra;

    SELECT plusu_intturno AS Turno, det_codigo_pago, MAX(pag_descrip) AS pag_descrip, SUM(det_valor_pago) AS Valor
    FROM #pagos GROUP BY plusu_intturno, det_codigo_pago ORDER BY plusu_intturno, det_codigo_pago;

    SELECT f.plusu_intturno AS Turno, COUNT(*) AS Facturas, SUM(ISNULL(f.plusu_valor, 0)) AS Valor, SUM(ISNULL(f.plusu_valor_iva, 0)) AS IVA,
           SUM(ISNULL(f.plusu_descuento, 0)) AS Descuento,
           (SELECT ISNULL(SUM(pg.det_valor_pago), 0) FROM #pagos pg WHERE ISNULL(pg.plusu_intturno, -1) = ISNULL(f.plusu_intturno, -1)) AS Pagado
    FROM #facturas f WHERE ISNULL(f.plusu_est_anulada, 0) = 0
    GROUP BY f.plusu_intturno ORDER BY f.plusu_intturno;

    SELECT pc.Pag_numero, pc.Pag_fecha, CAST(CAST(cr.cre_identifi AS BIGINT) AS VARCHAR(20)) AS cre_identifi, cr.cre_factura, dp.det_pag_val_abo
    FROM dbo.gim_pago_creditos pc
    INNER JOIN dbo.gim_detalle_pago_credito dp ON dp.cdgimnasio = pc.cdgimnasio AND dp.det_pag_num_pag = pc.Pag_numero
    INNER JOIN dbo.gim_creditos cr ON cr.cdgimnasio = dp.cdgimnasio AND cr.cre_numero = dp.det_pag_cre_num
    WHERE pc.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pc.pag_sucursal = @intSucursal)
      AND CAST(pc.Pag_fecha AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    ORDER BY pc.Pag_fecha;

    SELECT det_factura AS Factura, pag_descrip AS FormaPago, det_valor_pago AS ValFormaPag, det_comprobante_fp AS Comprobante, det_fkdia_codigo AS CodigoDian
    FROM #pagos ORDER BY det_factura;

    DROP TABLE #facturas;
    DROP TABLE #pagos;
END
GO
