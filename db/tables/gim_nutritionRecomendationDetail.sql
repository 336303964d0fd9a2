-- dbo.gim_nutritionRecomendationDetail: mapped by gim_nutritionRecomendationDetail (001_NorriVoCore/src/DAL/gim_nutritionRecomendationDetail.cs)
CREATE TABLE [dbo].[gim_nutritionRecomendationDetail] (
    [FK_nutritionRecomendationId] INT NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_feedingPlanId] INT NOT NULL,
    [description] NVARCHAR(MAX) NULL,
    [PK_nutritionRecomendationDetailId] INT IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_gim_nutritionRecomendationDetail] PRIMARY KEY ([PK_nutritionRecomendationDetailId])
);
GO
