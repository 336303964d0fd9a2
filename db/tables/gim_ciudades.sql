-- dbo.gim_ciudades: mapped by gim_ciudades (001_NorriVoCore/src/DAL/gim_ciudades.cs)
CREATE TABLE [dbo].[gim_ciudades] (
    [bits_replica] NVARCHAR(MAX) NULL,
    [bool_modificado_replica] BIT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [ciu_codigo] INT NOT NULL,
    [ciu_codigo_departam] INT NOT NULL,
    [ciu_modificado] INT NOT NULL,
    [ciu_nombre] NVARCHAR(MAX) NULL,
    [codigo_string] NVARCHAR(MAX) NULL,
    [strPostalCode] NVARCHAR(MAX) NULL,
    [UniqueCodeCityCountry] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_ciudades] PRIMARY KEY ([cdgimnasio], [ciu_codigo])
);
GO
