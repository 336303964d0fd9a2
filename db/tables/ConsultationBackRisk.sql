-- dbo.ConsultationBackRisk: mapped by ConsultationBackRisk (001_NorriVoCore/src/DAL/ConsultationBackRisk.cs)
CREATE TABLE [dbo].[ConsultationBackRisk] (
    [ConsultationBackRiskID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [BackRiskID] INT NOT NULL,
    [Value] INT NULL,
    CONSTRAINT [PK_ConsultationBackRisk] PRIMARY KEY ([ConsultationBackRiskID])
);
GO
