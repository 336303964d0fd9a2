-- dbo.tblEspecialidades: mapped by tblEspecialidades (001_NorriVoCore/src/DAL/tblEspecialidades.cs)
CREATE TABLE [dbo].[tblEspecialidades] (
    [strDescripcion] NVARCHAR(100) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    [intPkEspecialidad] INT NOT NULL,
    CONSTRAINT [PK_tblEspecialidades] PRIMARY KEY ([intEmpresa], [intPkEspecialidad])
);
GO
