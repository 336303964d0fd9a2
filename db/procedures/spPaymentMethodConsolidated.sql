-- dbo.spPaymentMethodConsolidated: what the invoices not annulled bought between two days were paid with, by payment
-- method (gim_detalle_factura, gim_formas_pago): PaymentMethod and Value, of the branch @cdsucursal (0: all) of the
-- company @nit ('0' or '': all). Caller: SalesConsolidatedBll.paymentMethodsConsolidated
-- (Informes/Consolidated/SalesConsolidated, the payment methods of each branch).
CREATE PROCEDURE dbo.spPaymentMethodConsolidated
    @cdgimnasio INT,
    @cdsucursal INT = 0,
    @fechaDesde DATETIME,
    @fechaHasta DATETIME,
    @nit VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(fp.pag_descrip, 'Forma de pago ' + CAST(d.det_codigo_pago AS VARCHAR(10))) AS PaymentMethod, SUM(d.det_valor_pago) AS Value
    FROM dbo.gim_detalle_factura d
    INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = d.cdgimnasio AND pu.plusu_numero_fact = d.det_factura
          AND pu.plusu_sucursal = d.det_sucursal AND pu.plusu_fkdia_codigo = d.det_fkdia_codigo
    LEFT JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = d.cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    WHERE d.cdgimnasio = @cdgimnasio AND ISNULL(pu.plusu_est_anulada, 0) = 0
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@fechaDesde AS DATE) AND CAST(@fechaHasta AS DATE)
      AND (ISNULL(@cdsucursal, 0) = 0 OR pu.plusu_sucursal = @cdsucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit)
    GROUP BY ISNULL(fp.pag_descrip, 'Forma de pago ' + CAST(d.det_codigo_pago AS VARCHAR(10)))
    ORDER BY PaymentMethod;
END
GO
