-- dbo.tblAnamnesis: mapped by tblAnamnesis (001_NorriVoCore/src/DAL/tblAnamnesis.cs)
CREATE TABLE [dbo].[tblAnamnesis] (
    [intPkAnamnesis] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(250) NOT NULL,
    [bitGeneraAlerta] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblAnamnesis] PRIMARY KEY ([intPkAnamnesis])
);
GO
