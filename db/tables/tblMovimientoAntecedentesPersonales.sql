-- dbo.tblMovimientoAntecedentesPersonales: mapped by tblMovimientoAntecedentesPersonales (001_NorriVoCore/src/DAL/tblMovimientoAntecedentesPersonales.cs)
CREATE TABLE [dbo].[tblMovimientoAntecedentesPersonales] (
    [intPkMovimientoAntecedentesPersonales] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkAntecedentePersonal] INT NOT NULL,
    [strNota] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoAntecedentesPersonales] PRIMARY KEY ([intPkMovimientoAntecedentesPersonales])
);
GO
