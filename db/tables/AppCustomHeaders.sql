-- dbo.AppCustomHeaders: mapped by AppCustomHeaders (001_NorriVoCore/src/DAL/AppCustomHeaders.cs)
CREATE TABLE [dbo].[AppCustomHeaders] (
    [cdgimnasio] INT NOT NULL,
    [IdTemplate] INT NOT NULL,
    [Value_en] NVARCHAR(MAX) NULL,
    [Value_es] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_AppCustomHeaders] PRIMARY KEY ([cdgimnasio], [IdTemplate])
);
GO
