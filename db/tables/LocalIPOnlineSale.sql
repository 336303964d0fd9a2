-- dbo.LocalIPOnlineSale: mapped by LocalIPOnlineSale (001_NorriVoCore/src/DAL/LocalIPOnlineSale.cs)
CREATE TABLE [dbo].[LocalIPOnlineSale] (
    [LocalIPOnlineSaleID] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [LocalIP] VARCHAR(MAX) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [CreationDate] DATETIME NOT NULL,
    [UserCreation] VARCHAR(MAX) NOT NULL,
    [ModifyDate] DATETIME NULL,
    [UserModify] VARCHAR(MAX) NULL,
    [Del] BIT NOT NULL,
    CONSTRAINT [PK_LocalIPOnlineSale] PRIMARY KEY ([LocalIPOnlineSaleID])
);
GO
