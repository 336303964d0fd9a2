-- dbo.ConsultationNutritionalSupplement: mapped by ConsultationNutritionalSupplement (001_NorriVoCore/src/DAL/ConsultationNutritionalSupplement.cs)
CREATE TABLE [dbo].[ConsultationNutritionalSupplement] (
    [ConsultationNutritionalSupplementID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [NutritionalSupplementID] INT NOT NULL,
    [ConsumptionTime] VARCHAR(MAX) NULL,
    [Dose] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationNutritionalSupplement] PRIMARY KEY ([ConsultationNutritionalSupplementID])
);
GO
