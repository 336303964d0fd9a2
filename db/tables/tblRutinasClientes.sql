-- dbo.tblRutinasClientes: mapped by tblRutinasClientes (001_NorriVoCore/src/DAL/AllenorDB.cs)
CREATE TABLE [dbo].[tblRutinasClientes] (
    [intPKRutina] INT IDENTITY(1,1) NOT NULL,
    [strIdentificacionCliente] NVARCHAR(50) NOT NULL,
    [strDescripcion] NVARCHAR(50) NULL,
    [intDiasRutina] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaCreacion] DATETIME NULL,
    [datFechaModificacion] DATETIME NULL,
    [datVigencia] DATETIME NULL,
    [intPlantilla] INT NULL,
    [intTipoRutina] INT NULL,
    [strComentarios] TEXT NULL,
    [bitSolicitaMedicion] BIT NULL,
    [intMedicion] INT NULL,
    [strCiclo] NVARCHAR(50) NULL,
    [strIdentificacionEmpleado] VARCHAR(MAX) NULL,
    [bitMostrar_mensaje_app] BIT NULL,
    CONSTRAINT [PK_tblRutinasClientes] PRIMARY KEY ([intPKRutina])
);
GO
