-- dbo.spActualizarDetalleFactura: the invoice payment lines that the gym's desktop system sends to the web
-- (DetalleFacturaBll.mGuardarDetalleFactura(DataTable, int), WSComunicaNetVigente.InsertarModificarRetornarDetalle-
-- FacturaNew). The caller sends the desktop's gim_detalle_factura rows as @dtDetalleFactura of type dbo.DetalleFactura
-- (bound by position: the columns of gim_detalle_factura in its order, as spObtenerDetallesFacturaSYLATO sends them the
-- other way) and the gym. A line of the gym with the same key (line number, invoice, branch, DIAN code) takes the values
-- sent, otherwise it is added; either way it arrives as synchronised (det_modificado and bool_modificado_replica 0, as
-- DetalleFacturaBll.mGuardarDetalleFactura(List) writes them). The result: one row a line, the action taken and its key,
-- as DetalleFacturaBll.DetalleFacturaModificado holds them (Accion UPDATE or INSERT, Numero, Factura, Sucursal,
-- DiaCodigo).
CREATE TYPE dbo.DetalleFactura AS TABLE (
    det_numero INT,
    det_factura INT,
    det_codigo_pago INT,
    det_valor_pago FLOAT,
    det_numero_documento VARCHAR(50),
    det_numero_documento_uno VARCHAR(50),
    det_sucursal INT,
    det_modificado INT,
    det_sede INT,
    bool_modificado_replica BIT,
    cdgimnasio INT,
    det_comprobante_fp VARCHAR(32),
    det_fkdia_codigo INT,
    bits_replica VARCHAR(50),
    dataphoneProviderId INT,
    NumerodeLote VARCHAR(MAX),
    Numero_del_cheque VARCHAR(MAX),
    Nombre_del_banco VARCHAR(MAX),
    Codigo_del_banco VARCHAR(MAX),
    Detalle VARCHAR(MAX)
);
GO
CREATE PROCEDURE dbo.spActualizarDetalleFactura
    @dtDetalleFactura dbo.DetalleFactura READONLY,
    @idGimnasio INT
AS
BEGIN
    SET NOCOUNT ON;

    DECLARE @resultado TABLE (Accion VARCHAR(10), Numero INT, Factura INT, Sucursal INT, DiaCodigo INT);

    INSERT INTO @resultado (Accion, Numero, Factura, Sucursal, DiaCodigo)
    SELECT CASE WHEN EXISTS (SELECT 1 FROM dbo.gim_detalle_factura g
                             WHERE g.cdgimnasio = @idGimnasio AND g.det_numero = d.det_numero AND g.det_factura = d.det_factura
                               AND g.det_sucursal = d.det_sucursal AND g.det_fkdia_codigo = d.det_fkdia_codigo)
                THEN 'UPDATE' ELSE 'INSERT' END,
           d.det_numero, d.det_factura, d.det_sucursal, d.det_fkdia_codigo
    FROM @dtDetalleFactura d;

    UPDATE g
    SET det_codigo_pago = d.det_codigo_pago, det_valor_pago = d.det_valor_pago, det_numero_documento = d.det_numero_documento,
        det_numero_documento_uno = d.det_numero_documento_uno, det_modificado = 0, det_sede = d.det_sede,
        bool_modificado_replica = 0, det_comprobante_fp = d.det_comprobante_fp, dataphoneProviderId = d.dataphoneProviderId,
        NumerodeLote = d.NumerodeLote, Numero_del_cheque = d.Numero_del_cheque, Nombre_del_banco = d.Nombre_del_banco,
        Codigo_del_banco = d.Codigo_del_banco, Detalle = d.Detalle
    FROM dbo.gim_detalle_factura g
    JOIN @dtDetalleFactura d ON g.det_numero = d.det_numero AND g.det_factura = d.det_factura
                            AND g.det_sucursal = d.det_sucursal AND g.det_fkdia_codigo = d.det_fkdia_codigo
    WHERE g.cdgimnasio = @idGimnasio;

    INSERT INTO dbo.gim_detalle_factura (det_numero, det_factura, det_codigo_pago, det_valor_pago, det_numero_documento,
        det_numero_documento_uno, det_sucursal, det_modificado, det_sede, bool_modificado_replica, cdgimnasio,
        det_comprobante_fp, det_fkdia_codigo, bits_replica, dataphoneProviderId, NumerodeLote, Numero_del_cheque,
        Nombre_del_banco, Codigo_del_banco, Detalle)
    SELECT d.det_numero, d.det_factura, d.det_codigo_pago, d.det_valor_pago, d.det_numero_documento,
        d.det_numero_documento_uno, d.det_sucursal, 0, d.det_sede, 0, @idGimnasio,
        d.det_comprobante_fp, d.det_fkdia_codigo, ISNULL(d.bits_replica, ''), d.dataphoneProviderId, d.NumerodeLote,
        d.Numero_del_cheque, d.Nombre_del_banco, d.Codigo_del_banco, d.Detalle
    FROM @dtDetalleFactura d
    JOIN @resultado r ON r.Numero = d.det_numero AND r.Factura = d.det_factura AND r.Sucursal = d.det_sucursal
                     AND r.DiaCodigo = d.det_fkdia_codigo AND r.Accion = 'INSERT';

    SELECT Accion, Numero, Factura, Sucursal, DiaCodigo FROM @resultado;
END
GO
