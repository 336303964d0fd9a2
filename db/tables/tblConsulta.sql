-- dbo.tblConsulta: mapped by tblConsulta (001_NorriVoCore/src/DAL/tblConsulta.cs)
CREATE TABLE [dbo].[tblConsulta] (
    [intPkConsulta] INT IDENTITY(1,1) NOT NULL,
    [datFechaCita] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intFkTipoConsulta] INT NOT NULL,
    [strIdentificacionEmpleado] NVARCHAR(MAX) NULL,
    [strIdentificacionPaciente] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblConsulta] PRIMARY KEY ([intPkConsulta])
);
GO
