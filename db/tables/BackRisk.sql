-- dbo.BackRisk: mapped by BackRisk (001_NorriVoCore/src/DAL/BackRisk.cs)
CREATE TABLE [dbo].[BackRisk] (
    [BackRiskID] INT IDENTITY(1,1) NOT NULL,
    [Name] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_BackRisk] PRIMARY KEY ([BackRiskID])
);
GO
