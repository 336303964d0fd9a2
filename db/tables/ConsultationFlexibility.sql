-- dbo.ConsultationFlexibility: mapped by ConsultationFlexibility (001_NorriVoCore/src/DAL/DataClasses1.cs)
CREATE TABLE [dbo].[ConsultationFlexibility] (
    [ConsultationFlexibilityID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [MuscleGroupID] INT NOT NULL,
    [RetractionID] INT NOT NULL,
    CONSTRAINT [PK_ConsultationFlexibility] PRIMARY KEY ([ConsultationFlexibilityID])
);
GO
