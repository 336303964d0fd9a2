-- dbo.tblDiagnosticos: mapped by tblDiagnosticos (001_NorriVoCore/src/DAL/Models.designer.cs)
CREATE TABLE [dbo].[tblDiagnosticos] (
    [intPkDiagnostico] INT IDENTITY(1,1) NOT NULL,
    [strDescripcion] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblDiagnosticos] PRIMARY KEY ([intPkDiagnostico])
);
GO
