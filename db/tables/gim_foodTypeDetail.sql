-- dbo.gim_foodTypeDetail: mapped by gim_foodTypeDetail (001_NorriVoCore/src/DAL/gim_foodTypeDetail.cs)
CREATE TABLE [dbo].[gim_foodTypeDetail] (
    [PK_foodTypeDetailId] INT IDENTITY(1,1) NOT NULL,
    [FK_foodTypeId] INT NOT NULL,
    [FK_nutritionGuideId] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [foodTypeOrder] INT NOT NULL,
    [description] VARCHAR(200) NULL,
    CONSTRAINT [PK_gim_foodTypeDetail] PRIMARY KEY ([PK_foodTypeDetailId], [cdgimnasio])
);
GO
