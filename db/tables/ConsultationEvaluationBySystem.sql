-- dbo.ConsultationEvaluationBySystem: mapped by ConsultationEvaluationBySystem (001_NorriVoCore/src/DAL/Model.designer.cs)
CREATE TABLE [dbo].[ConsultationEvaluationBySystem] (
    [ConsultationEvaluationBySystemID] INT IDENTITY(1,1) NOT NULL,
    [EvaluationBySystemID] INT NOT NULL,
    [State] BIT NOT NULL,
    [MedicalConsultationID] INT NOT NULL,
    [Commentary] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_ConsultationEvaluationBySystem] PRIMARY KEY ([ConsultationEvaluationBySystemID])
);
GO
