-- dbo.tblMovimientoAntecedentesOcupacionales: mapped by tblMovimientoAntecedentesOcupacionales (001_NorriVoCore/src/DAL/tblMovimientoAntecedentesOcupacionales.cs)
CREATE TABLE [dbo].[tblMovimientoAntecedentesOcupacionales] (
    [intPkMovimientoAntecedentesOcupacionales] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkAntecedenteOcupacional] INT NOT NULL,
    [strNota] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoAntecedentesOcupacionales] PRIMARY KEY ([intPkMovimientoAntecedentesOcupacionales])
);
GO
