-- dbo.gim_estratos: mapped by gim_estratos (001_NorriVoCore/src/DAL/gim_estratos.cs)
CREATE TABLE [dbo].[gim_estratos] (
    [estr_codigo] INT NOT NULL,
    [estr_descripcion] VARCHAR(50) NOT NULL,
    [estr_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_estratos] PRIMARY KEY ([estr_codigo], [cdgimnasio])
);
GO
