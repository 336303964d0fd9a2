-- dbo.gim_menuDetailDiet: mapped by gim_menuDetailDiet (001_NorriVoCore/src/DAL/gim_menuDetailDiet.cs)
CREATE TABLE [dbo].[gim_menuDetailDiet] (
    [PK_menuDetailDietId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_menuId] INT NOT NULL,
    [FK_feedingSessionDetailId] INT NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_menuDetailDiet] PRIMARY KEY ([PK_menuDetailDietId], [cdgimnasio])
);
GO
