-- dbo.tblDocumentosSoporte_DescuentosRecargos: mapped by tblDocumentosSoporte_DescuentosRecargos (001_NorriVoCore/src/DAL/AllenorDB.cs)
CREATE TABLE [dbo].[tblDocumentosSoporte_DescuentosRecargos] (
    [intPkIdDescuentoRecargoProductoServicio] INT IDENTITY(1,1) NOT NULL,
    [intFkIdTipoDescuentoRecargo] INT NOT NULL,
    [strTipoDescuento] VARCHAR(MAX) NOT NULL,
    [intFkIdCodigoDescuento] INT NOT NULL,
    [strCodigoDescuento] VARCHAR(MAX) NOT NULL,
    [strRazonDescuentoRecargo] VARCHAR(MAX) NOT NULL,
    [fltTotalCargoProductos] FLOAT NOT NULL,
    [fltTotalDescuentoProductos] FLOAT NOT NULL,
    [fltCantidadBase] FLOAT NOT NULL,
    [intFkIdDocumentoSoporte] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [intFkIdSucursal] INT NOT NULL,
    CONSTRAINT [PK_tblDocumentosSoporte_DescuentosRecargos] PRIMARY KEY ([intPkIdDescuentoRecargoProductoServicio])
);
GO
