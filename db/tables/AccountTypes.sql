-- dbo.AccountTypes: mapped by AccountTypes (001_NorriVoCore/src/DAL/AccountTypes.cs)
CREATE TABLE [dbo].[AccountTypes] (
    [id] INT NOT NULL,
    [account_type_description] VARCHAR(100) NULL,
    [cdgimnasio] INT NOT NULL,
    [creation_date] DATETIME NOT NULL,
    [creation_user] VARCHAR(100) NOT NULL,
    [modified_date] DATETIME NULL,
    [modified_user] VARCHAR(100) NULL,
    CONSTRAINT [PK_AccountTypes] PRIMARY KEY ([id], [cdgimnasio])
);
GO
