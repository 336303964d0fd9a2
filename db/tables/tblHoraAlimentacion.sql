-- dbo.tblHoraAlimentacion: mapped by tblHoraAlimentacion (001_NorriVoCore/src/DAL/tblHoraAlimentacion.cs)
CREATE TABLE [dbo].[tblHoraAlimentacion] (
    [intPkHoraAlimentacion] INT IDENTITY(1,1) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [datFechaModificacion] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    [strUsuarioCreacion] NVARCHAR(MAX) NULL,
    [strUsuarioModificacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblHoraAlimentacion] PRIMARY KEY ([intPkHoraAlimentacion])
);
GO
