-- dbo.gim_dietDay: mapped by gim_dietDay (001_NorriVoCore/src/DAL/gim_dietDay.cs)
CREATE TABLE [dbo].[gim_dietDay] (
    [PK_dietDayId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_feedingPlanId] INT NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_dietDay] PRIMARY KEY ([PK_dietDayId], [cdgimnasio])
);
GO
