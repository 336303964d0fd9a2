-- dbo.tblMaquinas: mapped by tblMaquinas (001_NorriVoCore/src/DAL/Allenor.designer.cs)
CREATE TABLE [dbo].[tblMaquinas] (
    [intPKMaquina] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] VARCHAR(255) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    [strImagen] NVARCHAR(50) NULL,
    CONSTRAINT [PK_tblMaquinas] PRIMARY KEY ([intPKMaquina])
);
GO
