-- dbo.tblPaises: mapped by tblPaises (001_NorriVoCore/src/DAL/tblPaises.cs)
CREATE TABLE [dbo].[tblPaises] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [codigo_string] NVARCHAR(MAX) NULL,
    [intCodigoDeZonaHoraria] INT NULL,
    [intID] INT NOT NULL,
    [pai_codigo] INT NOT NULL,
    [pai_equivalencia] NVARCHAR(MAX) NULL,
    [pai_modificado] BIT NOT NULL,
    [pai_nombre] NVARCHAR(MAX) NULL,
    [Prefijo] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_tblPaises] PRIMARY KEY ([cdgimnasio], [pai_codigo])
);
GO
