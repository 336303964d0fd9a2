-- dbo.AppCustomMsg: mapped by AppCustomMsg (001_NorriVoCore/src/DAL/AppCustomMsg.cs)
CREATE TABLE [dbo].[AppCustomMsg] (
    [cdgimnasio] INT NOT NULL,
    CONSTRAINT [PK_AppCustomMsg] PRIMARY KEY ([cdgimnasio])
);
GO
