-- dbo.tblVersion: mapped by tblVersion (001_NorriVoCore/src/DAL/DataAccess.designer.cs)
CREATE TABLE [dbo].[tblVersion] (
    [id] INT IDENTITY(1,1) NOT NULL,
    [strVersion] VARCHAR(50) NOT NULL,
    [bitState] BIT NOT NULL,
    [bitDelete] BIT NOT NULL,
    [creationDate] DATETIME NOT NULL,
    [creationUser] VARCHAR(100) NOT NULL,
    [modifiedDate] DATETIME NULL,
    [modifiedUser] VARCHAR(100) NULL,
    [applicationId] INT NULL,
    [platformId] INT NULL,
    CONSTRAINT [PK_tblVersion] PRIMARY KEY ([id])
);
GO
