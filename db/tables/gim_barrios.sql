-- dbo.gim_barrios: mapped by gim_barrios (001_NorriVoCore/src/DAL/gim_barrios.designer.cs)
CREATE TABLE [dbo].[gim_barrios] (
    [bar_codigo] INT NOT NULL,
    [bar_descripcion] VARCHAR(50) NOT NULL,
    [bar_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    [codigo_string] VARCHAR(MAX) NULL,
    [codigo_postal] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_barrios] PRIMARY KEY ([bar_codigo], [cdgimnasio])
);
GO
