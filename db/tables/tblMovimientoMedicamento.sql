-- dbo.tblMovimientoMedicamento: mapped by tblMovimientoMedicamento (001_NorriVoCore/src/DAL/tblMovimientoMedicamento.designer.cs)
CREATE TABLE [dbo].[tblMovimientoMedicamento] (
    [intPkMovimientoMedicamento] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkMedicamento] INT NOT NULL,
    [strTiempoConsumo] VARCHAR(200) NOT NULL,
    [strDosis] VARCHAR(200) NOT NULL,
    [strTratamiento] VARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoMedicamento] PRIMARY KEY ([intPkMovimientoMedicamento])
);
GO
