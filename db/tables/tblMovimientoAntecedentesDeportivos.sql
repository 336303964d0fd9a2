-- dbo.tblMovimientoAntecedentesDeportivos: mapped by tblMovimientoAntecedentesDeportivos (001_NorriVoCore/src/DAL/tblMovimientoAntecedentesDeportivos.cs)
CREATE TABLE [dbo].[tblMovimientoAntecedentesDeportivos] (
    [intPkMovimientoAntecedentesDeportivos] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkAntecedenteDeportivo] INT NOT NULL,
    [strNota] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoAntecedentesDeportivos] PRIMARY KEY ([intPkMovimientoAntecedentesDeportivos])
);
GO
