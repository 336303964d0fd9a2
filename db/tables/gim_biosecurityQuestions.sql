-- dbo.gim_biosecurityQuestions: mapped by gim_biosecurityQuestions (001_NorriVoCore/src/DAL/Allenor_dbDataContext.designer.cs)
CREATE TABLE [dbo].[gim_biosecurityQuestions] (
    [PK_questionId] INT IDENTITY(1,1) NOT NULL,
    [description] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [forEmployee] BIT NOT NULL,
    [forClient] BIT NOT NULL,
    [state] BIT NULL,
    [order] INT NULL,
    CONSTRAINT [PK_gim_biosecurityQuestions] PRIMARY KEY ([PK_questionId], [cdgimnasio])
);
GO
