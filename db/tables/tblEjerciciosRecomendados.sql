-- dbo.tblEjerciciosRecomendados: mapped by tblEjerciciosRecomendados (001_NorriVoCore/src/DAL/AlleNorLinqDataBase.Designer.cs)
CREATE TABLE [dbo].[tblEjerciciosRecomendados] (
    [intPkEjerciciosRecomendados] INT IDENTITY(1,1) NOT NULL,
    [intFkConsulta] INT NOT NULL,
    [intFkEjercicio] INT NOT NULL,
    [strNota] NVARCHAR(200) NOT NULL,
    [intEmpresa] INT NOT NULL,
    [strUsuarioCreacion] NVARCHAR(50) NOT NULL,
    [datFechaCreacion] DATETIME NOT NULL,
    [strUsuarioModificacion] NVARCHAR(50) NULL,
    [datFechaModificacion] DATETIME NULL,
    CONSTRAINT [PK_tblEjerciciosRecomendados] PRIMARY KEY ([intPkEjerciciosRecomendados])
);
GO
