-- dbo.DebitAccount: mapped by DebitAccount (001_NorriVoCore/src/DAL/DataClasses1.DebitAccountsAndDetails.cs)
CREATE TABLE [dbo].[DebitAccount] (
    [DebitAccountID] INT IDENTITY(1,1) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [ClientID] VARCHAR(MAX) NOT NULL,
    [PlanID] INT NOT NULL,
    [BranchID] INT NOT NULL,
    [CreationDate] DATETIME NOT NULL,
    [CreationUser] VARCHAR(MAX) NOT NULL,
    [State] VARCHAR(MAX) NOT NULL,
    [AccountDebitAccountID] INT NOT NULL,
    [ModifyDate] DATETIME NULL,
    [ModifyUser] VARCHAR(MAX) NULL,
    [Active] BIT NOT NULL,
    [ReferenceCollect] VARCHAR(MAX) NULL,
    [strCodigoPromoActividad] VARCHAR(MAX) NULL,
    [strCodigoPromoConvenio] VARCHAR(MAX) NULL,
    [strCodigoPromoCampana] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_DebitAccount] PRIMARY KEY ([DebitAccountID])
);
GO
