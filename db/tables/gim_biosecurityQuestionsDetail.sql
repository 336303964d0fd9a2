-- dbo.gim_biosecurityQuestionsDetail: mapped by gim_biosecurityQuestionsDetail (001_NorriVoCore/src/DAL/Allenor_dbDataContext.designer.cs)
CREATE TABLE [dbo].[gim_biosecurityQuestionsDetail] (
    [PK_questionDetailId] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [FK_questionId] INT NOT NULL,
    [isClient] BIT NOT NULL,
    [identifi] VARCHAR(MAX) NOT NULL,
    [answer] BIT NULL,
    [dateAnswer] DATETIME NOT NULL,
    [planType] VARCHAR(MAX) NULL,
    [branchId] INT NOT NULL,
    [resolutionNumber] VARCHAR(MAX) NULL,
    [invoiceNumber] INT NULL,
    [userName] VARCHAR(MAX) NULL,
    [phone] VARCHAR(MAX) NULL,
    [cellphone] VARCHAR(MAX) NULL,
    [email] VARCHAR(MAX) NULL,
    [receiptType] VARCHAR(1) NULL,
    [surveyId] INT NULL,
    [dianId] INT NULL,
    [answered] BIT NOT NULL,
    [read] BIT NOT NULL,
    CONSTRAINT [PK_gim_biosecurityQuestionsDetail] PRIMARY KEY ([PK_questionDetailId], [cdgimnasio])
);
GO
