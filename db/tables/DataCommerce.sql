-- dbo.DataCommerce: mapped by DataCommerce (001_NorriVoCore/src/DAL/DataCommerce.cs)
CREATE TABLE [dbo].[DataCommerce] (
    [DataCommerceID] INT IDENTITY(1,1) NOT NULL,
    [PaymentMethodID] INT NOT NULL,
    [Identifier] VARCHAR(MAX) NOT NULL,
    [TransactionalKey] VARCHAR(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [BranchID] INT NOT NULL,
    [MerchantID] VARCHAR(MAX) NOT NULL,
    [AccountID] VARCHAR(MAX) NOT NULL,
    [MaximumValue] FLOAT NOT NULL,
    [UserCreation] VARCHAR(MAX) NOT NULL,
    [DateCreation] DATETIME NOT NULL,
    [UserModify] VARCHAR(MAX) NULL,
    [DateModify] DATETIME NULL,
    CONSTRAINT [PK_DataCommerce] PRIMARY KEY ([DataCommerceID])
);
GO
