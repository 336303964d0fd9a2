-- dbo.tblMovimientoSignosVitales: mapped by tblMovimientoSignosVitales (001_NorriVoCore/src/DAL/tblMovimientoSignosVitales.cs)
CREATE TABLE [dbo].[tblMovimientoSignosVitales] (
    [intFkSignoVital] INT NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intValor] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblMovimientoSignosVitales] PRIMARY KEY ([intFkSignoVital], [intFkConsulta])
);
GO
