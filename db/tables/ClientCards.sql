-- dbo.ClientCards: mapped by ClientCards (001_NorriVoCore/src/DAL/ClientCards.cs)
CREATE TABLE [dbo].[ClientCards] (
    [cardCode] NVARCHAR(MAX) NULL,
    [cdgimnasio] INT NOT NULL,
    [cli_identifi] NVARCHAR(MAX) NULL,
    [PK_ClientCardId] INT NOT NULL,
    [state] BIT NOT NULL,
    CONSTRAINT [PK_ClientCards] PRIMARY KEY ([PK_ClientCardId])
);
GO
