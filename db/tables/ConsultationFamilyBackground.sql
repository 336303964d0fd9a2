-- dbo.ConsultationFamilyBackground: mapped by ConsultationFamilyBackground (001_NorriVoCore/src/DAL/Model.designer.cs)
CREATE TABLE [dbo].[ConsultationFamilyBackground] (
    [ConsultationFamilyBackgroundID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [FamilyBackgroundID] INT NOT NULL,
    [Observation] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationFamilyBackground] PRIMARY KEY ([ConsultationFamilyBackgroundID])
);
GO
