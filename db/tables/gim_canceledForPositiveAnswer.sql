-- dbo.gim_canceledForPositiveAnswer: mapped by gim_canceledForPositiveAnswer (001_NorriVoCore/src/DAL/Allenor_dbDataContext.designer.cs)
CREATE TABLE [dbo].[gim_canceledForPositiveAnswer] (
    [PK_cancelationId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [branchId] INT NOT NULL,
    [dateToAllowEntry] DATETIME NOT NULL,
    [identifi] VARCHAR(MAX) NOT NULL,
    [positiveAnswersIds] VARCHAR(MAX) NOT NULL,
    CONSTRAINT [PK_gim_canceledForPositiveAnswer] PRIMARY KEY ([PK_cancelationId], [cdgimnasio])
);
GO
