-- dbo.ConsultationAMA: mapped by ConsultationAMA (001_NorriVoCore/src/DAL/ConsultationAMA.cs)
CREATE TABLE [dbo].[ConsultationAMA] (
    [ConsultationAMAID] INT IDENTITY(1,1) NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [JointID] INT NOT NULL,
    [Observation] VARCHAR(MAX) NULL,
    [Limitation] BIT NOT NULL,
    CONSTRAINT [PK_ConsultationAMA] PRIMARY KEY ([ConsultationAMAID])
);
GO
