-- dbo.spRptFacturasXFecha: the gym's invoices bought between two days (whole days), of one branch or of all (0),
-- not annulled, with what was paid on each (gim_detalle_factura). Caller: InformeBll.InformeFacturasPorFechas
-- (Informes/Formularios/vistaFacturaporTurno, tipo 0), read through spRptFacturasXFechaResult: plusu_fecha_compra,
-- plusu_numero_fact, pla_descripc, plusu_valor, plusu_identifi_cliente, Cliente, plusu_descuento (INT), plusu_valor_iva, Pagado.
CREATE PROCEDURE dbo.spRptFacturasXFecha
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @intSucursal INT,
    @cdgimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_fecha_compra, pu.plusu_numero_fact, p.pla_descripc, pu.plusu_valor, pu.plusu_identifi_cliente,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Cliente,
           CAST(ISNULL(pu.plusu_descuento, 0) AS INT) AS plusu_descuento, pu.plusu_valor_iva,
           (SELECT SUM(d.det_valor_pago) FROM dbo.gim_detalle_factura d
             WHERE d.cdgimnasio = pu.cdgimnasio AND d.det_factura = pu.plusu_numero_fact
               AND d.det_sucursal = pu.plusu_sucursal AND d.det_fkdia_codigo = pu.plusu_fkdia_codigo) AS Pagado
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
      AND ISNULL(pu.plusu_est_anulada, 0) = 0
    ORDER BY pu.plusu_fecha_compra, pu.plusu_numero_fact;
END
GO
