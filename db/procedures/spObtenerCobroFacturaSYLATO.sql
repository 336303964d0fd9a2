-- dbo.spObtenerCobroFacturaSYLATO: the invoice charges to send to the gym's desktop system (CobroFacturaBll and
-- CobroFacturaEspeciales.getCobroFacturaFromSYLATO, WSComunicaNetVigente.retornarCobroFacturaModificadosSYLATOToSYLATO;
-- no parameter, the caller names the table gim_cobro_factura). gim_cobro_factura has no changed mark of its own, so the
-- charges are those of the invoices whose payment lines the web changed (gim_detalle_factura.det_modificado 1).
CREATE PROCEDURE dbo.spObtenerCobroFacturaSYLATO
AS
BEGIN
    SET NOCOUNT ON;

    SELECT c.*
    FROM dbo.gim_cobro_factura c
    WHERE EXISTS (SELECT 1 FROM dbo.gim_detalle_factura d
                  WHERE d.cdgimnasio = c.cdgimnasio AND d.det_factura = c.numero_fact_cobro
                    AND d.det_sucursal = c.cobro_sucursal AND d.det_fkdia_codigo = c.cob_fkdia_codigo
                    AND d.det_modificado = 1)
    ORDER BY c.cdgimnasio, c.Concecutivo_cobro;
END
GO
