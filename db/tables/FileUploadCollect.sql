-- dbo.FileUploadCollect: mapped by FileUploadCollect (001_NorriVoCore/src/DAL/FileUploadCollect.cs)
CREATE TABLE [dbo].[FileUploadCollect] (
    [FileUploadCollectID] INT IDENTITY(1,1) NOT NULL,
    [Name] VARCHAR(MAX) NOT NULL,
    [FileCollect] VARBINARY(MAX) NOT NULL,
    [cdgimnasio] INT NOT NULL,
    [bankID] INT NOT NULL,
    CONSTRAINT [PK_FileUploadCollect] PRIMARY KEY ([FileUploadCollectID])
);
GO
