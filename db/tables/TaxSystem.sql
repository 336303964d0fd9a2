-- dbo.TaxSystem: mapped by TaxSystem (001_NorriVoCore/src/DAL/TaxSystem.cs)
CREATE TABLE [dbo].[TaxSystem] (
    [codigo_string] NVARCHAR(MAX) NULL,
    [CreationDate] DATETIME NOT NULL,
    [Description] NVARCHAR(MAX) NULL,
    [id] INT NOT NULL,
    [ModificationDate] DATETIME NOT NULL,
    [TaxSystemID] INT NOT NULL,
    CONSTRAINT [PK_TaxSystem] PRIMARY KEY ([TaxSystemID])
);
GO
