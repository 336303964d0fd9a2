-- dbo.EvaluationBySystem: mapped by EvaluationBySystem (001_NorriVoCore/src/DAL/EvaluationBySystem.cs)
CREATE TABLE [dbo].[EvaluationBySystem] (
    [EvaluationBySystemID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_EvaluationBySystem] PRIMARY KEY ([EvaluationBySystemID])
);
GO
