-- dbo.spRptSalesTotalizedByMonth: the invoices bought between two days, of one branch or all (0), of the branches of
-- company @nit ('0' or '': all), annulled ones included (Anulada 'SI'/'NO'), with their year and month (Ano, Mes)
-- for the totals by month, the employee who sold them, the names of their payment methods (FormaPago) and their
-- payment proofs as ", A1, B2" (ComprobantePago; the caller drops its first two characters). Sbtotal = value before
-- VAT. Caller: InformeBll.GetSalesTotalizedByMonth (Informes/Movement/SalesTotalizedByMonth).
CREATE PROCEDURE dbo.spRptSalesTotalizedByMonth
    @cdgimnasio INT,
    @intSucursal INT,
    @dtmFechaInicial DATETIME,
    @dtmFechaFinal DATETIME,
    @nit VARCHAR(50) = '0'
AS
BEGIN
    SET NOCOUNT ON;

    SELECT pu.plusu_numero_fact, pu.plusu_fecha_compra, pu.plusu_identifi_cliente AS Identifi,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS Nombre,
           p.pla_descripc, ISNULL(pu.plusu_valor, 0) - ISNULL(pu.plusu_descuento, 0) AS Sbtotal, pu.plusu_descuento, pu.plusu_valor_iva, pu.plusu_valor,
           CASE WHEN ISNULL(pu.plusu_est_anulada, 0) = 1 THEN 'SI' ELSE 'NO' END AS Anulada,
           LTRIM(RTRIM(ISNULL(e.emp_nombre, '') + ' ' + ISNULL(e.emp_primer_apellido, '') + ' ' + ISNULL(e.emp_segundo_apellido, ''))) AS Empleado,
           YEAR(pu.plusu_fecha_compra) AS Ano, MONTH(pu.plusu_fecha_compra) AS Mes, s.suc_intpkIdentificacion, s.suc_strNombre,
           STUFF((SELECT ', ' + fp.pag_descrip FROM dbo.gim_detalle_factura d
                  INNER JOIN dbo.gim_formas_pago fp ON fp.cdgimnasio = d.cdgimnasio AND fp.pag_codigo = d.det_codigo_pago
                  WHERE d.cdgimnasio = pu.cdgimnasio AND d.det_factura = pu.plusu_numero_fact
                    AND d.det_sucursal = pu.plusu_sucursal AND d.det_fkdia_codigo = pu.plusu_fkdia_codigo
                  ORDER BY d.det_numero FOR XML PATH('')), 1, 2, '') AS FormaPago,
           (SELECT ', ' + d.det_comprobante_fp FROM dbo.gim_detalle_factura d
             WHERE d.cdgimnasio = pu.cdgimnasio AND d.det_factura = pu.plusu_numero_fact
               AND d.det_sucursal = pu.plusu_sucursal AND d.det_fkdia_codigo = pu.plusu_fkdia_codigo
               AND ISNULL(d.det_comprobante_fp, '') <> ''
             ORDER BY d.det_numero FOR XML PATH('')) AS ComprobantePago
    FROM dbo.gim_planes_usuario pu
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pu.cdgimnasio AND s.suc_intpkIdentificacion = pu.plusu_sucursal
    LEFT JOIN dbo.gim_empleados e ON e.cdgimnasio = pu.cdgimnasio AND e.emp_identifi = pu.plusu_usuario
    WHERE pu.cdgimnasio = @cdgimnasio
      AND (@intSucursal = 0 OR pu.plusu_sucursal = @intSucursal)
      AND (ISNULL(@nit, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @nit)
      AND CAST(pu.plusu_fecha_compra AS DATE) BETWEEN CAST(@dtmFechaInicial AS DATE) AND CAST(@dtmFechaFinal AS DATE)
    ORDER BY Ano, Mes, pu.plusu_fecha_compra;
END
GO
