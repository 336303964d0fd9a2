-- dbo.Anthropometry: mapped by Anthropometry (001_NorriVoCore/src/DAL/Anthropometry.cs)
CREATE TABLE [dbo].[Anthropometry] (
    [FinalAge] INT NOT NULL,
    [InitialAge] INT NOT NULL
);
GO
