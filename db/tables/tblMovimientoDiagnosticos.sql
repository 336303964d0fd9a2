-- dbo.tblMovimientoDiagnosticos: mapped by tblMovimientoDiagnosticos (001_NorriVoCore/src/DAL/tblMovimientoDiagnosticos.cs)
CREATE TABLE [dbo].[tblMovimientoDiagnosticos] (
    [intPkMovimientoDiagnosticos] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkDiagnostico] INT NOT NULL,
    [strNota] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoDiagnosticos] PRIMARY KEY ([intPkMovimientoDiagnosticos])
);
GO
