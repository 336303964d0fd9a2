-- dbo.tblGruposMusculares: mapped by tblGruposMusculares (001_NorriVoCore/src/DAL/tblGruposMusculares.cs)
CREATE TABLE [dbo].[tblGruposMusculares] (
    [intPkGrupoMuscular] INT IDENTITY(1,1) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [datFechaModificacion] DATETIME NULL,
    [intEmpresa] INT NOT NULL,
    [intTipoMedicion] INT NOT NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    [strUsuarioCreacion] NVARCHAR(MAX) NULL,
    [strUsuarioModificacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblGruposMusculares] PRIMARY KEY ([intPkGrupoMuscular])
);
GO
