-- dbo.ConsultationLowerKineticHipRisk: mapped by ConsultationLowerKineticHipRisk (001_NorriVoCore/src/DAL/DataClasses1.cs)
CREATE TABLE [dbo].[ConsultationLowerKineticHipRisk] (
    [ConsultationLowerKineticHipRiskID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [LowerKineticHipRiskID] INT NOT NULL,
    [Value] INT NULL,
    CONSTRAINT [PK_ConsultationLowerKineticHipRisk] PRIMARY KEY ([ConsultationLowerKineticHipRiskID])
);
GO
