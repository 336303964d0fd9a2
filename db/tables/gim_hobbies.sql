-- dbo.gim_hobbies: mapped by gim_hobbies (001_NorriVoCore/src/DAL/GimDataContext.cs)
CREATE TABLE [dbo].[gim_hobbies] (
    [hob_codigo] INT NOT NULL,
    [hob_nombre] VARCHAR(50) NOT NULL,
    [hob_modificado] INT NULL,
    [bool_modificado_replica] BIT NULL,
    [cdgimnasio] INT NOT NULL,
    [bits_replica] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_hobbies] PRIMARY KEY ([hob_codigo], [cdgimnasio])
);
GO
