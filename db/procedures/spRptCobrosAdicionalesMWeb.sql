-- dbo.spRptCobrosAdicionalesMWeb: the additional charges sold between two days (text yyyyMMdd): the invoice lines of
-- kind 'COBRO ADICIONAL' (gim_planes_usuario_Detalle) and the charges the desktop sends (gim_cobro_factura) of invoices
-- not annulled, of one branch or all (0), of the
-- branches of company @nitempresa ('0' or '': all), ordered by branch. TOTAL_FACTURA and IVA are the line's;
-- FORMA_PAGO the invoice's payment methods, VALOR_PAGO what was paid on the invoice. Callers:
-- InformeBll.RptCobrosAdicionalesMWeb (Empleado/Informes/ReporteCobroAdicional) and RptAditionalPayment.
CREATE PROCEDURE dbo.spRptCobrosAdicionalesMWeb
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nitempresa VARCHAR(50) = '0',
    @cdgimnasio INT,
    @intSucursal INT = 0
AS
BEGIN
    SET NOCOUNT ON;

    SELECT s.suc_strNombre AS SUCURSAL, pu.plusu_numero_fact AS FACTURA, FORMAT(pu.plusu_fecha_compra, 'yyyy/MM/dd') AS FECHA,
           pu.plusu_identifi_cliente AS ID,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS CLIENTE,
           c.cli_telefono AS TELEFONO, c.cli_celular AS CELULAR, ISNULL(dt.Total, 0) AS TOTAL_FACTURA, ISNULL(dt.Iva_Venta, 0) AS IVA,
           STUFF((SELECT ', ' + fp.pag_descrip FROM dbo.gim_detalle_factura d
                  INNER JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = d.cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
                  WHERE d.cdgimnasio = pu.cdgimnasio AND d.det_factura = pu.plusu_numero_fact
                    AND d.det_sucursal = pu.plusu_sucursal AND d.det_fkdia_codigo = pu.plusu_fkdia_codigo
                  ORDER BY d.det_numero FOR XML PATH('')), 1, 2, '') AS FORMA_PAGO,
           (SELECT ISNULL(SUM(d.det_valor_pago), 0) FROM dbo.gim_detalle_factura d
             WHERE d.cdgimnasio = pu.cdgimnasio AND d.det_factura = pu.plusu_numero_fact
               AND d.det_sucursal = pu.plusu_sucursal AND d.det_fkdia_codigo = pu.plusu_fkdia_codigo) AS VALOR_PAGO,
           ISNULL(ca.detalle_cobro, dt.Descripcion) AS COBRO_ADICIONAL
    FROM dbo.vw_CobrosAdicionalesFactura dt
    INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = dt.cdgimnasio AND pu.plusu_numero_fact = dt.Numero_de_factura
          AND pu.plusu_sucursal = dt.intSucursal AND pu.plusu_fkdia_codigo = dt.intCodigo_DIAN
    LEFT JOIN dbo.gim_cobros_adicionales ca ON ca.cdgimnasio = dt.cdgimnasio AND CAST(ca.nro_cobro AS VARCHAR(20)) = dt.Codigo_producto
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE dt.cdgimnasio = @cdgimnasio
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND (ISNULL(@intSucursal, 0) = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@nitempresa, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nitempresa)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    ORDER BY SUCURSAL, pu.plusu_fecha_compra;
END
GO
