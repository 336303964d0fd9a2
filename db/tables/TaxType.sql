-- dbo.TaxType: mapped by TaxType (001_NorriVoCore/src/DAL/TaxType.cs)
CREATE TABLE [dbo].[TaxType] (
    [CreationDate] DATETIME NOT NULL,
    [CreationUser] NVARCHAR(MAX) NULL,
    [Del] BIT NOT NULL,
    [Description] NVARCHAR(MAX) NULL,
    [ModificationDate] DATETIME NULL,
    [ModificationUser] NVARCHAR(MAX) NULL,
    [TaxTypeID] INT NOT NULL,
    CONSTRAINT [PK_TaxType] PRIMARY KEY ([TaxTypeID])
);
GO
