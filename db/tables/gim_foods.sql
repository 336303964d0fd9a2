-- dbo.gim_foods: mapped by gim_foods (001_NorriVoCore/src/DAL/gim_foods.cs)
CREATE TABLE [dbo].[gim_foods] (
    [PK_foodId] INT IDENTITY(1,1) NOT NULL,
    [FK_foodTypeId] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [Description] VARCHAR(300) NULL,
    [bit_state] BIT NOT NULL,
    [photo] IMAGE NULL,
    CONSTRAINT [PK_gim_foods] PRIMARY KEY ([PK_foodId], [cdgimnasio])
);
GO
