-- dbo.tblMovimientoRiesgoCaderaInferior: mapped by tblMovimientoRiesgoCaderaInferior (001_NorriVoCore/src/DAL/tblMovimientoRiesgoCaderaInferior.cs)
CREATE TABLE [dbo].[tblMovimientoRiesgoCaderaInferior] (
    [intPkMovimientoRiesgoCaderaInferior] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkRiesgoCaderaInferior] INT NOT NULL,
    [intValor] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoRiesgoCaderaInferior] PRIMARY KEY ([intPkMovimientoRiesgoCaderaInferior])
);
GO
