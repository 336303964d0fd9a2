-- dbo.gim_objetivesFeedingPlanDetail: mapped by gim_objetivesFeedingPlanDetail (001_NorriVoCore/src/DAL/gim_objetivesFeedingPlanDetail.cs)
CREATE TABLE [dbo].[gim_objetivesFeedingPlanDetail] (
    [PK_objetivesFeedingPlanDetailId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_feedingPlanId] INT NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_objetivesFeedingPlanDetail] PRIMARY KEY ([PK_objetivesFeedingPlanDetailId], [cdgimnasio])
);
GO
