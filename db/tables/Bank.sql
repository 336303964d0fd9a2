-- dbo.Bank: mapped by Bank (001_NorriVoCore/src/DAL/DAL.ModComAndBank.cs)
CREATE TABLE [dbo].[Bank] (
    [BankID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [Code] VARCHAR(MAX) NULL,
    [Integration] BIT NOT NULL,
    [Charge] BIT NOT NULL,
    [state] BIT NULL,
    [id] INT NULL,
    CONSTRAINT [PK_Bank] PRIMARY KEY ([BankID])
);
GO
