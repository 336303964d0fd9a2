-- dbo.gim_Tema: mapped by gim_Tema (001_NorriVoCore/src/DAL/DLinqTables.cs)
CREATE TABLE [dbo].[gim_Tema] (
    [cdgimnasio] INT NOT NULL,
    [Tema] VARCHAR(50) NOT NULL,
    CONSTRAINT [PK_gim_Tema] PRIMARY KEY ([cdgimnasio])
);
GO
