-- dbo.gim_planes_usuario_especiales_Detalle: mapped by gim_planes_usuario_especiales_Detalle (001_NorriVoCore/src/DAL/DataClasses1.DebitAccountsAndDetails.cs)
CREATE TABLE [dbo].[gim_planes_usuario_especiales_Detalle] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [Codigo_producto] INT NOT NULL,
    [Tipo_producto] VARCHAR(MAX) NULL,
    [Numero_Cortesia_Abonado] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [intCodigo_DIAN] INT NOT NULL,
    [ValorUnitario] FLOAT NULL,
    [cantidad_venta] INT NULL,
    [porcentajeIva] INT NOT NULL,
    [Subtotal] FLOAT NOT NULL,
    [porcentajeDescuento] INT NOT NULL,
    [Total_Descuento] FLOAT NOT NULL,
    [Iva_Venta] FLOAT NULL,
    [Total] FLOAT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_planes_usuario_especiales_Detalle] PRIMARY KEY ([id], [cdgimnasio], [Codigo_producto], [Numero_Cortesia_Abonado], [intSucursal], [intCodigo_DIAN])
);
GO
