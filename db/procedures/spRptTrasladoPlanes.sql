-- dbo.spRptTrasladoPlanes: the plan transfers made between two days: the courtesies (gim_planes_usuario_especiales)
-- that come from an invoice (num_facturaPertenecia, num_resolucionPertenecia), with the invoice's client (cli_id,
-- cli_nombre) and plan, the person who received them (plusue_id), when (plusue_fechaCompra), until when
-- (plusue_fechaVcto), and the tickets (plusue_tiquetes) or days (plusue_diasTraslados) given; of transfer receiver
-- @idTraslado, invoice @codFactura, branch @codSucursal and company @codCompany (each NULL: all). Caller:
-- InformeBll.RptTrasladoPlanes (Empleado/Informes/ReporteTrasladoPlanes).
CREATE PROCEDURE dbo.spRptTrasladoPlanes
    @fechaDesde DATETIME,
    @fechaHasta DATETIME,
    @cdgimnasio INT,
    @idTraslado VARCHAR(20) = NULL,
    @codFactura VARCHAR(20) = NULL,
    @codSucursal INT = NULL,
    @codCompany VARCHAR(50) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    SELECT s.suc_intpkIdentificacion AS suc_id, s.suc_strNombre AS suc_nombre, pu.plusu_identifi_cliente AS cli_id, LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS cli_nombre,
           pu.plusu_numero_fact AS plusu_codFac, p.pla_descripc AS pla_nombre, pe.plusu_identifi_cliente AS plusue_id,
           pe.plusu_fecha_compra AS plusue_fechaCompra, pe.plusu_fecha_vcto AS plusue_fechaVcto,
           ISNULL(pe.plusu_tiq_disponible, 0) AS plusue_tiquetes,
           DATEDIFF(DAY, ISNULL(pe.plusu_fecha_inicio, pe.plusu_fecha_compra), pe.plusu_fecha_vcto) AS plusue_diasTraslados
    FROM dbo.gim_planes_usuario_especiales pe
    INNER JOIN dbo.gim_planes_usuario pu ON pu.cdgimnasio = pe.cdgimnasio AND pu.plusu_numero_fact = pe.num_facturaPertenecia
          AND pu.plusu_fkdia_codigo = pe.num_resolucionPertenecia
    LEFT JOIN dbo.gim_planes p ON p.cdgimnasio = pu.cdgimnasio AND p.pla_codigo = pu.plusu_codigo_plan
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = pu.cdgimnasio AND c.cli_identifi = pu.plusu_identifi_cliente
    LEFT JOIN dbo.gim_sucursales s ON s.cdgimnasio = pe.cdgimnasio AND s.suc_intpkIdentificacion = pe.plusu_sucursal
    WHERE pe.cdgimnasio = @cdgimnasio
      AND ISNULL(pe.plusu_est_anulada, 0) = 0
      AND CAST(pe.plusu_fecha_compra AS DATE) BETWEEN CAST(@fechaDesde AS DATE) AND CAST(@fechaHasta AS DATE)
      AND (@idTraslado IS NULL OR pe.plusu_identifi_cliente = @idTraslado)
      AND (@codFactura IS NULL OR CAST(pu.plusu_numero_fact AS VARCHAR(20)) = @codFactura)
      AND (ISNULL(@codSucursal, 0) = 0 OR pe.plusu_sucursal = @codSucursal)
      AND (ISNULL(@codCompany, '0') IN ('0', '') OR s.suc_strfkGimnasioNit = @codCompany)
    ORDER BY pe.plusu_fecha_compra;
END
GO
