-- dbo.NoveltyByVersion: mapped by NoveltyByVersion (001_NorriVoCore/src/DAL/NoveltyByVersion.cs)
CREATE TABLE [dbo].[NoveltyByVersion] (
    [versionId] INT NOT NULL,
    CONSTRAINT [PK_NoveltyByVersion] PRIMARY KEY ([versionId])
);
GO
