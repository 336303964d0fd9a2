-- dbo.AppTemplates: mapped by AppTemplates (001_NorriVoCore/src/DAL/AppTemplates.cs)
CREATE TABLE [dbo].[AppTemplates] (
    [Id] INT IDENTITY(1,1) NOT NULL,
    [TemplateUrl] NVARCHAR(MAX) NULL,
    [Title] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_AppTemplates] PRIMARY KEY ([Id])
);
GO
