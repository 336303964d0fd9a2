-- dbo.gim_planes_usuario_Detalle: mapped by gim_planes_usuario_Detalle (001_NorriVoCore/src/DAL/gim_planes_usuario_Detalle.cs)
CREATE TABLE [dbo].[gim_planes_usuario_Detalle] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [Numero_de_factura] INT NOT NULL,
    [intSucursal] INT NOT NULL,
    [intCodigo_DIAN] INT NOT NULL,
    [bitEsPlan] BIT NULL,
    [Tipo_producto] VARCHAR(MAX) NULL,
    [Codigo_producto] INT NOT NULL,
    [Descripcion] VARCHAR(MAX) NULL,
    [ValorUnitario] FLOAT NULL,
    [cantidad_venta] FLOAT NULL,
    [porcentajeIva] FLOAT NOT NULL,
    [Subtotal] FLOAT NOT NULL,
    [porcentajeDescuento] FLOAT NOT NULL,
    [Total_Descuento] FLOAT NOT NULL,
    [Iva_Venta] FLOAT NULL,
    [Total] FLOAT NOT NULL,
    [bitCuotaAdministracion] BIT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [bitGrupoFamiliar] BIT NULL,
    [stringIdentificacionGrupoFamiliar] VARCHAR(MAX) NULL,
    [Numero_Cortesia] FLOAT NULL,
    CONSTRAINT [PK_gim_planes_usuario_Detalle] PRIMARY KEY ([id], [cdgimnasio], [Numero_de_factura], [intSucursal], [intCodigo_DIAN], [Codigo_producto])
);
GO
