-- dbo.FeedingSchedule: mapped by FeedingSchedule (001_NorriVoCore/src/DAL/FeedingSchedule.cs)
CREATE TABLE [dbo].[FeedingSchedule] (
    [FeedingScheduleID] INT IDENTITY(1,1) NOT NULL,
    [Schedule] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_FeedingSchedule] PRIMARY KEY ([FeedingScheduleID])
);
GO
