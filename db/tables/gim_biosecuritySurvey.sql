-- dbo.gim_biosecuritySurvey: mapped by gim_biosecuritySurvey (001_NorriVoCore/src/DAL/Allenor_dbDataContext.designer.cs)
CREATE TABLE [dbo].[gim_biosecuritySurvey] (
    [PK_biosecuritySurveyId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [identifi] VARCHAR(MAX) NOT NULL,
    [isClient] BIT NOT NULL,
    [dateAnswer] DATETIME NOT NULL,
    CONSTRAINT [PK_gim_biosecuritySurvey] PRIMARY KEY ([PK_biosecuritySurveyId], [cdgimnasio])
);
GO
