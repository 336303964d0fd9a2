-- dbo.tblRutinas: mapped by tblRutinas (001_NorriVoCore/src/DAL/tblRutinas.designer.cs)
CREATE TABLE [dbo].[tblRutinas] (
    [intPKRutina] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(50) NULL,
    [intDiasRutina] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaCreacion] DATETIME NULL,
    [datFechaModificacion] DATETIME NULL,
    [intTipoRutina] INT NULL,
    [intOrientado] INT NOT NULL,
    [strCiclo] NVARCHAR(50) NULL,
    [strIdentificacionEmpleado] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblRutinas] PRIMARY KEY ([intPKRutina])
);
GO
