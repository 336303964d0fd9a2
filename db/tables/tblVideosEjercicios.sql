-- dbo.tblVideosEjercicios: mapped by tblVideosEjercicios (001_NorriVoCore/src/DAL/taelGym.designer.cs)
CREATE TABLE [dbo].[tblVideosEjercicios] (
    [intPKVideoEjercicio] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NULL,
    [intPublico] INT NOT NULL,
    [strNombreArchivo] NVARCHAR(200) NOT NULL,
    [strTipoEjercicio] NVARCHAR(20) NOT NULL,
    [bitActivo] BIT NOT NULL,
    CONSTRAINT [PK_tblVideosEjercicios] PRIMARY KEY ([intPKVideoEjercicio])
);
GO
