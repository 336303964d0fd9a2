-- dbo.ClinicHistory: mapped by ClinicHistory (001_NorriVoCore/src/DAL/ClinicHistory.cs)
CREATE TABLE [dbo].[ClinicHistory] (
    [ClinicalHistoryID] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [ClientID] NVARCHAR(MAX) NULL,
    [CreationDate] DATETIME NOT NULL,
    [CreationUser] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_ClinicHistory] PRIMARY KEY ([ClinicalHistoryID])
);
GO
