-- dbo.tblMovimientoObjetivos: mapped by tblMovimientoObjetivos (001_NorriVoCore/src/DAL/tblMovimientoObjetivos.designer.cs)
CREATE TABLE [dbo].[tblMovimientoObjetivos] (
    [intPkMovimientoObjetivo] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkObjetivo] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    [strNota] VARCHAR(200) NULL,
    CONSTRAINT [PK_tblMovimientoObjetivos] PRIMARY KEY ([intPkMovimientoObjetivo])
);
GO
