-- dbo.spObtenerDetallesFacturaSYLATO: the invoice payment lines of a gym changed on the web, for the gym's desktop
-- system (DetalleFacturaBll.getDetalleFacturaFromSYLATO, WSComunicaNetVigente.retornarDetalleFacturaModificados-
-- SYLATOToSYLATO; the caller names the table gim_detalle_factura). The web marks a line it writes with det_modificado 1
-- (PlanesUsuarioBll.GuardarFactura); the desktop's own lines come in with 0 (DetalleFacturaBll.mGuardarDetalleFactura).
CREATE PROCEDURE dbo.spObtenerDetallesFacturaSYLATO
    @idGimansio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT d.*
    FROM dbo.gim_detalle_factura d
    WHERE d.cdgimnasio = @idGimansio AND d.det_modificado = 1
    ORDER BY d.det_factura, d.det_numero;
END
GO
