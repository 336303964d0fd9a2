-- dbo.gim_detalle_factura: mapped by gim_detalle_factura (001_NorriVoCore/src/DAL/gim_detalle_factura.cs)
CREATE TABLE [dbo].[gim_detalle_factura] (
    [det_numero] INT NOT NULL,
    [det_factura] INT NOT NULL,
    [det_codigo_pago] INT NULL,
    [det_valor_pago] FLOAT NULL,
    [det_numero_documento] VARCHAR(50) NULL,
    [det_numero_documento_uno] VARCHAR(50) NULL,
    [det_sucursal] INT NOT NULL,
    [det_modificado] INT NOT NULL,
    [det_sede] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [det_comprobante_fp] VARCHAR(32) NULL,
    [det_fkdia_codigo] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [dataphoneProviderId] INT NULL,
    [NumerodeLote] VARCHAR(MAX) NULL,
    [Numero_del_cheque] VARCHAR(MAX) NULL,
    [Nombre_del_banco] VARCHAR(MAX) NULL,
    [Codigo_del_banco] VARCHAR(MAX) NULL,
    [Detalle] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_detalle_factura] PRIMARY KEY ([det_numero], [det_factura], [det_sucursal], [cdgimnasio], [det_fkdia_codigo])
);
GO
