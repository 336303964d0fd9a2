-- dbo.tblAgendaProfesional: mapped by tblAgendaProfesional (001_NorriVoCore/src/DAL/tblAgendaProfesional.cs)
CREATE TABLE [dbo].[tblAgendaProfesional] (
    [intPkAgendaProfesional] INT IDENTITY(1,1) NOT NULL,
    [intFkAgenda] INT NOT NULL,
    [strIdentificacionEmpleado] NVARCHAR(15) NOT NULL,
    [intIdSucursal] INT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblAgendaProfesional] PRIMARY KEY ([intPkAgendaProfesional])
);
GO
