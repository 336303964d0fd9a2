-- dbo.ConsultationPersonalHistory: mapped by ConsultationPersonalHistory (001_NorriVoCore/src/DAL/ConsultationPersonalHistory.cs)
CREATE TABLE [dbo].[ConsultationPersonalHistory] (
    [ConsultationPersonalHistoryID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [PersonalHistoryID] INT NOT NULL,
    [Observation] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationPersonalHistory] PRIMARY KEY ([ConsultationPersonalHistoryID])
);
GO
