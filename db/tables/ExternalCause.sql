-- dbo.ExternalCause: mapped by ExternalCause (001_NorriVoCore/src/DAL/ExternalCause.cs)
CREATE TABLE [dbo].[ExternalCause] (
    [ExternalCauseID] INT IDENTITY(1,1) NOT NULL,
    [Description] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_ExternalCause] PRIMARY KEY ([ExternalCauseID])
);
GO
