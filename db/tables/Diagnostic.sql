-- dbo.Diagnostic: mapped by Diagnostic (001_NorriVoCore/src/DAL/Diagnostic.cs)
CREATE TABLE [dbo].[Diagnostic] (
    [DiagnosticID] INT IDENTITY(1,1) NOT NULL,
    [Code] VARCHAR(MAX) NULL,
    [Description] VARCHAR(MAX) NOT NULL,
    [Sex] VARCHAR(1) NOT NULL,
    [UpperLimit] INT NOT NULL,
    [LowerLimit] INT NOT NULL,
    CONSTRAINT [PK_Diagnostic] PRIMARY KEY ([DiagnosticID])
);
GO
