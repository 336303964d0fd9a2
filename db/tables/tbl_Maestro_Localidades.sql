-- dbo.tbl_Maestro_Localidades: mapped by tbl_Maestro_Localidades (001_NorriVoCore/src/DAL/tbl_Maestro_Localidades.cs)
CREATE TABLE [dbo].[tbl_Maestro_Localidades] (
    [cdgimnasio] INT NOT NULL,
    [codigo_string] NVARCHAR(MAX) NULL,
    [descripcion] NVARCHAR(MAX) NULL,
    [fechacreacion] DATETIME NOT NULL,
    [id] INT IDENTITY(1,1) NOT NULL,
    [idCiudad] INT NOT NULL,
    CONSTRAINT [PK_tbl_Maestro_Localidades] PRIMARY KEY ([id])
);
GO
