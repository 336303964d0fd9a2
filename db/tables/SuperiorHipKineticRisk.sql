-- dbo.SuperiorHipKineticRisk: mapped by SuperiorHipKineticRisk (001_NorriVoCore/src/DAL/DataClasses2.cs)
CREATE TABLE [dbo].[SuperiorHipKineticRisk] (
    [SuperiorHipKineticRiskID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_SuperiorHipKineticRisk] PRIMARY KEY ([SuperiorHipKineticRiskID])
);
GO
