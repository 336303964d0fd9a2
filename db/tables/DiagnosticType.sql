-- dbo.DiagnosticType: mapped by DiagnosticType (001_NorriVoCore/src/DAL/DiagnosticType.cs)
CREATE TABLE [dbo].[DiagnosticType] (
    [DiagnosticTypeID] INT IDENTITY(1,1) NOT NULL,
    [Description] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_DiagnosticType] PRIMARY KEY ([DiagnosticTypeID])
);
GO
