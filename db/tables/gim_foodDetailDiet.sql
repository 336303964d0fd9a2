-- dbo.gim_foodDetailDiet: mapped by gim_foodDetailDiet (001_NorriVoCore/src/DAL/gim_foodDetailDiet.cs)
CREATE TABLE [dbo].[gim_foodDetailDiet] (
    [PK_foodDetailDietId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_foodDetailId] INT NOT NULL,
    [FK_feedingSessionDetailId] INT NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_foodDetailDiet] PRIMARY KEY ([PK_foodDetailDietId], [cdgimnasio])
);
GO
