-- dbo.tblMovimientoRiesgoCaderaSuperior: mapped by tblMovimientoRiesgoCaderaSuperior (001_NorriVoCore/src/DAL/tblMovimientoRiesgoCaderaSuperior.cs)
CREATE TABLE [dbo].[tblMovimientoRiesgoCaderaSuperior] (
    [intPkMovimientoRiesgoCaderaSuperior] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkRiesgoCaderaSuperior] INT NOT NULL,
    [intValor] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoRiesgoCaderaSuperior] PRIMARY KEY ([intPkMovimientoRiesgoCaderaSuperior])
);
GO
