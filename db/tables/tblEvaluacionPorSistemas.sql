-- dbo.tblEvaluacionPorSistemas: mapped by tblEvaluacionPorSistemas (001_NorriVoCore/src/DAL/tblEvaluacionPorSistemas.cs)
CREATE TABLE [dbo].[tblEvaluacionPorSistemas] (
    [intPkEvaluacionPorSistema] INT IDENTITY(1,1) NOT NULL,
    [bitActivo] BIT NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [datFechaModificacion] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strDescripcion] NVARCHAR(MAX) NULL,
    [strUsuarioCreacion] NVARCHAR(MAX) NULL,
    [strUsuarioModificacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblEvaluacionPorSistemas] PRIMARY KEY ([intPkEvaluacionPorSistema])
);
GO
