-- dbo.tblCitas: mapped by tblCitas (001_NorriVoCore/src/DAL/AllenorCore.cs)
CREATE TABLE [dbo].[tblCitas] (
    [intPkCita] INT IDENTITY(1,1) NOT NULL,
    [strIdentificacionEmpleado] NVARCHAR(15) NOT NULL,
    [strIdentificacionPaciente] NVARCHAR(15) NOT NULL,
    [datFechaCita] DATETIME NOT NULL,
    [timHoraInicialCita] TIME NOT NULL,
    [timHoraFinalCita] TIME NOT NULL,
    [bitCancelada] BIT NOT NULL,
    [bitAtendida] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intIdSucursal] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    [strEstado] VARCHAR(50) NULL,
    CONSTRAINT [PK_tblCitas] PRIMARY KEY ([intPkCita])
);
GO
