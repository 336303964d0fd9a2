-- dbo.LogPrintClinicHistory: mapped by LogPrintClinicHistory (001_NorriVoCore/src/DAL/LogPrintClinicHistory.cs)
CREATE TABLE [dbo].[LogPrintClinicHistory] (
    [MedicalConsultationID] INT NOT NULL,
    [LogPrintClinicHistoryID] INT IDENTITY(1,1) NOT NULL,
    [PrintDate] DATETIME NOT NULL,
    [Reason] NVARCHAR(MAX) NULL,
    [UserID] NVARCHAR(MAX) NULL,
    [UserName] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_LogPrintClinicHistory] PRIMARY KEY ([LogPrintClinicHistoryID])
);
GO
