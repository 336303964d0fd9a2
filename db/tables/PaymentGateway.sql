-- dbo.PaymentGateway: mapped by PaymentGateway (001_NorriVoCore/src/DAL/PaymentGateway.cs)
CREATE TABLE [dbo].[PaymentGateway] (
    [PaymentGatewayID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [DateCreation] DATETIME NOT NULL,
    [UserCreation] VARCHAR(MAX) NOT NULL,
    [DateModification] DATETIME NULL,
    [UserModification] VARCHAR(MAX) NULL,
    [Del] BIT NULL,
    [UrlApi] VARCHAR(MAX) NULL,
    [Code] VARCHAR(MAX) NULL,
    [UrlInformation] VARCHAR(MAX) NULL,
    [NameImage] VARCHAR(MAX) NULL,
    [Test] BIT NULL,
    [urlCollect] VARCHAR(MAX) NULL,
    CONSTRAINT [PK_PaymentGateway] PRIMARY KEY ([PaymentGatewayID])
);
GO
