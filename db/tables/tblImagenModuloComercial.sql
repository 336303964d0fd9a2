-- dbo.tblImagenModuloComercial: mapped by tblImagenModuloComercial (001_NorriVoCore/src/DAL/tblImagenModuloComercial.cs)
CREATE TABLE [dbo].[tblImagenModuloComercial] (
    [cdgimnasio] INT NOT NULL,
    [intPKImagenModuloComercial] INT IDENTITY(1,1) NOT NULL,
    [strUrlImagen] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblImagenModuloComercial] PRIMARY KEY ([intPKImagenModuloComercial])
);
GO
