-- dbo.ConsultationFeedingSchedule: mapped by ConsultationFeedingSchedule (001_NorriVoCore/src/DAL/Model.designer.cs)
CREATE TABLE [dbo].[ConsultationFeedingSchedule] (
    [ConsultationFeedingScheduleID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [FeedingScheduleID] INT NOT NULL,
    [Foods] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationFeedingSchedule] PRIMARY KEY ([ConsultationFeedingScheduleID])
);
GO
