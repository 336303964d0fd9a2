-- dbo.ConsultationHipRiskHigherKinetics: mapped by ConsultationHipRiskHigherKinetics (001_NorriVoCore/src/DAL/ConsultationHipRiskHigherKinetics.cs)
CREATE TABLE [dbo].[ConsultationHipRiskHigherKinetics] (
    [MedicalConsultationID] INT NOT NULL,
    [HipRiskHigherKineticsID] INT NOT NULL,
    [ConsultationHipRiskHigherKineticsID] INT IDENTITY(1,1) NOT NULL,
    [Value] INT NULL,
    CONSTRAINT [PK_ConsultationHipRiskHigherKinetics] PRIMARY KEY ([ConsultationHipRiskHigherKineticsID])
);
GO
