-- dbo.spActualizarInsertarCobroFactura: the invoice charges that the gym's desktop system sends to the web
-- (CobroFacturaBll.GuardarCobroFactura and CobroFacturaEspeciales.GuardarCobroFactura, WSComunicaNetVigente.Insertar-
-- ModificarRetornarCobroFacturaNew; "también realiza el update"). The caller sends the desktop's gim_cobro_factura rows
-- as @prmCobroFactura of type dbo.dtCobroFactura (bound by position: the columns of gim_cobro_factura in its order, as
-- spObtenerCobroFacturaSYLATO sends them the other way) and the gym. A charge of the gym with the same consecutive (the
-- table's key) takes the values sent, otherwise it is added. The result: one row a charge, the action taken (UPDATE or
-- INSERT) and its key as spActualizarModificadoCobroFacturaSYLATO takes them back (consecutive, invoice, branch, DIAN
-- code); the caller names it gim_cobro_factura.
CREATE TYPE dbo.dtCobroFactura AS TABLE (
    cantidad_venta FLOAT,
    cdgimnasio INT,
    cob_fkdia_codigo INT,
    cobro_bitIsAdministration BIT,
    cobro_sucursal INT,
    cobro_valor DECIMAL(18,2),
    Concecutivo_cobro INT,
    Iva_venta NVARCHAR(MAX),
    nro_cobro_factura NVARCHAR(MAX),
    numero_fact_cobro INT
);
GO
CREATE PROCEDURE dbo.spActualizarInsertarCobroFactura
    @prmCobroFactura dbo.dtCobroFactura READONLY,
    @idGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @resultado TABLE (Accion VARCHAR(10), Concecutivo_cobro INT, numero_fact_cobro INT, cobro_sucursal INT, cob_fkdia_codigo INT);

    INSERT INTO @resultado (Accion, Concecutivo_cobro, numero_fact_cobro, cobro_sucursal, cob_fkdia_codigo)
    SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_cobro_factura c
                             WHERE c.cdgimnasio = @idGimnasio AND c.Concecutivo_cobro = p.Concecutivo_cobro)
                THEN 'UPDATE' ELSE 'INSERT' END,
           p.Concecutivo_cobro, p.numero_fact_cobro, p.cobro_sucursal, p.cob_fkdia_codigo
    FROM @prmCobroFactura p;

    UPDATE c
    SET cantidad_venta = p.cantidad_venta, cob_fkdia_codigo = p.cob_fkdia_codigo,
        cobro_bitIsAdministration = ISNULL(p.cobro_bitIsAdministration, 0), cobro_sucursal = p.cobro_sucursal,
        cobro_valor = p.cobro_valor, Iva_venta = p.Iva_venta, nro_cobro_factura = p.nro_cobro_factura,
        numero_fact_cobro = p.numero_fact_cobro
    FROM dbo.gim_cobro_factura c
    JOIN @prmCobroFactura p ON c.Concecutivo_cobro = p.Concecutivo_cobro
    WHERE c.cdgimnasio = @idGimnasio;

    INSERT INTO dbo.gim_cobro_factura (cantidad_venta, cdgimnasio, cob_fkdia_codigo, cobro_bitIsAdministration, cobro_sucursal,
        cobro_valor, Concecutivo_cobro, Iva_venta, nro_cobro_factura, numero_fact_cobro)
    SELECT p.cantidad_venta, @idGimnasio, p.cob_fkdia_codigo, ISNULL(p.cobro_bitIsAdministration, 0), p.cobro_sucursal,
        p.cobro_valor, p.Concecutivo_cobro, p.Iva_venta, p.nro_cobro_factura, p.numero_fact_cobro
    FROM @prmCobroFactura p
    JOIN @resultado r ON r.Concecutivo_cobro = p.Concecutivo_cobro AND r.Accion = 'INSERT';

    SELECT Accion, Concecutivo_cobro, numero_fact_cobro, cobro_sucursal, cob_fkdia_codigo FROM @resultado;
END
GO
