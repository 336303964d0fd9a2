-- dbo.LogEmailSending: mapped by LogEmailSending (001_NorriVoCore/src/DAL/LogEmailSending.cs)
CREATE TABLE [dbo].[LogEmailSending] (
    [cdgimnasio] INT NOT NULL,
    [clientEmail] NVARCHAR(MAX) NULL,
    [clientId] NVARCHAR(100) NOT NULL,
    [contractType] INT NOT NULL,
    [dateSending] DATETIME NOT NULL,
    [emailType] NVARCHAR(100) NOT NULL,
    [invoiceId] INT NOT NULL,
    [planId] INT NOT NULL,
    [strContract] NVARCHAR(MAX) NULL,
    [template] NVARCHAR(MAX) NULL,
    CONSTRAINT [PK_LogEmailSending] PRIMARY KEY ([cdgimnasio], [clientId], [dateSending], [emailType])
);
GO
