-- dbo.ConsultationObjetive: mapped by ConsultationObjetive (001_NorriVoCore/src/DAL/ConsultationObjetive.cs)
CREATE TABLE [dbo].[ConsultationObjetive] (
    [ConsultationObjetiveID] INT IDENTITY(1,1) NOT NULL,
    [ObjetiveID] INT NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [Observation] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationObjetive] PRIMARY KEY ([ConsultationObjetiveID])
);
GO
