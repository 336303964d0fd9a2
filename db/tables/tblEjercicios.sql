-- dbo.tblEjercicios: mapped by tblEjercicios (001_NorriVoCore/src/DAL/tblEjercicios.cs)
CREATE TABLE [dbo].[tblEjercicios] (
    [intPkEjercicio] INT IDENTITY(1,1) NOT NULL,
    [intFkGrupoMuscular] INT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    [intFKMaquina] INT NULL,
    [intFKVideoEjercicio] INT NULL,
    [intFKImagenEjercicio] INT NULL,
    [strTipoEjercicio] NVARCHAR(50) NULL,
    [strObservacion] NVARCHAR(MAX) NULL,
    [strUbicacionGim] NVARCHAR(100) NULL,
    [strTips] VARCHAR(MAX) NULL,
    [intTipoMedicion] INT NULL,
    CONSTRAINT [PK_tblEjercicios] PRIMARY KEY ([intPkEjercicio])
);
GO
