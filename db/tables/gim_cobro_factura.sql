-- dbo.gim_cobro_factura: mapped by gim_cobro_factura (001_NorriVoCore/src/DAL/gim_cobro_factura.cs)
CREATE TABLE [dbo].[gim_cobro_factura] (
    [cantidad_venta] FLOAT NULL,
    [cdgimnasio] INT NOT NULL,
    [cob_fkdia_codigo] INT NOT NULL,
    [cobro_bitIsAdministration] BIT NOT NULL,
    [cobro_sucursal] INT NOT NULL,
    [cobro_valor] DECIMAL(18,2) NOT NULL,
    [Concecutivo_cobro] INT NOT NULL,
    [Iva_venta] NVARCHAR(MAX) NULL,
    [nro_cobro_factura] NVARCHAR(MAX) NULL,
    [numero_fact_cobro] INT NOT NULL,
    CONSTRAINT [PK_gim_cobro_factura] PRIMARY KEY ([cdgimnasio], [Concecutivo_cobro])
);
GO
