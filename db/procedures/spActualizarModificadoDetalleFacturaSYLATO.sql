-- dbo.spActualizarModificadoDetalleFacturaSYLATO: the desktop system confirms the invoice payment lines it took
-- (DetalleFacturaBll.actualizarDetalleFacturaModificadosRALTERO, WSComunicaNetVigente.cambiarEstadoDetalleFactura-
-- SYLATO): each line of @DTModificados, by its key (line number, invoice, branch, DIAN code, the key of
-- gim_detalle_factura and the order of DetalleFacturaBll.DetalleFacturaModificado), is no longer marked as changed.
-- The caller sends the table without a type name, so its columns go in this type's order.
CREATE TYPE dbo.dtDetalleFacturaModificado AS TABLE (
    det_numero INT,
    det_factura INT,
    det_sucursal INT,
    det_fkdia_codigo INT
);
GO
CREATE PROCEDURE dbo.spActualizarModificadoDetalleFacturaSYLATO
    @DTModificados dbo.dtDetalleFacturaModificado READONLY,
    @idGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    UPDATE dbo.gim_detalle_factura
    SET det_modificado = 0, bool_modificado_replica = 0
    WHERE cdgimnasio = @idGimnasio
      AND EXISTS (SELECT 1 FROM @DTModificados m
                  WHERE m.det_numero = gim_detalle_factura.det_numero AND m.det_factura = gim_detalle_factura.det_factura
                    AND m.det_sucursal = gim_detalle_factura.det_sucursal
                    AND (m.det_fkdia_codigo IS NULL OR m.det_fkdia_codigo = gim_detalle_factura.det_fkdia_codigo));
END
GO
