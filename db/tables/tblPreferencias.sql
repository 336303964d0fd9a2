-- dbo.tblPreferencias: mapped by tblPreferencias (001_NorriVoCore/src/DAL/DBMLHelper.cs)
CREATE TABLE [dbo].[tblPreferencias] (
    [intPkPreferencia] INT IDENTITY(1,1) NOT NULL,
    [strIdentificacionPaciente] NVARCHAR(15) NOT NULL,
    [intDiasEntrenoSemana] INT NOT NULL,
    [intTiempoEntrenoHoras] INT NOT NULL,
    [bitClasesGrupal] BIT NOT NULL,
    [bitEjerciciosMusculacion] BIT NOT NULL,
    [intEmpresa] INT NOT NULL,
    [bitActivo] BIT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblPreferencias] PRIMARY KEY ([intPkPreferencia])
);
GO
