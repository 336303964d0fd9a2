-- dbo.spConsultaAbonadosFactura: the subscribers a client company's invoice covers, for the invoice print of the
-- billing page (FacturacionM, through PlanesUsuarioEspecialBll.abonadosFactura): the subscriber plans of the branch
-- whose receivable that invoice settled (plusu_numero_fact_titular, written by ActualizarCuentaPorCobrar when the
-- company's receivables are invoiced), as one text of "identification name" entries; the page reads the first
-- column of the first row.
CREATE PROCEDURE dbo.spConsultaAbonadosFactura
    @cdgimnasio INT,
    @SUCURSAL INT,
    @idFactura INT,
    @dian INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT ISNULL(STUFF((SELECT ', ' + LTRIM(RTRIM(p.plusu_identifi_cliente)) + ' ' +
                                LTRIM(RTRIM(ISNULL(c.cli_nombres, '') + ' ' + ISNULL(c.cli_primer_apellido, '')))
                         FROM dbo.gim_planes_usuario_especiales p
                         LEFT JOIN dbo.gim_clientes c ON c.cdgimnasio = p.cdgimnasio AND c.cli_identifi = p.plusu_identifi_cliente
                         WHERE p.cdgimnasio = @cdgimnasio AND p.plusu_sucursal = @SUCURSAL AND p.plusu_numero_fact_titular = @idFactura
                           AND ISNULL(p.plusu_bitAbonado, 0) = 1 AND ISNULL(p.plusu_est_anulada, 0) = 0
                         ORDER BY p.plusu_identifi_cliente
                         FOR XML PATH('')), 1, 2, ''), '') AS abonados;
END
GO
