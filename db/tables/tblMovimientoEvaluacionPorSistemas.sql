-- dbo.tblMovimientoEvaluacionPorSistemas: mapped by tblMovimientoEvaluacionPorSistemas (001_NorriVoCore/src/DAL/tblMovimientoEvaluacionPorSistemas.designer.cs)
CREATE TABLE [dbo].[tblMovimientoEvaluacionPorSistemas] (
    [intPkMovimientoEvaluacionPorSistemas] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkEvaluacionPorSistema] INT NOT NULL,
    [bitRespuesta] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoEvaluacionPorSistemas] PRIMARY KEY ([intPkMovimientoEvaluacionPorSistemas])
);
GO
