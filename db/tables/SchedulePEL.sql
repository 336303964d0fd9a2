-- dbo.SchedulePEL: mapped by SchedulePEL (001_NorriVoCore/src/DAL/DataClasses2.cs)
CREATE TABLE [dbo].[SchedulePEL] (
    [ScheduleID] INT IDENTITY(1,1) NOT NULL,
    [Hour] DATETIME NOT NULL,
    CONSTRAINT [PK_SchedulePEL] PRIMARY KEY ([ScheduleID])
);
GO
