-- dbo.AppCustomMsg: mapped by AppCustomMsg (001_NorriVoCore/src/DAL/AppCustomMsg.cs)
CREATE TABLE [dbo].[AppCustomMsg] (
    [cdgimnasio] INT NOT NULL,
    [Value_en] NVARCHAR(MAX) NULL,
    [Value_es] NVARCHAR(MAX) NULL,
    [Variable] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_AppCustomMsg] PRIMARY KEY ([cdgimnasio])
);
GO
