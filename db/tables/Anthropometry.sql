-- dbo.Anthropometry: mapped by Anthropometry (001_NorriVoCore/src/DAL/Anthropometry.cs)
CREATE TABLE [dbo].[Anthropometry] (
    [AnthropometryID] INT IDENTITY(1,1) NOT NULL,
    [ConstantC] DECIMAL(18,2) NOT NULL,
    [ConstantM] DECIMAL(18,2) NOT NULL,
    [FinalAge] INT NOT NULL,
    [InitialAge] INT NOT NULL,
    CONSTRAINT [PK_Anthropometry] PRIMARY KEY ([AnthropometryID])
);
GO
