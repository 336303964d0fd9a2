-- dbo.gim_detalle_cobro: mapped by gim_detalle_cobro (001_NorriVoCore/src/DAL/gim_detalle_cobro.designer.cs)
CREATE TABLE [dbo].[gim_detalle_cobro] (
    [det_numero] INT NOT NULL,
    [det_numero_factura] INT NULL,
    [det_codigo_cobro] INT NULL,
    [det_codigo_pago] SMALLINT NULL,
    [det_valor_pago] FLOAT NULL,
    [det_sucursal] TINYINT NOT NULL,
    [det_modificado] BIT NOT NULL,
    [det_sede] INT NULL,
    [bool_modificado_replica] BIT NULL
);
GO
