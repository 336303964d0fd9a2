-- dbo.RefreshToken: mapped by RefreshToken (001_NorriVoCore/src/DAL/RefreshToken.cs)
CREATE TABLE [dbo].[RefreshToken] (
    [Id] NVARCHAR(128) NOT NULL,
    [Subject] NVARCHAR(50) NOT NULL,
    [ClientId] NVARCHAR(50) NOT NULL,
    [IssuedUtc] DATETIME NOT NULL,
    [ExpiresUtc] DATETIME NOT NULL,
    [ProtectedTicket] NVARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_RefreshToken] PRIMARY KEY ([Id])
);
GO
