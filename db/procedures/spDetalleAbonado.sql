-- dbo.spDetalleAbonado: one courtesy or subscriber plan (gim_planes_usuario_especiales, @idAbonado its cdplusuesp, the
-- idAbonado of the list) for the detail of the subscribers page (Abonados, through
-- PlanesUsuarioEspecialBll.obtenerDetalleAbonado). The page reads fechaInicio, fechaFin, intTiquetesEntradas, intTiquetesClases,
-- planTipo, numAbonado (the plan's number, for its freezes) and Congelacion (frozen days, "" when none) and hands the
-- whole row to the page, so it also carries the client, plan, values, state and seller.
CREATE PROCEDURE dbo.spDetalleAbonado
    @cdGimnasio INT,
    @idAbonado INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT p.cdplusuesp AS idAbonado,
           p.plusu_numero_fact AS numAbonado,
           LTRIM(RTRIM(p.plusu_identifi_cliente)) AS identificacion,
           LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '') + ' ' + ISNULL(c.cli_segundo_apellido, ''))) AS cliente,
           p.plusu_codigo_plan AS codplan,
           ISNULL(pl.pla_descripc, '') AS [plan],
           ISNULL(pl.pla_tipo, '') AS planTipo,
           p.plusu_fecha_compra AS fechaCompra,
           p.plusu_fecha_inicio AS fechaInicio,
           p.plusu_fecha_vcto AS fechaFin,
           ISNULL(p.plusu_valor, 0) AS valor,
           ISNULL(p.plusu_valor_iva, 0) AS iva,
           ISNULL(p.plusu_valor, 0) + ISNULL(p.plusu_valor_iva, 0) AS total,
           ISNULL(p.plusu_tiq_disponible, 0) AS intTiquetesEntradas,
           ISNULL(p.plusu_intcantidadtotaltiquetes, 0) AS intTiquetesClases,
           CASE WHEN ISNULL(p.plusu_dias_congelados, 0) > 0 THEN CAST(p.plusu_dias_congelados AS VARCHAR(10)) ELSE '' END AS Congelacion,
           ISNULL(p.plusu_est_anulada, 0) AS anulado,
           ISNULL(p.plusu_descripc_anulada, '') AS observaciones,
           p.plusu_sucursal AS sucursal,
           ISNULL(p.plusu_comercial, 0) AS comercial,
           ISNULL(p.plusu_empresasclientes, '') AS nitEmpresa,
           p.plusu_usuario AS usuario
    FROM dbo.gim_planes_usuario_especiales p
    LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = p.cdgimnasio AND c.cli_identifi = p.plusu_identifi_cliente
    LEFT JOIN dbo.gim_planes pl ON pl.cdgimnasio = p.cdgimnasio AND pl.pla_codigo = p.plusu_codigo_plan
    WHERE p.cdgimnasio = @cdGimnasio AND p.cdplusuesp = @idAbonado;
END
GO
