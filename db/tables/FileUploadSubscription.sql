-- dbo.FileUploadSubscription: mapped by FileUploadSubscription (001_NorriVoCore/src/DAL/FileUploadSubscription.cs)
CREATE TABLE [dbo].[FileUploadSubscription] (
    [FileUploadSubscriptionID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [FileSubscription] VARBINARY(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bankID] INT NOT NULL,
    CONSTRAINT [PK_FileUploadSubscription] PRIMARY KEY ([FileUploadSubscriptionID])
);
GO
