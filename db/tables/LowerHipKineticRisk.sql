-- dbo.LowerHipKineticRisk: mapped by LowerHipKineticRisk (001_NorriVoCore/src/DAL/LowerHipKineticRisk.cs)
CREATE TABLE [dbo].[LowerHipKineticRisk] (
    [LowerHipKineticRiskID] INT IDENTITY(1,1) NOT NULL,
    [Name] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_LowerHipKineticRisk] PRIMARY KEY ([LowerHipKineticRiskID])
);
GO
