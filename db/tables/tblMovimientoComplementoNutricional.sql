-- dbo.tblMovimientoComplementoNutricional: mapped by tblMovimientoComplementoNutricional (001_NorriVoCore/src/DAL/tblMovimientoComplementoNutricional.cs)
CREATE TABLE [dbo].[tblMovimientoComplementoNutricional] (
    [intPkMovimientoComplementoNutri] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkComplementoNutricional] INT NOT NULL,
    [strTiempoConsumo] VARCHAR(200) NOT NULL,
    [strDosis] VARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoComplementoNutricional] PRIMARY KEY ([intPkMovimientoComplementoNutri])
);
GO
