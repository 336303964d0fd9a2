-- dbo.gim_nutritionGuide: mapped by gim_nutritionGuide (001_NorriVoCore/src/DAL/gim_nutritionGuide.cs)
CREATE TABLE [dbo].[gim_nutritionGuide] (
    [PK_nutritionGuideId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_nutritionPatienTypeId] INT NOT NULL,
    [Name] VARCHAR(100) NOT NULL,
    [Description] VARCHAR(300) NULL,
    [state] BIT NOT NULL,
    CONSTRAINT [PK_gim_nutritionGuide] PRIMARY KEY ([PK_nutritionGuideId], [cdgimnasio])
);
GO
