-- dbo.tblArticulaciones: mapped by tblArticulaciones (001_NorriVoCore/src/DAL/DAL.designer.cs)
CREATE TABLE [dbo].[tblArticulaciones] (
    [intPKArticulacion] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblArticulaciones] PRIMARY KEY ([intPKArticulacion])
);
GO
