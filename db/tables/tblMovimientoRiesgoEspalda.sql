-- dbo.tblMovimientoRiesgoEspalda: mapped by tblMovimientoRiesgoEspalda (001_NorriVoCore/src/DAL/tblObjetivos.designer.cs)
CREATE TABLE [dbo].[tblMovimientoRiesgoEspalda] (
    [intPkMovimientoRiesgoEspalda] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkRiesgoEspalda] INT NOT NULL,
    [intValor] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoRiesgoEspalda] PRIMARY KEY ([intPkMovimientoRiesgoEspalda])
);
GO
