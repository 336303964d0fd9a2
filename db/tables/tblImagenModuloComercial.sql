-- dbo.tblImagenModuloComercial: mapped by tblImagenModuloComercial (001_NorriVoCore/src/DAL/tblImagenModuloComercial.cs)
CREATE TABLE [dbo].[tblImagenModuloComercial] (
    [cdgimnasio] INT NOT NULL,
    [strUrlImagen] NVARCHAR(MAX) NULL
);
GO
