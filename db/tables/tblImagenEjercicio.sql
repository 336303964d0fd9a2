-- dbo.tblImagenEjercicio: mapped by tblImagenEjercicio (001_NorriVoCore/src/DAL/tblImagenEjercicio.cs)
CREATE TABLE [dbo].[tblImagenEjercicio] (
    [intPKImagenEjercicio] INT IDENTITY(1,1) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [intEmpresa] INT NULL,
    [intPublico] INT NOT NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    [strNombreArchivo] NVARCHAR(MAX) NULL,
    [strTipoEjercicio] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblImagenEjercicio] PRIMARY KEY ([intPKImagenEjercicio])
);
GO
