-- dbo.VersionByUser: mapped by VersionByUser (001_NorriVoCore/src/DAL/VersionByUser.cs)
CREATE TABLE [dbo].[VersionByUser] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [versionId] INT NOT NULL,
    [userId] VARCHAR(50) NOT NULL,
    [userType] VARCHAR(100) NOT NULL,
    [dateOfView] DATETIME NOT NULL,
    CONSTRAINT [PK_VersionByUser] PRIMARY KEY ([id])
);
GO
