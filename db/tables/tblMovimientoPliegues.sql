-- dbo.tblMovimientoPliegues: mapped by tblMovimientoPliegues (001_NorriVoCore/src/DAL/tblMovimientoPliegues.cs)
CREATE TABLE [dbo].[tblMovimientoPliegues] (
    [intPkMovimientoPliegues] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkPliegue] INT NOT NULL,
    [intValor] FLOAT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoPliegues] PRIMARY KEY ([intPkMovimientoPliegues])
);
GO
