-- dbo.gim_nutritionMenus: mapped by gim_nutritionMenus (001_NorriVoCore/src/DAL/gim_nutritionMenus.cs)
CREATE TABLE [dbo].[gim_nutritionMenus] (
    [PK_menuId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [name] VARCHAR(100) NOT NULL,
    [description] VARCHAR(MAX) NOT NULL,
    [state] BIT NOT NULL,
    CONSTRAINT [PK_gim_nutritionMenus] PRIMARY KEY ([PK_menuId], [cdgimnasio])
);
GO
