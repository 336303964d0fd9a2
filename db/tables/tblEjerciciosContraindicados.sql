-- dbo.tblEjerciciosContraindicados: mapped by tblEjerciciosContraindicados (001_NorriVoCore/src/DAL/tblEjerciciosContraindicados.cs)
CREATE TABLE [dbo].[tblEjerciciosContraindicados] (
    [intFkEjercicio] INT NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [intEmpresa] INT NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intPkEjerciciosContraindicados] INT IDENTITY(1,1) NOT NULL,
    [strNota] NVARCHAR(MAX) NULL,
    [strUsuarioCreacion] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblEjerciciosContraindicados] PRIMARY KEY ([intPkEjerciciosContraindicados])
);
GO
