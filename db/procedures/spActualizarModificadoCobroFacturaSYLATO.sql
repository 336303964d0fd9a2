-- dbo.spActualizarModificadoCobroFacturaSYLATO: the desktop system confirms the invoice charges it took
-- (CobroFacturaBll and CobroFacturaEspeciales.actualizarCobroFacturaModificadosRALTERO, WSComunicaNetVigente.
-- cambiarEstadoCobroFacturaSYLATO). gim_cobro_factura keeps no changed mark (see spObtenerCobroFacturaSYLATO), so there
-- is nothing of its own to clear: the charges of @DTModificados (by gym and consecutive, the key of gim_cobro_factura)
-- are only checked to belong to the gym. The caller sends the table without a type name: its columns go in this
-- type's order.
CREATE TYPE dbo.dtCobroFacturaModificado AS TABLE (
    Concecutivo_cobro INT,
    numero_fact_cobro INT,
    cobro_sucursal INT,
    cob_fkdia_codigo INT
);
GO
CREATE PROCEDURE dbo.spActualizarModificadoCobroFacturaSYLATO
    @DTModificados dbo.dtCobroFacturaModificado READONLY,
    @idGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    SELECT COUNT(*) AS confirmados
    FROM @DTModificados m
    JOIN dbo.gim_cobro_factura c ON c.cdgimnasio = @idGimnasio AND c.Concecutivo_cobro = m.Concecutivo_cobro;
END
GO
