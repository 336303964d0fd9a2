-- dbo.gim_feedingSessionDetail: mapped by gim_feedingSessionDetail (001_NorriVoCore/src/DAL/gim_feedingSessionDetail.cs)
CREATE TABLE [dbo].[gim_feedingSessionDetail] (
    [PK_feedingSessionDetailId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_dietDayId] INT NOT NULL,
    [FK_feedingSessionsId] INT NOT NULL,
    [Description] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_gim_feedingSessionDetail] PRIMARY KEY ([PK_feedingSessionDetailId], [cdgimnasio])
);
GO
