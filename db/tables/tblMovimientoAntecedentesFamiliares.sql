-- dbo.tblMovimientoAntecedentesFamiliares: mapped by tblMovimientoAntecedentesFamiliares (001_NorriVoCore/src/DAL/tblMovimientoAntecedentesFamiliares.cs)
CREATE TABLE [dbo].[tblMovimientoAntecedentesFamiliares] (
    [intPkMovimientoAntecedentesFamiliares] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkAntecedenteFamiliar] INT NOT NULL,
    [strNota] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoAntecedentesFamiliares] PRIMARY KEY ([intPkMovimientoAntecedentesFamiliares])
);
GO
