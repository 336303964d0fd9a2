-- dbo.tblMovimientoPerimetros: mapped by tblMovimientoPerimetros (001_NorriVoCore/src/DAL/tblMovimientoPerimetros.cs)
CREATE TABLE [dbo].[tblMovimientoPerimetros] (
    [intPkMovimientoPerimetros] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkPerimetro] INT NOT NULL,
    [intValor] FLOAT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoPerimetros] PRIMARY KEY ([intPkMovimientoPerimetros])
);
GO
