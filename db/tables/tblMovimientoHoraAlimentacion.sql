-- dbo.tblMovimientoHoraAlimentacion: mapped by tblMovimientoHoraAlimentacion (001_NorriVoCore/src/DAL/tblMovimientoHoraAlimentacion.designer.cs)
CREATE TABLE [dbo].[tblMovimientoHoraAlimentacion] (
    [intPkMovimientoHoraAlimentacion] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkHoraAlimentacion] INT NOT NULL,
    [strAlimentos] VARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblMovimientoHoraAlimentacion] PRIMARY KEY ([intPkMovimientoHoraAlimentacion])
);
GO
