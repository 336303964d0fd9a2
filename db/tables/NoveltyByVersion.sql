-- dbo.NoveltyByVersion: mapped by NoveltyByVersion (001_NorriVoCore/src/DAL/NoveltyByVersion.cs, versionId only,
-- the key of tblVersion's association); the other columns are the ones NoveltyByVersionBll reads and writes
-- through dbo.spNoveltyByVersion (NoveltyByVersionID, NoveltyType, Tittle, Description, State, Del, Order,
-- DateCreation, UserCreation, DateModify, UserModify). A version holds many novelties.
CREATE TABLE [dbo].[NoveltyByVersion] (
    [NoveltyByVersionID] INT IDENTITY(1,1) NOT NULL,
    [versionId] INT NOT NULL,
    [NoveltyType] VARCHAR(100) NULL,
    [Tittle] VARCHAR(500) NULL,
    [Description] VARCHAR(MAX) NULL,
    [State] BIT NOT NULL,
    [Del] BIT NOT NULL,
    [Order] INT NOT NULL,
    [DateCreation] DATETIME NOT NULL,
    [UserCreation] VARCHAR(100) NULL,
    [DateModify] DATETIME NULL,
    [UserModify] VARCHAR(100) NULL,
    CONSTRAINT [PK_NoveltyByVersion] PRIMARY KEY ([NoveltyByVersionID])
);
GO
