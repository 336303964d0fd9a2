-- dbo.tbl_Maestro_Productos_Servicios: mapped by tbl_Maestro_Productos_Servicios (001_NorriVoCore/src/DAL/DataContextNominaDataContext.cs)
CREATE TABLE [dbo].[tbl_Maestro_Productos_Servicios] (
    [intPkIdProductoServicio] INT IDENTITY(1,1) NOT NULL,
    [strCodigo] VARCHAR(10) NOT NULL,
    [strDescripcion] VARCHAR(100) NOT NULL,
    [intFkIdTipoIdProducto] INT NOT NULL,
    [fltPrecioUnitario] FLOAT NOT NULL,
    [intFkIdUnidadMedida] INT NOT NULL,
    [intFkIdTipoImpuesto] INT NOT NULL,
    [fltTasaImpuesto] FLOAT NOT NULL,
    [intFkIdTipoRetencion] INT NOT NULL,
    [fltTasaRetencion] FLOAT NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Productos_Servicios] PRIMARY KEY ([intPkIdProductoServicio])
);
GO
