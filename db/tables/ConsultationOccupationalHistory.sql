-- dbo.ConsultationOccupationalHistory: mapped by ConsultationOccupationalHistory (001_NorriVoCore/src/DAL/ConsultationOccupationalHistory.cs)
CREATE TABLE [dbo].[ConsultationOccupationalHistory] (
    [ConsultationOccupationalHistoryID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [OccupationalHistoryID] INT NOT NULL,
    [Observation] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationOccupationalHistory] PRIMARY KEY ([ConsultationOccupationalHistoryID])
);
GO
