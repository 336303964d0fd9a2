-- dbo.tblEspecialidadEmpleado: mapped by tblEspecialidadEmpleado (001_NorriVoCore/src/DAL/AlleNorLinqDataBase.Designer.cs)
CREATE TABLE [dbo].[tblEspecialidadEmpleado] (
    [intPkEspecialidadEmpleado] INT IDENTITY(1,1) NOT NULL,
    [intFkEspecialidad] INT NOT NULL,
    [strIdentificacionEmpleado] NVARCHAR(15) NOT NULL,
    [strNumeroRegistro] NVARCHAR(20) NOT NULL,
    [bitAtenderAltoRiesgo] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    [strColorCitas] VARCHAR(10) NULL,
    [FirmaDigital] VARBINARY(MAX) NULL,
    CONSTRAINT [PK_tblEspecialidadEmpleado] PRIMARY KEY ([intPkEspecialidadEmpleado])
);
GO
